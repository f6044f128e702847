/*
 * Answers paged grid requests with JSON: it reads a filter and paging values from the posted form,
 * asks SkgysjbBLL for one page plus the total count, and writes both as a total/rows object.
 */
using System;
using System.Data;
using System.Web;
using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Common;

namespace RalneFen.Handlers
{
    /// <summary>
    /// 射孔工艺数据分页查询的处理程序
    /// </summary>
    public class DJSKCBHandler : System.Web.UI.Page
    {
        /// <summary>
        /// 处理界面JSON的POST数据请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            String outData = String.Empty;
            int rows, page,total;
            String jh = Uri.UnescapeDataString(Request.Form["jh"] ?? "");
            int.TryParse(Request.Form["rows"], out rows);
            int.TryParse(Request.Form["page"], out page);
            // TryParse leaves 0 for missing or invalid values, so those fall back to 15 rows on
            // page 1; negative numbers pass through.
            if (rows == 0)
                rows = 15;
            if (page == 0)
                page = 1;
            total = 0;
            // Single quotes, backslashes and ampersands are removed from the filter before it
            // reaches the query layer.
            if (!String.IsNullOrWhiteSpace(jh))
                jh = jh.Replace("'", "").Replace("\\", "").Replace("&", "");
            BELVIDEX.RENVETRO.BLL.SkgysjbBLL skgysjb = new SkgysjbBLL();
            DataTable dt = skgysjb.getSKGYSJBData("",jh, rows, page, out total);
            outData = JsonHelper.ToJson(dt);

            // Placeholders are replaced by hand because the JSON braces would break string.Format;
            // total 42 gives {"total":42, "rows":[...]}, and blank JSON becomes an empty array.
            outData = @"{""total"":{0}, ""rows"":{1}}".Replace(@"{0}", total.ToString()).Replace(@"{1}", String.IsNullOrWhiteSpace(outData) ? "[]" : outData);
            Response.ContentType = "text/json";
            Response.Write(outData);
        }
    }
}
