/*
 * Exercises the three perforation cost-sheet entry pages and the JSON well handler. It drives
 * postbacks and reads values back from the rendered HTML and from tb_djskcb. Most tests log in,
 * delete the sheet they will create, and pick a well by id from a list or a hidden field. They
 * then walk the cascading drop-downs that fill in prices, save with btnAdd, and check both the
 * lblMsg text and the stored columns. A later btnAdd for a well that already has a sheet is
 * expected to update it, not insert a second one. The regex helpers read inputs, the message span
 * and select lists from the last response only.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>D1-D3: the single-well perforation cost sheets (FYCS/TB_DJSKCBD*), D5: the paged well handler.</summary>
    public class CostSheetTests
    {

        /// <summary>
        /// Matches the first input tag that carries this id and returns its value attribute.
        /// </summary>
        static string Val(Browser b, string id) { return Browser.Attr(Regex.Match(b.Html, "<input[^>]*id=\"" + id + "\"[^>]*>").Value, "value"); }
        static string Msg(Browser b) { return Regex.Match(b.Html, "<span id=\"lblMsg\"[^>]*>(.*?)</span>").Groups[1].Value; }
        /// <summary>
        /// Singleline lets the option list span lines; the lazy group stops at the first closing
        /// select tag after the list opens.
        /// </summary>
        static string List(Browser b, string id) { return Regex.Match(b.Html, "<select[^>]*id=\"" + id + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value; }
        /// <summary>
        /// An option is only recognised when selected="selected" is its first attribute; the
        /// option's visible text is returned, not its value.
        /// </summary>
        static string Selected(Browser b, string id) { return Regex.Match(List(b, id), "<option selected=\"selected\"[^>]*>([^<]*)<").Groups[1].Value; }

        // The typed inputs of a sheet, with the amounts that the page's 计算 button (FYCS/djskcb.js) puts beside them.
        static Dictionary<string, string> Sheet(string date, string ds, string qc, string bz, string yb, params string[] amounts)
        {
            // txtJS, txtQC2 and txtQDJ2 are fixed at 1, 0 and 0. amounts must supply at least the
            // eleven ids below, in that order: fewer throws IndexOutOfRangeException and extra
            // values are ignored.
            var f = Browser.Fields("txtSJRQ", date, "txtJS", "1", "txtDS", ds, "txtQC", qc, "txtQC2", "0", "txtQDJ2", "0", "txtBZQCDJXH", bz, "txtYBCLDJXH", yb);
            string[] ids = { "txtDJE", "txtDJESZ", "txtQJE", "txtQJESZ", "txtJCQJE", "txtJCQJESZ", "txtQDHJJE", "txtPTYBCL", "txtDJCLCB", "txtDJCB", "txtYY" };
            for (int i = 0; i < ids.Length; i++) f[ids[i]] = amounts[i];
            return f;
        }

        [Fact]
        public void D1_WellOnSecondPageIsAddedThenUpdated()
        {
            Db.Scalar("delete from tb_djskcb where id = 1012");
            var b = Browser.LogIn();
            b.Open("/FYCS/TB_DJSKCBD.aspx?mnu_id=301");
            // The pager link for page 2 must be rendered, which proves the well list spans more
            // than one page before the test pages it.
            Assert.Contains("__doPostBack(&#39;AspNetPager1&#39;,&#39;2&#39;)", b.Html);
            // Paging with an empty well selection moves the list to page 2; the well is then
            // reached by search, not by paging.
            b.Submit(null, Browser.Fields("lbxJH", ""), "AspNetPager1", "2");
            b.Submit("btnSearch", Browser.Fields("txtName", "S3-8", "lbxJH", ""));
            Assert.Contains(">S3-8-11</option>", b.Html);
            // Choosing well id 1012 by autopostback fills the header fields, such as well name and
            // type, from that well.
            b.Submit(null, Browser.Fields("lbxJH", "1012"), "lbxJH");
            Assert.Equal("S3-8-11", Val(b, "txtJH"));
            Assert.Equal("电缆传输射孔", Val(b, "txtLX"));
            // Charge type 1 sets the hidden unit price to 1200 and fills the method text.
            b.Submit(null, Browser.Fields("ddlstDX", "1"), "ddlstDX");
            Assert.Equal("1200", Val(b, "hidJG"));
            Assert.Equal("普通电缆", Val(b, "txtSGFS"));
            // The amounts agree with the typed values: 160 × 95 = 15200, 9 × 1850 = 16650, plus
            // 300 gives 32150, adding 800 and 1500 gives 34450, and the surplus is 17400 −
            // 54964.35 = −37564.35.
            var sheet = Sheet("2024-05-08", "160", "9", "1500", "800", "15200", "15200", "16650", "16650", "300", "300", "32150", "800", "34450", "54964.35", "-37564.35");
            foreach (var kv in Browser.Fields("txtZYLQX", "25g", "txtJSLX", "分项结算", "txtCLLTF", "6600", "txtSKHD", "9", "txtDDJ", "95", "txtQDJ", "1850", "txtJCQC", "1", "txtJCQDJ", "300",
                "txtJDDS", "1664", "txtJDDS1", "1655", "txtJD", "9", "txtJDSK", "1", "txtSKHD2", "9", "txtDJSR", "17400")) sheet[kv.Key] = kv.Value;
            // The first save for a well with no sheet inserts it and answers 添加成功.
            b.Submit("btnAdd", sheet);
            Assert.Equal("添加成功", Msg(b));
            // The charge type is stored by its name 102弹, not by the value 1 that was posted.
            Assert.Equal("S3-8-11|普通电缆|102弹|17400|54964.35|-37564.35", Db.Scalar("select jh||'|'||sgfs||'|'||dx||'|'||djsr||'|'||djcb||'|'||yy from tb_djskcb where id = 1012"));
            // A second save for the same well updates the existing row and answers 修改成功.
            b.Submit("btnAdd", Browser.Fields("txtDS", "200", "txtDJE", "19000"));
            Assert.Equal("修改成功", Msg(b));
            Assert.Equal("200|19000", Db.Scalar("select ds||'|'||dje from tb_djskcb where id = 1012"));
            // A search leaves no well selected: the save still succeeds; reloading the sheet selects its own charge type.
            b.Submit("btnSearch", Browser.Fields("txtName", "S3-8"));
            b.Submit("btnAdd", Browser.Fields("lbxJH", "", "txtDS", "210"));
            Assert.Equal("修改成功", Msg(b));
            // Charge type 2 is chosen with no well selected, so reselecting 1012 has to put back
            // the stored 102弹 while the full list, including 127弹, is still offered.
            b.Submit(null, Browser.Fields("lbxJH", "", "ddlstDX", "2"), "ddlstDX");
            b.Submit(null, Browser.Fields("lbxJH", "1012"), "lbxJH");
            Assert.Equal("102弹", Selected(b, "ddlstDX"));
            Assert.Contains(">127弹</option>", List(b, "ddlstDX"));
        }

        [Fact]
        public void D2_SearchedWellGetsItsPricesFromTheCascadingListsAndIsSaved()
        {
            Db.Scalar("delete from tb_djskcb where id = 1007");
            var b = Browser.LogIn();
            // The same search flow on the NEW page, whose list ids carry underscores and whose
            // income comes from cascading drop-downs.
            b.Open("/FYCS/TB_DJSKCBDNEW.aspx?mnu_id=302");
            b.Submit(null, Browser.Fields("lbxJH", ""), "AspNetPager1", "2");
            b.Submit("btnSearch", Browser.Fields("txtName", "N2-10", "lbxJH", ""));
            Assert.Contains(">N2-10-P3</option>", b.Html);
            // The search on N2-10 leaves out wells with other prefixes such as N2-11.
            Assert.DoesNotContain("N2-11-P5", b.Html);
            b.Submit(null, Browser.Fields("lbxJH", "1007"), "lbxJH");
            Assert.Equal("11.2", Val(b, "txt_SKHD"));
            Assert.Equal("一类车", Selected(b, "ddlst_CLLTF"));
            Assert.Contains("<option selected=\"selected\" value=\"1\">102弹</option>", List(b, "ddlst_DX"));
            // Choosing 127枪 narrows the charge-weight list to that gun's weights; switching back
            // to 102枪 and choosing 25g loads the unit prices 95 and 1850.
            b.Submit(null, Browser.Fields("ddlst_QX", "127枪"), "ddlst_QX");
            Assert.Contains(">38g</option>", List(b, "ddlst_ZYLQX"));
            Assert.DoesNotContain(">25g</option>", List(b, "ddlst_ZYLQX"));
            b.Submit(null, Browser.Fields("ddlst_QX", "102枪"), "ddlst_QX");
            b.Submit(null, Browser.Fields("ddlst_ZYLQX", "25g"), "ddlst_ZYLQX");
            Assert.Equal("95", Val(b, "txtDDJ"));
            Assert.Equal("1850", Val(b, "txtQDJ"));
            // DropDownList3 is set to 2 and then back to 1; after the second postback the
            // comparison income box holds 17640.
            b.Submit(null, Browser.Fields("DropDownList3", "2", "DropDownList4", "电缆输送"), "DropDownList3");
            b.Submit(null, Browser.Fields("DropDownList3", "1"), "DropDownList3");
            Assert.Equal("17640", Val(b, "txtDJSRDB"));
            // Choosing the method copies the income into txtDJSR. Changing the vehicle fee to 6600
            // and back to 4200 leaves it at 17640, so the fee does not change the income.
            b.Submit(null, Browser.Fields("ddlst_SGFS", "电缆输送"), "ddlst_SGFS");
            Assert.Equal("17640", Val(b, "txtDJSR"));
            b.Submit(null, Browser.Fields("ddlst_CLLTF", "6600"), "ddlst_CLLTF");
            b.Submit(null, Browser.Fields("ddlst_CLLTF", "4200"), "ddlst_CLLTF");
            Assert.Equal("17640", Val(b, "txtDJSR"));
            // Here 180 × 95 = 17100 and 11.2 × 1850 = 20720, which sum to 37820; adding 500 and
            // 1000 gives 39320, and 17640 − 59834.35 = −42194.35.
            var sheet = Sheet("2024-05-09", "180", "11.2", "1000", "500", "17100", "17100", "20720", "20720", "0", "0", "37820", "500", "39320", "59834.35", "-42194.35");
            sheet["ddlstJSLX"] = "分项结算";
            b.Submit("btnAdd", sheet);
            Assert.Equal("添加成功", Msg(b));
            // The stored gun, charge weight and vehicle fee are the final selections, 102枪, 25g
            // and 4200, not the ones tried earlier.
            Assert.Equal("电缆输送|102枪|25g|分项结算|17640|4200|59834.35", Db.Scalar("select sgfs||'|'||qx||'|'||zylqx||'|'||jslx||'|'||djsr||'|'||clltf||'|'||djcb from tb_djskcb where id = 1007"));
            b.Submit("btnSearch", Browser.Fields("txtName", "N2-10"));
            // After a search no well is selected, yet the save still updates the sheet already
            // stored for 1007.
            b.Submit("btnAdd", Browser.Fields("lbxJH", ""));
            Assert.Equal("修改成功", Msg(b));
        }

        [Fact]
        public void D3_WellPickedFromTheHandlerListIsComparedAndSaved()
        {
            Db.Scalar("delete from tb_djskcb where id = 1003");
            var b = Browser.LogIn();
            b.Open("/FYCS/TB_DJSKCBDNEW1.aspx?mnu_id=303");
            // This page's well list is loaded from the handler, so the test picks a well by
            // setting hidId and clicking btnRefresh.
            Assert.Contains("../Handlers/DJSKCBHandler.aspx", b.Html);
            b.Submit("btnRefresh", Browser.Fields("hidId", "1003"));
            Assert.Equal("G13-21", Val(b, "txtJH"));
            Assert.Equal("16.5", Val(b, "txtJD"));
            Assert.Contains("<option selected=\"selected\" value=\"1\">102弹</option>", List(b, "ddlst_DX"));
            // The selected 一类车 option carries the fee as its value, 4200 for this well.
            Assert.Equal("4200", Regex.Match(b.Html, "<option selected=\"selected\" value=\"(\\d+)\">一类车").Groups[1].Value);
            // Choosing method 复合管输 with charge weight 32g sets the comparison income to 33900.
            b.Submit(null, Browser.Fields("DropDownList2", "32g", "DropDownList4", "复合管输"), "DropDownList4");
            Assert.Equal("33900", Val(b, "txtDJSRDB"));
            b.Submit(null, Browser.Fields("ddlst_SGFS", "复合管输", "ddlst_CLLTF", "6600"), "ddlst_CLLTF");
            b.Submit(null, Browser.Fields("ddlst_CLLTF", "4200"), "ddlst_CLLTF");
            Assert.Equal("33900", Val(b, "txtDJSR"));
            // Here 200 × 110 = 22000 and 16.5 × 2100 = 34650, which sum to 56650; adding 600 and
            // 1200 gives 58450, and 33900 − 78964.35 = −45064.35.
            var sheet = Sheet("2024-05-10", "200", "16.5", "1200", "600", "22000", "22000", "34650", "34650", "0", "0", "56650", "600", "58450", "78964.35", "-45064.35");
            sheet["txtDDJ"] = "110";
            sheet["txtQDJ"] = "2100";
            // The comparison button works from the posted sheet with unit prices 110 and 2100; its
            // surplus is 33900 − 81085.27 = −47185.27.
            b.Submit("brn_DB", sheet);
            Assert.Equal("81085.27", Val(b, "txtDJCBDB"));
            Assert.Equal("-47185.27", Val(b, "txtYYDB"));
            // The compared income 33900 is copied into txtDJSR by hand, while the saved cost stays
            // the typed 78964.35.
            sheet["txtDJSR"] = "33900";
            b.Submit("btnAdd", sheet);
            Assert.Equal("添加成功", Msg(b));
            Assert.Equal("G13-21|2024-05-10|16.5|33900|78964.35", Db.Scalar("select jh||'|'||to_char(sjrq,'yyyy-mm-dd')||'|'||skhd||'|'||djsr||'|'||djcb from tb_djskcb where id = 1003"));
        }

        [Fact]
        public void D2_D3_BlankEntriesCountAsZero()
        {
            Db.Scalar("delete from tb_djskcb where id = 1005");
            // The charge type and vehicle fee are blank; together with 127枪, DropDownList3 2 and
            // 油管输送 they must still give an income, not an error.
            var blanks = Browser.Fields("ddlst_DX", "", "ddlst_CLLTF", "", "DropDownList1", "127枪", "DropDownList3", "2", "DropDownList4", "油管输送");
            var b = Browser.LogIn();
            b.Open("/FYCS/TB_DJSKCBDNEW1.aspx?mnu_id=303");
            b.Submit("btnRefresh", Browser.Fields("hidId", "1005"));
            b.Submit(null, blanks, "DropDownList4");
            // On the NEW1 page the blanks count as zero, and the income comes out at 18600.
            Assert.Equal("18600", Val(b, "txtDJSRDB"));
            b.Open("/FYCS/TB_DJSKCBDNEW.aspx?mnu_id=302");
            b.Submit(null, Browser.Fields("lbxJH", "1005"), "lbxJH");
            // On the NEW page the same blanks, plus a blank thickness, turn the comparison income
            // into 0.
            blanks["txt_SKHD"] = "";
            b.Submit(null, blanks, "DropDownList4");
            Assert.Equal("0", Val(b, "txtDJSRDB"));
        }

        [Fact]
        public void D5_HandlerAnswersAPageOfWellsWithTheTotal()
        {
            var b = Browser.LogIn();
            // Asks for page 2, one row per page, among wells matching G13. total counts every
            // match, 2, while rows holds only the second well, G13-22.
            b.Post("/Handlers/DJSKCBHandler.aspx", Browser.Fields("jh", "G13", "rows", "1", "page", "2"));
            Assert.StartsWith("{\"total\":2, \"rows\":[{", b.Html);
            Assert.Contains("\"JH\":\"G13-22\"", b.Html);
            Assert.DoesNotContain("G13-21", b.Html);
            // Without jh or page the handler still answers with the total field first.
            Assert.StartsWith("{\"total\":", b.Post("/Handlers/DJSKCBHandler.aspx", Browser.Fields("rows", "1")));
        }

        [Fact]
        public void AnAmountThatIsNotANumberIsReportedAndNothingIsSaved()
        {
            Db.Scalar("delete from tb_djskcb where id = 1010");
            var b = Browser.LogIn();
            b.Open("/FYCS/TB_DJSKCBD.aspx?mnu_id=301");
            b.Submit(null, Browser.Fields("lbxJH", "1010"), "lbxJH");
            // A non-numeric txtQC fails the save with a message containing format, and no row is
            // inserted for 1010.
            b.Submit("btnAdd", Browser.Fields("txtSJRQ", "2024-05-11", "txtQC", "abc"));
            Assert.Contains("format", Msg(b));
            Assert.Equal(0L, Db.Scalar("select count(*) from tb_djskcb where id = 1010"));
        }

        [Fact]
        public void ChargeTypeWithTwoSlashesGivesItsBracketedPartToTheItem()
        {
            // Seeds a priced item and a charge type that share id 961; the charge type's name has
            // two slashes and a bracketed part.
            Db.Scalar("delete from tb_skjs where id = 961; insert into tb_skjs (id, sk_xm, sk_xm_xl, jg) values (961, '甲/乙/丙(丁)', '电缆传输射孔', 1300)");
            Db.Scalar("delete from tb_ddj where id = 961; insert into tb_ddj (id, dx) values (961, '甲/乙/丙(丁)')");
            var b = Browser.LogIn();
            // The finally block removes both seeded rows even when an assertion fails.
            try
            {
                // Each entry pairs a page with the id of its charge-type list, separated by a
                // colon.
                foreach (var page in new[] { "TB_DJSKCBD:ddlstDX", "TB_DJSKCBDNEW:ddlst_DX", "TB_DJSKCBDNEW1:ddlst_DX" })
                {
                    string list = page.Split(':')[1];
                    b.Open("/FYCS/" + page.Split(':')[0] + ".aspx");
                    b.Submit(null, Browser.Fields("lbxJH", "", list, "961"), list);
                    // On all three pages the item text begins with the bracketed 丁.
                    Assert.StartsWith("丁", Val(b, "txtXM"));
                }
            }
            finally { Db.Scalar("delete from tb_skjs where id = 961; delete from tb_ddj where id = 961"); }
        }
    }
}
