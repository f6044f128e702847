namespace RalneFen.RiskDB
{
    public partial class FormAction
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
