namespace RalneFen.RiskDB
{
    public partial class CreateRiskDB
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
    }
}
