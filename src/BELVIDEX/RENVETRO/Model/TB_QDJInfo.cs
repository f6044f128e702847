/*
 * Serializable holder for one TB_QDJ row: three string descriptors (QX, ZYLQX, DX) and two integer
 * prices, QDJ and DDJ. Every property reads and writes its private field with no checks.
 */
using System;

namespace BELVIDEX.RENVETRO.Model
{
    /// <summary>
    /// 枪单价 (TB_QDJ)
    /// </summary>
    [Serializable]
    public class TB_QDJInfo
    {
        public TB_QDJInfo() { }
        #region Model
        /// <summary>
        /// Each int field here starts at int.MinValue instead of 0, so a price of zero can be told
        /// apart from one that was never set.
        /// </summary>
        private int _id = int.MinValue;
        private string _qx;
        private string _zylqx;
        private string _dx;
        private int _qdj = int.MinValue;
        private int _ddj = int.MinValue;
        /// <summary>编号</summary>
        public int ID { set { _id = value; } get { return _id; } }
        /// <summary>枪型</summary>
        public string QX { set { _qx = value; } get { return _qx; } }
        /// <summary>装药量枪型</summary>
        public string ZYLQX { set { _zylqx = value; } get { return _zylqx; } }
        /// <summary>弹型</summary>
        public string DX { set { _dx = value; } get { return _dx; } }
        /// <summary>枪单价(元/米)</summary>
        public int QDJ { set { _qdj = value; } get { return _qdj; } }
        /// <summary>弹单价(元/发)</summary>
        public int DDJ { set { _ddj = value; } get { return _ddj; } }
        #endregion Model
    }
}
