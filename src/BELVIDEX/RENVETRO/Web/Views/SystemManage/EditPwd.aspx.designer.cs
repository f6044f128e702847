namespace BELVIDEX.RENVETRO.Web.Views.SystemManage
{
    public partial class EditPwd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblPath;

        protected global::System.Web.UI.WebControls.Label lbUserName;

        protected global::System.Web.UI.WebControls.TextBox txtUSE_PASSWORD;

        protected global::System.Web.UI.WebControls.TextBox txtNEWPWD;

        protected global::System.Web.UI.WebControls.TextBox txtNEWPWD2;

        protected global::System.Web.UI.WebControls.Button btnEdit;

        protected global::System.Web.UI.WebControls.Label lblMsg;

        protected global::System.Web.UI.WebControls.HiddenField hidId;
    }
}
