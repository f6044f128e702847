/*
 * Serializable holder for one tb_workflow_log entry. It records which object (ObjID) moved from
 * FromStatus to ToStatus, the operation name and remark, and the code and name of the user who
 * acted. All properties are unchecked get/set pairs.
 */
using System;

namespace BELVIDEX.RENVETRO.Model
{
    /// <summary>
    /// 方案审核流程日志 (tb_workflow_log)
    /// </summary>
    [Serializable]
    public class TB_Workflow_Log_Model
    {
        public TB_Workflow_Log_Model() { }
        #region Model
        /// <summary>
        /// Unlike the int fields, _objid is a long left at its default of 0 rather than
        /// int.MinValue, so an unset ObjID reads as 0.
        /// </summary>
        private long _objid;
        private int _fromstatus = int.MinValue;
        private int _tostatus = int.MinValue;
        private string _sh_op_name;
        private string _sh_rmk;
        private string _use_code;
        private string _use_name;
        /// <summary>方案编号(tb_fa.id)</summary>
        public long ObjID { set { _objid = value; } get { return _objid; } }
        /// <summary>原审核状态</summary>
        public int FromStatus { set { _fromstatus = value; } get { return _fromstatus; } }
        /// <summary>新审核状态</summary>
        public int ToStatus { set { _tostatus = value; } get { return _tostatus; } }
        /// <summary>审核操作名称</summary>
        public string SH_OP_NAME { set { _sh_op_name = value; } get { return _sh_op_name; } }
        /// <summary>审核意见</summary>
        public string SH_RMK { set { _sh_rmk = value; } get { return _sh_rmk; } }
        /// <summary>审核人编码</summary>
        public string USE_CODE { set { _use_code = value; } get { return _use_code; } }
        /// <summary>审核人姓名</summary>
        public string USE_NAME { set { _use_name = value; } get { return _use_name; } }
        #endregion Model
    }
}
