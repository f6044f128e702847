/*
 * Code-behind for a page with one form and no load-time work.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace RalneFen.SysBackend
{
    public class BindComment : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
