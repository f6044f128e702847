/*
 * Tests the scheme-output pages: the FAXZ well list, the FACX value grid and the Word file it
 * generates, WordBrowse saving, signing and page methods, the ExcelBrowse sheet, and chunked
 * template upload. Word output is checked by opening the returned .docx as a ZIP with DocXml, then
 * reading bookmark text with BookmarkText or matching a drawing run right after a named bookmark.
 * Tests that write rows use well ids 8801 to 8803, template parent 8800 or t8 names, and delete
 * them again, in finally blocks where a page could throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>Scheme output (FAXZ, FACX, WordBrowse, ExcelBrowse, SaveDocToServer, Handlers/Upload).</summary>
    public class SchemeOutputTests
    {
        const string Facx = "/FAXZ/FACX.aspx?jh=G12-34&fa=%E7%94%B5%E7%BC%86%E5%B0%84%E5%AD%94%E6%96%B9%E6%A1%88";   // fa=电缆射孔方案

        /// <summary>
        /// Resolves a site-relative path against Browser.Site.
        /// </summary>
        static Uri At(string path) { return new Uri(new Uri(Browser.Site), path); }

        /// <summary>
        /// .Result blocks until the body has been read, so the synchronous tests can use it.
        /// </summary>
        static byte[] Bytes(HttpResponseMessage res) { return res.Content.ReadAsByteArrayAsync().Result; }

        static byte[] Get(Browser b, string path) { return Bytes(b.Send(new HttpRequestMessage(HttpMethod.Get, At(path)))); }

        static HttpResponseMessage PostFile(Browser b, string path, string field, string fileName, byte[] file, Dictionary<string, string> fields = null)
        {
            var mp = new MultipartFormDataContent();
            // Null fields become an empty set; text parts are added before the file part.
            foreach (var kv in fields ?? new Dictionary<string, string>()) mp.Add(new StringContent(kv.Value), kv.Key);
            mp.Add(new ByteArrayContent(file), field, fileName);
            return b.Send(new HttpRequestMessage(HttpMethod.Post, At(path)) { Content = mp });
        }

        static string DocXml(byte[] docx)
        {
            // A .docx is a ZIP package whose body is word/document.xml; when a reply is not a docx
            // the entry is missing and the test fails here.
            using (var zip = new ZipArchive(new MemoryStream(docx)))
            using (var r = new StreamReader(zip.GetEntry("word/document.xml").Open())) return r.ReadToEnd();
        }

        // The text between the bookmark's start and its end.
        static string BookmarkText(string xml, string name)
        {
            // Given <w:bookmarkStart w:id="5" w:name="X"/><w:r><w:t>13.2</w:t></w:r><w:bookmarkEnd
            // w:id="5"/>, the lazy match stops at the end tag with the same id, and stripping the
            // tags leaves "13.2". The name goes into the pattern unescaped.
            var start = Regex.Match(xml, "<w:bookmarkStart[^>]*w:name=\"" + name + "\"[^>]*>").Value;
            var id = Regex.Match(start, "w:id=\"(\\d+)\"").Groups[1].Value;
            var inner = Regex.Match(xml, Regex.Escape(start) + "(.*?)<w:bookmarkEnd w:id=\"" + id + "\"").Groups[1].Value;
            return Regex.Replace(inner, "<[^>]+>", "");
        }

        [Fact]
        public void WellListOpensTheSchemeValues()
        {
            var b = Browser.LogIn();
            b.Open("/FAXZ/FAXZ.aspx?mnu_id=501");
            // Singleline lets .*? run from the G12-34 cell to that row's faName field; the capture
            // is the row prefix, such as GridViewTable$ctl02.
            var row = Regex.Match(b.Html, "<td>G12-34</td>.*?name=\"(GridViewTable\\$ctl\\d+)\\$faName\"", RegexOptions.Singleline).Groups[1].Value;
            // Sets the row's scheme choice and posts back with the row's lb link as the event
            // source; the page answers with a redirect to FACX.
            b.Submit(null, new Dictionary<string, string> { { row + "$faName", "电缆射孔方案" } }, row + "$lb");
            // Mono writes the redirect's non-ASCII query as raw UTF-8, which a browser reads as UTF-8 and HttpClient as Latin-1.
            var url = Encoding.UTF8.GetString(Encoding.GetEncoding(28591).GetBytes(Uri.UnescapeDataString(b.Url.PathAndQuery)));
            Assert.Equal("/FAXZ/FACX.aspx?jh=G12-34&fa=电缆射孔方案", url);
            b.Open(url);
            // 射孔枪型 read directly; 射孔厚度 by the formula Math.Round(skjd1 - skjd2, 2) = 1138.60 - 1125.40.
            Assert.Contains("value=\"102枪\" name=\"gv$ctl02$txtValue\"", b.Html);
            Assert.Contains("value=\"13.2\" name=\"gv$ctl03$txtValue\"", b.Html);
        }

        [Fact]
        public void WellListSearchKeepsTheMatchingWells()
        {
            var b = Browser.LogIn();
            b.Open("/FAXZ/FAXZ.aspx?mnu_id=501");
            // The lower-case "g13" must still keep both G13 wells and drop G12-34.
            b.Submit("ButtonSeach", Browser.Fields("TextBoxTABLE_CODE_S", "g13"));
            Assert.Contains("<td>G13-21</td>", b.Html);
            Assert.Contains("<td>G13-22</td>", b.Html);
            Assert.DoesNotContain("<td>G12-34</td>", b.Html);
        }

        [Fact]
        public void GeneratedDocumentHoldsTheValuesAtItsBookmarks()
        {
            var b = Browser.LogIn();
            b.Open(Facx);
            // All current form values are copied, one value is edited, and btnGenDoc is added so
            // that the postback raises that button. The request is sent directly so the response
            // headers can be read.
            var f = b.FormFields();
            f["gv$ctl02$txtValue"] = "89枪";
            f["btnGenDoc"] = "x";
            var res = b.Send(new HttpRequestMessage(HttpMethod.Post, b.Url) { Content = new FormUrlEncodedContent(f) });
            // The attachment disposition marks the reply as a file download.
            Assert.Equal("attachment", res.Content.Headers.ContentDisposition.DispositionType);
            var xml = DocXml(Bytes(res));
            // The bookmark holds the edited 89枪, not the stored value, while the computed
            // thickness is still 13.2.
            Assert.Equal("89枪", BookmarkText(xml, "射孔枪型"));
            Assert.Equal("13.2", BookmarkText(xml, "射孔厚度"));
        }

        [Fact]
        public void SchemeDocumentIsStoredDownloadedAndSigned()
        {
            var b = Browser.LogIn();
            Db.Scalar("delete from tb_fa where jing_id = 8801");
            // The two template documents are downloaded and then used as upload bodies, so their
            // contents can be told apart later.
            var first = Get(b, "/DesignSchemeTempalte/Tempalte/%E7%94%B5%E7%BC%86%E5%B0%84%E5%AD%94%E6%96%B9%E6%A1%88.doc");
            var second = Get(b, "/DesignSchemeTempalte/Tempalte/%E6%B2%B9%E7%AE%A1%E4%BC%A0%E8%BE%93%E5%B0%84%E5%AD%94%E6%96%B9%E6%A1%88.doc");
            PostFile(b, "/FAXZ/WordBrowse.aspx?op=saveWordDoc&tempalteid=2&id=8801", "editfile", "a.doc", first);
            // The first save creates one row for well 8801, owned by admin and not yet audited.
            var id = Db.Scalar("select id from tb_fa where jing_id = 8801 and sjr_code = 'admin' and shenhe = 0");
            // A save that fails says so.
            PostFile(b, "/FAXZ/WordBrowse.aspx?op=saveWordDoc&tempalteid=2&id=x", "editfile", "a.doc", first);
            // With id=x the save fails, and the page shows the format exception's message.
            Assert.Contains("Input string was not in a correct format", b.Html);
            // In audit the document is replaced in the same row.
            PostFile(b, "/FAXZ/WordBrowse.aspx?op=saveWordDoc&audit=1&tempalteid=2&id=8801", "editfile", "a.doc", second);
            // The audit save keeps the same row id, so the document is replaced in place rather
            // than inserted as a new row.
            Assert.Equal(id, Db.Scalar("select id from tb_fa where jing_id = 8801"));
            // The download now carries the second template's text.
            Assert.Contains("油管传输射孔方案", DocXml(Get(b, "/FAXZ/WordBrowse.aspx?op=download&id=" + id)));

            b.Open("/FAXZ/WordBrowse.aspx?op=sh&id=" + id + "&step=second&csfs=%E7%94%B5%E7%BC%86");   // csfs=电缆
            // The sign step redirects to a viewer whose path parameter names Doc/88012.doc.
            Assert.Contains("path=Doc%2f88012.doc", b.Url.ToString());
            // Follows the href of the download link on that viewer page.
            var xml = DocXml(Get(b, Regex.Match(b.Html, "<a href=\"([^\"]+)\">下载").Groups[1].Value));
            // The second, third and fourth bookmarks must each open with a drawing run, and the
            // first must not.
            foreach (var mark in new[] { "second", "third", "fourth" })
                Assert.Matches("w:name=\"" + mark + "\"[^>]*><w:r><w:drawing\\b", xml);
            Assert.DoesNotMatch("w:name=\"first\"[^>]*><w:r><w:drawing\\b", xml);
            // The first-review date uses month and day without leading zeros, unlike the
            // zero-padded date in the Excel sheet.
            Assert.Equal(DateTime.Now.ToString("yyyy年M月d日"), BookmarkText(xml, "初审日期"));
            Db.Scalar("delete from tb_fa where jing_id = 8801");
        }

        [Fact]
        public void SavedPageSavesTheNextDocumentToo()
        {
            var b = Browser.LogIn();
            Db.Scalar("delete from tb_fa where jing_id = 8802");
            b.Open("/FAXZ/WordBrowse.aspx?tempalteid=2&id=8802");
            foreach (var doc in new[] { "first", "second" })
                PostFile(b, new Uri(b.Url, Browser.Attr(Regex.Match(b.Html, "<form method=\"post\" enctype[^>]*>").Value, "action")).PathAndQuery, "editfile", "a.doc", Encoding.UTF8.GetBytes(doc));
            Assert.Equal("second", Encoding.UTF8.GetString((byte[])Db.Scalar("select word_doc from tb_fa where jing_id = 8802")));
            Db.Scalar("delete from tb_fa where jing_id = 8802");
        }

        [Fact]
        public void PageMethodsAnswerFromTheirTables()
        {
            var b = Browser.LogIn();
            Func<string, string, string> call = (m, json) => b.Send(new HttpRequestMessage(HttpMethod.Post, At("/FAXZ/WordBrowse.aspx/" + m))
                { Content = new StringContent(json, Encoding.UTF8, "application/json") }).Content.ReadAsStringAsync().Result;
            // 79.2 ℃ is rounded up to 80: tb_temperature 80 -> 100 - 60 * 0.15.
            Assert.Equal("{\"d\":\"91\"}", call("GetBfl", "{\"wd\":\"79.2\"}"));
            // Under the expected answers, a template file name with one bracketed range loses its
            // full-width brackets, one with two ranges keeps them, and in both cases the t8 prefix
            // and the .doc extension are absent.
            var tmp = Db.Scalar("insert into tb_template_menu (tmp_fid, tmp_mc, tmp_url, typ_code) values (8800, 't8开孔模板', @p0, 30) returning tmp_id",
                "DesignSchemeTempalte/Tempalte/t8压力+压力开孔（30-60）.doc");
            // finally removes the template row even when the assertion fails.
            try { Assert.Equal("{\"d\":\"压力+压力开孔30-60\"}", call("GetFJ", "{\"tmp_id\":\"" + tmp + "\"}")); }
            finally { Db.Scalar("delete from tb_template_menu where tmp_id = @p0", tmp); }
            tmp = Db.Scalar("insert into tb_template_menu (tmp_fid, tmp_mc, tmp_url, typ_code) values (8800, 't8开孔模板', @p0, 30) returning tmp_id",
                "DesignSchemeTempalte/Tempalte/t8压力+压力开孔（60-120）+（30-60）.doc");
            try { Assert.Equal("{\"d\":\"压力+压力开孔（60-120）+（30-60）\"}", call("GetFJ", "{\"tmp_id\":\"" + tmp + "\"}")); }
            finally { Db.Scalar("delete from tb_template_menu where tmp_id = @p0", tmp); }
        }

        [Fact]
        public void ExcelSheetIsFilledAndSavesAnEditedCell()
        {
            var b = Browser.LogIn();
            try
            {
                // Template 3 for well 1012: spread cells r2c1 and r3c1 hold the well's data, and
                // r46c3 holds today's date with zero padding.
                b.Open("/FAXZ/ExcelBrowse.aspx?tempalteid=3&id=1012");
                var f = b.FormFields();
                Assert.Equal("S3-8-11", f["FpSpread2$r2c1"]);
                Assert.Equal("清水", f["FpSpread2$r3c1"]);
                Assert.Equal(DateTime.Now.ToString("yyyy年MM月dd日"), f["FpSpread2$r46c3"]);
                // Editing cell r3c1 and submitting writes the new text into skgysjb.wjymc; finally
                // puts back 清水.
                b.Submit("btnSubmit", new Dictionary<string, string> { { "FpSpread2$r3c1", "t8盐水" } });
                Assert.Equal("t8盐水", Db.Scalar("select wjymc from skgysjb where id = 1012"));
            }
            finally { Db.Scalar("update skgysjb set wjymc = '清水' where id = 1012"); }
        }

        [Fact]
        public void TemplateSignedForEditingIsSubmitted()
        {
            var b = Browser.LogIn();
            Db.Scalar("delete from tb_fa where jing_id = 8803");
            // Opening the page with op=browseFromLFS and submitting it stores a document whose
            // first bookmark starts with a drawing.
            b.Open("/FAXZ/WordBrowse.aspx?op=browseFromLFS&tempalteid=2&id=8803&data=x&cs=y");
            b.Submit("btnSubmit");
            Assert.Matches("w:name=\"first\"[^>]*><w:r><w:drawing\\b", DocXml((byte[])Db.Scalar("select word_doc from tb_fa where jing_id = 8803")));
            Db.Scalar("delete from tb_fa where jing_id = 8803");
        }

        [Fact]
        public void FormulaVariableTextStaysText()
        {
            // The variables read text fields (102枪, S3-8-11): each goes into its formula as a string, not as code.
            Db.Scalar("insert into tb_formula (name, value) values ('t8公式', 't8变量'), ('t8公式2', 't8变量');" +
                "insert into tb_formula_var (name, bkname, tablename, pkfieldname, fieldname) values ('t8公式', 't8变量', 'SKGYSJB', 'JH', 'SKQX'), ('t8公式2', 't8变量', 'SKGYSJB', 'ID', 'JH');" +
                "insert into tb_bookmark (faid, name, formula, x, y) values (1, 't8书签', 't8公式', null, null), (3, 't8书签', 't8公式2', 7, 2)");
            try
            {
                var b = Browser.LogIn();
                // On the Word grid the new bookmark shows up as a fourth row holding the SKQX text
                // looked up by JH. On the Excel sheet the bookmark placed at x 7, y 2 fills cell
                // r6c1 with the JH looked up by ID.
                Assert.Contains("value=\"102枪\" name=\"gv$ctl04$txtValue\"", b.Open(Facx));
                b.Open("/FAXZ/ExcelBrowse.aspx?tempalteid=3&id=1012");
                Assert.Equal("S3-8-11", b.FormFields()["FpSpread2$r6c1"]);
            }
            finally { Db.Scalar("delete from tb_formula where name like 't8%'; delete from tb_formula_var where name like 't8%'; delete from tb_bookmark where name = 't8书签'"); }
        }

        [Fact]
        public void WorkbookWithoutImageFolderIsFilled()
        {
            // The workbook is uploaded to FileUpLoad, where it has no image folder.
            var b = Browser.LogIn();
            // The stored .xls is uploaded into FileUpLoad. The menu row below points to it as
            // '../FileUpLoad/t8noimg', with no extension.
            PostFile(b, "/RiskDB/FormAction.aspx?action=upload", "file", "t8noimg.xls", Get(b, "/Files/%E6%B2%B9%E7%AE%A1%E4%BC%A0%E8%BE%93%E5%B0%84%E5%AD%94%E6%96%B9%E6%A1%88.xls"));
            var tmp = Db.Scalar("insert into tb_template_menu(tmp_fid,tmp_mc,tmp_sx,tmp_zt,typ_code) values (1,'../FileUpLoad/t8noimg',9,1,30) returning tmp_id");
            try
            {
                b.Open("/FAXZ/ExcelBrowse.aspx?tempalteid=" + tmp + "&id=1012");
                // The sheet is still filled, shown here by the date cell.
                Assert.Equal(DateTime.Now.ToString("yyyy年MM月dd日"), b.FormFields()["FpSpread2$r46c3"]);
            }
            finally { Db.Scalar("delete from tb_template_menu where tmp_id = @p0", tmp); }
        }

        [Fact]
        public void ServerButtonRaisesItsEvent()
        {
            var b = Browser.LogIn();
            b.Open("/FAXZ/SaveDocToServer.aspx?mnu_id=503");
            // The message must be absent before the click and present after the serverButton
            // postback.
            Assert.DoesNotContain("我被点击了！", b.Html);
            b.Submit("serverButton");
            Assert.Contains("我被点击了！", b.Html);
        }

        [Fact]
        public void TwoChunkUploadGivesOneFileAndOneTemplate()
        {
            var b = Browser.LogIn();
            const string name = "t8上传模板.doc", url = "DesignSchemeTempalte/Tempalte/" + name;
            Db.Scalar("delete from tb_template_menu where tmp_url = @p0", url);
            // The cast wraps modulo 256, so i=40 gives 280 and then 24. The 3000 bytes are sent as
            // two chunks of 1500.
            var data = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray();
            for (int i = 0; i < 2; i++)
            {
                // Chunk i carries bytes 1500·i to 1500·i+1499 and repeats the file name, chunks=2
                // and the parent template id.
                var fields = new Dictionary<string, string> { { "name", name }, { "chunk", i.ToString() }, { "chunks", "2" }, { "TmpID", "8800" } };
                var answer = PostFile(b, "/Handlers/Upload.ashx", "file", name, data.Skip(i * 1500).Take(1500).ToArray(), fields).Content.ReadAsStringAsync().Result;
                Assert.Contains("上传成功", answer);
            }
            // The file served back must equal the whole data, so the chunks were joined in order.
            Assert.Equal(data, Get(b, "/" + Uri.EscapeUriString(url)));
            // Two chunks must give exactly one template row under parent 8800.
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("select count(*) from tb_template_menu where tmp_url = @p0 and tmp_fid = 8800", url)));
            var txt = new Dictionary<string, string> { { "name", "t8说明.txt" }, { "chunk", "0" }, { "chunks", "1" }, { "TmpID", "8800" } };
            // A .txt name gets an error reply even when sent as a single chunk.
            Assert.Contains("\"error\"", PostFile(b, "/Handlers/Upload.ashx", "file", "t8说明.txt", data, txt).Content.ReadAsStringAsync().Result);
            Db.Scalar("delete from tb_template_menu where tmp_url = @p0", url);
        }
    }
}
