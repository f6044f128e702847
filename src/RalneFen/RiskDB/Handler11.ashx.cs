/*
 * Page that returns JSON instead of HTML: one page of wells joined with their risk block
 * description. It reads rows, page, jh and fxjb from the posted form and writes {"total":count,
 * "rows":[...]} with content type text/json.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using RalneFen.RiskDB;
using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Model;
using System.Web.Script.Serialization;
using System.Data;
using BELVIDEX.RENVETRO.Common;
using System.Data.OracleClient;
using Maticsoft.DBUtility;

namespace RalneFen.RiskDB
{
    public partial class Handler11 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                string json = String.Empty;
                string jsonFormat = "\"total\":{0}, \"rows\":{1}";
                
                int rows = 0;
                int page = 0;
                int.TryParse(Request.Form["rows"], out rows);
                int.TryParse(Request.Form["page"], out page);

                // Missing or non-numeric values leave 0 from TryParse, and that becomes 15 rows on
                // page 1.
                if (0 == rows) rows = 15;
                if (0 == page) page = 1;

                int count = 0;

                string jh = Request.Form["jh"];
                string fxjb = Request.Form["fxjb"];
                DataTable dt = this.QueryWellInfo(jh, fxjb, rows, page, out count);


                Response.ContentType = "text/json";

                json = JsonHelper.ToJson(dt);
                // An empty serialization is replaced with [] so rows stays an array. For example,
                // with no match the reply is {"total":0, "rows":[]}.
                json = "{" + string.Format(jsonFormat, count, string.IsNullOrWhiteSpace(json) ? "[]" : json) + "}";
                Response.Write(json);
                Response.End();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public DataTable QueryWellInfo(string wellCode, string fxjb, int pageSize, int pageIndex, out int recordCount)
        {
            // "where 1=1" lets each optional filter be appended with "and". jh matches any part of
            // the well name; fxjb must equal rank exactly.
            string strSql = @"select t.id ,t.name,t.lng,t.lat, t.jb,t.gy,t.rank,t.address,b.des from tb_wellinfo t left join tb_riskblockinfo b on  t.block_id=b.id  where 1=1 ";
            if (!string.IsNullOrWhiteSpace(wellCode))
            {
                strSql += string.Format(@"  and t.name like '%{0}%' ", wellCode.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(fxjb))
            {
                strSql += string.Format(@"  and t.rank ='{0}' ", fxjb.Replace("'", "''"));
            }
            strSql += " order by t.id DESC";

            // ExecutePageQuery applies pageSize and pageIndex and returns the total through
            // recordCount. Rows come newest id first.
            return DbHelperOra.ExecutePageQuery(strSql, pageSize, pageIndex, out recordCount);
        }
    }
}
