namespace BELVIDEX.RENVETRO.Web.Views.SystemManage
{
    public partial class User
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblPath;
        protected global::System.Web.UI.WebControls.TextBox txtUSE_CODE;
        protected global::System.Web.UI.WebControls.TextBox txtUSE_NAME;
        protected global::System.Web.UI.WebControls.TextBox txtUSE_BH;
        protected global::System.Web.UI.WebControls.TextBox txtUSE_EMAIL;
        protected global::System.Web.UI.WebControls.TextBox txtUSE_PHONE;
        protected global::System.Web.UI.WebControls.DropDownList ddlBUM_MC;
        protected global::System.Web.UI.WebControls.DropDownList ddlJSE_NAME;
        protected global::System.Web.UI.WebControls.TextBox txtUSE_IPADRESS;
        protected global::System.Web.UI.WebControls.TextBox txtUSE_MACDRESS;
        protected global::System.Web.UI.WebControls.TextBox txtUSE_LASTTIME;
        protected global::System.Web.UI.WebControls.DropDownList ddlUSE_ZT;
        protected global::System.Web.UI.WebControls.TextBox txtUSE_BZ;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnEdit;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.HiddenField hidId;
    }
}
