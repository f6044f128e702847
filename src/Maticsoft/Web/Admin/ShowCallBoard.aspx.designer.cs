namespace Maticsoft.Web.Admin
{
    public partial class ShowCallBoard
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form2;

        protected global::System.Web.UI.WebControls.Label lblTitle;

        protected global::System.Web.UI.WebControls.Label lblCreateDate;

        protected global::System.Web.UI.WebControls.Label lblContent;

        protected global::Best.Framework.Web.Controls.CopyRight1 Copyright2;
    }
}
