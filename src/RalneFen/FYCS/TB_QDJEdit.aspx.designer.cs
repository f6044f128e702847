namespace RalneFen.FYCS
{
    public partial class TB_QDJEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblPath;

        protected global::System.Web.UI.WebControls.DropDownList ddlst_DX;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::System.Web.UI.WebControls.TextBox txtQX;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator QX_Null_Check;

        protected global::System.Web.UI.WebControls.TextBox txtZYLQX;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator ZYLQX_Null_Check;

        protected global::System.Web.UI.WebControls.TextBox txtQDJ;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator QDJ_Null_Check;

        protected global::System.Web.UI.WebControls.TextBox txt_DDJ;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected global::System.Web.UI.WebControls.Button btnAdd;

        protected global::System.Web.UI.WebControls.Button btnEdit;

        protected global::System.Web.UI.WebControls.Label lblMsg;

        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary;

        protected global::System.Web.UI.WebControls.HiddenField hidId;
    }
}
