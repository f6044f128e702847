/*
 * Serializable holder for one TB_JSLX row, with ID and JSLX exposed as plain get/set properties
 * over private fields.
 */
using System;

namespace BELVIDEX.RENVETRO.Model
{
    /// <summary>
    /// 结算类型 (TB_JSLX)
    /// </summary>
    [Serializable]
    public class TB_JSLXInfo
    {
        public TB_JSLXInfo() { }
        #region Model
        /// <summary>
        /// Defaults to int.MinValue rather than 0, so an ID that was never assigned can be told
        /// apart from a real zero.
        /// </summary>
        private int _id = int.MinValue;
        private string _jslx;
        /// <summary>编号</summary>
        public int ID { set { _id = value; } get { return _id; } }
        /// <summary>结算类型</summary>
        public string JSLX { set { _jslx = value; } get { return _jslx; } }
        #endregion Model
    }
}
