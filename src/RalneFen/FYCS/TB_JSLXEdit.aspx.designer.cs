namespace RalneFen.FYCS
{
    public partial class TB_JSLXEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblPath;

        protected global::System.Web.UI.WebControls.TextBox txtJSLX;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator JSLX_Null_Check;

        protected global::System.Web.UI.WebControls.Button btnAdd;

        protected global::System.Web.UI.WebControls.Button btnEdit;

        protected global::System.Web.UI.WebControls.Label lblMsg;

        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary;

        protected global::System.Web.UI.WebControls.HiddenField hidId;
    }
}
