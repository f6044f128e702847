/*
 * Covers the design pages: uploading Word templates and mapping their bookmarks to table columns,
 * and saving a formula with its variables. It also tests the bookmark JSON handler, table and
 * column comments, and the scheme form built for a well. Docx assembles a minimal Word package in
 * memory, so uploads need no files on disk. Tag gives each run unique names. Tests that write rows
 * delete them in finally blocks by those names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
    /// <summary>Jobs E1-E5: document and formula design (site/FASJ).</summary>
    public class DesignTests
    {
        /// <summary>
        /// Row is the name prefix of the grid's first row. Sk and Jh are list texts in the form
        /// 'NAME  (label)', of which the stored rows keep only NAME, as the queries on SKGYSJB and
        /// JH show.
        /// </summary>
        const string Row = "GridView1$ctl02$", Sk = "SKGYSJB  (射孔工艺数据)", Jh = "JH  (井号)";

        /// <summary>
        /// The first eight hex digits of a new GUID, so names from repeated runs do not collide.
        /// </summary>
        static string Tag() { return Guid.NewGuid().ToString("N").Substring(0, 8); }


        // A minimal .docx: one paragraph of text, then one paragraph per bookmark (name, text pairs).
        static byte[] Docx(string text, params string[] marks)
        {
            // text is inserted without XML escaping, so it must not contain markup characters.
            var body = new StringBuilder("<w:p><w:r><w:t>" + text + "</w:t></w:r></w:p>");
            // marks is read as name, text pairs, and an odd length throws on marks[i + 1]. The
            // pair index becomes the bookmark id, so the ids run 0, 2, 4 and so on.
            for (int i = 0; i < marks.Length; i += 2)
                body.AppendFormat("<w:p><w:bookmarkStart w:id=\"{0}\" w:name=\"{1}\"/><w:r><w:t>{2}</w:t></w:r><w:bookmarkEnd w:id=\"{0}\"/></w:p>", i, marks[i], marks[i + 1]);
            var ms = new MemoryStream();
            // leaveOpen keeps the MemoryStream usable after the archive is disposed, and disposing
            // it writes the zip's central directory before ToArray.
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                // The content types and the package relationship let a Word reader find
                // word/document.xml as the main document.
                Put(zip, "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>");
                Put(zip, "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"r1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>");
                Put(zip, "word/document.xml", "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>" + body + "</w:body></w:document>");
            }
            return ms.ToArray();
        }

        static void Put(ZipArchive zip, string name, string xml)
        {
            // Disposing the writer flushes and closes the entry; in Create mode an archive allows
            // only one entry open at a time.
            using (var w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write(xml);
        }

        [Fact]
        public void FasjListsTheTemplatesBookmarksAndSavesTheMapping()
        {
            string tag = Tag(), name = "方案" + tag;
            var b = Browser.LogIn();
            b.Open("/FASJ/FASJ.aspx?mnu_id=401");
            // _GoBack is included to check that this bookmark is left out of the listed bookmarks.
            b.Submit("btnUplaod", null, null, "", "FileUpload1", "t" + tag + ".docx", Docx("", "井号", "G12-34", "_GoBack", ""));
            Assert.Contains("上传成功", b.Html);
            Assert.Contains("<td>井号</td><td>G12-34</td>", b.Html);
            Assert.DoesNotContain("_GoBack", b.Html);
            // The key table and then the first row's table are chosen by postback before their
            // field selections are posted with btnSave.
            b.Submit(null, Browser.Fields("ddlTbName", Sk), "ddlTbName");
            b.Submit(null, Browser.Fields(Row + "ddlTableName", Sk), Row + "ddlTableName");
            b.Submit("btnSave", Browser.Fields(Row + "ddlPkFieldName", Jh, Row + "ddlFieldName", Jh, "txtSjName", name));
            try
            {
                Assert.Contains("保存成功", b.Html);
                // One joined row proves that the scheme and its bookmark were stored together. The
                // list texts are reduced to SKGYSJB and JH, and the file is kept under Files with
                // its uploaded name.
                Assert.Equal(1L, Db.Scalar("select count(*) from tb_bookmark b join tb_sjfa s on s.id=b.faid where s.name=@p0 and s.pktablename='SKGYSJB' and s.filepath like '%Files/t'||@p1||'.docx'"
                    + " and b.name='井号' and b.text='G12-34' and b.tablename='SKGYSJB' and b.pkfield='JH' and b.fieldname='JH'", name, tag));
            }
            finally { Db.Scalar("delete from tb_bookmark where faid in (select id from tb_sjfa where name=@p0); delete from tb_sjfa where name=@p0", name); }
        }

        [Fact]
        public void GssjSavesTheFormulaAndItsVariables()
        {
            string name = "公式" + Tag();
            var b = Browser.LogIn();
            b.Open("/FASJ/GSSJ.aspx?mnu_id=402");
            // The first paragraph becomes the formula text, and bookmarks H and rho become its
            // variables.
            b.Submit("btnUplaod", null, null, "", "FileUpload1", "f.docx", Docx("return (rho*H*0.0098).ToString();", "H", "1132", "rho", "1.0"));
            Assert.Contains("<td>rho</td><td>1.0</td>", b.Html);
            b.Submit(null, Browser.Fields("ddlTbName", Sk), "ddlTbName");
            b.Submit(null, Browser.Fields(Row + "ddlTableName", Sk), Row + "ddlTableName");
            // The grid row maps bookmark H to YCZBSD, while ddlFieldName outside the grid gives
            // the key field.
            b.Submit("btnSave", Browser.Fields(Row + "ddlPkFieldName", Jh, Row + "ddlFieldName", "YCZBSD  (油层中部深度(m))", "ddlFieldName", Jh, "txtSjName", name));
            try
            {
                Assert.Contains("保存成功", b.Html);
                Assert.StartsWith("return (rho*H*0.0098).ToString();", (string)Db.Scalar("select value from tb_formula where name=@p0 and pktablename='SKGYSJB' and pkfieldname='JH'", name));
                Assert.Equal(1L, Db.Scalar("select count(*) from tb_formula_var where name=@p0 and bkname='H' and tablename='SKGYSJB' and pkfieldname='JH' and fieldname='YCZBSD'", name));
            }
            finally { Db.Scalar("delete from tb_formula_var where name=@p0; delete from tb_formula where name=@p0", name); }
        }

        [Fact]
        public void BookmarksAreAddedUpdatedListedAndDeleted()
        {
            string name = "书签" + Tag();
            var b = Browser.LogIn();
            try
            {
                // xs is posted as on, as a ticked checkbox would be; xh is the order number that
                // leads the grid row.
                var form = Browser.Fields("name", name, "text", name, "field_name", "SKHD", "default_varl", "0", "multi_val", "", "formula", "", "xh", "90", "xs", "on");
                Assert.Contains("\"success\":true", b.Post("/FASJ/bookMarkHander.ashx?action=add", form));
                // update finds the bookmark by name, so resending the same form with new values
                // changes that row.
                form["default_varl"] = "5"; form["xh"] = "91";
                Assert.Contains("\"success\":true", b.Post("/FASJ/bookMarkHander.ashx?action=update", form));
                b.Open("/FASJ/BookMarkManagement.aspx?mnu_id=403");
                // The grid lists order number, name, text, field and default value in that order.
                Assert.Contains("<td>91</td><td>" + name + "</td><td>" + name + "</td><td>SKHD</td><td>5</td>", b.Html);
                // Searching from the first place the name appears means the delete link matched is
                // the one in this bookmark's row.
                var del = Regex.Match(b.Html.Substring(b.Html.IndexOf(name)), "__doPostBack\\(&#39;(GridView1\\$ctl\\d+\\$lnkDel)").Groups[1].Value;
                b.Submit(null, null, del);
                Assert.DoesNotContain(name, b.Html);
                Assert.Equal(0L, Db.Scalar("select count(*) from tb_bookmark1 where name=@p0", name));
            }
            finally { Db.Scalar("delete from tb_bookmark1 where name=@p0", name); }
        }

        [Fact]
        public void TableAndColumnCommentsAreChangedAndReadBack()
        {
            string tag = Tag();
            var b = Browser.LogIn();
            // pick finds the option whose text is TB_FORMULA_VAR, HTML-decodes its value and
            // selects it by postback; it is called again after the page is reloaded.
            Func<string> pick = () =>
            {
                var v = HttpUtility.HtmlDecode(Regex.Match(b.Html, "<option[^>]*value=\"([^\"]*)\">TB_FORMULA_VAR<").Groups[1].Value);
                return b.Submit(null, Browser.Fields("ddlTname", v), "ddlTname");
            };
            // The finally block writes the original table and column comments back, whatever the
            // outcome.
            try
            {
                b.Open("/FASJ/Comment.aspx?mnu_id=404");
                pick();
                // ctl03 is the grid's second row, whose comment box shows the name column's
                // comment 公式名.
                Assert.Contains("value=\"公式名\" name=\"GridView1$ctl03$txtComment\"", b.Html);
                // The table comment is saved with btnMdyCom and the column comments with btnSave;
                // the reload below reads both back.
                Assert.Contains("修改成功", b.Submit("btnMdyCom", Browser.Fields("txtComment", "变量表" + tag)));
                Assert.Contains("保存成功", b.Submit("btnSave", Browser.Fields("GridView1$ctl03$txtComment", "变量名" + tag)));
                b.Open("/FASJ/Comment.aspx");
                pick();
                Assert.Contains("value=\"变量表" + tag + "\" name=\"txtComment\"", b.Html);
                Assert.Contains("value=\"变量名" + tag + "\" name=\"GridView1$ctl03$txtComment\"", b.Html);
            }
            finally { Db.Scalar("COMMENT ON TABLE tb_formula_var IS '公式变量'; COMMENT ON COLUMN tb_formula_var.name IS '公式名'"); }
        }

        [Fact]
        public void SchemeDesignBuildsTheWellsFormWithFormulaScripts()
        {
            var b = Browser.LogIn();
            b.Open("/FASJ/SchemeDesign.aspx?mnu_id=405");
            // Well id 1003 goes into HiddenField1, and btnRefresh builds the form with each
            // control named by its label.
            b.Submit("btnRefresh", Browser.Fields("HiddenField1", "1003"));
            Assert.Contains("value=\"G13-21\" name=\"井号\"", b.Html);
            Assert.Contains("value=\"16\" name=\"孔密\"", b.Html);
            // The select calls showInput on change and has the stored value preselected.
            Assert.Matches("<select name=\"井别\" id=\"井别\" class=\"select\" onchange=\"showInput\\(this\\)\">\\s*<option selected=\"selected\" value=\"油井\">", b.Html);
            // On blur the field named 射孔底界 sets 射孔厚度 to 射孔底界 minus 射孔顶界, which is how the formula
            // scripts reach the form.
            Assert.Contains("value=\"1226.50\" name=\"射孔底界\" id=\"射孔底界\" onblur=\"document.getElementById(&#39;射孔厚度&#39;).value=Number(document.getElementById(&#39;射孔底界&#39;).value)-Number(document.getElementById(&#39;射孔顶界&#39;).value);", b.Html);
        }

        [Fact]
        public void SchemeDesignReportsAMissingWell()
        {
            var b = Browser.LogIn();
            // btnRefresh posts back in full, so the browser shows the message rather than a partial-update error.
            Assert.Contains("_updateControls(['tUpdatePanel1'], [], ['btnRefresh']", b.Open("/FASJ/SchemeDesign.aspx"));
            // An id with no well, 999999, answers with text that begins 查询数据不存在.
            Assert.StartsWith("查询数据不存在", b.Submit("btnRefresh", Browser.Fields("HiddenField1", "999999")));
        }

        [Fact]
        public void FasjRefusesAFileThatIsNotAWordDocument()
        {
            var b = Browser.LogIn();
            b.Open("/FASJ/FASJ.aspx");
            // A file named .txt is refused before any bookmark grid is rendered.
            b.Submit("btnUplaod", null, null, "", "FileUpload1", "notes.txt", Encoding.UTF8.GetBytes("hello"));
            Assert.Contains("只能上传Word文档!", b.Html);
            Assert.DoesNotContain("GridView1", b.Html);
        }

        [Fact]
        public void UpdatingAnUnknownBookmarkAnswersFailure()
        {
            var b = Browser.LogIn();
            // A name with no stored bookmark makes update answer success false.
            Assert.Contains("\"success\":false", b.Post("/FASJ/bookMarkHander.ashx?action=update", Browser.Fields("name", "无此书签" + Tag(), "text", "x", "xh", "")));
        }

        [Fact]
        public void ABookmarkWithoutAnOrderNumberIsAdded()
        {
            string name = "书签" + Tag();
            var b = Browser.LogIn();
            // A blank xh is still accepted by add.
            try { Assert.Contains("\"success\":true", b.Post("/FASJ/bookMarkHander.ashx?action=add", Browser.Fields("name", name, "text", name, "xh", ""))); }
            finally { Db.Scalar("delete from tb_bookmark1 where name=@p0", name); }
        }
    }
}
