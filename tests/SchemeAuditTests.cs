/*
 * Covers scheme management, audit, design and constant handlers, using wells and schemes inserted
 * straight into tables. Well resets a well by deleting its schemes and their workflow log; User
 * adds the designer and auditor accounts used to log in under other roles. Scheme stamps each row
 * hoursAgo hours before now, which lets tests control listing order. Page tests drive
 * WellSchemeManage through postbacks and count result cells with Rows; handler tests read JSON and
 * look for scheme ids with Lists.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>Scheme management and audit (G1-G5). Each test works on its own wells (ids 9901-9909).</summary>
    public class SchemeAuditTests
    {
        const string Audit = "/Handlers/SchemeAuditHandler.aspx", Skgy = "/Handlers/SkgysjbHandler.aspx";

        static void Well(int id, string jh)
        {
            // Log rows are found through the well's scheme ids, so they must go before the
            // schemes; deleting tb_fa first would leave them unreachable by this query.
            Db.Scalar("delete from tb_workflow_log where objid in (select id from tb_fa where jing_id=@p0)", id);
            Db.Scalar("delete from tb_fa where jing_id=@p0", id);
            // An existing well row is kept as it is, including values a previous run wrote into
            // it.
            Db.Scalar("insert into skgysjb (id,jh,cb,jb) values (@p0,@p1,'测试厂','油井') on conflict (id) do nothing", id, jh);
        }

        static int Scheme(int well, int tmp, int shenhe, string sjr = "管理员", string code = "admin", int hoursAgo = 0)
        {
            // sjrq is the current time to whole seconds minus hoursAgo hours, so hoursAgo 3 makes
            // a scheme three hours older. The boxed decimal id has to be unboxed as decimal before
            // the cast to int; a direct (int) cast of the object would throw InvalidCastException.
            return (int)(decimal)Db.Scalar("insert into tb_fa (jing_id,tmp_id,sjr,sjr_code,sjrq,shenhe) values (@p0,@p1,@p2,@p3,localtimestamp(0)-@p4*interval '1 hour',@p5) returning id",
                well, tmp, sjr, code, hoursAgo, shenhe);
        }

        // A user with the password t9pass, unless one with that id exists.
        static void User(int id, string code, string name, int role)
        {
            // Any conflict skips the insert, so tests that share an id (9906) can all call it.
            Db.Scalar("insert into tb_sys_user (use_id,use_code,use_name,use_password,bum_id,jse_id,use_zt) values (@p0,@p1,@p2,'t9pass',1,@p3,1) on conflict do nothing", id, code, name, role);
        }

        /// <summary>
        /// Accepts both "ID":9903, and "ID":9903.0,; the comma keeps 9903 from matching inside
        /// 99031.
        /// </summary>
        static bool Lists(string json, int id) { return Regex.IsMatch(json, "\"ID\":" + id + "(\\.0)?,"); }


        /// <summary>
        /// Counts table cells whose whole text is jh.
        /// </summary>
        static int Rows(string html, string jh) { return Regex.Matches(html, "<td>" + jh + "</td>").Count; }

        [Fact]
        public void SchemeListSearchesPagesAndDeletes()
        {
            Well(9901, "T9-PG");
            // Ten template-2 schemes aged 1 to 10 hours, plus one template-3 scheme aged 11 hours.
            // The expected counts, 10 and then 1, put that oldest scheme alone on page 2.
            for (int i = 1; i <= 10; i++) Scheme(9901, 2, 0, hoursAgo: i);
            Scheme(9901, 3, 0, hoursAgo: 11);
            var b = Browser.LogIn();
            b.Open("/FASJ/WellSchemeManage.aspx?mnu_id=406");
            b.Submit("btnQuery", Browser.Fields("txtJH", "T9-PG"));
            Assert.Equal(10, Rows(b.Html, "T9-PG"));
            b.Submit(null, null, "aspNetPagerSearch", "2");
            Assert.Equal(1, Rows(b.Html, "T9-PG"));
            Assert.Contains("<td>油管传输射孔方案</td>", b.Html);
            // Takes the first delete button on page 2, which belongs to its only row, the
            // template-3 scheme.
            b.Submit(Regex.Match(b.Html, "name=\"(gv_wellSchemeDesignList\\$ctl\\d+\\$btnDelete)\"").Groups[1].Value);
            Assert.Equal(0L, Db.Scalar("select count(*) from tb_fa where jing_id=9901 and tmp_id=3"));
            Assert.Equal(10L, Db.Scalar("select count(*) from tb_fa where jing_id=9901 and tmp_id=2"));
        }

        [Fact]
        public void SearchAfterAPagedSearchStartsOnTheFirstPage()
        {
            Well(9907, "T9-PA");
            Well(9908, "T9-PB");
            for (int i = 1; i <= 11; i++) Scheme(9907, 2, 0, hoursAgo: i);
            Scheme(9908, 2, 0);
            var b = Browser.LogIn();
            b.Open("/FASJ/WellSchemeManage.aspx?mnu_id=406");
            b.Submit("btnQuery", Browser.Fields("txtJH", "T9-PA"));
            // Moving to page 2 of the 11 T9-PA results and then querying T9-PB, which has one
            // scheme, must show that row; the new search starts from page 1, not from the
            // remembered page 2.
            b.Submit(null, null, "aspNetPagerSearch", "2");
            b.Submit("btnQuery", Browser.Fields("txtJH", "T9-PB"));
            Assert.Equal(1, Rows(b.Html, "T9-PB"));
        }

        [Fact]
        public void AuditorWaitsOnEveryDesignerAndEachRoleHasItsMenus()
        {
            // Both accounts are created with the t9pass password, the designer in role 2 and the
            // auditor in role 100000.
            User(9906, "t9design", "T9设计员", 2);
            User(9907, "t9audit", "T9审核员", 100000);
            Well(9909, "T9-AU");
            int id = Scheme(9909, 2, 0, "T9设计员", "t9design");
            var a = Browser.LogIn("t9audit", "t9pass");
            // rows=1000 keeps the scheme from falling off the first page of the waiting list.
            Assert.True(Lists(a.Post(Audit + "?op=getwait", Browser.Fields("rows", "1000", "page", "1")), id));
            Assert.Contains("方案审核", a.Open("/Handlers/RoleMenuHandler.aspx?op=getusermenu&id=4"));
            Assert.Contains("方案下载", a.Open("/Handlers/RoleMenuHandler.aspx?op=getusermenu&id=5"));
            var d = Browser.LogIn("t9design", "t9pass");
            Assert.Contains("井方案设计", d.Open("/Handlers/RoleMenuHandler.aspx?op=getusermenu&id=4"));
        }

        [Fact]
        public void PassAndBackMoveSchemesFromWaitingToDone()
        {
            Well(9902, "T9-SH");
            // The scheme to pass starts at shenhe 2, and the one to send back starts at 0.
            int pass = Scheme(9902, 2, 2), back = Scheme(9902, 3, 0);
            var b = Browser.LogIn();
            Assert.Contains("SchemeAuditHandler.aspx", b.Open("/FASJ/SchemeAuditView.aspx?mnu_id=407"));
            string wait = b.Post(Audit + "?op=getwait", Browser.Fields("rows", "1000", "page", "1"));
            Assert.True(Lists(wait, pass) && Lists(wait, back));
            // ty second with fromstatus 2 is recorded in the log as a move from 2 to 3, as checked
            // below.
            Assert.Contains("\"success\":true", b.Post(Audit + "?op=pass", Browser.Fields("ty", "second", "fromstatus", "2", "objid", pass + "", "opname", "通过", "rmk", "同意T9")));
            Assert.Contains("\"success\":true", b.Post(Audit + "?op=back", Browser.Fields("fromstatus", "0", "objid", back + "", "opname", "退回", "rmk", "重做T9")));
            wait = b.Post(Audit + "?op=getwait", Browser.Fields("rows", "1000", "page", "1"));
            // Once acted on, neither scheme waits any more, and both appear in the done list.
            Assert.False(Lists(wait, pass) || Lists(wait, back));
            string done = b.Post(Audit + "?op=getdone", Browser.Fields("rows", "1000", "page", "1"));
            Assert.True(Lists(done, pass) && Lists(done, back));
            // A GET with objid returns that scheme's log rows as JSON.
            Assert.Matches("\"FROMSTATUS\":2(\\.0)?,\"TOSTATUS\":3(\\.0)?,\"SH_OP_NAME\":\"通过\",\"SH_RMK\":\"同意T9\"", b.Open(Audit + "?objid=" + pass));
            // Sending a scheme back sets its shenhe to -1.
            Assert.Equal(-1m, Db.Scalar("select shenhe from tb_fa where id=@p0", back));
        }

        [Fact]
        public void DesignWellsAndTemplateTreeAsJson()
        {
            Well(9903, "T9-DW");
            var b = Browser.LogIn();
            string wells = b.Post("/Handlers/SchemeDesignHandler.aspx?op=getschemedesignwell", Browser.Fields("jh", "T9-DW", "rows", "15", "page", "1"));
            // Filtering on jh must give a total of 1, with well 9903 as the first row.
            Assert.StartsWith("{\"total\":1, \"rows\":[{\"ID\":9903", wells);
            // Without jh the reply still has the paged {"total": … } shape.
            Assert.StartsWith("{\"total\":", b.Post("/Handlers/SchemeDesignHandler.aspx?op=getschemedesignwell", Browser.Fields("rows", "1")));
            string tree = b.Open("/Handlers/SchemeDesignHandler.aspx?op=gettemplatetree&pid=1");
            // pid=1 must return a child node whose _parentId is 1, and also the second template's
            // node.
            Assert.Contains("\"_parentId\":1,\"TMP_MC\":\"电缆射孔方案\"", tree);
            Assert.Contains("\"TMP_MC\":\"油管传输射孔方案\"", tree);
        }

        [Fact]
        public void UpdatesWellDesignDataAndTubingRow()
        {
            Well(9904, "T9-YG");
            int yg = (int)(decimal)Db.Scalar("insert into ygcs (skgysjb_id,yggg,ptcd,yggs,dwdj) values (9904,'73mm',9,100,1) returning id");
            var b = Browser.LogIn();
            // The posted qcyzsd value is read back from column yczbsd, and numbers come back with
            // two decimals: 1500.5 as 1500.50 and 1490 as 1490.00.
            Assert.Equal("{\"success\":true}", b.Post(Skgy + "?op=updateskgysjb", Browser.Fields("id", "9904", "jb", "水井", "qcyzsd", "1500.5", "skjd1", "1510",
                "skjd2", "1490", "yggg", "89mm", "wjymc", "清水", "wjymd", "1.02", "skqx", "102枪", "skdx", "102弹")));
            Assert.Equal("水井|1500.50|1490.00|102弹", Db.Scalar("select jb||'|'||yczbsd||'|'||skjd2||'|'||skdx from skgysjb where id=9904"));
            Assert.Equal("{\"success\":true}", b.Post(Skgy + "?op=updatesygcs", Browser.Fields("id", yg + "", "ptcd", "12", "yggs", "130", "dwdj", "2")));
            // The tubing row's new values are read back as decimals with ".0".
            Assert.Contains("\"PTCD\":12.0,\"YGGS\":130.0,\"DWDJ\":2.0", b.Post(Skgy + "?op=getygcs", Browser.Fields("id", "9904")));
        }

        [Fact]
        public void ConstItemsOfATypeComeFromTheCacheTheSecondTime()
        {
            // The clock ticks make a type that no earlier run, and so no earlier cached answer,
            // could hold.
            string type = "T9_" + System.DateTime.Now.Ticks;
            // id is taken as max(id)+1 from the table itself.
            const string add = "insert into tb_cst_info (id,cst_type,cst_code,cst_name,cst_sx) select max(id)+1,@p0,@p1,@p1,1 from tb_cst_info";
            Db.Scalar(add, type, "甲项");
            var b = Browser.LogIn();
            Assert.Equal("[{\"CST_CODE\":\"甲项\",\"CST_NAME\":\"甲项\"}]", b.Open("/Handlers/ConstDictHandler.aspx?cst_type=" + type));
            Db.Scalar(add, type, "乙项");
            // An item added after the first read is missing from the second answer, so the second
            // answer came from the cache.
            Assert.Equal("[{\"CST_CODE\":\"甲项\",\"CST_NAME\":\"甲项\"}]", b.Open("/Handlers/ConstDictHandler.aspx?cst_type=" + type));
            Db.Scalar("delete from tb_cst_info where cst_type=@p0", type);
        }

        [Theory]
        [InlineData("", "ID参数不可为空")]
        [InlineData("9x", "系统出现异常")]
        public void WellUpdateWithoutAUsableIdFails(string id, string message)
        {
            var b = Browser.LogIn();
            string json = b.Post(Skgy + "?op=updateskgysjb", Browser.Fields("id", id, "jb", "水井"));
            Assert.Contains("\"success\":false", json);
            Assert.Contains(message, json);
        }

        [Fact]
        public void PassOfAMissingSchemeFailsAndLogsNothing()
        {
            var b = Browser.LogIn();
            // No scheme has id -99. The failure must come before any log row is written, as the
            // count below checks.
            Assert.Contains("\"success\":false", b.Post(Audit + "?op=pass", Browser.Fields("ty", "third", "objid", "-99", "opname", "通过", "rmk", "")));
            Assert.Equal(0L, Db.Scalar("select count(*) from tb_workflow_log where objid=-99"));
        }

        [Fact]
        public void DesignerSearchesOnlyHisOwnSchemes()
        {
            User(9906, "t9design", "T9设计员", 2);
            Well(9905, "T9-SJ");
            Scheme(9905, 2, 0, "T9设计员", "t9design");
            var b = Browser.LogIn("t9design", "t9pass");
            b.Open("/FASJ/WellSchemeManage.aspx?mnu_id=406");
            // The designer's own name is filled into txtSJR when the page loads.
            Assert.Equal("T9设计员", b.FormFields()["txtSJR"]);
            b.Submit("btnQuery");
            Assert.Equal(1, Rows(b.Html, "T9-SJ"));
            // G12-34 belongs to another designer and must not appear in his results.
            Assert.Equal(0, Rows(b.Html, "G12-34"));
            // Another name posted in the box changes nothing: query, paging and the reload after a delete.
            b.Submit("btnQuery", Browser.Fields("txtSJR", "管理员"));
            Assert.Equal(0, Rows(b.Html, "G12-34"));
            b.Submit(null, Browser.Fields("txtSJR", "管理员"), "aspNetPagerSearch", "1");
            Assert.Equal(0, Rows(b.Html, "G12-34"));
            b.Submit(Regex.Match(b.Html, "name=\"(gv_wellSchemeDesignList\\$ctl\\d+\\$btnDelete)\"").Groups[1].Value, Browser.Fields("txtSJR", "管理员"));
            Assert.Equal(0, Rows(b.Html, "G12-34"));
        }
    }
}
