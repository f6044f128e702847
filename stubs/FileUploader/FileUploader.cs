// Stand-in for Flajaxian FileUploader (com.flajaxian.FileUploader, a Flash upload control): renders a
// file input whose upload button posts the file alone (no view state, so not a postback, as the Flash
// uploader did); a file posted under the control's name is saved to ~/FileUpLoad/ and FileReceived is raised.
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace com.flajaxian
{
    public class FileReceivedEventArgs : EventArgs
    {
        public FileReceivedEventArgs(HttpPostedFile file) { File = file; }

        /// <summary>The posted file; it has already been saved to ~/FileUpLoad/ under its own name.</summary>
        public HttpPostedFile File { get; private set; }
    }

    public class FileUploader : WebControl
    {
        private const string Folder = "~/FileUpLoad/";

        public event EventHandler<FileReceivedEventArgs> FileReceived;

        private HttpPostedFile PostedFile
        {
            get { return Page.Request.Files[UniqueID]; }
        }

        /// <summary>True when this request carries a file under the control's name.</summary>
        public bool FileIsPosted
        {
            get { HttpPostedFile file = PostedFile; return file != null && file.FileName.Trim().Length > 0; }
        }

        /// <summary>
        /// Saves a posted file and raises FileReceived. Done at PreRender, after Page_Load and the
        /// postback events, so that handlers attached there are called.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page.Form != null) { Page.Form.Enctype = "multipart/form-data"; }
            if (!FileIsPosted) { return; }
            HttpPostedFile file = PostedFile;
            string folder = Page.Server.MapPath(Folder);
            Directory.CreateDirectory(folder);
            file.SaveAs(Path.Combine(folder, Path.GetFileName(file.FileName.Trim())));
            EventHandler<FileReceivedEventArgs> handler = FileReceived;
            if (handler != null) { handler(this, new FileReceivedEventArgs(file)); }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            string inputId = ClientID + "_file";
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, inputId);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            // Moves the file input into a form of its own and submits that, so only the file is posted.
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, "上传");
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick,
                "var f=document.createElement('form');f.method='post';f.enctype='multipart/form-data';f.action=location.href;" +
                "f.appendChild(document.getElementById('" + inputId + "'));document.body.appendChild(f);f.submit();");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }
}
