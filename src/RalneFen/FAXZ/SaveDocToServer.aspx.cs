/*
 * Registers serverButton as the postback target and stores the client script that triggers it in
 * MyClientScript for the markup to use; handling that postback writes a fixed text to the
 * response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace RalneFen.FAXZ
{
    public partial class SaveDocToServer : System.Web.UI.Page
    {
        private string _myClientScript;

        public string MyClientScript
        {
            get { return _myClientScript; }
            set { _myClientScript = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.RegisterRequiresRaiseEvent(serverButton);
            // Recomputed on every request, so the property holds the script only while the page is
            // being rendered.
            MyClientScript = Page.ClientScript.GetPostBackEventReference(serverButton, "");
        }
        protected void serverButton_Click(object sender, EventArgs e)
        {
            Response.Write("我被点击了！");
        }
    }
}
