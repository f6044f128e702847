/*
 * Login page that checks a user code and password, stores the user's model in
 * Globals.CurrentUserInfo, writes a cookie with the URL-encoded name, and issues the
 * forms-authentication ticket under the user code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.Web;
namespace Best.Framework.Web
{
	/// <summary>
	/// Login 的摘要说明。
	/// </summary>
	public class Login : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.TextBox txtUserCode;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.Label lblMsg;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Checks the user code and password, signs in under the user code and writes the user cookie.
		/// </summary>
		protected void btnLogin_Click(object sender, System.EventArgs e)
		{
			string code = txtUserCode.Text.Trim();
			// Only the code is trimmed; the password is compared as typed.
			if (code == "" || txtPassword.Text == "")
			{
				lblMsg.Text = "请输入用户名和密码！";
				return;
			}
			BDUserBLL bll = new BDUserBLL();
			// A result of zero or less counts as a failed check.
			if (bll.CheckUserAndPwd(code, txtPassword.Text) <= 0)
			{
				lblMsg.Text = "用户名或密码错误！";
				return;
			}
			BDUserModel user = bll.GetModel(code);
			Globals.CurrentUserInfo = user;
			HttpCookie ck = new HttpCookie("user");
			ck["name"] = HttpUtility.UrlEncode(user.USE_NAME);
			// No expiry is set, so the browser keeps this cookie only for its session.
			Response.Cookies.Add(ck);
			if (Request.QueryString["ReturnUrl"] != null)
			{
				// With a ReturnUrl present, the user is sent back to the page that asked for
				// login; otherwise main.aspx follows. Both paths use a non-persistent ticket.
				FormsAuthentication.RedirectFromLoginPage(code, false);
				return;
			}
			FormsAuthentication.SetAuthCookie(code, false);
			Response.Redirect("main.aspx");
		}
		
	}
}
