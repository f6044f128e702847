namespace BELVIDEX.RENVETRO.Web.Views.SystemManage
{
    public partial class Dept
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblPath;
        protected global::System.Web.UI.WebControls.TextBox txtBUM_MC;
        protected global::System.Web.UI.WebControls.TextBox txtBUM_BH;
        protected global::System.Web.UI.WebControls.TextBox txtBUM_FZR;
        protected global::System.Web.UI.WebControls.TextBox txtBUM_DH;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnEdit;
        protected global::System.Web.UI.WebControls.Label lblMsg;
    }
}
