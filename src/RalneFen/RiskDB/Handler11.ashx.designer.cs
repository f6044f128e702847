namespace RalneFen.RiskDB
{
    public partial class Handler11
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
