namespace Maticsoft.Web.Admin
{
    public partial class Logout
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
