namespace RalneFen.FYCS
{
    public partial class TB_SKJSEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblPath;

        protected global::System.Web.UI.WebControls.DropDownList ddlst_qx;

        protected global::System.Web.UI.WebControls.DropDownList ddlst_DX;

        protected global::System.Web.UI.WebControls.TextBox txtSGLX;

        protected global::System.Web.UI.WebControls.DropDownList ddlst_sgfs;

        protected global::System.Web.UI.WebControls.TextBox txtJSDW;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator JSDW_Null_Check;

        protected global::System.Web.UI.WebControls.TextBox txtJG;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator JG_Null_Check;

        protected global::System.Web.UI.WebControls.TextBox txtBZ;

        protected global::System.Web.UI.WebControls.Button btnAdd;

        protected global::System.Web.UI.WebControls.Button btnEdit;

        protected global::System.Web.UI.WebControls.Label lblMsg;

        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary;

        protected global::System.Web.UI.WebControls.HiddenField hidId;
    }
}
