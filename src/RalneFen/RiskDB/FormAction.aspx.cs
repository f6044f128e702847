/*
 * Acts as a plain-text JSON endpoint for the tb_wellinfo table and for Excel uploads, with the
 * action query value choosing what to do. For add, update and delete, Page_Load builds one SQL
 * statement from form and query values and runs it with DbHelperOra.ExecuteSql. It reports success
 * only when exactly one row was affected. Because the reply starts as success, an unknown or
 * missing action also answers success, as does add without a name or update or delete without an
 * id. The upload action hands over to SaveFile, which writes its own reply and ends the response
 * when a file was posted.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Maticsoft.DBUtility; //Please add references
using System.IO;

namespace RalneFen.RiskDB
{
    public partial class FormAction : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                string action = "";
                string json = "{\"success\":true}";
                WellInfo oWellInfo = new WellInfo();
                if (!string.IsNullOrEmpty(Request.QueryString["action"]))
                {
                    // Trimmed and lower-cased, so "Add" and " add " both select the add case.
                    action = Request.QueryString["action"].Trim().ToLower();
                }
                switch (action)
                {
                    case "add":
                        // Add needs a non-empty name field. lng and lat go through
                        // Convert.ToSingle, which throws on text that is not a number.
                        if (!string.IsNullOrEmpty(Request.Form["name"]))
                        {
                            oWellInfo.name = Request.Form["name"];
                            oWellInfo.lng = System.Convert.ToSingle(Request.Form["lng"]);
                            oWellInfo.lat = System.Convert.ToSingle(Request.Form["lat"]);
                            oWellInfo.jb = Request.Form["jb"];
                            oWellInfo.gy = Request.Form["gy"];
                            oWellInfo.address = Request.Form["address"];
                            // Text values pass through SqlText so their quotes stay inside the
                            // literals; lng and lat are written as bare numbers.
                            string sql = "insert into tb_wellinfo(name,lng,lat,jb,gy,address) values('" + SqlText(oWellInfo.name) + "'," + oWellInfo.lng + "," + oWellInfo.lat + ",'" + SqlText(oWellInfo.jb) + "','" + SqlText(oWellInfo.gy) + "','" + SqlText(oWellInfo.address) + "')";
                            // Any affected-row count other than one, zero included, turns the
                            // reply into a failure message.
                            if (DbHelperOra.ExecuteSql(sql) != 1)
                            {
                                json = "{\"success\":false, \"msg\":\"" + "插入出错，请联系管理员" + "\"}";
                            }
                        }
                        break;
                    case "update":
                        if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                        {
                            // The id query value chooses the row to change, and the new field
                            // values come from the form.
                            oWellInfo.id = System.Convert.ToInt32(Request.QueryString["id"]);
                            oWellInfo.name = Request.Form["name"];
                            oWellInfo.lng = System.Convert.ToSingle(Request.Form["lng"]);
                            oWellInfo.lat = System.Convert.ToSingle(Request.Form["lat"]);
                            oWellInfo.jb = Request.Form["jb"];
                            oWellInfo.gy = Request.Form["gy"];
                            oWellInfo.address = Request.Form["address"];
                            string sql = "update  tb_wellinfo set  name='" + SqlText(oWellInfo.name) + "',lng=" + oWellInfo.lng + ",lat=" + oWellInfo.lat + ",jb='" + SqlText(oWellInfo.jb) + "',gy='" + SqlText(oWellInfo.gy) + "',address='" + SqlText(oWellInfo.address) + "'"
                                      + "  where id =" + oWellInfo.id;
                            if (DbHelperOra.ExecuteSql(sql) != 1)
                            {
                                json = "{\"success\":false, \"msg\":\"" + "更新出错，请联系管理员" + "\"}";
                            }
                        }
                        break;
                    case "delete":
                        if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                        {
                            // The id is converted to an int before it is placed in the statement.
                            string sql = "delete from tb_wellinfo where id =" + System.Convert.ToInt32(Request.QueryString["id"]);
                            if (DbHelperOra.ExecuteSql(sql) != 1)
                            {
                                json = "{\"success\":false, \"msg\":\"" + "删除出错，请联系管理员" + "\"}";
                            }
                        }
                        break;
                    case "upload":
                        SaveFile();
                        json = "{\"success\":false, \"msg\":\"" + "请选择上传文件" + "\"}";//收到文件时SaveFile自己应答并结束
                        break;
                }
                // Reached by every action except an upload that SaveFile has already answered and
                // ended.
                Response.ContentType = "text/plain";
                Response.Write(json);
                Response.End();
            }
            catch (System.Threading.ThreadAbortException) { throw; } // Response.End 的正常结束，不当作错误
            catch (System.Exception ex)
            {
                // Any other error is thrown again as a new Exception that carries only the
                // message.
                throw new System.Exception(ex.Message);
            }
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote (O'Neil becomes O''Neil); null comes back as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 文件上传（Excel工作簿），文件存储到根目录下的FileUpload文件夹里面
        /// </summary>
        protected void SaveFile()
        {
            System.Web.HttpFileCollection filecollection = Request.Files;
            // With no posted file nothing is written here, and Page_Load sends its own failure
            // reply.
            if (filecollection != null && filecollection.Count > 0)
            {
                // Only the first posted file is used.
                System.Web.HttpPostedFile postedFile = filecollection[0];
                string path = Server.MapPath("~/FileUpLoad/");
                // Path.GetFileName drops any client-side folder, so only the bare name is joined
                // to the upload folder.
                string fileName = Path.GetFileName(postedFile.FileName);
               
                try
                {
                    // The extension check ignores case: report.XLSX passes, while report.csv
                    // throws and lands in the catch below.
                    if (Array.IndexOf(new[] { ".xls", ".xlsx" }, Path.GetExtension(fileName).ToLower()) < 0)
                        throw new Exception("不支持该文件格式");
                    postedFile.SaveAs(path + fileName);
                    // The reply gives the saved file's site-relative path under Origin.
                    Response.Write(@"{
                    status : 'success', 
                    msg: { 
                        Origin : '/FileUpLoad/" + fileName + @"'
                    }
                }");
                }
                catch (Exception e)
                {
                    Response.Write(@"{
                status : 'error',
                msg : '" + e.Message + @"'
                }");
                    // Response.End throws ThreadAbortException, so the End below runs only after a
                    // successful save.
                    Response.End();
                }
                Response.End();

            }
        }
    }
}
