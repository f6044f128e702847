/*
 * Code-behind for a page whose load handler does nothing, so the page shows only its markup. form1
 * is its server form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.BLL;
using System.Data.Common;
using Aspose.Words;
using Aspose.Cells;

namespace RalneFen.FASJ
{
    public class SchemeAuditView : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
