namespace RalneFen.FAXZ
{
    public partial class ExcelBrowse
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.ListBox ListBox1;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::FarPoint.Web.Spread.FpSpread FpSpread2;
    }
}
