/*
 * Code-behind for the resource file page; its load handler does nothing.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace RalneFen.SystemManage
{
    public class ResourceFileManage : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {            
        }
    }
}
