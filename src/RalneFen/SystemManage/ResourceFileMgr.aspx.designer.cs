namespace RalneFen.SystemManage
{
    public partial class ResourceFileMgr
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
