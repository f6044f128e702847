/*
 * Drives the risk-database pages and handlers over HTTP with a logged-in Browser, then reads the
 * effects back from tables through Q. Helpers build the inputs: SaveBlock posts a square polygon,
 * AddWell posts the well form, Workbook writes an .xlsx in memory with NPOI, and Upload sends it
 * to the exception-import page. Test data carries RT-prefixed names so that Clean or a prefixed
 * delete can remove it. Several tests clean before they start as well as after, because rows left
 * by an earlier run would change counts and aggregated strings. ExcelHelper is called directly on
 * temporary files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Best.Framework.Web;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Tests
{
    /// <summary>H1-H6, J1: risk blocks, wells, the risk tree, the exception import, the well map, ExcelHelper.</summary>
    public class RiskTests
    {
        /// <summary>
        /// H is prefixed to every op name of the risk handler; Ok is the exact reply body that
        /// success is compared against.
        /// </summary>
        const string H = "/RiskDB/Handler.ashx?op=", Ok = "{\"success\":true}";

        /// <summary>
        /// kv alternates names and values ("name", "RT6-1", "lng", …); Browser.Fields pairs them
        /// into form fields, and the response text is returned.
        /// </summary>
        static string Post(Browser b, string path, params string[] kv)
        {
            return b.Post(path, Browser.Fields(kv));
        }

        static string Q(string sql, params object[] args) { return Convert.ToString(Db.Scalar(sql, args)); }

        /// <summary>Saves a square block of side 0.01 degree at (lng, lat); returns its id.</summary>
        static string SaveBlock(Browser b, decimal lng, decimal lat, int rank, string desc)
        {
            // Builds the four corners in order, each offset by p/100 degrees; at (101.5, 31.5)
            // they are 101.5,31.5 / 101.51,31.5 / 101.51,31.51 / 101.5,31.51, which is the DATA
            // string expected by SavedPolygonBlockIsListed.
            string pts = "";
            // Invariant formatting keeps '.' as the decimal separator; under a culture that uses
            // ',' both the JSON and the expected DATA text would break.
            foreach (var p in new[] { new[] { 0, 0 }, new[] { 1, 0 }, new[] { 1, 1 }, new[] { 0, 1 } })
                pts += (pts == "" ? "" : ",") + FormattableString.Invariant($"{{\"lng\":{lng + p[0] / 100m},\"lat\":{lat + p[1] / 100m}}}");
            // The JSON is built by concatenation, so desc must hold no quote characters; the
            // handler's reply text is taken as the new block id.
            return Post(b, H + "SaveRiskBlockInfo", "data", "[{\"type\":\"polygon\",\"rank\":\"" + rank + "\",\"desc\":\"" + desc + "\",\"data\":[" + pts + "]}]");
        }

        static void Clean(string prefix) { Q("delete from tb_wellinfo where name like @p0; delete from tb_riskblockinfo where des like @p0", prefix + "%"); }

        static string AddWell(Browser b, string name, string lng, string lat)
        {
            // The reply must equal Ok exactly. The id is then found by name, so a leftover well
            // with the same name would make the lookup ambiguous, which is why callers Clean
            // first.
            Assert.Equal(Ok, Post(b, "/RiskDB/FormAction.aspx?action=add", "name", name, "lng", lng, "lat", lat, "jb", "油井", "gy", "电缆", "address", "测试"));
            return Q("select id from tb_wellinfo where name = @p0", name);
        }

        static byte[] Workbook(params object[][] rows)
        {
            IWorkbook wb = new XSSFWorkbook();
            ISheet s = wb.CreateSheet("异常井");
            for (int r = 0; r < rows.Length; r++)
            {
                IRow row = s.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++)
                    if (rows[r][c] is string) row.CreateCell(c).SetCellValue((string)rows[r][c]);
                    else if (rows[r][c] != null) row.CreateCell(c).SetCellValue(Convert.ToDouble(rows[r][c]));
            }
            var ms = new MemoryStream();
            // ToArray copies the whole buffer whatever the stream position is after Write, so no
            // rewind is needed.
            wb.Write(ms);
            return ms.ToArray();
        }

        [Fact]
        public void SavedPolygonBlockIsListed()
        {
            var b = Browser.LogIn();
            string id = SaveBlock(b, 101.5m, 31.5m, 2, "RT1块");
            // getall renders ID and RANK as decimals with ".0", and DATA as a flat lng,lat list in
            // point order.
            Assert.Contains("{\"ID\":" + id + ".0,\"DATA\":\"101.5,31.5,101.51,31.5,101.51,31.51,101.5,31.51\",\"RANK\":2.0,\"TYPE\":\"polygon\",\"DES\":\"RT1块\"}", b.Open(H + "getall"));
            Clean("RT1");
        }

        [Fact]
        public void IdentificationGivesWellsInsideTheBlockItsRankAndOthersZero()
        {
            Clean("RT2");
            var b = Browser.LogIn();
            string block = SaveBlock(b, 100, 30, 3, "RT2块");
            AddWell(b, "RT2-IN", "100.005", "30.005");
            AddWell(b, "RT2-OUT", "100.02", "30.005");
            // After identification, a well inside a block takes that block's rank and id, and a
            // well outside takes 0 and -1. RT2-IN at 100.005 lies within the block's 100 to 100.01
            // square; RT2-OUT at 100.02 lies beyond it.
            Post(b, H + "identification");
            Assert.Equal("RT2-IN/3/" + block + ";RT2-OUT/0/-1", Q("select string_agg(name||'/'||rank||'/'||block_id, ';' order by name) from tb_wellinfo where name like 'RT2%'"));
            Clean("RT2");
        }

        /// <summary>
        /// queryrisk replies with a plain message rather than JSON, and each expected message is
        /// compared in full.
        /// </summary>
        [Theory]
        [InlineData("G13-22", "这口井存在于历史风险数据库中，请注意！")]
        [InlineData("G12-34", "这口井为二级风险井，请注意")]
        [InlineData("RT3-无此井", "未检测到风险信息")]
        public void WellRiskIsTold(string well, string message)
        {
            Assert.Equal(message, Post(Browser.LogIn(), H + "queryrisk", "name", well));
        }

        [Fact]
        public void BlockIsUpdatedThenDeletedOnce()
        {
            var b = Browser.LogIn();
            string id = SaveBlock(b, 102, 32, 3, "RT4块");
            // fx is posted as the block's new rank and des as its text; the row then reads back
            // "1/RT4改".
            Assert.Equal("修改成功！", Post(b, H + "update", "id", id, "fx", "1", "des", "RT4改"));
            Assert.Equal("1/RT4改", Q("select rank || '/' || des from tb_riskblockinfo where id::text = @p0", id));
            Assert.Equal("删除成功！", Post(b, H + "delete", "id", id));
            // A second delete of the same id must report failure, so the reply tells whether a row
            // was actually removed.
            Assert.Equal("删除失败！", Post(b, H + "delete", "id", id));
        }

        [Fact]
        public void WellListIsPagedAndFilteredByRiskLevel()
        {
            Clean("RT5");
            // Three wells are inserted directly, two of them at rank 3. Filtering on name RT5 and
            // level 3 gives total 2, and rows=1 with page=2 must return only one row, RT5-A.
            Q("insert into tb_wellinfo (name, lng, lat, rank) values ('RT5-A', 1, 1, 3), ('RT5-B', 1, 1, 3), ('RT5-C', 1, 1, 1)");
            string json = Post(Browser.LogIn(), "/RiskDB/Handler11.ashx", "rows", "1", "page", "2", "jh", "RT5", "fxjb", "3");
            // total counts every match, not only the rows on the requested page.
            Assert.StartsWith("{\"total\":2, \"rows\":[{", json);
            Assert.Single(Regex.Matches(json, "\"NAME\""));
            Assert.Contains("\"NAME\":\"RT5-A\"", json);
            Clean("RT5");
        }

        [Fact]
        public void WellIsAddedUpdatedAndDeleted()
        {
            Clean("RT6");
            var b = Browser.LogIn();
            // lng and lat come back with six decimal places, so 125.75 is read as 125.750000 in
            // the check below.
            string id = AddWell(b, "RT6-1", "125.5", "46.25");
            Assert.Equal(Ok, Post(b, "/RiskDB/FormAction.aspx?action=update&id=" + id, "name", "RT6-2", "lng", "125.75", "lat", "46.5", "jb", "水井", "gy", "油管", "address", "新址"));
            Assert.Equal("RT6-2/125.750000/46.500000/水井/新址", Q("select name||'/'||lng||'/'||lat||'/'||jb||'/'||address from tb_wellinfo where id::text = @p0", id));
            Assert.Equal(Ok, Post(b, "/RiskDB/FormAction.aspx?action=delete&id=" + id));
            // Deleting an id that is already gone replies with an error text instead of Ok.
            Assert.Contains("删除出错", Post(b, "/RiskDB/FormAction.aspx?action=delete&id=" + id));
        }

        [Fact]
        public void RiskNodeGetsANewIdAndIsInsertedThenUpdated()
        {
            var b = Browser.LogIn();
            // Posts a JSON body to the page method at CreateRiskDB.aspx/{m} and unwraps the string
            // inside the {"d":"…"} reply; a reply of any other shape yields "".
            Func<string, string, string> call = (m, json) =>
            {
                b.Send(new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(Browser.Site), "/RiskDB/CreateRiskDB.aspx/" + m)) { Content = new StringContent(json, Encoding.UTF8, "application/json") });
                return Regex.Match(b.Html, "^\\{\"d\":\"(.*)\"\\}$").Groups[1].Value;
            };
            // genId supplies a fresh id, and both updateNode calls below reuse it.
            string id = call("genId", "{}");
            // Two saves with one id: the aggregate below must find a single row holding the later
            // Describe, so the second save replaces the first rather than adding a row.
            foreach (string describe in new[] { "RT7偏低", "RT7偏高" })
            {
                // Single quotes are written for readability and then become \", so nodeData is a
                // JSON string that carries escaped JSON; {'id':5 turns into {\"id\":5.
                string node = ("{'id':" + id + ",'Describe':'" + describe + "','Start':'1','End':'2','Level':'3'}").Replace("'", "\\\"");
                Assert.Equal("OK", call("updateNode", "{\"nodeData\":\"" + node + "\",\"pCname\":\"YXHD\",\"Tname\":\"TB_EXCEPTION_INFO\"}"));
            }
            Assert.Equal("YXHD/RT7偏高/1/2/3", Q("select string_agg(cname||'/'||describe||'/'||vstart||'/'||vend||'/'||nlevel, ';') from risk_table where id::text = @p0", id));
            // op=x lists the nodes stored under the named table, in the spacing compared here.
            Assert.Contains("\"Name\": \"RT7偏高\", \"Type\": \"\",\"Precision\": \"\", \"Start\": \"1\",\"End\": \"2\",\"Level\": \"3\"", b.Open(H + "x&name=TB_EXCEPTION_INFO"));
            // A Start value of 60 characters must make updateNode answer something other than OK.
            string tooLong = ("{'id':" + id + ",'Describe':'RT7','Start':'" + new string('1', 60) + "','End':'2','Level':'3'}").Replace("'", "\\\"");
            Assert.NotEqual("OK", call("updateNode", "{\"nodeData\":\"" + tooLong + "\",\"pCname\":\"YXHD\",\"Tname\":\"TB_EXCEPTION_INFO\"}"));
            // A table name with no nodes gives an empty rows array.
            Assert.Equal("{\"rows\":[]}", b.Open(H + "x&name=RT7_NONE"));
            Q("delete from risk_table where id::text = @p0", id);
        }

        [Fact]
        public void WellPageUploadTakesAWorkbookAndAnswersOnce()
        {
            var b = Browser.LogIn();
            // Sends a one-cell workbook as the multipart field "file" under the given file name
            // and returns the reply page.
            Func<string, string> upload = name =>
            {
                var mp = new MultipartFormDataContent();
                mp.Add(new ByteArrayContent(Workbook(new object[] { "井号" })), "file", name);
                b.Send(new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(Browser.Site), "/RiskDB/FormAction.aspx?action=upload")) { Content = mp });
                return b.Html;
            };
            // An .xlsx is accepted, but the reply is a page holding the stored path under
            // /FileUpLoad/, not the Ok JSON.
            Assert.DoesNotContain(Ok, upload("rt10.xlsx"));
            Assert.Contains("'/FileUpLoad/rt10.xlsx'", b.Html);
            // The .txt name is refused with an error status, and a post carrying no file at all
            // answers success false.
            Assert.Contains("status : 'error'", upload("rt10.txt"));
            Assert.Contains("\"success\":false", Post(b, "/RiskDB/FormAction.aspx?action=upload"));
        }

        static string Upload(byte[] workbook, string fileName)
        {
            // The page is opened first so that the upload goes to its URL (b.Url) in a logged-in
            // session.
            var b = Browser.LogIn();
            b.Open("/RiskDB/FXCX.aspx?mnu_id=603");
            var mp = new MultipartFormDataContent();   // the uploader posts the file alone: not a postback
            mp.Add(new ByteArrayContent(workbook), "FileUploader1", fileName);
            b.Send(new HttpRequestMessage(HttpMethod.Post, b.Url) { Content = mp });
            return b.Html;
        }

        [Fact]
        public void ExceptionWorkbookIsImported()
        {
            Q("delete from tb_exception_info where jh like 'RT8%'");
            // The last row leaves its final cell null, and that value is stored as 0; the
            // apostrophe in "O'B" must be stored unchanged.
            string html = Upload(Workbook(new object[] { "井号", "厂别", "地层压力", "完井液密度" }, new object[] { "RT8-1", "采油一厂", 21.5, 1.02 },
                new object[] { "RT8-2", "O'B", 30, null }), "rt8.xlsx");
            // The reply must be exactly the alert script and nothing else.
            Assert.Equal("<script>alert('文件导入成功')</script>", html);
            Assert.Equal("RT8-1/采油一厂/21.5/1.02;RT8-2/O'B/30/0", Q("select string_agg(jh||'/'||cb||'/'||dcyl||'/'||wjymd, ';' order by jh) from tb_exception_info where jh like 'RT8%'"));
        }

        [Fact]
        public void WorkbookWithAFailingRowImportsNothing()
        {
            Q("delete from tb_exception_info where jh like 'RT9%'");
            // The second row's jh is 44 characters long and its insert fails. The count of 0 shows
            // that the first, valid row was not kept either: the import is all or nothing.
            string html = Upload(Workbook(new object[] { "井号", "地层压力" }, new object[] { "RT9-1", 20 }, new object[] { "RT9-" + new string('长', 40), 21 }), "rt9.xlsx");
            Assert.DoesNotContain("文件导入成功", html);
            Assert.Equal("0", Q("select count(*) from tb_exception_info where jh like 'RT9%'"));
        }

        [Fact]
        public async Task WellMapShowsTheServedImage()
        {
            var b = Browser.LogIn();
            // The page's img src is relative, "../tempImg/<digits>.jpg". The capture drops the
            // "../" so the image can be requested from the site root.
            string src = Regex.Match(b.Open("/RiskDB/ImgDisp.aspx?id=1&jh=G12-34"), "<img[^>]*src=\"\\.\\./(tempImg/\\d+\\.jpg)\"").Groups[1].Value;
            var res = b.Send(new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(Browser.Site), "/" + src)));
            // The first four bytes must be the PNG signature, even though the file is named .jpg.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new List<byte>(await res.Content.ReadAsByteArrayAsync()).GetRange(0, 4));
        }

        [Fact]
        public void RiskPagesOpenAndAnswer()
        {
            var b = Browser.LogIn();
            Assert.Contains("id=\"blocks\"", b.Open("/RiskDB/RiskBlockMap.aspx?mnu_id=601"));
            Assert.Contains("<h3>风险告警</h3>", b.Open("/RiskDB/FXGJ.aspx?mnu_id=604"));
            b.Open("/RiskDB/test.aspx?mnu_id=606");
            // Button1 must post back and render a page that still holds the button.
            Assert.Contains("name=\"Button1\"", b.Submit("Button1"));
            Assert.Equal("dddd", b.Open("/RiskDB/Handler1.ashx"));
        }

        [Fact]
        public void ExcelHelperReadsTheSheetToItsLastRow()
        {
            // The same temporary path is reused on each run, and WriteAllBytes overwrites it.
            string path = Path.Combine(Path.GetTempPath(), "rt-excel.xlsx");
            File.WriteAllBytes(path, Workbook(new object[] { "井号", "地层压力" }, new object[] { "A", 1 }, new object[] { "B", 2.5 }));
            // The header row becomes the column names, so the two data rows give Rows.Count 2.
            var table = ExcelHelper.ReadExcelToDataset(path).Tables[0];
            Assert.Equal(new[] { "井号", "地层压力" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName });
            Assert.Equal(2, table.Rows.Count);
            // The numeric cell 2.5 reads back as "2.5".
            Assert.Equal("B/2.5", table.Rows[1][0] + "/" + table.Rows[1][1]);
        }

        [Theory]
        [InlineData("", "参数 excelFilePath 不能为空")]
        [InlineData("/nonexistent/rt.xlsx", "文件不存在，请确认路径是否正确")]
        [InlineData("txt", "不支持该文件格式")]
        public void ExcelHelperRefusesBadPaths(string path, string message)
        {
            // "txt" is a marker that is swapped for a real .txt file, so the existence check
            // passes and the format check is reached.
            if (path == "txt") { path = Path.Combine(Path.GetTempPath(), "rt-excel.txt"); File.WriteAllText(path, "x"); }
            // ThrowsAny also accepts subclasses of ArgumentException, and only part of the message
            // is compared.
            Assert.Contains(message, Assert.ThrowsAny<ArgumentException>(() => ExcelHelper.ReadExcelToDataset(path)).Message);
        }
    }
}
