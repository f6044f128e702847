/*
 * Serializable data holder for one user account. Each property reads and writes its backing field
 * with no conversion. The int fields start at int.MinValue, and the string fields start as null.
 */
using System;

namespace BELVIDEX.RENVETRO.Model
{
    /// <summary>
    /// 用户 (tb_sys_user)
    /// </summary>
    [Serializable]
    public class BDUserModel
    {
        public BDUserModel() { }
        #region Model
        private int _use_id = int.MinValue;
        private string _use_code;
        private string _use_name;
        private string _use_bh;
        /// <summary>
        /// The property holds whatever string the caller assigns, with no transformation in this
        /// class.
        /// </summary>
        private string _use_password;
        private string _use_email;
        private string _use_phone;
        private string _use_ipadress;
        private string _use_macdress;
        /// <summary>
        /// Kept as a string rather than a DateTime, so its format is whatever the caller writes.
        /// Nothing here parses it.
        /// </summary>
        private string _use_lasttime;
        private string _use_bz;
        /// <summary>
        /// Links to BDDepartmentModel.BUM_ID, which uses the same int.MinValue default. An unset
        /// link therefore compares equal to an unset department ID.
        /// </summary>
        private int _bum_id = int.MinValue;
        /// <summary>
        /// Links to BDRoleModel.JSE_ID and shares its int.MinValue default.
        /// </summary>
        private int _jse_id = int.MinValue;
        /// <summary>
        /// Until set, the status is int.MinValue, neither 1 nor 0.
        /// </summary>
        private int _use_zt = int.MinValue;
        /// <summary>用户编号</summary>
        public int USE_ID { set { _use_id = value; } get { return _use_id; } }
        /// <summary>登录代码</summary>
        public string USE_CODE { set { _use_code = value; } get { return _use_code; } }
        /// <summary>姓名</summary>
        public string USE_NAME { set { _use_name = value; } get { return _use_name; } }
        /// <summary>工号</summary>
        public string USE_BH { set { _use_bh = value; } get { return _use_bh; } }
        /// <summary>密码</summary>
        public string USE_PASSWORD { set { _use_password = value; } get { return _use_password; } }
        /// <summary>电子邮件</summary>
        public string USE_EMAIL { set { _use_email = value; } get { return _use_email; } }
        /// <summary>电话</summary>
        public string USE_PHONE { set { _use_phone = value; } get { return _use_phone; } }
        /// <summary>IP地址</summary>
        public string USE_IPADRESS { set { _use_ipadress = value; } get { return _use_ipadress; } }
        /// <summary>MAC地址</summary>
        public string USE_MACDRESS { set { _use_macdress = value; } get { return _use_macdress; } }
        /// <summary>最后登录时间</summary>
        public string USE_LASTTIME { set { _use_lasttime = value; } get { return _use_lasttime; } }
        /// <summary>备注</summary>
        public string USE_BZ { set { _use_bz = value; } get { return _use_bz; } }
        /// <summary>部门编号</summary>
        public int BUM_ID { set { _bum_id = value; } get { return _bum_id; } }
        /// <summary>角色编号</summary>
        public int JSE_ID { set { _jse_id = value; } get { return _jse_id; } }
        /// <summary>状态(1正常,0停用)</summary>
        public int USE_ZT { set { _use_zt = value; } get { return _use_zt; } }
        #endregion Model
    }
}
