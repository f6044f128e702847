using System;
using System.Web.UI;
using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.DBUtility;
namespace Best.Framework.Web
{
	/// <summary>
	/// Login 的摘要说明。
	/// </summary>
	public class Login : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
		
	}
}
