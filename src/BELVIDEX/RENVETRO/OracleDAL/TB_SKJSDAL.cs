/*
 * Adds, updates, deletes and reads TB_SKJS rows holding SK_FS, SK_XM, SK_XM_XL, SK_XM_MX, JSDW, a
 * JG number and a BZ text. The private Parameters method builds eight parameters with :ID first.
 * Add skips :ID because TB_SKJS_SEQ supplies the ID, and Update binds the rest in its set list and
 * :ID in its where clause. Only ID and JG pass through DbValue, so an unset JG is stored as NULL
 * and a NULL JG reads back as int.MinValue.
 */
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using System.Text;
using BELVIDEX.RENVETRO.Model;
using Maticsoft.DBUtility;

namespace BELVIDEX.RENVETRO.OracleDAL
{
    /// <summary>
    /// 数据访问类:射孔结算 (TB_SKJS)
    /// </summary>
    public class TB_SKJSDAL
    {
        public TB_SKJSDAL() { }

        /// <summary>最大ID (列 maxid,空表时为空)</summary>
        public DataSet getMaxID()
        {
            return DbHelperOra.Query("select max(ID) maxid from TB_SKJS");
        }

        /// <summary>增加一条数据</summary>
        public bool Add(TB_SKJSInfo model)
        {
            string strSql = "insert into TB_SKJS(ID,SK_FS,SK_XM,SK_XM_XL,SK_XM_MX,JSDW,JG,BZ) values (TB_SKJS_SEQ.nextval,:SK_FS,:SK_XM,:SK_XM_XL,:SK_XM_MX,:JSDW,:JG,:BZ)";
            // Skip(1) drops exactly element zero, so :ID must stay first; model.ID keeps its old
            // value after the insert.
            return DbHelperOra.ExecuteSql(strSql, Parameters(model).Skip(1).ToArray()) > 0; // the sequence gives the ID
        }

        /// <summary>更新一条数据</summary>
        public bool Update(TB_SKJSInfo model)
        {
            string strSql = "update TB_SKJS set SK_FS=:SK_FS,SK_XM=:SK_XM,SK_XM_XL=:SK_XM_XL,SK_XM_MX=:SK_XM_MX,JSDW=:JSDW,JG=:JG,BZ=:BZ where ID=:ID";
            // An unset model.ID is bound as NULL, matches no row, and gives false.
            return DbHelperOra.ExecuteSql(strSql, Parameters(model)) > 0;
        }

        /// <summary>删除一条数据</summary>
        public bool Delete(int ID)
        {
            return DbHelperOra.ExecuteSql("delete from TB_SKJS where ID=:ID", new OracleParameter(":ID", ID)) > 0;
        }

        /// <summary>得到一个对象实体</summary>
        public TB_SKJSInfo GetModel(int ID)
        {
            DataSet ds = DbHelperOra.Query("select * from TB_SKJS where ID=:ID", new OracleParameter(":ID", ID));
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            DataRow row = ds.Tables[0].Rows[0];
            TB_SKJSInfo model = new TB_SKJSInfo();
            model.ID = DbValue.ToInt(row["ID"]);
            model.SK_FS = row["SK_FS"].ToString();
            model.SK_XM = row["SK_XM"].ToString();
            model.SK_XM_XL = row["SK_XM_XL"].ToString();
            model.SK_XM_MX = row["SK_XM_MX"].ToString();
            model.JSDW = row["JSDW"].ToString();
            // JG goes through DbValue.ToInt, so a stored value is converted with Convert.ToInt32
            // and NULL becomes int.MinValue.
            model.JG = DbValue.ToInt(row["JG"]);
            model.BZ = row["BZ"].ToString();
            return model;
        }

        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from TB_SKJS");
            strSql.Append(DbHelperOra.Where(strWhere));
            strSql.Append(" order by ID");
            // Rows come back ordered by ID after the filter from DbHelperOra.Where.
            return DbHelperOra.Query(strSql.ToString());
        }

        /// <summary>
        /// Text values go in unchanged; only ID and JG use DbValue.Of.
        /// </summary>
        private static OracleParameter[] Parameters(TB_SKJSInfo model)
        {
            return new OracleParameter[] {
                new OracleParameter(":ID", DbValue.Of(model.ID)),
                new OracleParameter(":SK_FS", model.SK_FS),
                new OracleParameter(":SK_XM", model.SK_XM),
                new OracleParameter(":SK_XM_XL", model.SK_XM_XL),
                new OracleParameter(":SK_XM_MX", model.SK_XM_MX),
                new OracleParameter(":JSDW", model.JSDW),
                new OracleParameter(":JG", DbValue.Of(model.JG)),
                new OracleParameter(":BZ", model.BZ) };
        }
    }
}
