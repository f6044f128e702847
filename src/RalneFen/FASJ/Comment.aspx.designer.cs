namespace RalneFen.FASJ
{
    public partial class Comment
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlLink MyCss;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLE1;

        protected global::System.Web.UI.WebControls.DropDownList ddlTname;

        protected global::System.Web.UI.WebControls.TextBox txtComment;

        protected global::System.Web.UI.WebControls.Button btnMdyCom;

        protected global::System.Web.UI.WebControls.Label labMessage;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow GridUser2;

        protected global::System.Web.UI.WebControls.GridView GridView1;

        protected global::System.Web.UI.WebControls.Label lblPageCount;

        protected global::System.Web.UI.WebControls.Label lblCurrentIndex;

        protected global::System.Web.UI.WebControls.LinkButton btnFirst;

        protected global::System.Web.UI.WebControls.LinkButton btnPrev;

        protected global::System.Web.UI.WebControls.LinkButton btnNext;

        protected global::System.Web.UI.WebControls.LinkButton btnLast;

        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
