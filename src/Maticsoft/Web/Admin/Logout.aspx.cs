/*
 * Ends the current login: removes the forms-authentication ticket, clears and abandons the
 * session, then replies with only a script that closes the browser window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;

namespace Maticsoft.Web.Admin
{
    public partial class Logout : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            FormsAuthentication.SignOut();
            Session.Clear();
            Session.Abandon();
            // Buffered page output is discarded so the close script is the whole response, and
            // Response.End stops the rest of the page from running.
            Response.Clear();
            Response.Write("<script language=javascript>window.close();</script>");
            Response.End();
        }

        #region Web 窗体设计器生成的代码
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
        #endregion
    }
}
