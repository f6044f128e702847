namespace RalneFen.FAXZ
{
    public partial class WordBrowse
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.HiddenField hidFJ;
    }
}
