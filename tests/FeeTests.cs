/*
 * Runs add, edit and delete through the fee maintenance list and edit pages, checking the list
 * HTML and the table after each step. Crud holds the shared round trip. Each row the tests create
 * has a key beginning with T4, so one like 'T4%' query clears leftovers first and proves at the
 * end that nothing remains. Row finds a grid row by text inside it and returns the prefix used to
 * click that row's edit or delete button.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>The fee maintenance list and edit pages (FYCS/TB_*List, TB_*Edit).</summary>
    public class FeeTests
    {

        /// <summary>The name prefix of the grid row whose cells hold the html, e.g. gvData$ctl03.</summary>
        static string Row(Browser b, string text)
        {
            // The tempered pattern (?:(?!</tr>).)*? keeps the match inside one table row, so the
            // button found belongs to the row holding text; Singleline lets the match cross line
            // breaks.
            var m = Regex.Match(b.Html, Regex.Escape(text) + "(?:(?!</tr>).)*?name=\"(gvData\\$ctl\\d+)\\$btnEditRow\"", RegexOptions.Singleline);
            // Fails with the missing text named, rather than posting an empty button name later.
            Assert.True(m.Success, "no row " + text);
            return m.Groups[1].Value;
        }

        /// <summary>List → add → list shows it → edit (form filled) → list shows the change → delete → gone.</summary>
        static void Crud(string table, string list, string key, Dictionary<string, string> add, string shown, Dictionary<string, string> edit, string edited)
        {
            // key is matched with like 'T4%', so the values in add and edit must start with T4 for
            // this cleanup and the final count to find them.
            Db.Scalar("delete from " + table + " where " + key + " like 'T4%'");
            var b = Browser.LogIn();
            b.Open("/FYCS/" + list);
            // The first btnAdd on the list only opens the edit page in add mode; the second btnAdd
            // saves.
            b.Submit("btnAdd");
            Assert.Contains("action=add", b.Url.Query);
            b.Submit("btnAdd", add);
            Assert.EndsWith("List.aspx", b.Url.AbsolutePath);
            Assert.Contains(shown, b.Html);
            b.Submit(Row(b, shown) + "$btnEditRow");
            Assert.Contains("action=update", b.Url.Query);
            // Only fields whose names start with txt are compared on the edit form; drop-down
            // values are not checked here.
            foreach (var kv in add) if (kv.Key.StartsWith("txt")) Assert.Equal(kv.Value, b.FormFields()[kv.Key]);
            b.Submit("btnEdit", edit);
            Assert.EndsWith("List.aspx", b.Url.AbsolutePath);
            Assert.Contains(edited, b.Html);
            // Deleting from the grid reloads the list, which must no longer hold the edited row.
            b.Submit(Row(b, edited) + "$btnDeleteRow");
            Assert.DoesNotContain(edited, b.Html);
            Assert.Equal(0L, Db.Scalar("select count(*) from " + table + " where " + key + " like 'T4%'"));
        }

        [Fact]
        public void TravelFee()
        {
            Crud("tb_clltf", "TB_CLLTFList.aspx?mnu_id=201", "cllt", Browser.Fields("txtCLLT", "T4车", "txtCLLTF", "5000"), "<td>T4车</td><td>5000</td>",
                Browser.Fields("txtCLLT", "T4车B", "txtCLLTF", "5100.5"), "<td>T4车B</td><td>5100.5</td>");
        }

        [Fact]
        public void BulletPriceLeftBlankShowsBlankUntilSet()
        {
            // A blank price is stored as NULL (int.MinValue in the model) and shown as an empty box.
            Crud("tb_ddj", "TB_DDJList.aspx?mnu_id=202", "dx", Browser.Fields("txtDX", "T4弹", "txtDDJ", ""), "<td>T4弹</td><td>&nbsp;</td>",
                Browser.Fields("txtDX", "T4弹B", "txtDDJ", "77.5"), "<td>T4弹B</td><td>77.5</td>");
        }

        [Fact]
        public void SettlementTypeReturnsToItsList()
        {
            Crud("tb_jslx", "TB_JSLXList.aspx?mnu_id=203", "jslx", Browser.Fields("txtJSLX", "T4结算"), "<td>T4结算</td>", Browser.Fields("txtJSLX", "T4结算B"), "<td>T4结算B</td>");
        }

        [Fact]
        public void GunPrice()
        {
            // The edit leaves the charge weight and the charge type unchanged, so the expected row
            // still shows 16g and 127弹.
            Crud("tb_qdj", "TB_QDJList.aspx?mnu_id=204", "qx",
                Browser.Fields("ddlst_DX", "127弹", "txtQX", "T4枪", "txtZYLQX", "16g", "txtQDJ", "1500", "txt_DDJ", "70"), "<td>T4枪</td><td>16g</td><td>127弹</td><td>1500</td><td>70</td>",
                Browser.Fields("txtQX", "T4枪B", "txtQDJ", "1550"), "<td>T4枪B</td><td>16g</td><td>127弹</td><td>1550</td>");
        }

        [Fact]
        public void ConstructionMethod()
        {
            Crud("tb_sgfs", "TB_SGFSList.aspx?mnu_id=205", "sgfs", Browser.Fields("txtSGFS", "T4方式"), "<td>T4方式</td>", Browser.Fields("txtSGFS", "T4方式B"), "<td>T4方式B</td>");
        }

        [Fact]
        public void PerforationSettlementSearchesByGunType()
        {
            Db.Scalar("delete from tb_skjs where sk_xm_xl like 'T4%'");
            var b = Browser.LogIn();
            b.Open("/FYCS/TB_SKJSList.aspx?mnu_id=206");
            Assert.Contains("费用维护 > 射孔结算", b.Html);
            b.Submit("btnAdd");
            // ddlst_qx/ddlst_DX list tb_qdj rows by id: 3 is 127枪 / 127弹; ddlst_sgfs 2 is 油管输送.
            b.Submit("btnAdd", Browser.Fields("ddlst_qx", "3", "ddlst_DX", "3", "txtSGLX", "T4小类", "ddlst_sgfs", "2", "txtJSDW", "元/米", "txtJG", "2100", "txtBZ", "T4备注"));
            // The grid shows the names behind the posted ids 3, 3 and 2.
            Assert.Contains("<td>127枪</td><td>127弹</td><td>T4小类</td><td>油管输送</td><td>元/米</td><td>2100</td><td>T4备注</td>", b.Html);
            b.Submit(Row(b, "<td>T4小类</td>") + "$btnEditRow");
            var f = b.FormFields();
            // The edit form reselects those same ids, 3, 3 and 2, and keeps the price 2100.
            Assert.Equal("2100|3|3|2", f["txtJG"] + "|" + f["ddlst_qx"] + "|" + f["ddlst_DX"] + "|" + f["ddlst_sgfs"]);
            b.Submit("btnEdit", Browser.Fields("txtSGLX", "T4小类B", "txtJG", "2200"));
            Assert.Contains("<td>T4小类B</td><td>油管输送</td><td>元/米</td><td>2200</td>", b.Html);
            // Searching 127 filters by gun type, so no row with 102枪 is shown.
            b.Submit("btnSearch", Browser.Fields("txtName", "127"));
            Assert.Contains("T4小类B", b.Html);
            Assert.DoesNotContain("102枪", b.Html);
            // Deleting from a search result reloads it with the same filter.
            b.Submit(Row(b, "<td>T4小类B</td>") + "$btnDeleteRow");
            Assert.DoesNotContain("T4小类B", b.Html);
            Assert.Contains("127枪", b.Html);
            Assert.DoesNotContain("102枪", b.Html);
            Assert.Equal(0L, Db.Scalar("select count(*) from tb_skjs where sk_xm_xl like 'T4%'"));
        }

        [Fact]
        public void PriceThatIsNotANumberIsReported()
        {
            var b = Browser.LogIn();
            b.Open("/FYCS/TB_DDJEdit.aspx?action=add");
            // abc as the price keeps the page on the edit form with an error message, and no row
            // is saved.
            b.Submit("btnAdd", Browser.Fields("txtDX", "T4坏价", "txtDDJ", "abc"));
            Assert.EndsWith("TB_DDJEdit.aspx", b.Url.AbsolutePath);
            Assert.Contains("错误信息:", b.Html);
            Assert.Equal(0L, Db.Scalar("select count(*) from tb_ddj where dx = 'T4坏价'"));
        }
    }
}
