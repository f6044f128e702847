namespace RalneFen.XDJS
{
    public partial class EYS_XDJS
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Content;
        protected global::System.Web.UI.WebControls.Button btn_Word;
        protected global::System.Web.UI.WebControls.TextBox txt_JH;
        protected global::System.Web.UI.WebControls.TextBox txt_WJYMD;
        protected global::System.Web.UI.WebControls.TextBox txt_JS;
        protected global::System.Web.UI.WebControls.TextBox txt_AQYL;
        protected global::System.Web.UI.WebControls.TextBox txt_WD;
        protected global::System.Web.UI.WebControls.Button btn;
        protected global::System.Web.UI.WebControls.Label lbl_err;
    }
}
