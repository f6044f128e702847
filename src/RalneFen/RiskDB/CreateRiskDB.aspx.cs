/*
 * Exposes two page methods callable from client script; the page load itself does nothing. genId
 * returns the next value of the Oracle sequence seq_riskid. updateNode writes one risk_table row
 * from a JSON node plus two names: it updates the row when its id already exists and inserts it
 * otherwise.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Maticsoft.DBUtility;
using System.Data;
using System.Data.OracleClient;
using System.Web.Services;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using System.Web.Security;

namespace RalneFen.RiskDB
{
    public partial class CreateRiskDB : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// 生成主键
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public static string genId()
        {
            // Selecting nextval from dual advances the sequence once per call, so every call
            // returns a new value even if the caller never uses it.
            DataTable dt = DbHelperOra.Query("select seq_riskid.nextval from dual").Tables[0];
            return dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// 修改 插入元素
        /// </summary>
        /// <param name="nodeData"></param>
        /// <param name="pCname"></param>
        /// <param name="Tname"></param>
        [WebMethod]
        public static string updateNode(string nodeData, string pCname, string Tname)
        {
            try
            {
                JavaScriptSerializer jss = new JavaScriptSerializer();
                Node node = jss.Deserialize<Node>(nodeData);
                string sqlExists = "select id from risk_table where id =:ID";
                // Null values become DBNull so they bind as SQL NULL. A null id matches no row in
                // this query, so it takes the insert path.
                DataTable dt = DbHelperOra.Query(sqlExists, new OracleParameter("ID", (object)node.id ?? DBNull.Value)).Tables[0];
                // One parameter array serves both statements, since both use the same seven names.
                OracleParameter[] parameters = {
                    new OracleParameter("TNAME", (object)Tname ?? DBNull.Value),
                    new OracleParameter("CNAME", (object)pCname ?? DBNull.Value),
                    new OracleParameter("DESCRIBE", (object)node.Describe ?? DBNull.Value),
                    new OracleParameter("VSTART", (object)node.Start ?? DBNull.Value),
                    new OracleParameter("VEND", (object)node.End ?? DBNull.Value),
                    new OracleParameter("NLEVEL", (object)node.Level ?? DBNull.Value),
                    new OracleParameter("ID", (object)node.id ?? DBNull.Value)
                };
                string sql;
                if (dt.Rows.Count > 0)
                {
                    sql = "update risk_table set "
                + "TNAME=:TNAME,"
                + "CNAME=:CNAME,"
                + "DESCRIBE=:DESCRIBE,"
                + "VSTART=:VSTART,"
                + "VEND=:VEND,"
                + "NLEVEL=:NLEVEL,"
                + "ID=:ID where ID=:ID";
                }
                else
                {
                    sql = "insert into risk_table(" + "TNAME,CNAME,DESCRIBE,"
                            + "VSTART,VEND,NLEVEL,ID" + ") "
                            + " values("
                            + ":TNAME,:CNAME,:DESCRIBE,"
                            + ":VSTART,:VEND,:NLEVEL,"
                            + ":ID) ";
                }
                DbHelperOra.ExecuteSql(sql, parameters);
            }
            catch (Exception ex)
            {
                // Errors come back as text instead of being thrown, so a caller must compare the
                // result with OK to know the write succeeded.
                return ex.Message;
            }
            return "OK";
        }

    }
}
