namespace RalneFen.FASJ
{
    public partial class BookMarkManagement
    {
        protected global::System.Web.UI.HtmlControls.HtmlLink MyCss;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLE1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow GridUser2;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
