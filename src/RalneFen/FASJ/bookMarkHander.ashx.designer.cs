namespace RalneFen.FASJ
{
    public partial class bookMarkHander
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
