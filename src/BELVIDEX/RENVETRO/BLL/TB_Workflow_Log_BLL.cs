/*
 * Scheme-review workflow logic over one TB_Workflow_Log_DAL. AddWorkflowLog records a status
 * change. GetWait and GetDone list the pending and reviewed schemes for a user, and GetWorkFowLog
 * returns one scheme's history. Both list methods return a total through an out parameter.
 */
using System;
using System.Data;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.OracleDAL;

namespace BELVIDEX.RENVETRO.BLL
{
    /// <summary>
    /// 方案审核流程日志 (tb_workflow_log)
    /// </summary>
    public class TB_Workflow_Log_BLL
    {
        private readonly TB_Workflow_Log_DAL dal = new TB_Workflow_Log_DAL();
        public TB_Workflow_Log_BLL() { }

        /// <summary>改变方案审核状态并记日志</summary>
        public bool AddWorkflowLog(TB_Workflow_Log_Model model)
        {
            return dal.AddWorkflowLog(model);
        }

        /// <summary>该用户审核过的方案</summary>
        public DataTable GetDone(string useCode, int page, int rows, out int total)
        {
            // Page comes before rows here, the reverse of GetWait.
            return dal.GetDone(useCode, page, rows, out total);
        }

        /// <summary>待审核的方案</summary>
        public DataTable GetWait(string useCode, bool isAdmin, int rows, int page, out int total)
        {
            // Rows come before page, the reverse of GetDone. isAdmin is passed straight through.
            return dal.GetWait(useCode, isAdmin, rows, page, out total);
        }

        /// <summary>一个方案的审核日志</summary>
        public DataTable GetWorkFowLog(string objid)
        {
            return dal.GetWorkFowLog(objid);
        }
    }
}
