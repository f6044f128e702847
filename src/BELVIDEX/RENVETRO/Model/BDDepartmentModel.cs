/*
 * Serializable data holder for one department row. Every property reads and writes its own backing
 * field with no checks.
 */
using System;

namespace BELVIDEX.RENVETRO.Model
{
    /// <summary>
    /// 部门 (tb_sys_department)
    /// </summary>
    [Serializable]
    public class BDDepartmentModel
    {
        public BDDepartmentModel() { }
        #region Model
        /// <summary>
        /// Starts at int.MinValue instead of 0, so an unassigned ID is distinct from a real 0.
        /// BDDepartmentBLL.CheckMC passes this same value when it excludes no department.
        /// </summary>
        private int _bum_id = int.MinValue;
        private string _bum_bh;
        private string _bum_mc;
        private string _bum_fzr;
        private string _bum_dh;
        /// <summary>部门编号</summary>
        public int BUM_ID { set { _bum_id = value; } get { return _bum_id; } }
        /// <summary>部门代码</summary>
        public string BUM_BH { set { _bum_bh = value; } get { return _bum_bh; } }
        /// <summary>部门名称</summary>
        public string BUM_MC { set { _bum_mc = value; } get { return _bum_mc; } }
        /// <summary>负责人</summary>
        public string BUM_FZR { set { _bum_fzr = value; } get { return _bum_fzr; } }
        /// <summary>电话</summary>
        public string BUM_DH { set { _bum_dh = value; } get { return _bum_dh; } }
        #endregion Model
    }
}
