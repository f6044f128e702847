/*
 * Serializable data holder for one per-well perforation cost row, filled and read through
 * TB_DJSKCBBLL. It holds the shell, gun and spacer-gun quantities and prices, material and fixed
 * costs, income, and surplus. No property derives its value from another: each getter returns only
 * what was last set. The caller must assign every amount, totals included.
 */
using System;

namespace BELVIDEX.RENVETRO.Model
{
    /// <summary>
    /// 单井射孔成本 (tb_djskcb)
    /// </summary>
    [Serializable]
    public class TB_DJSKCBInfo
    {
        public TB_DJSKCBInfo() { }
        #region Model
        /// <summary>
        /// Carries the perforation process record's ID, which is the value TB_DJSKCBBLL.GetModel
        /// expects.
        /// </summary>
        private int _id = int.MinValue;
        private string _jh;
        /// <summary>
        /// Starts at a fixed constructed date instead of DateTime.MinValue, so an unset SJRQ is
        /// always this exact value.
        /// </summary>
        private DateTime _sjrq = new DateTime(1900, 1, 1);
        private string _sgfs;
        private string _lx;
        /// <summary>
        /// The int count starts at int.MinValue like ID and DS. An unset count is negative rather
        /// than 0.
        /// </summary>
        private int _js = int.MinValue;
        private string _xm;
        private string _dx;
        private string _qx;
        private string _zylqx;
        private string _fhlx;
        private string _jslx;
        /// <summary>
        /// All decimal fields from here down start at int.MinValue converted to decimal, which is
        /// -2147483648m. Adding them without first setting each one gives large negative totals.
        /// </summary>
        private decimal _djsr = int.MinValue;
        private decimal _skhd = int.MinValue;
        /// <summary>
        /// The shell count is an int, while the shell price and amounts are decimal. An amount
        /// built from them needs DS converted, for example 120 shells at 35.5 gives 4260.0.
        /// </summary>
        private int _ds = int.MinValue;
        private decimal _ddj = int.MinValue;
        private decimal _dje = int.MinValue;
        private decimal _djesz = int.MinValue;
        /// <summary>
        /// The gun length and price come in two pairs, QC/QDJ and QC2/QDJ2, so one well can use two
        /// gun sections. Their amount QJE is stored, not summed here.
        /// </summary>
        private decimal _qc = int.MinValue;
        private decimal _qdj = int.MinValue;
        private decimal _qc2 = int.MinValue;
        private decimal _qdj2 = int.MinValue;
        private decimal _qje = int.MinValue;
        private decimal _qjesz = int.MinValue;
        /// <summary>
        /// The spacer-gun fields hold their own length, price and amount. They are kept apart from
        /// the main gun fields above.
        /// </summary>
        private decimal _jcqc = int.MinValue;
        private decimal _jcqdj = int.MinValue;
        private decimal _jcqje = int.MinValue;
        /// <summary>
        /// This combined gun and shell total is stored as given. It is not recalculated from QJE,
        /// DJE or JCQJE when those change.
        /// </summary>
        private decimal _qdhjje = int.MinValue;
        private decimal _jcqjesz = int.MinValue;
        private decimal _bzqcdjxh = int.MinValue;
        private decimal _ybcldjxh = int.MinValue;
        private decimal _ptybcl = int.MinValue;
        private decimal _djclcb = int.MinValue;
        private decimal _gdfy = int.MinValue;
        private decimal _zjf = int.MinValue;
        private decimal _qtbdfy = int.MinValue;
        /// <summary>
        /// The per-well cost and the surplus YY are independent fields. Changing GDFY, ZJF or the
        /// material costs leaves them untouched.
        /// </summary>
        private decimal _djcb = int.MinValue;
        private decimal _yy = int.MinValue;
        private decimal _jdds = int.MinValue;
        private decimal _jdds1 = int.MinValue;
        /// <summary>
        /// The interval and its ratio to thickness are stored values. Nothing here computes JD from
        /// JDDS and JDDS1.
        /// </summary>
        private decimal _jd = int.MinValue;
        private decimal _jdsk = int.MinValue;
        /// <summary>
        /// The budgeted thickness sits beside the actual SKHD. Both start at -2147483648m until
        /// set.
        /// </summary>
        private decimal _skhd2 = int.MinValue;
        /// <summary>
        /// A per-well copy of the travel fee, not linked to any TB_CLLTFInfo object. It must be set
        /// directly.
        /// </summary>
        private decimal _clltf = int.MinValue;
        /// <summary>编号(射孔工艺数据 skgysjb.id)</summary>
        public int ID { set { _id = value; } get { return _id; } }
        /// <summary>井号</summary>
        public string JH { set { _jh = value; } get { return _jh; } }
        /// <summary>日期</summary>
        public DateTime SJRQ { set { _sjrq = value; } get { return _sjrq; } }
        /// <summary>施工方式</summary>
        public string SGFS { set { _sgfs = value; } get { return _sgfs; } }
        /// <summary>类型</summary>
        public string LX { set { _lx = value; } get { return _lx; } }
        /// <summary>计数</summary>
        public int JS { set { _js = value; } get { return _js; } }
        /// <summary>项目</summary>
        public string XM { set { _xm = value; } get { return _xm; } }
        /// <summary>弹型</summary>
        public string DX { set { _dx = value; } get { return _dx; } }
        /// <summary>枪型</summary>
        public string QX { set { _qx = value; } get { return _qx; } }
        /// <summary>装药量枪型</summary>
        public string ZYLQX { set { _zylqx = value; } get { return _zylqx; } }
        /// <summary>复合类型</summary>
        public string FHLX { set { _fhlx = value; } get { return _fhlx; } }
        /// <summary>结算类型</summary>
        public string JSLX { set { _jslx = value; } get { return _jslx; } }
        /// <summary>单井收入</summary>
        public decimal DJSR { set { _djsr = value; } get { return _djsr; } }
        /// <summary>射开厚度</summary>
        public decimal SKHD { set { _skhd = value; } get { return _skhd; } }
        /// <summary>弹数(发)</summary>
        public int DS { set { _ds = value; } get { return _ds; } }
        /// <summary>弹单价(元)</summary>
        public decimal DDJ { set { _ddj = value; } get { return _ddj; } }
        /// <summary>弹金额</summary>
        public decimal DJE { set { _dje = value; } get { return _dje; } }
        /// <summary>弹金额(数值)</summary>
        public decimal DJESZ { set { _djesz = value; } get { return _djesz; } }
        /// <summary>枪长(米)</summary>
        public decimal QC { set { _qc = value; } get { return _qc; } }
        /// <summary>枪单价(元/米)</summary>
        public decimal QDJ { set { _qdj = value; } get { return _qdj; } }
        /// <summary>枪长2(米)</summary>
        public decimal QC2 { set { _qc2 = value; } get { return _qc2; } }
        /// <summary>枪单价2(元/米)</summary>
        public decimal QDJ2 { set { _qdj2 = value; } get { return _qdj2; } }
        /// <summary>枪金额</summary>
        public decimal QJE { set { _qje = value; } get { return _qje; } }
        /// <summary>枪金额(数值)</summary>
        public decimal QJESZ { set { _qjesz = value; } get { return _qjesz; } }
        /// <summary>夹层枪长</summary>
        public decimal JCQC { set { _jcqc = value; } get { return _jcqc; } }
        /// <summary>夹层枪单价(元/米)</summary>
        public decimal JCQDJ { set { _jcqdj = value; } get { return _jcqdj; } }
        /// <summary>夹层枪金额</summary>
        public decimal JCQJE { set { _jcqje = value; } get { return _jcqje; } }
        /// <summary>枪、弹合计金额(元)</summary>
        public decimal QDHJJE { set { _qdhjje = value; } get { return _qdhjje; } }
        /// <summary>夹层枪金额(数值)</summary>
        public decimal JCQJESZ { set { _jcqjesz = value; } get { return _jcqjesz; } }
        /// <summary>爆炸器材单井消耗(元)</summary>
        public decimal BZQCDJXH { set { _bzqcdjxh = value; } get { return _bzqcdjxh; } }
        /// <summary>一般材料单井消耗(元)</summary>
        public decimal YBCLDJXH { set { _ybcldjxh = value; } get { return _ybcldjxh; } }
        /// <summary>平摊一般材料</summary>
        public decimal PTYBCL { set { _ptybcl = value; } get { return _ptybcl; } }
        /// <summary>单井材料成本(元/口)</summary>
        public decimal DJCLCB { set { _djclcb = value; } get { return _djclcb; } }
        /// <summary>固定费用</summary>
        public decimal GDFY { set { _gdfy = value; } get { return _gdfy; } }
        /// <summary>折旧费</summary>
        public decimal ZJF { set { _zjf = value; } get { return _zjf; } }
        /// <summary>其他变动费用</summary>
        public decimal QTBDFY { set { _qtbdfy = value; } get { return _qtbdfy; } }
        /// <summary>单井成本</summary>
        public decimal DJCB { set { _djcb = value; } get { return _djcb; } }
        /// <summary>盈余</summary>
        public decimal YY { set { _yy = value; } get { return _yy; } }
        /// <summary>井段底深</summary>
        public decimal JDDS { set { _jdds = value; } get { return _jdds; } }
        /// <summary>井段顶深</summary>
        public decimal JDDS1 { set { _jdds1 = value; } get { return _jdds1; } }
        /// <summary>井段</summary>
        public decimal JD { set { _jd = value; } get { return _jd; } }
        /// <summary>井段/射开</summary>
        public decimal JDSK { set { _jdsk = value; } get { return _jdsk; } }
        /// <summary>射开厚度(预算)</summary>
        public decimal SKHD2 { set { _skhd2 = value; } get { return _skhd2; } }
        /// <summary>车辆路途费</summary>
        public decimal CLLTF { set { _clltf = value; } get { return _clltf; } }
        #endregion Model
    }
}
