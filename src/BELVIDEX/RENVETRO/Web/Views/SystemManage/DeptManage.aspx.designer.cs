namespace BELVIDEX.RENVETRO.Web.Views.SystemManage
{
    public partial class DeptManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblPath;

        protected global::System.Web.UI.WebControls.TextBox txtName;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.GridView gvData;

        protected global::System.Web.UI.WebControls.Button btnAdd;

        protected global::System.Web.UI.WebControls.Button btnDel;

        protected global::System.Web.UI.WebControls.Label lblMsg;
    }
}
