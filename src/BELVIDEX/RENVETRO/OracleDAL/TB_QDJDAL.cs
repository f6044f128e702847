/*
 * Adds, updates, deletes and reads TB_QDJ rows holding QX, ZYLQX, DX and the two prices QDJ and
 * DDJ. A private Parameters method builds all six parameters with :ID first. Add drops :ID because
 * TB_QDJ_SEQ supplies the ID, and Update uses it in its where clause. DbValue maps unset numbers
 * to NULL on write, and NULL back to int.MinValue on read.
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
    /// 数据访问类:枪单价 (TB_QDJ)
    /// </summary>
    public class TB_QDJDAL
    {
        public TB_QDJDAL() { }

        /// <summary>最大ID (列 maxid,空表时为空)</summary>
        public DataSet getMaxID()
        {
            return DbHelperOra.Query("select max(ID) maxid from TB_QDJ");
        }

        /// <summary>增加一条数据</summary>
        public bool Add(TB_QDJInfo model)
        {
            string strSql = "insert into TB_QDJ(ID,QX,ZYLQX,DX,QDJ,DDJ) values (TB_QDJ_SEQ.nextval,:QX,:ZYLQX,:DX,:QDJ,:DDJ)";
            // Skip(1) assumes :ID is element zero of Parameters; the new sequence ID is not copied
            // back to the model.
            return DbHelperOra.ExecuteSql(strSql, Parameters(model).Skip(1).ToArray()) > 0; // the sequence gives the ID
        }

        /// <summary>更新一条数据</summary>
        public bool Update(TB_QDJInfo model)
        {
            string strSql = "update TB_QDJ set QX=:QX,ZYLQX=:ZYLQX,DX=:DX,QDJ=:QDJ,DDJ=:DDJ where ID=:ID";
            // With an unset model.ID the where clause compares with NULL and updates nothing, so
            // false comes back.
            return DbHelperOra.ExecuteSql(strSql, Parameters(model)) > 0;
        }

        /// <summary>删除一条数据</summary>
        public bool Delete(int ID)
        {
            return DbHelperOra.ExecuteSql("delete from TB_QDJ where ID=:ID", new OracleParameter(":ID", ID)) > 0;
        }

        /// <summary>得到一个对象实体</summary>
        public TB_QDJInfo GetModel(int ID)
        {
            DataSet ds = DbHelperOra.Query("select * from TB_QDJ where ID=:ID", new OracleParameter(":ID", ID));
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            DataRow row = ds.Tables[0].Rows[0];
            TB_QDJInfo model = new TB_QDJInfo();
            model.ID = DbValue.ToInt(row["ID"]);
            model.QX = row["QX"].ToString();
            model.ZYLQX = row["ZYLQX"].ToString();
            model.DX = row["DX"].ToString();
            // QDJ and DDJ are read with DbValue.ToInt, so a stored value goes through
            // Convert.ToInt32 and a NULL becomes int.MinValue.
            model.QDJ = DbValue.ToInt(row["QDJ"]);
            model.DDJ = DbValue.ToInt(row["DDJ"]);
            return model;
        }

        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from TB_QDJ");
            strSql.Append(DbHelperOra.Where(strWhere));
            strSql.Append(" order by ID");
            return DbHelperOra.Query(strSql.ToString());
        }

        /// <summary>
        /// Text values are bound as they are; only ID, QDJ and DDJ go through DbValue.Of.
        /// </summary>
        private static OracleParameter[] Parameters(TB_QDJInfo model)
        {
            return new OracleParameter[] {
                new OracleParameter(":ID", DbValue.Of(model.ID)),
                new OracleParameter(":QX", model.QX),
                new OracleParameter(":ZYLQX", model.ZYLQX),
                new OracleParameter(":DX", model.DX),
                new OracleParameter(":QDJ", DbValue.Of(model.QDJ)),
                new OracleParameter(":DDJ", DbValue.Of(model.DDJ)) };
        }
    }
}
