namespace RalneFen.FAXZ
{
    public partial class FACX
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlLink MyCss;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Image Image1;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLE1;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow GridUser2;

        protected global::System.Web.UI.WebControls.GridView gv;

        protected global::System.Web.UI.WebControls.Label lblPageCount;

        protected global::System.Web.UI.WebControls.Label lblCurrentIndex;

        protected global::System.Web.UI.WebControls.LinkButton btnFirst;

        protected global::System.Web.UI.WebControls.LinkButton btnPrev;

        protected global::System.Web.UI.WebControls.LinkButton btnNext;

        protected global::System.Web.UI.WebControls.LinkButton btnLast;

        protected global::System.Web.UI.WebControls.Button btnGenDoc;

        protected global::System.Web.UI.WebControls.Button btnBrowse;

        protected global::System.Web.UI.WebControls.Button btnBack;
    }
}
