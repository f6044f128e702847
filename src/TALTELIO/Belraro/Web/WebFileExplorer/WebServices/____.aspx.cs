/*
 * Sends help.doc from the DOC folder one level above this page as a download. Buffered output and
 * headers are cleared so only the file bytes go out, the name is URL-encoded for the
 * Content-Disposition header, and Content-Length comes from the file size.
 */
using System;
using System.Web;
using System.Web.UI;

namespace TALTELIO.Belraro.Web.WebFileExplorer.WebServices
{
    public partial class Download1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string filePath = Server.MapPath("../DOC/help.doc");

            string fileName = "help.doc";
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);
            fileName = System.Web.HttpUtility.UrlEncode(fileName, System.Text.Encoding.UTF8);
            Response.Clear();
            Response.ClearContent();
            Response.ClearHeaders();
            Response.AddHeader("Content-Disposition", "attachment;filename=" + fileName);
            Response.AddHeader("Content-Length", fileInfo.Length.ToString());
            Response.AddHeader("Content-Transfer-Encoding", "binary");
            Response.ContentType = "application/octet-stream";
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("gb2312");
            Response.WriteFile(fileInfo.FullName);
            Response.Flush();
            // Ends the response so that none of the page markup is appended after the file.
            Response.End();

        }
    }
}
