namespace BELVIDEX.RENVETRO.Web.Views.SystemManage
{
    public partial class MenuManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblPath;
        protected global::System.Web.UI.WebControls.TreeView tvMenu;
        protected global::System.Web.UI.WebControls.TextBox txtMEN_MC;
        protected global::System.Web.UI.WebControls.TextBox txtMEN_URL;
        protected global::System.Web.UI.WebControls.TextBox txtMEN_MS;
        protected global::System.Web.UI.WebControls.TextBox txtMEN_BZ;
        protected global::System.Web.UI.WebControls.RadioButtonList rbtnlMNU_ZT;
        protected global::System.Web.UI.WebControls.Button btnAddMenu;
        protected global::System.Web.UI.WebControls.Button btnAddZMenu;
        protected global::System.Web.UI.WebControls.Button btnEdit;
        protected global::System.Web.UI.WebControls.Button btnDel;
        protected global::System.Web.UI.WebControls.Label lblMsg0;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hidden3;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hidden2;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
        protected global::System.Web.UI.WebControls.Label lblMsg;
    }
}
