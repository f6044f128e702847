/*
 * Stores one cost row per well in tb_djskcb, with each ID set by the caller rather than drawn from
 * a sequence. The Columns array drives both statements: Add lists every column with a same-named
 * parameter, and Update sets every column but ID and matches on ID. Parameters pairs each column
 * with the model value at the same index. Every value passes through DbValue.Of, and GetModel
 * reads numbers and dates through DbValue, so a NULL survives a read-then-write round trip as
 * NULL.
 */
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using BELVIDEX.RENVETRO.Model;
using Maticsoft.DBUtility;

namespace BELVIDEX.RENVETRO.OracleDAL
{
    /// <summary>
    /// 数据访问类:单井射孔成本 (tb_djskcb); ID 为井的射孔工艺数据 skgysjb.id
    /// </summary>
    public class TB_DJSKCBDAL
    {
        /// <summary>列名,与 TB_DJSKCBInfo 的属性同名、同序 (见 Parameters)</summary>
        private static readonly string[] Columns = {
            "ID", "JH", "SJRQ", "SGFS", "LX", "JS",
            "XM", "DX", "QX", "ZYLQX", "FHLX", "JSLX",
            "DJSR", "SKHD", "DS", "DDJ", "DJE", "DJESZ",
            "QC", "QDJ", "QC2", "QDJ2", "QJE", "QJESZ",
            "JCQC", "JCQDJ", "JCQJE", "QDHJJE", "JCQJESZ", "BZQCDJXH",
            "YBCLDJXH", "PTYBCL", "DJCLCB", "GDFY", "ZJF", "QTBDFY",
            "DJCB", "YY", "JDDS", "JDDS1", "JD", "JDSK",
            "SKHD2", "CLLTF" };

        public TB_DJSKCBDAL() { }

        /// <summary>增加一条数据,成功返回 ID,失败返回 "0"</summary>
        public string Add(TB_DJSKCBInfo model)
        {
            // Builds text of the form insert into tb_djskcb(ID,JH,...) values (:ID,:JH,...).
            string strSql = "insert into tb_djskcb(" + string.Join(",", Columns) + ") values (:" + string.Join(",:", Columns) + ")";
            // The returned ID is the one the caller put in the model; nothing is generated here.
            return DbHelperOra.ExecuteSql(strSql, Parameters(model)) > 0 ? model.ID.ToString() : "0";
        }

        /// <summary>更新一条数据,成功返回 "1",失败返回 "0"</summary>
        public string Update(TB_DJSKCBInfo model)
        {
            // Skip(1) leaves ID out of the set list, while the :ID parameter from Parameters still
            // feeds the where clause.
            string strSql = "update tb_djskcb set " + string.Join(",", Columns.Skip(1).Select(c => c + "=:" + c)) + " where ID=:ID";
            // An update adds no row, so a well with no cost row yet gives "0".
            return DbHelperOra.ExecuteSql(strSql, Parameters(model)) > 0 ? "1" : "0";
        }

