/*
 * Reads and updates tubing parameter rows (ygcs) tied to one well row by SKGYSJB_ID; each method
 * runs one statement through DbHelperOra.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using BELVIDEX.RENVETRO.Model;
using Maticsoft.DBUtility;

namespace BELVIDEX.RENVETRO.OracleDAL
{
    /// <summary>
    /// 数据访问类:油管参数 (ygcs)
    /// </summary>
    public class YGCSDAL
    {
        public YGCSDAL() { }

        /// <summary>一口井(skgysjb.id)的油管参数</summary>
        public DataTable QueryBySkgysjbId(int skgysjbId)
        {
            // Rows come back sorted by ID; no match gives an empty table.
            return DbHelperOra.Query("select * from ygcs where SKGYSJB_ID=:SKGYSJB_ID order by ID",
                new OracleParameter(":SKGYSJB_ID", skgysjbId)).Tables[0];
        }

        /// <summary>按编号更新一条油管参数</summary>
        public bool UpdateById(YGCSModel model)
        {
            OracleParameter[] parameters = {
                new OracleParameter(":PTCD", model.PTCD),
                new OracleParameter(":YGGS", model.YGGS),
                new OracleParameter(":DWDJ", model.DWDJ),
                new OracleParameter(":ID", model.ID)};
            // Only PTCD, YGGS and DWDJ change; the result is false when no row has the given ID.
            return DbHelperOra.ExecuteSql("update ygcs set PTCD=:PTCD,YGGS=:YGGS,DWDJ=:DWDJ where ID=:ID", parameters) > 0;
        }
    }
}
