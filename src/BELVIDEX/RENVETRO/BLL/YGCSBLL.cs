/*
 * Tubing parameter logic that forwards to one YGCSDAL. Rows are read by the parent process
 * record's ID and updated one at a time by their own ID.
 */
using System;
using System.Data;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.OracleDAL;

namespace BELVIDEX.RENVETRO.BLL
{
    /// <summary>
    /// 油管参数 (ygcs)
    /// </summary>
    public class YGCSBLL
    {
        private readonly YGCSDAL dal = new YGCSDAL();
        public YGCSBLL() { }

        /// <summary>一口井的油管参数</summary>
        public DataTable QueryBySkgysjbId(int skgysjbId)
        {
            return dal.QueryBySkgysjbId(skgysjbId);
        }

        /// <summary>按编号更新一条油管参数</summary>
        public bool UpdateById(YGCSModel model)
        {
            return dal.UpdateById(model);
        }
    }
}
