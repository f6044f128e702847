/*
 * Answers AJAX posts for one well record and its related YGCS rows, dispatching on the `op` query
 * value. Two ops update records from posted fields and reply {"success":true}. "getygcs" returns
 * the YGCS rows for an id as JSON. Any exception is replaced with one fixed failure message, and
 * an unknown op sends an empty body.
 */
namespace RalneFen.Handlers
{
    using BELVIDEX.RENVETRO.BLL;
    using BELVIDEX.RENVETRO.Common;
    using BELVIDEX.RENVETRO.Model;
    using System;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class SkgysjbHandler : Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            string op = Request.QueryString["op"];
            string result = string.Empty;

            try
            {
                switch (op)
                {
                    case "updateskgysjb":
                        #region {"id": "111001", "qcyzsd": "11", "skjd1": "22", "skdjd2": "33", "wjymc": "44", "wjymd": "55", "yggg": "66", "jb": "", "skqx": "", "skdx": "", "jhgl": "0", "jsscsj": "", "qbcsj": "", "syglymc": "", "zdglymc": "", "sxdjh": "0", "jhcl": "0", "zxglymc": "", "yglyzjc": "", "ygscsyzjc": ""}
                        SkgysjbModel model = new SkgysjbModel();
                        // A blank id sends a failure message and skips the update. The break
                        // leaves the switch.
                        string id = Request.Form["id"];
                        if (string.IsNullOrWhiteSpace(id))
                        {
                            result = @"{""success"":false, ""msg"":""ID参数不可为空 ""}";
                            break;
                        }
                        // id must be an integer. Text such as "abc" throws, and the client gets
                        // the generic failure.
                        model.ID = int.Parse(id);
                        model.JB = Request.Form["jb"];
                        // Form key "qcyzsd" fills YCZBSD. Blank numeric fields become 0, and "11"
                        // becomes 11.0, while non-numeric text makes double.Parse throw.
                        model.YCZBSD = string.IsNullOrWhiteSpace(Request.Form["qcyzsd"]) ? 0 : double.Parse(Request.Form["qcyzsd"]);
                        model.SKJD1 = string.IsNullOrWhiteSpace(Request.Form["skjd1"]) ? 0 : double.Parse(Request.Form["skjd1"]);
                        model.SKJD2 = string.IsNullOrWhiteSpace(Request.Form["skjd2"]) ? 0 : double.Parse(Request.Form["skjd2"]);
                        model.YGGG = Request.Form["yggg"];
                        model.WJYMC = Request.Form["wjymc"];
                        model.WJYMD = string.IsNullOrWhiteSpace(Request.Form["wjymd"]) ? 0 : double.Parse(Request.Form["wjymd"]);
                        model.SKQX = Request.Form["skqx"];
                        model.SKDX = Request.Form["skdx"];
                        SkgysjbBLL bll = new SkgysjbBLL();
                        // The return value is not checked. Success is reported whenever the call
                        // does not throw.
                        bll.UpdateSchemeDesignWell(model);
                        result = @"{""success"":true}";
                        #endregion
                        break;
                    case "getygcs":
                        #region 
                        YGCSBLL ygcsBll = new YGCSBLL();
                        // A missing or non-integer id makes int.Parse throw, which ends in the
                        // generic failure reply.
                        DataTable dt = ygcsBll.QueryBySkgysjbId(int.Parse(Request.Form["id"]));
                        result = JsonHelper.ToJson(dt);
                        #endregion
                        break;
                    case "updatesygcs":
                        #region
                        YGCSBLL ygcsbll1 = new YGCSBLL();
                        YGCSModel ygcsModel = new YGCSModel();
                        // This case reads Request[...], which also searches the query string and
                        // cookies, whereas the first case reads only the form.
                        ygcsModel.ID = int.Parse(Request["id"]);
                        // Blank values become 0. Any non-integer value, including "1.5", throws.
                        ygcsModel.PTCD = string.IsNullOrWhiteSpace(Request["ptcd"]) ? 0 : int.Parse(Request["ptcd"]);
                        ygcsModel.YGGS = string.IsNullOrWhiteSpace(Request["yggs"]) ? 0 : int.Parse(Request["yggs"]);
                        ygcsModel.DWDJ = string.IsNullOrWhiteSpace(Request["dwdj"]) ? 0 : int.Parse(Request["dwdj"]);
                        ygcsbll1.UpdateById(ygcsModel);
                        result = @"{""success"":true}";
                        #endregion
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception's own message is dropped, so the client always sees the same text.
                result = @"{""success"":false, ""msg"":""系统出现异常，请联系管理员！ ""}";
            }
            Response.ContentType = "text/json";
            Response.Write(result);
        }
    }
}
