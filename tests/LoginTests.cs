/*
 * Exercises login and logout through Browser. A default login must land on the admin main page and
 * can then fetch role menus. A wrong or empty password must stay on the login page with its
 * message. After logout, or after a refused login, opening the main page must end on the login
 * page.
 */
using System.Collections.Generic;
using Xunit;

namespace Tests
{
    public class LoginTests
    {
        [Fact]
        public void AdminLogsInAndSeesTheRoleMenu()
        {
            var b = Browser.LogIn();
            Assert.EndsWith("/Admin/main.aspx", b.Url.AbsolutePath);
            // The id=0 menu answer must hold the expected group text, and the id=1 answer the
            // UserManage link with mnu_id=103.
            b.Open("/Handlers/RoleMenuHandler.aspx?op=getusermenu&id=0");
            Assert.Contains("\"text\": \"系统管理\"", b.Html);
            b.Open("/Handlers/RoleMenuHandler.aspx?op=getusermenu&id=1");
            Assert.Contains("Views/SystemManage/UserManage.aspx?mnu_id=103", b.Html);
        }

        [Theory]
        [InlineData("admin", "wrong", "用户名或密码错误")]
        [InlineData("admin", "", "请输入用户名和密码")]
        public void WrongOrEmptyPasswordIsRefused(string user, string password, string message)
        {
            var b = Browser.LogIn(user, password);
            Assert.EndsWith("/Admin/Login.aspx", b.Url.AbsolutePath);
            Assert.Contains(message, b.Html);
            // A refused login must leave no session behind, so the main page redirects back to
            // login.
            b.Open("/Admin/main.aspx");
            Assert.Contains("/Admin/Login.aspx", b.Url.AbsolutePath);
        }

        [Fact]
        public void LogoutEndsTheSession()
        {
            var b = Browser.LogIn();
            b.Open("/Admin/Logout.aspx");
            b.Open("/Admin/main.aspx");
            Assert.Contains("/Admin/Login.aspx", b.Url.AbsolutePath);
        }
    }
}
