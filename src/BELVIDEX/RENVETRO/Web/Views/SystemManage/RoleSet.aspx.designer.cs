namespace BELVIDEX.RENVETRO.Web.Views.SystemManage
{
    public partial class RoleSet
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblPath;

        protected global::System.Web.UI.WebControls.GridView gvData;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Label lblMsg;
    }
}
