namespace RalneFen.FASJ
{
    public partial class WellSchemeManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlLink MyCss;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblPath;

        protected global::System.Web.UI.WebControls.TextBox txtJH;

        protected global::System.Web.UI.WebControls.TextBox txtSJR;

        protected global::System.Web.UI.WebControls.TextBox txtDateStart;

        protected global::System.Web.UI.WebControls.TextBox txtDateEnd;

        protected global::System.Web.UI.WebControls.Button btnQuery;

        protected global::System.Web.UI.WebControls.GridView gv_wellSchemeDesignList;

        protected global::Wuqi.Webdiyer.AspNetPager aspNetPagerSearch;
    }
}
