/*
 * Page used as a JSON endpoint. The op query value chooses either a paged well query for the
 * current user or a template tree listing by parent id. Either result is wrapped in an object with
 * total and rows. An unknown or missing op writes an empty body with the JSON content type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Web;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.Common;

namespace RalneFen.Handlers
{
    /// <summary>
    /// 方案设计Handler
    /// </summary>
    public class SchemeDesignHandler : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string strResponse = string.Empty;
            string op = Request.QueryString["op"];
            //返回数据格式
            string strFormat = "\"total\":{0}, \"rows\":{1}";
            //井号编码
            string wellCode;
            int rows, page, recordCount;
            switch (op)
            {
                //根据井号编码获取方案设计基础信息列表
                case "getschemedesignwell":
                    wellCode = Uri.UnescapeDataString(Request.Form["jh"] ?? "");
                    int.TryParse(Request.Form["rows"], out rows);
                    int.TryParse(Request.Form["page"], out page);
                    // A missing or non-numeric paging value parses to 0 and falls back here,
                    // giving page 1 of 15 rows.
                    if (rows == 0) rows = 15;
                    if (page == 0) page = 1;
                    recordCount = 0;
                    if (!string.IsNullOrWhiteSpace(wellCode))
                        wellCode = wellCode.Replace("'", "").Replace(@"\", "").Replace("&", "");
                    SkgysjbBLL bll = new SkgysjbBLL();
                    // CurrentUserInfo is null when there is no session or signed-in user, and this
                    // line then throws.
                    DataTable dt = bll.QuerySchemeDesignWellByWellCode(Globals.CurrentUserInfo.USE_CODE, wellCode, rows, page, out recordCount);
                    strResponse = BELVIDEX.RENVETRO.Common.JsonHelper.ToJson(dt);
                    strResponse = "{" + string.Format(strFormat, recordCount, string.IsNullOrWhiteSpace(strResponse) ? "[]" : strResponse) + "}";
                    break;
                //获取方案设计模板树类型目录
                case "gettemplatetree":
                    int pid;
                    int.TryParse(Request.QueryString["pid"], out pid);
                    BELVIDEX.RENVETRO.BLL.TB_Template_Menu_BLL templateBLL = new BELVIDEX.RENVETRO.BLL.TB_Template_Menu_BLL();
                    List<BELVIDEX.RENVETRO.Model.TB_Template_Menu_Model> list = templateBLL.QueryTreeList(pid);
                    recordCount = 0;
                    // total is the size of the returned list, not a count from paging.
                    if (list.Count > 0) recordCount = list.Count;
                    strResponse = BELVIDEX.RENVETRO.Common.JsonHelper.ToJson(list);
                    strResponse = "{" + string.Format(strFormat, recordCount, string.IsNullOrWhiteSpace(strResponse) ? "[]" : strResponse) + "}";
                    break;
            }
            Response.ContentType = "text/json";
            Response.Write(strResponse);
        }
    }
}
