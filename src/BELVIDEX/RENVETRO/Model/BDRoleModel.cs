/*
 * Serializable data holder for one role. Every property simply gets or sets its backing field, and
 * the int fields begin at int.MinValue.
 */
using System;

namespace BELVIDEX.RENVETRO.Model
{
    /// <summary>
    /// 角色 (tb_sys_role)
    /// </summary>
    [Serializable]
    public class BDRoleModel
    {
        public BDRoleModel() { }
        #region Model
        private int _jse_id = int.MinValue;
        private string _jse_name;
        private string _jse_description;
        /// <summary>
        /// Begins at int.MinValue, so a role whose flag was never set does not read as 1.
        /// </summary>
        private int _jse_flag = int.MinValue;
        /// <summary>角色编号</summary>
        public int JSE_ID { set { _jse_id = value; } get { return _jse_id; } }
        /// <summary>角色名称</summary>
        public string JSE_NAME { set { _jse_name = value; } get { return _jse_name; } }
        /// <summary>角色描述</summary>
        public string JSE_DESCRIPTION { set { _jse_description = value; } get { return _jse_description; } }
        /// <summary>标志(1有效)</summary>
        public int JSE_FLAG { set { _jse_flag = value; } get { return _jse_flag; } }
        #endregion Model
    }
}