        /// <summary>得到一个对象实体;该井还没有成本单时,各项为未设置值</summary>
        public TB_DJSKCBInfo GetModel(int ID)
        {
            // The model is created before the query so that a missing row returns it unfilled
            // instead of null.
            TB_DJSKCBInfo model = new TB_DJSKCBInfo();
            DataSet ds = DbHelperOra.Query("select * from tb_djskcb where ID=:ID", new OracleParameter(":ID", ID));
            if (ds.Tables[0].Rows.Count == 0)
                return model;
            DataRow row = ds.Tables[0].Rows[0];
            model.ID = DbValue.ToInt(row["ID"]);
            model.JH = row["JH"].ToString();
            // A NULL SJRQ reads back as 1900-1-1, which DbValue.Of writes back as NULL.
            model.SJRQ = DbValue.ToDate(row["SJRQ"]);
            model.SGFS = row["SGFS"].ToString();
            model.LX = row["LX"].ToString();
            // JS and DS are the only integer columns; the other numbers are decimals whose NULL
            // reads back as int.MinValue.
            model.JS = DbValue.ToInt(row["JS"]);
            model.XM = row["XM"].ToString();
            model.DX = row["DX"].ToString();
            model.QX = row["QX"].ToString();
            model.ZYLQX = row["ZYLQX"].ToString();
            model.FHLX = row["FHLX"].ToString();
            model.JSLX = row["JSLX"].ToString();
            model.DJSR = DbValue.ToDecimal(row["DJSR"]);
            model.SKHD = DbValue.ToDecimal(row["SKHD"]);
            model.DS = DbValue.ToInt(row["DS"]);
            model.DDJ = DbValue.ToDecimal(row["DDJ"]);
            model.DJE = DbValue.ToDecimal(row["DJE"]);
            model.DJESZ = DbValue.ToDecimal(row["DJESZ"]);
            model.QC = DbValue.ToDecimal(row["QC"]);
            model.QDJ = DbValue.ToDecimal(row["QDJ"]);
            model.QC2 = DbValue.ToDecimal(row["QC2"]);
            model.QDJ2 = DbValue.ToDecimal(row["QDJ2"]);
            model.QJE = DbValue.ToDecimal(row["QJE"]);
            model.QJESZ = DbValue.ToDecimal(row["QJESZ"]);
            model.JCQC = DbValue.ToDecimal(row["JCQC"]);
            model.JCQDJ = DbValue.ToDecimal(row["JCQDJ"]);
            model.JCQJE = DbValue.ToDecimal(row["JCQJE"]);
            model.QDHJJE = DbValue.ToDecimal(row["QDHJJE"]);
            model.JCQJESZ = DbValue.ToDecimal(row["JCQJESZ"]);
            model.BZQCDJXH = DbValue.ToDecimal(row["BZQCDJXH"]);
            model.YBCLDJXH = DbValue.ToDecimal(row["YBCLDJXH"]);
            model.PTYBCL = DbValue.ToDecimal(row["PTYBCL"]);
            model.DJCLCB = DbValue.ToDecimal(row["DJCLCB"]);
            model.GDFY = DbValue.ToDecimal(row["GDFY"]);
            model.ZJF = DbValue.ToDecimal(row["ZJF"]);
            model.QTBDFY = DbValue.ToDecimal(row["QTBDFY"]);
            model.DJCB = DbValue.ToDecimal(row["DJCB"]);
            model.YY = DbValue.ToDecimal(row["YY"]);
            model.JDDS = DbValue.ToDecimal(row["JDDS"]);
            model.JDDS1 = DbValue.ToDecimal(row["JDDS1"]);
            model.JD = DbValue.ToDecimal(row["JD"]);
            model.JDSK = DbValue.ToDecimal(row["JDSK"]);
            model.SKHD2 = DbValue.ToDecimal(row["SKHD2"]);
            model.CLLTF = DbValue.ToDecimal(row["CLLTF"]);
            return model;
        }

        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere)
        {
            string strSql = "select * from tb_djskcb";
            strSql += DbHelperOra.Where(strWhere);
            return DbHelperOra.Query(strSql + " order by ID");
        }

        private static OracleParameter[] Parameters(TB_DJSKCBInfo model)
        {
            // Must list the model values in exactly the order of Columns. A shorter array throws
            // IndexOutOfRangeException in the Select below, and a shifted one binds values to the
            // wrong columns.
            object[] values = {
                model.ID, model.JH, model.SJRQ, model.SGFS, model.LX, model.JS,
                model.XM, model.DX, model.QX, model.ZYLQX, model.FHLX, model.JSLX,
                model.DJSR, model.SKHD, model.DS, model.DDJ, model.DJE, model.DJESZ,
                model.QC, model.QDJ, model.QC2, model.QDJ2, model.QJE, model.QJESZ,
                model.JCQC, model.JCQDJ, model.JCQJE, model.QDHJJE, model.JCQJESZ, model.BZQCDJXH,
                model.YBCLDJXH, model.PTYBCL, model.DJCLCB, model.GDFY, model.ZJF, model.QTBDFY,
                model.DJCB, model.YY, model.JDDS, model.JDDS1, model.JD, model.JDSK,
                model.SKHD2, model.CLLTF };
            // Each column becomes a parameter named with a leading colon, such as SJRQ becoming
            // :SJRQ, bound to DbValue.Of of the value at the same index.
            return Columns.Select((c, i) => new OracleParameter(":" + c, DbValue.Of(values[i]))).ToArray();
        }
    }
}
