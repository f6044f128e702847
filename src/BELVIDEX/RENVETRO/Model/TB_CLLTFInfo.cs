/*
 * Serializable data holder for one vehicle travel fee row. Its properties pass straight through to
 * their backing fields.
 */
using System;

namespace BELVIDEX.RENVETRO.Model
{
    /// <summary>
    /// 车辆路途费 (TB_CLLTF)
    /// </summary>
    [Serializable]
    public class TB_CLLTFInfo
    {
        public TB_CLLTFInfo() { }
        #region Model
        private int _id = int.MinValue;
        private string _cllt;
        /// <summary>
        /// A decimal initialized from int.MinValue becomes -2147483648m through implicit
        /// conversion. That is not decimal.MinValue.
        /// </summary>
        private decimal _clltf = int.MinValue;
        /// <summary>编号</summary>
        public int ID { set { _id = value; } get { return _id; } }
        /// <summary>车辆类别</summary>
        public string CLLT { set { _cllt = value; } get { return _cllt; } }
        /// <summary>车辆路途费(元)</summary>
        public decimal CLLTF { set { _clltf = value; } get { return _clltf; } }
        #endregion Model
    }
}
