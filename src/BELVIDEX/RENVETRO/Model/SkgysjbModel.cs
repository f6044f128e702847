/*
 * Serializable data holder for one perforation process record, passed to
 * SkgysjbBLL.UpdateSchemeDesignWell. Each property reads or writes a backing field, and nothing
 * here validates or computes values.
 */
using System;

namespace BELVIDEX.RENVETRO.Model
{
    /// <summary>
    /// 射孔工艺数据 (skgysjb)
    /// </summary>
    [Serializable]
    public class SkgysjbModel
    {
        public SkgysjbModel() { }
        #region Model
        /// <summary>
        /// Only ID starts at int.MinValue. The double fields below start at 0.0, so an unset depth
        /// or density reads as 0.
        /// </summary>
        private int _id = int.MinValue;
        private string _jh;
        private string _cb;
        private string _jb;
        private string _sglx;
        private string _tssglx;
        private string _skqx;
        private string _skdx;
        /// <summary>
        /// The top and bottom depths are stored independently, and nothing here checks that SKJD1
        /// is not greater than SKJD2.
        /// </summary>
        private double _skjd1;
        private double _skjd2;
        /// <summary>
        /// Thickness is stored on its own rather than derived from SKJD1 and SKJD2. For example,
        /// 1200.0 and 1210.5 do not set SKHD to 10.5 here.
        /// </summary>
        private double _skhd;
        private double _yczbsd;
        private string _yggg;
        private string _wjymc;
        private double _wjymd;
        /// <summary>编号</summary>
        public int ID { set { _id = value; } get { return _id; } }
        /// <summary>井号</summary>
        public string JH { set { _jh = value; } get { return _jh; } }
        /// <summary>采油厂</summary>
        public string CB { set { _cb = value; } get { return _cb; } }
        /// <summary>井别</summary>
        public string JB { set { _jb = value; } get { return _jb; } }
        /// <summary>施工类型</summary>
        public string SGLX { set { _sglx = value; } get { return _sglx; } }
        /// <summary>特殊施工类型</summary>
        public string TSSGLX { set { _tssglx = value; } get { return _tssglx; } }
        /// <summary>射孔枪型</summary>
        public string SKQX { set { _skqx = value; } get { return _skqx; } }
        /// <summary>射孔弹型</summary>
        public string SKDX { set { _skdx = value; } get { return _skdx; } }
        /// <summary>射孔井段顶界(m)</summary>
        public double SKJD1 { set { _skjd1 = value; } get { return _skjd1; } }
        /// <summary>射孔井段底界(m)</summary>
        public double SKJD2 { set { _skjd2 = value; } get { return _skjd2; } }
        /// <summary>射孔厚度(m)</summary>
        public double SKHD { set { _skhd = value; } get { return _skhd; } }
        /// <summary>油层中部深度(m)</summary>
        public double YCZBSD { set { _yczbsd = value; } get { return _yczbsd; } }
        /// <summary>油管规格</summary>
        public string YGGG { set { _yggg = value; } get { return _yggg; } }
        /// <summary>完井液名称</summary>
        public string WJYMC { set { _wjymc = value; } get { return _wjymc; } }
        /// <summary>完井液密度(g/cm3)</summary>
        public double WJYMD { set { _wjymd = value; } get { return _wjymd; } }
        #endregion Model
    }
}
