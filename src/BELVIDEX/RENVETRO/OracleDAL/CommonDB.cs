/*
 * Hands raw SQL text straight to DbHelperOra.Query and returns its DataSet unchanged.
 */
using System.Data;
using Maticsoft.DBUtility;

namespace BELVIDEX.RENVETRO.OracleDAL
{
    /// <summary>
    /// 通用数据访问
    /// </summary>
    public static class CommonDB
    {
        /// <summary>执行查询语句,返回DataSet</summary>
        public static DataSet Query(string sql)
        {
            return DbHelperOra.Query(sql);
        }
    }
}
