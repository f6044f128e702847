/*
 * Serializable holder for one ygcs row with four integer columns, ID, PTCD, YGGS and DWDJ, exposed
 * as plain get/set properties.
 */
using System;

namespace BELVIDEX.RENVETRO.Model
{
    /// <summary>
    /// 油管参数 (ygcs)
    /// </summary>
    [Serializable]
    public class YGCSModel
    {
        public YGCSModel() { }
        #region Model
        /// <summary>
        /// Every field starts at int.MinValue, so a count that was never assigned differs from a
        /// real 0.
        /// </summary>
        private int _id = int.MinValue;
        private int _ptcd = int.MinValue;
        private int _yggs = int.MinValue;
        private int _dwdj = int.MinValue;
        /// <summary>编号</summary>
        public int ID { set { _id = value; } get { return _id; } }
        /// <summary>配套长度(m)</summary>
        public int PTCD { set { _ptcd = value; } get { return _ptcd; } }
        /// <summary>油管根数</summary>
        public int YGGS { set { _yggs = value; } get { return _yggs; } }
        /// <summary>定位短节(个)</summary>
        public int DWDJ { set { _dwdj = value; } get { return _dwdj; } }
        #endregion Model
    }
}
