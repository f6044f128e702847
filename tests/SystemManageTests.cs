/*
 * Drives the system-management pages end to end through a logged-in `Browser` session, then checks
 * results both in the returned HTML and by SQL against the `tb_sys_*` tables. The static helpers
 * pull grid rows, checkbox names, postback targets, tree-node arguments and label text out of raw
 * page markup with regular expressions. Tests then feed those values back into `Submit` as form
 * fields or event targets. Every name a test creates carries the shared `Tag` suffix, so SQL
 * cleanups and `like` counts can find only that run's rows.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class SystemManageTests
    {
        /// <summary>
        /// Prefix joined with each page name, so the tests open pages such as
        /// `/Views/SystemManage/DeptManage.aspx`.
        /// </summary>
        const string P = "/Views/SystemManage/";
        /// <summary>
        /// Computed once per test run and shared by every test here; it keeps the last six digits
        /// of the tick count, so ticks 638000001234567 give "234567". Names built from it differ
        /// between runs.
        /// </summary>
        static readonly string Tag = (DateTime.Now.Ticks % 1000000).ToString();

        /// <summary>
        /// Returns the first `&lt;tr&gt;…&lt;/tr&gt;` that contains `text`, or "" if none does. The
        /// negative lookahead stops the match from starting in an earlier row, and Singleline lets
        /// `.` span line breaks. `text` is inserted into the pattern as is, so it must hold no
        /// regex metacharacters.
        /// </summary>
        static string Row(string html, string text) { return Regex.Match(html, "<tr>(?:(?!</tr>).)*" + text + ".*?</tr>", RegexOptions.Singleline).Value; }
        /// <summary>
        /// Name attribute of the first `ckFlag` checkbox in that row; posting that name with "on"
        /// selects the row.
        /// </summary>
        static string Check(string html, string text) { return Browser.Attr(Regex.Match(Row(html, text), "<input[^>]*ckFlag[^>]*>").Value, "name"); }
        /// <summary>
        /// Captures the `__doPostBack` event target in the row that ends with `id`. Quotes in the
        /// markup are HTML-encoded as `&amp;#39;`, and the `[^&amp;]*` stops the capture at the
        /// closing quote.
        /// </summary>
        static string Link(string html, string text, string id) { return Regex.Match(Row(html, text), "__doPostBack\\(&#39;([^&]*" + id + ")&#39;").Groups[1].Value; }
        /// <summary>
        /// Postback argument of the `tvMenu` link whose visible text equals `text` exactly; posting
        /// it selects that tree node.
        /// </summary>
        static string Node(string html, string text) { return Regex.Match(html, "__doPostBack\\(&#39;tvMenu&#39;,&#39;([^&]*)&#39;\\)\">" + text + "</a>").Groups[1].Value; }
        /// <summary>
        /// Text inside the element with the given id, up to its first child tag or closing tag, or
        /// "" when the element is absent.
        /// </summary>
        static string Msg(string html, string id = "lblMsg") { return Regex.Match(html, "id=\"" + id + "\"[^>]*>([^<]*)").Groups[1].Value; }
        /// <summary>
        /// Inserts a user whose id is one past the current maximum. The same string is stored as
        /// both code and name, with bum_id 1 and use_zt 1. Returns the new use_id for later
        /// cleanup.
        /// </summary>
        static object NewUser(string code, string pwd, object jseId)
        {
            return Db.Scalar("insert into tb_sys_user(use_id,use_code,use_name,use_password,bum_id,jse_id,use_zt) select max(use_id)+1,@p0,@p0,@p1,1,@p2,1 from tb_sys_user returning use_id", code, pwd, jseId);
        }

        [Fact]
        public void DepartmentIsAddedEditedSearchedAndDeleted()
        {
            string name = "测部" + Tag;
            var b = Browser.LogIn();
            b.Open(P + "DeptManage.aspx?mnu_id=101");
            // The first `btnAdd` post carries no fields; the second fills the form before posting.
            b.Submit("btnAdd");
            b.Submit("btnAdd", Browser.Fields("txtBUM_MC", name, "txtBUM_BH", "CB", "txtBUM_FZR", "张三", "txtBUM_DH", "123"));
            Assert.Contains("张三", Row(b.Html, name));
            b.Open(P + "Dept.aspx?action=add");
            b.Submit("btnAdd", Browser.Fields("txtBUM_MC", name));
            Assert.Equal("部门名称已经存在！", Msg(b.Html));
            b.Open(P + "DeptManage.aspx");
            // A null button plus an event target replays the edit link's postback for that row.
            b.Submit(null, null, Link(b.Html, name, "lnkbtnEdit"));
            b.Submit("btnEdit", Browser.Fields("txtBUM_MC", name + "改", "txtBUM_FZR", "李四"));
            b.Submit("btnSearch", Browser.Fields("txtName", name));
            Assert.Contains("李四", Row(b.Html, name + "改"));
            // The search narrows the grid, so an existing department such as the one named here
            // must no longer appear.
            Assert.DoesNotContain("信息中心", b.Html);
            // Deleting through the checkbox also removes the edited row. The `like` count below
            // uses `name%` to cover the "改" suffix.
            b.Submit("btnDel", Browser.Fields(Check(b.Html, name + "改"), "on"));
            Assert.Equal(0L, Db.Scalar("select count(*) from tb_sys_department where bum_mc like @p0", name + "%"));
        }

        [Fact]
        public void DepartmentInUseIsNotDeletedEvenWhenPosted()
        {
            var b = Browser.LogIn();
            b.Open(P + "DeptManage.aspx");
            // The checkbox of a department still in use is posted directly. The page must answer
            // with a selection message, and bum_id 1 must remain.
            b.Submit("btnDel", Browser.Fields(Check(b.Html, "信息中心"), "on"));
            Assert.Contains("至少应选择一项", b.Html);
            Assert.Equal(1L, Db.Scalar("select count(*) from tb_sys_department where bum_id=1"));
        }

        [Fact]
        public void RoleIsAddedEditedAndDeleted()
        {
            string name = "测角" + Tag;
            var b = Browser.LogIn();
            b.Open(P + "RoleManage.aspx?mnu_id=102");
            b.Submit("btnAdd");
            b.Submit("btnAdd", Browser.Fields("txtJSE_NAME", name, "txtJSE_MS", "描述"));
            b.Submit("btnSearch", Browser.Fields("txtName", name));
            Assert.Contains("描述", Row(b.Html, name));
            b.Submit(null, null, Link(b.Html, name, "lnkbtnEdit"));
            b.Submit("btnEdit", Browser.Fields("txtJSE_NAME", name + "改"));
            b.Submit("btnSearch", Browser.Fields("txtName", name));
            b.Submit("btnDel", Browser.Fields(Check(b.Html, name + "改"), "on"));
            Assert.Contains("成功删除 1", b.Html);
            Assert.Equal(0L, Db.Scalar("select count(*) from tb_sys_role where jse_name like @p0", name + "%"));
        }

        [Fact]
        public void DuplicateRoleNameIsRefusedOnAddAndEdit()
        {
            string name = "测重" + Tag;
            // Seeds a role directly with the next free jse_id, so the add below posts a name that
            // already exists.
            var id = Db.Scalar("insert into tb_sys_role(jse_id,jse_name,jse_flag) select max(jse_id)+1,@p0,1 from tb_sys_role returning jse_id", name);
            var b = Browser.LogIn();
            b.Open(P + "Role.aspx?action=add");
            b.Submit("btnAdd", Browser.Fields("txtJSE_NAME", name));
            b.Open(P + "Role.aspx?action=update&id=" + id);
            // Renaming the seeded role to an existing role's name must raise the alert. The count
            // then shows that neither the add nor the edit changed how many rows carry `name`.
            b.Submit("btnEdit", Browser.Fields("txtJSE_NAME", "系统管理员"));
            Assert.Contains("alert('角色名称已经存在！')", b.Html);
            Assert.Equal(1L, Db.Scalar("select count(*) from tb_sys_role where jse_name=@p0", name));
            Db.Scalar("delete from tb_sys_role where jse_id=@p0", id);
        }

        [Fact]
        public void RolePermissionsChangeThatRolesMenu()
        {
            string code = "rs" + Tag;
            // The new role starts with no menu rights. The user created next belongs to it, so
            // that user's menus reflect only what `btnSave` grants.
            var role = Db.Scalar("insert into tb_sys_role(jse_id,jse_name,jse_flag) select max(jse_id)+1,@p0,1 from tb_sys_role returning jse_id", "测权" + Tag);
            var user = NewUser(code, "p1", role);
            var b = Browser.LogIn();
            b.Open(P + "RoleSet.aspx?id=" + role);
            Assert.DoesNotContain("checked", Row(b.Html, "修改密码"));
            b.Submit("btnSave", Browser.Fields(Check(b.Html, "系统管理"), "on", Check(b.Html, "修改密码"), "on"));
            var u = Browser.LogIn(code, "p1");
            // A second session logged in as that user reads its menus. The `id=0` reply must hold
            // the granted top item, and the `id=1` reply must hold the granted child but not an
            // ungranted one.
            Assert.Contains("\"text\": \"系统管理\"", u.Open("/Handlers/RoleMenuHandler.aspx?op=getusermenu&id=0"));
            u.Open("/Handlers/RoleMenuHandler.aspx?op=getusermenu&id=1");
            Assert.Contains("修改密码", u.Html);
            Assert.DoesNotContain("用户管理", u.Html);
            // One batch removes the user, the role's menu links and the role; `@p1` is reused for
            // both role deletes.
            Db.Scalar("delete from tb_sys_user where use_id=@p0; delete from tb_sys_role_menu where jse_id=@p1; delete from tb_sys_role where jse_id=@p1", user, role);
        }

        [Fact]
        public void UserIsAddedPasswordResetAndUserLogsIn()
        {
            string code = "us" + Tag, name = "测用" + Tag;
            var b = Browser.LogIn();
            b.Open(P + "UserManage.aspx?mnu_id=103");
            b.Submit("btnAdd");
            b.Submit("btnAdd", Browser.Fields("txtUSE_CODE", code, "txtUSE_NAME", name, "txtUSE_PHONE", "555"));
            // The generated password is read from the success label; an empty match would make the
            // login below fail.
            string pwd = Regex.Match(Msg(b.Html), "初始密码为：(\\w+)").Groups[1].Value;
            // Login success is judged by landing on `/Admin/main.aspx`.
            Assert.EndsWith("/Admin/main.aspx", Browser.LogIn(code, pwd).Url.AbsolutePath);
            b.Open(P + "UserManage.aspx");
            b.Submit("btnSearch", Browser.Fields("txtName", name));
            Assert.Contains("正常", Row(b.Html, code));
            b.Submit(null, null, Link(b.Html, code, "lnkbtnEdit"));
            b.Submit("btnCZMM");
            string reset = Regex.Match(Msg(b.Html), "密码已经成功重置为：(\\w+)").Groups[1].Value;
            Assert.NotEqual(pwd, reset);
            Assert.EndsWith("/Admin/main.aspx", Browser.LogIn(code, reset).Url.AbsolutePath);
            b.Open(P + "UserManage.aspx");
            b.Submit("btnSearch", Browser.Fields("txtName", name));
            // Bulk reset through the checkbox reports passwords as `code：password`, which the
            // pattern on the next line captures.
            b.Submit("btnCZPWD", Browser.Fields(Check(b.Html, code), "on"));
            string many = Regex.Match(Msg(b.Html), code + "：(\\w+)").Groups[1].Value;
            Assert.NotEqual(reset, many);
            Assert.EndsWith("/Admin/main.aspx", Browser.LogIn(code, many).Url.AbsolutePath);
            b.Submit("btnDel", Browser.Fields(Check(b.Html, code), "on"));
            Assert.Equal(0L, Db.Scalar("select count(*) from tb_sys_user where use_code=@p0", code));
        }

        [Fact]
        public void SearchIsKeptOnOtherGridPages()
        {
            string name = "测页" + Tag;
            // `generate_series(1,11)` creates 11 roles, with ids max+1 to max+11 and names `name1`
            // to `name11`. The next statement does the same for users.
            Db.Scalar("insert into tb_sys_role(jse_id,jse_name,jse_flag) select m+g,@p0||g,1 from (select max(jse_id) m from tb_sys_role) x, generate_series(1,11) g", name);
            Db.Scalar("insert into tb_sys_user(use_id,use_code,use_name,use_password,bum_id,jse_id,use_zt) select m+g,@p0||g,@p0||g,'p',1,1,1 from (select max(use_id) m from tb_sys_user) x, generate_series(1,11) g", name);
            var b = Browser.LogIn();
            foreach (var page in new[] { "RoleManage.aspx", "UserManage.aspx" })
            {
                b.Open(P + page);
                b.Submit("btnSearch", Browser.Fields("txtName", name));
                // Moves the grid to page 2. Finding exactly one checkbox means the search filter
                // still holds there: 11 matches, 10 on page one.
                b.Submit(null, null, "gvData", "Page$2");
                Assert.Single(Regex.Matches(b.Html, "<input[^>]*ckFlag"));
            }
            Db.Scalar("delete from tb_sys_user where use_name like @p0; delete from tb_sys_role where jse_name like @p0", name + "%");
        }

        [Fact]
        public void RoleDeleteErrorIsShown()
        {
            var b = Browser.LogIn();
            b.Open(P + "RoleManage.aspx");
            // Searches for a name that matches nothing. The next step then posts the first
            // checkbox name found in the page, possibly empty, and expects the error label.
            b.Submit("btnSearch", Browser.Fields("txtName", "无" + Tag));
            b.Submit("btnDel", Browser.Fields(Browser.Attr(Regex.Match(b.Html, "<input[^>]*ckFlag[^>]*>").Value, "name"), "on"));
            Assert.StartsWith("错误信息：", Msg(b.Html));
        }

        [Fact]
        public void MenuTopAndChildAreAddedEditedDeleted()
        {
            string top = "测菜" + Tag, child = "测子" + Tag;
            var b = Browser.LogIn();
            b.Open(P + "MenuManage.aspx?mnu_id=104");
            b.Submit("btnAddMenu", Browser.Fields("txtMEN_MC", top));
            // Selecting the new top node makes `btnAddZMenu` add the child beneath it. The mnu_fid
            // check below confirms the parent link.
            b.Submit(null, null, "tvMenu", Node(b.Html, top));
            b.Submit("btnAddZMenu", Browser.Fields("txtMEN_MC", child, "txtMEN_URL", "Admin/ShowCallBoard.aspx"));
            var topId = Db.Scalar("select mnu_id from tb_sys_menu where mnu_mc=@p0 and mnu_fid=0", top);
            Assert.Equal(topId, Db.Scalar("select mnu_fid from tb_sys_menu where mnu_mc=@p0", child));
            b.Submit(null, null, "tvMenu", Node(b.Html, child));
            b.Submit("btnEdit", Browser.Fields("txtMEN_MC", child + "改", "rbtnlMNU_ZT", "0"));
            // mnu_zt comes back as a decimal, hence `0m`.
            Assert.Equal(0m, Db.Scalar("select mnu_zt from tb_sys_menu where mnu_mc=@p0", child + "改"));
            b.Submit(null, null, "tvMenu", Node(b.Html, child + "改"));
            b.Submit("btnDel");
            b.Submit(null, null, "tvMenu", Node(b.Html, top));
            b.Submit("btnDel");
            Assert.Equal("成功删除", Msg(b.Html, "lblMsg0"));
            // In `like`, `_` matches one character, so "测_"+Tag covers both the top and the child
            // names.
            Assert.Equal(0L, Db.Scalar("select count(*) from tb_sys_menu where mnu_mc like @p0", "测_" + Tag + "%"));
        }

        [Fact]
        public void OwnPasswordIsChangedOnlyWithTheRightOldAndMatchingNew()
        {
            string code = "pw" + Tag;
            var user = NewUser(code, "old1", 1);
            var u = Browser.LogIn(code, "old1");
            u.Open(P + "EditPwd.aspx?mnu_id=105");
            // Each post shows one outcome: wrong old password, then mismatched new passwords, then
            // success. Only the last may change the stored password.
            u.Submit("btnEdit", Browser.Fields("txtUSE_PASSWORD", "bad", "txtNEWPWD", "new1", "txtNEWPWD2", "new1"));
            Assert.Equal("原密码错误！", Msg(u.Html));
            u.Submit("btnEdit", Browser.Fields("txtUSE_PASSWORD", "old1", "txtNEWPWD", "new1", "txtNEWPWD2", "new2"));
            Assert.Equal("两次输入的密码不相同！", Msg(u.Html));
            u.Submit("btnEdit", Browser.Fields("txtUSE_PASSWORD", "old1", "txtNEWPWD", "new1", "txtNEWPWD2", "new1"));
            Assert.Equal("保存成功！", Msg(u.Html));
            Assert.EndsWith("/Admin/main.aspx", Browser.LogIn(code, "new1").Url.AbsolutePath);
            Db.Scalar("delete from tb_sys_user where use_id=@p0", user);
        }

        [Fact]
        public void CallBoardOpensWithCopyright()
        {
            var b = Browser.LogIn();
            Assert.Contains("版权所有", b.Open("/Admin/ShowCallBoard.aspx?mnu_id=106"));
        }

        [Fact]
        public void HelpDownloadSendsTheWordFile()
        {
            var b = Browser.LogIn();
            // The response is read directly rather than as page HTML. Its headers must name an
            // attachment `help.doc`, and its body must start with the two ASCII bytes "PK".
            var res = b.Send(new HttpRequestMessage(HttpMethod.Get, new Uri(Browser.Site + "/WebFileExplorer/WebServices/____.aspx?mnu_id=107")));
            Assert.Equal("attachment", res.Content.Headers.ContentDisposition.DispositionType);
            Assert.Equal("help.doc", res.Content.Headers.ContentDisposition.FileName);
            var bytes = res.Content.ReadAsByteArrayAsync().Result;
            Assert.Equal("PK", System.Text.Encoding.ASCII.GetString(bytes, 0, 2));
        }
    }
}
