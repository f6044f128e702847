namespace RalneFen.FASJ
{
    public partial class SchemeDesign
    {
        protected global::System.Web.UI.HtmlControls.HtmlLink easyuiTheme;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Table tab_data;

        protected global::System.Web.UI.WebControls.Button btnRefresh;

        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;

        protected global::System.Web.UI.WebControls.TextBox txtCS;
    }
}
