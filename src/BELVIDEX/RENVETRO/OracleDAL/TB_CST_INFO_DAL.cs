/*
 * Returns the CST_CODE and CST_NAME pairs of one constant type from tb_cst_info, ordered by CST_SX
 * and then ID.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Maticsoft.DBUtility;

namespace BELVIDEX.RENVETRO.OracleDAL
{
    /// <summary>
    /// 数据访问类:常量字典 (tb_cst_info)
    /// </summary>
    public class TB_CST_INFO_DAL
    {
        public TB_CST_INFO_DAL() { }

        /// <summary>某类常量的字典项,按顺序</summary>
        public DataTable QueryConstItems(string cstType)
        {
            // A null cstType is bound as DBNull and matches no row.
            return DbHelperOra.Query("select CST_CODE,CST_NAME from tb_cst_info where CST_TYPE=:CST_TYPE order by CST_SX,ID",
                new OracleParameter(":CST_TYPE", (object)cstType ?? DBNull.Value)).Tables[0];
        }
    }
}
