/*
 * Serializable data holder for one shell unit-price row, with plain get/set properties.
 */
using System;

namespace BELVIDEX.RENVETRO.Model
{
    /// <summary>
    /// 弹单价 (TB_DDJ)
    /// </summary>
    [Serializable]
    public class TB_DDJInfo
    {
        public TB_DDJInfo() { }
        #region Model
        private int _id = int.MinValue;
        private string _dx;
        /// <summary>
        /// The int.MinValue initializer converts to -2147483648m, which is the decimal's value
        /// until DDJ is set.
        /// </summary>
        private decimal _ddj = int.MinValue;
        /// <summary>编号</summary>
        public int ID { set { _id = value; } get { return _id; } }
        /// <summary>弹型</summary>
        public string DX { set { _dx = value; } get { return _dx; } }
        /// <summary>弹单价(元/发)</summary>
        public decimal DDJ { set { _ddj = value; } get { return _ddj; } }
        #endregion Model
    }
}
