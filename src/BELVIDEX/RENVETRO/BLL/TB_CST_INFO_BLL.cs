/*
 * Thin wrapper that returns the dictionary items of one constant type by forwarding the type
 * string to TB_CST_INFO_DAL.
 */
using System;
using System.Data;
using BELVIDEX.RENVETRO.OracleDAL;

namespace BELVIDEX.RENVETRO.BLL
{
    /// <summary>
    /// 常量字典 (tb_cst_info)
    /// </summary>
    public class TB_CST_INFO_BLL
    {
        private readonly TB_CST_INFO_DAL dal = new TB_CST_INFO_DAL();
        public TB_CST_INFO_BLL() { }

        /// <summary>某类常量的字典项</summary>
        public DataTable QueryConstItems(string cstType)
        {
            return dal.QueryConstItems(cstType);
        }
    }
}
