/*
 * Writes as JSON the constant items of the type named by the cst_type query value. The items come
 * from the data cache when present; otherwise they are queried and then cached.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using Best.Framework.DALFactory;
using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Common;

namespace RalneFen.Handlers
{
    /// <summary>
    /// 固定常量值JSON
    /// </summary>
    public class ConstDictHandler : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // If anything fails, this empty JSON array is what the finally block writes.
            string json = "[]";
            try
            {
                string cstType = Request.QueryString["cst_type"];

                //1.先查询缓存
                string cacheKey = "cst_dict_" + cstType;
                DataTable dtItems = DataCache.GetCache(cacheKey) as DataTable;
                if (dtItems == null)
                {
                    //2.如果缓存中没有查到，则查询数据库
                    TB_CST_INFO_BLL tBllCst = new TB_CST_INFO_BLL();
                    dtItems = tBllCst.QueryConstItems(cstType);
                    //3.将查询到值塞入缓存
                    DataCache.SetCache(cacheKey, dtItems);
                }
                //4. 将缓存中的值转换为JSON
                json = JsonHelper.ToJson(dtItems);
            }
            catch (Exception)
            {

            }
            finally
            {
                // The finally block writes a response even when the lookup throws.
                Response.ContentType = "text/json";
                Response.Write(json);
            }
        }
    }
}
