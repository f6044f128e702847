/*
 * HTTP handler that answers every request with the fixed text "dddd" and then ends the response.
 * IsReusable returns false, so ASP.NET does not reuse one instance across requests.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using RalneFen.RiskDB;
using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Model;
using System.Web.Script.Serialization;
using BELVIDEX.RENVETRO.Common;
using System.Data.OracleClient;
using Maticsoft.DBUtility;
namespace RalneFen.RiskDB
{
    /// <summary>
    /// Handler1 的摘要说明
    /// </summary>
    public class Handler1 : System.Web.IHttpHandler
    {
        public void ProcessRequest(System.Web.HttpContext context)
        {
            try
            {
                context.Response.Write("dddd");
                context.Response.End();
            }
            catch (Exception)
            {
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
