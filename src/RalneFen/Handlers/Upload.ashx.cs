/*
 * Receives a Word template upload, which may be split into chunks, and writes it to
 * DesignSchemeTempalte/Tempalte one level above the handler's path. Chunk 0 creates the file and
 * later chunks append to it. After chunk 0, a template menu row that points at the file is added
 * under the parent given by TmpID. Any failure is returned as a JSON-RPC style error with code
 * 102.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using BELVIDEX.RENVETRO.OracleDAL;
using BELVIDEX.RENVETRO.Model;
namespace RalneFen.Handlers
{
    public class Upload : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            /* 获取参数 */
            try
            {

            // A missing TmpID throws here, before anything is written.
            string tempId=context.Request["TmpID"].ToString();
            string folder = "DesignSchemeTempalte/Tempalte/";
                #region 参数
            int currentChunk = (context.Request["chunk"] != null) ? int.Parse(context.Request["chunk"]) : 0;
            int totalChunks = (context.Request["chunks"] != null) ? int.Parse(context.Request["chunks"]) : 0;
            string fileName = (context.Request["name"] != null) ? context.Request["name"] : string.Empty;
            #endregion
            HttpPostedFile fileData = context.Request.Files[0];

            string targetFolder = Path.GetFullPath(context.Server.MapPath("../" + folder));
            // The combined path is resolved and must start with the folder plus a separator, so a
            // name with .. parts cannot leave the folder. The trailing separator also rejects a
            // sibling folder whose name only begins with the same text.
            string targetPath = Path.GetFullPath(Path.Combine(targetFolder, fileName));
            string folderPrefix = targetFolder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!targetPath.StartsWith(folderPrefix, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid file name", "name");
            if (!new[] { ".doc", ".docx" }.Contains(Path.GetExtension(fileName).ToLower()))
                throw new ArgumentException("Invalid file type");
            // Chunk 0 truncates any existing file with that name. Each later chunk appends in the
            // order its request arrives.
            using (FileStream fs = new FileStream(targetPath, currentChunk == 0 ? FileMode.Create : FileMode.Append))
            {
                #region Read Stream
                byte[] buffer = new byte[fileData.InputStream.Length];
                fileData.InputStream.Read(buffer, 0, buffer.Length);
                fs.Write(buffer, 0, buffer.Length);
                #endregion
            }

            context.Response.ContentType = "text/plain";
            context.Response.Write("{\"jsonrpc\" : \"2.0\", \"result\" : \"上传成功\", \"id\" : \"id\"}");
            // Only chunk 0 adds a menu row, so each upload gets one row, written before the
            // remaining chunks arrive.
            if (currentChunk == 0)
            {
                BELVIDEX.RENVETRO.OracleDAL.TB_Template_Menu_DAL menu_Temp_DAL = new BELVIDEX.RENVETRO.OracleDAL.TB_Template_Menu_DAL();
                BELVIDEX.RENVETRO.Model.TB_Template_Menu_Model menu_Temp_Model = new BELVIDEX.RENVETRO.Model.TB_Template_Menu_Model();
                menu_Temp_Model._parentId = Convert.ToInt32(tempId);
                menu_Temp_Model.TMP_URL = "DesignSchemeTempalte/Tempalte/" + fileName;
                menu_Temp_Model.TMP_MC = fileName;
                menu_Temp_Model.TMP_SX = 0;
                menu_Temp_Model.TMP_ZT = 1;
                menu_Temp_Model.TYP_CODE = 30;
                menu_Temp_DAL.AddItem(menu_Temp_Model);
            }
            }
            catch (Exception ex)
            {
                context.Response.ContentType = "text/plain";
                context.Response.Write("{\"jsonrpc\" : \"2.0\", \"error\" : {\"code\": 102, \"message\":\"" + ex.Message + "\"}, \"id\" : \"id\"}");
            }
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
