/*
 * Declares a page's controls: a dropdown, ten text boxes, three result labels and two buttons.
 * Page_Load does nothing, and the class defines no button handlers.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace RalneFen.XDJS
{
    public class LJE_XDJS : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected DropDownList ddlst_QBZZXH;
        protected TextBox txt_JH;
        protected TextBox txt_TGNYTMD;
        protected TextBox txt_QBZZCZS;
        protected TextBox txt_AQYL;
        protected TextBox txt_YGNYTSD;
        protected TextBox txt_CSFCS;
        protected TextBox txt_YGNYTMD;
        protected TextBox txt_DXJQZ;
        protected TextBox txt_WD;
        protected TextBox txt_XZBFB;
        protected Label lbl_JQXSL;
        protected Label lbl_ZDJY;
        protected Label lbl_ZXJY;
        protected Button btn_JiSuan;
        protected Button btn_ShuChu;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
