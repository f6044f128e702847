/*
 * Serializable holder for one TB_SGFS row, with ID and SGFS exposed as plain get/set properties
 * over private fields.
 */
using System;

namespace BELVIDEX.RENVETRO.Model
{
    /// <summary>
    /// 施工方式 (TB_SGFS)
    /// </summary>
    [Serializable]
    public class TB_SGFSInfo
    {
        public TB_SGFSInfo() { }
        #region Model
        /// <summary>
        /// Defaults to int.MinValue rather than 0, so an ID that was never assigned can be told
        /// apart from a real zero.
        /// </summary>
        private int _id = int.MinValue;
        private string _sgfs;
        /// <summary>编号</summary>
        public int ID { set { _id = value; } get { return _id; } }
        /// <summary>施工方式</summary>
        public string SGFS { set { _sgfs = value; } get { return _sgfs; } }
        #endregion Model
    }
}
