namespace RalneFen.FYCS
{
    public partial class TB_DJSKCBDReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblPath;

        protected global::System.Web.UI.WebControls.TextBox txtSHRQ;

        protected global::System.Web.UI.WebControls.Button btnTJ;

        protected global::System.Web.UI.WebControls.Button btnDCEXCEL;

        protected global::FarPoint.Web.Spread.FpSpread fpSpread1;

        protected global::System.Web.UI.WebControls.Label lblMsg;
    }
}
