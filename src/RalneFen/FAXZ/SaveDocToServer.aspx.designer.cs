namespace RalneFen.FAXZ
{
    public partial class SaveDocToServer
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Button serverButton;
    }
}
