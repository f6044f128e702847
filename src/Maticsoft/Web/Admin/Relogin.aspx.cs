/*
 * Ends the current login when the page loads: it drops the forms-authentication ticket, empties
 * and abandons the session, then sends the browser to Login.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using Maticsoft.DBUtility;

namespace Maticsoft.Web.Admin
{
	public partial class Relogin : System.Web.UI.Page
	{

		protected void Page_Load(object sender, System.EventArgs e)
		{
			System.Web.Security.FormsAuthentication.SignOut();
			// Clear empties the session at once, while Abandon ends the session itself when this
			// request finishes.
			Session.Clear();
			Session.Abandon();
			Response.Clear();           
			Response.Redirect("Login.aspx"); 
			Response.End();

		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion
	}
}
