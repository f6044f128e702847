/*
 * Serializable holder for one TB_SKJS row: five descriptive strings (SK_FS, SK_XM, SK_XM_XL,
 * SK_XM_MX, JSDW), an integer JG and a note BZ. All properties are unchecked get/set pairs, so any
 * combination of values, including empty ones, can be stored.
 */
using System;

namespace BELVIDEX.RENVETRO.Model
{
    /// <summary>
    /// 射孔结算 (TB_SKJS)
    /// </summary>
    [Serializable]
    public class TB_SKJSInfo
    {
        public TB_SKJSInfo() { }
        #region Model
        /// <summary>
        /// ID and JG start at int.MinValue, which lets a caller tell a missing price from a price
        /// of 0.
        /// </summary>
        private int _id = int.MinValue;
        private string _sk_fs;
        private string _sk_xm;
        private string _sk_xm_xl;
        private string _sk_xm_mx;
        private string _jsdw;
        /// <summary>
        /// JG is an int, so a price held here has no fractional part.
        /// </summary>
        private int _jg = int.MinValue;
        private string _bz;
        /// <summary>编号</summary>
        public int ID { set { _id = value; } get { return _id; } }
        /// <summary>射孔方式(枪型)</summary>
        public string SK_FS { set { _sk_fs = value; } get { return _sk_fs; } }
        /// <summary>射孔项目(弹型)</summary>
        public string SK_XM { set { _sk_xm = value; } get { return _sk_xm; } }
        /// <summary>项目小类(施工类型)</summary>
        public string SK_XM_XL { set { _sk_xm_xl = value; } get { return _sk_xm_xl; } }
        /// <summary>项目明细(施工方式)</summary>
        public string SK_XM_MX { set { _sk_xm_mx = value; } get { return _sk_xm_mx; } }
        /// <summary>结算单位</summary>
        public string JSDW { set { _jsdw = value; } get { return _jsdw; } }
        /// <summary>价格(元)</summary>
        public int JG { set { _jg = value; } get { return _jg; } }
        /// <summary>备注</summary>
        public string BZ { set { _bz = value; } get { return _bz; } }
        #endregion Model
    }
}
