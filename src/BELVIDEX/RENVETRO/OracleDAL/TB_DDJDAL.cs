/*
 * Adds, updates, deletes and reads TB_DDJ rows. A private Parameters method builds the :ID, :DX
 * and :DDJ parameters shared by insert and update. Add takes the ID from TB_DDJ_SEQ and so skips
 * :ID, while Update binds it in its where clause. DbValue maps the unset ID and DDJ values to NULL
 * on write, and NULL back to unset on read.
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
    /// 数据访问类:弹单价 (TB_DDJ)
    /// </summary>
    public class TB_DDJDAL
    {
        public TB_DDJDAL() { }

        /// <summary>最大ID (列 maxid,空表时为空)</summary>
        public DataSet getMaxID()
        {
            return DbHelperOra.Query("select max(ID) maxid from TB_DDJ");
        }

        /// <summary>增加一条数据</summary>
        public bool Add(TB_DDJInfo model)
        {
            string strSql = "insert into TB_DDJ(ID,DX,DDJ) values (TB_DDJ_SEQ.nextval,:DX,:DDJ)";
            // Skip(1) relies on :ID being the first parameter; the sequence value is not copied
            // back into model.ID.
            return DbHelperOra.ExecuteSql(strSql, Parameters(model).Skip(1).ToArray()) > 0; // the sequence gives the ID
        }

        /// <summary>更新一条数据</summary>
        public bool Update(TB_DDJInfo model)
        {
            string strSql = "update TB_DDJ set DX=:DX,DDJ=:DDJ where ID=:ID";
            // Returns false when no row has model.ID, including when the ID is unset and sent as
            // NULL.
            return DbHelperOra.ExecuteSql(strSql, Parameters(model)) > 0;
        }

        /// <summary>删除一条数据</summary>
        public bool Delete(int ID)
        {
            return DbHelperOra.ExecuteSql("delete from TB_DDJ where ID=:ID", new OracleParameter(":ID", ID)) > 0;
        }

        /// <summary>得到一个对象实体</summary>
        public TB_DDJInfo GetModel(int ID)
        {
            DataSet ds = DbHelperOra.Query("select * from TB_DDJ where ID=:ID", new OracleParameter(":ID", ID));
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            DataRow row = ds.Tables[0].Rows[0];
            TB_DDJInfo model = new TB_DDJInfo();
            model.ID = DbValue.ToInt(row["ID"]);
            model.DX = row["DX"].ToString();
            // A NULL DDJ becomes int.MinValue as a decimal, the unset value that DbValue.Of turns
            // back into NULL.
            model.DDJ = DbValue.ToDecimal(row["DDJ"]);
            return model;
        }

        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from TB_DDJ");
            strSql.Append(DbHelperOra.Where(strWhere));
            strSql.Append(" order by ID");
            return DbHelperOra.Query(strSql.ToString());
        }

        private static OracleParameter[] Parameters(TB_DDJInfo model)
        {
            return new OracleParameter[] {
                new OracleParameter(":ID", DbValue.Of(model.ID)),
                new OracleParameter(":DX", model.DX),
                new OracleParameter(":DDJ", DbValue.Of(model.DDJ)) };
        }
    }
}
