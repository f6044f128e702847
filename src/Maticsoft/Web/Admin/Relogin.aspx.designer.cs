namespace Maticsoft.Web.Admin
{
	public partial class Relogin
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
	}
}
