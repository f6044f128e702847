/*
 * Moves design schemes (tb_fa rows) through review states and reads them back. AddWorkflowLog
 * writes the new status into tb_fa.SHENHE and then appends a log row. GetDone and GetWait page
 * over the shared SchemeSql join: GetDone picks schemes from the log, and GetWait picks them by
 * status. GetWorkFowLog lists one scheme's log rows.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Text;
using BELVIDEX.RENVETRO.Model;
using Maticsoft.DBUtility;

namespace BELVIDEX.RENVETRO.OracleDAL
{
    /// <summary>
    /// 数据访问类:方案审核流程日志 (tb_workflow_log),审核状态在 tb_fa.shenhe
    /// </summary>
    public class TB_Workflow_Log_DAL
    {
        public TB_Workflow_Log_DAL() { }

        /// <summary>
        /// The inner join to skgysjb drops schemes without a matching well row, while the left join
        /// keeps schemes whose TMP_ID has no menu entry, with TMP_MC then NULL.
        /// </summary>
        private const string SchemeSql = "select f.ID,f.JING_ID,s.JH,s.CB,s.SGLX,f.TMP_ID,t.TMP_MC,f.SJR,f.SJR_CODE,f.SJRQ,f.SHENHE"
            + " from tb_fa f join skgysjb s on s.ID=f.JING_ID left join tb_template_menu t on t.TMP_ID=f.TMP_ID";

        /// <summary>把方案改为新审核状态并记一条日志;方案不存在时返回false</summary>
        public bool AddWorkflowLog(TB_Workflow_Log_Model model)
        {
            // The status update runs first, and its row count doubles as the existence check;
            // FROMSTATUS is taken from the model, not read from the row.
            int rows = DbHelperOra.ExecuteSql("update tb_fa set SHENHE=:TOSTATUS where ID=:OBJID",
                new OracleParameter(":TOSTATUS", model.ToStatus), new OracleParameter(":OBJID", model.ObjID));
            if (rows == 0)
                return false;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tb_workflow_log(OBJID,FROMSTATUS,TOSTATUS,SH_OP_NAME,SH_RMK,USE_CODE,USE_NAME,SH_TIME)");
            // SH_TIME comes from the database server's sysdate, not the web server clock.
            strSql.Append(" values (:OBJID,:FROMSTATUS,:TOSTATUS,:SH_OP_NAME,:SH_RMK,:USE_CODE,:USE_NAME,sysdate)");
            OracleParameter[] parameters = {
                new OracleParameter(":OBJID", model.ObjID),
                new OracleParameter(":FROMSTATUS", model.FromStatus),
                new OracleParameter(":TOSTATUS", model.ToStatus),
                new OracleParameter(":SH_OP_NAME", (object)model.SH_OP_NAME ?? DBNull.Value),
                new OracleParameter(":SH_RMK", (object)model.SH_RMK ?? DBNull.Value),
                new OracleParameter(":USE_CODE", (object)model.USE_CODE ?? DBNull.Value),
                new OracleParameter(":USE_NAME", (object)model.USE_NAME ?? DBNull.Value)};
            return DbHelperOra.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>该用户审核过的方案(分页)</summary>
        public DataTable GetDone(string useCode, int page, int rows, out int total)
        {
            // The IN subquery lists a scheme once even if this user logged several steps on it; ID
            // breaks ties in SJRQ so pages stay stable.
            string sql = SchemeSql + " where f.ID in (select l.OBJID from tb_workflow_log l where l.USE_CODE=:USE_CODE)"
                + " order by f.SJRQ desc,f.ID desc";
            // GetDone takes page before rows, GetWait the reverse. Example: page 2 with rows 20
            // skips 20 schemes and returns the next 20, and total gets the count of all matches.
            return DbHelperOra.ExecutePageQuery(sql, rows, page, out total,
                new OracleParameter(":USE_CODE", (object)useCode ?? DBNull.Value));
        }

        /// <summary>待审核的方案(状态0~2,分页);审核管理员看全部,其他用户看自己设计的</summary>
        public DataTable GetWait(string useCode, bool isAdmin, int rows, int page, out int total)
        {
            string sql = SchemeSql + " where f.SHENHE between 0 and 2";
            OracleParameter[] parameters = new OracleParameter[0];
            if (!isAdmin)
            {
                sql += " and f.SJR_CODE=:USE_CODE";
                // Admins bind no parameters and see every waiting scheme; other users see only
                // schemes whose SJR_CODE equals their code.
                parameters = new OracleParameter[] { new OracleParameter(":USE_CODE", (object)useCode ?? DBNull.Value) };
            }
            return DbHelperOra.ExecutePageQuery(sql + " order by f.SJRQ desc,f.ID desc", rows, page, out total, parameters);
        }

        /// <summary>一个方案的审核日志</summary>
        public DataTable GetWorkFowLog(string objid)
        {
            long id;
            // A non-numeric id leaves id at 0, so the query runs for OBJID 0 instead of throwing.
            long.TryParse(objid, out id);
            return DbHelperOra.Query("select * from tb_workflow_log where OBJID=:OBJID order by SH_TIME,ID",
                new OracleParameter(":OBJID", id)).Tables[0];
        }
    }
}
