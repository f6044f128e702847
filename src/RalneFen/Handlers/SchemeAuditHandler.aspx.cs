/*
 * Serves AJAX requests for a workflow audit screen and always answers with JSON. The op query
 * value picks the action. pass and back record a workflow log entry stamped with the current user
 * and report success or failure. getdone and getwait return a page of the user's finished or
 * pending items, and any other op returns the log for one object. Paging values are defaulted
 * before the switch, and every branch leaves its text in jsonResult for the single write at the
 * end.
 */
using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Common;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.Web;
using System;
using System.Data;

namespace RalneFen.Handlers
{
    public class SchemeAuditHandler : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string jsonResult = string.Empty;
            int rows, page, total;
            string op = Request.QueryString["op"];
            // Outer braces are added later by concatenation, because literal braces in a format
            // string would be read as placeholders; the final text looks like {"total":12,
            // "rows":[...]}.
            string jsonFormat = "\"total\":{0}, \"rows\":{1}";
            TB_Workflow_Log_BLL workflowLogBLL = new TB_Workflow_Log_BLL();
            int.TryParse(Request.Form["rows"], out rows);
            int.TryParse(Request.Form["page"], out page);
            // TryParse leaves 0 for a missing or non-numeric value, so such requests fall back to
            // 15 rows on page 1.
            if (rows == 0)
                rows = 15;
            if (page == 0)
                page = 1;
            total = 0;
            switch (op)
            {
                case "pass":
                    TB_Workflow_Log_Model workflowLogModelPass = new TB_Workflow_Log_Model();
                    string ty = Request.Form["ty"];
                    // For second the start status comes from the form, while third and fourth both
                    // start at 2; any other ty leaves FromStatus at its default.
                    if (ty.Equals("second"))
                        workflowLogModelPass.FromStatus = int.Parse(Request.Form["fromstatus"]);
                    else if (ty.Equals("third"))
                        workflowLogModelPass.FromStatus = 2;
                    else if (ty.Equals("fourth"))
                        workflowLogModelPass.FromStatus = 2;
                    // Passing advances one step, so ty=third records a move from 2 to 3.
                    workflowLogModelPass.ToStatus = workflowLogModelPass.FromStatus + 1;
                    workflowLogModelPass.ObjID = long.Parse(Request.Form["objid"]);
                    workflowLogModelPass.SH_OP_NAME = Request.Form["opname"];
                    workflowLogModelPass.SH_RMK = Request.Form["rmk"];
                    workflowLogModelPass.USE_CODE = Globals.CurrentUserInfo.USE_CODE;
                    workflowLogModelPass.USE_NAME = Globals.CurrentUserInfo.USE_NAME;
                    if (workflowLogBLL.AddWorkflowLog(workflowLogModelPass))
                        jsonResult = "{\"success\":true}";
                    else
                        jsonResult = "{\"success\":false, \"msg\":\"服务出现异常 \"}";
                    break;
                case "back":
                    TB_Workflow_Log_Model workflowLogModelBack = new TB_Workflow_Log_Model();
                    workflowLogModelBack.FromStatus = int.Parse(Request.Form["fromstatus"]);
                    // Sending back moves one step down, so fromstatus 3 records a move from 3 to
                    // 2.
                    workflowLogModelBack.ToStatus = workflowLogModelBack.FromStatus - 1;
                    workflowLogModelBack.ObjID = long.Parse(Request.Form["objid"]);
                    workflowLogModelBack.SH_OP_NAME = Request.Form["opname"];
                    workflowLogModelBack.SH_RMK = Request.Form["rmk"];
                    workflowLogModelBack.USE_CODE = Globals.CurrentUserInfo.USE_CODE;
                    workflowLogModelBack.USE_NAME = Globals.CurrentUserInfo.USE_NAME;
                    if (workflowLogBLL.AddWorkflowLog(workflowLogModelBack))
                        jsonResult = "{\"success\":true}";
                    else
                        jsonResult = "{\"success\":false, \"msg\":\"服务出现异常 \"}";
                    break;
                case "getdone":
                    DataTable dtDone = workflowLogBLL.GetDone(Globals.CurrentUserInfo.USE_CODE, page, rows, out total);
                    jsonResult = JsonHelper.ToJson(dtDone);
                    // An empty conversion result becomes [] so the client always receives a rows
                    // array.
                    jsonResult = "{" + string.Format(jsonFormat, total, string.IsNullOrWhiteSpace(jsonResult) ? "[]" : jsonResult) + "}";
                    break;
                case "getwait":
                    // The second argument is true only when the user's JSE_ID equals 100000.
                    DataTable dtWait = workflowLogBLL.GetWait(Globals.CurrentUserInfo.USE_CODE,Globals.CurrentUserInfo.JSE_ID==100000, rows, page, out total);
                    jsonResult = JsonHelper.ToJson(dtWait);
                    jsonResult = "{" + string.Format(jsonFormat, total, string.IsNullOrWhiteSpace(jsonResult) ? "[]" : jsonResult) + "}";
                    break;
                default:
                    string objid = Request.QueryString["objid"];
                    DataTable dt = workflowLogBLL.GetWorkFowLog(objid);
                    jsonResult = JsonHelper.ToJson(dt);
                    // total is never set on this path, so this reply always reports total 0
                    // whatever the row count.
                    jsonResult = "{"+ string.Format(jsonFormat, total, string.IsNullOrWhiteSpace(jsonResult)? "[]": jsonResult) + "}";
                    break;
            }
            Response.ContentType = "text/json";
            Response.Write(jsonResult);
            // End stops the page once the JSON is written, so no page markup follows it.
            Response.End();
        }
    }
}
