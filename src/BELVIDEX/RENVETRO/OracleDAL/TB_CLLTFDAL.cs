/*
 * Adds, updates, deletes and reads TB_CLLTF rows. One private Parameters method builds :ID, :CLLT
 * and :CLLTF for both insert and update. Inserts draw the ID from TB_CLLTF_SEQ, so Add drops the
 * leading :ID, while Update keeps it for its where clause. Values pass through DbValue in both
 * directions, so an unset ID or amount is written as NULL and a NULL reads back as unset.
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
    /// 数据访问类:车辆路途费 (TB_CLLTF)
    /// </summary>
    public class TB_CLLTFDAL
    {
        public TB_CLLTFDAL() { }

        /// <summary>最大ID (列 maxid,空表时为空)</summary>
        public DataSet getMaxID()
        {
            return DbHelperOra.Query("select max(ID) maxid from TB_CLLTF");
        }

        /// <summary>增加一条数据</summary>
        public bool Add(TB_CLLTFInfo model)
        {
            string strSql = "insert into TB_CLLTF(ID,CLLT,CLLTF) values (TB_CLLTF_SEQ.nextval,:CLLT,:CLLTF)";
            // :ID must stay first in Parameters, because Skip(1) removes exactly the first
            // element; model.ID is not updated with the new sequence value.
            return DbHelperOra.ExecuteSql(strSql, Parameters(model).Skip(1).ToArray()) > 0; // the sequence gives the ID
        }

        /// <summary>更新一条数据</summary>
        public bool Update(TB_CLLTFInfo model)
        {
            string strSql = "update TB_CLLTF set CLLT=:CLLT,CLLTF=:CLLTF where ID=:ID";
            // An unset model.ID is bound as NULL, and ID=NULL matches no row, so the result is
            // false.
            return DbHelperOra.ExecuteSql(strSql, Parameters(model)) > 0;
        }

        /// <summary>删除一条数据</summary>
        public bool Delete(int ID)
        {
            return DbHelperOra.ExecuteSql("delete from TB_CLLTF where ID=:ID", new OracleParameter(":ID", ID)) > 0;
        }

        /// <summary>得到一个对象实体</summary>
        public TB_CLLTFInfo GetModel(int ID)
        {
            DataSet ds = DbHelperOra.Query("select * from TB_CLLTF where ID=:ID", new OracleParameter(":ID", ID));
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            DataRow row = ds.Tables[0].Rows[0];
            TB_CLLTFInfo model = new TB_CLLTFInfo();
            model.ID = DbValue.ToInt(row["ID"]);
            model.CLLT = row["CLLT"].ToString();
            // A NULL amount reads back as int.MinValue as a decimal.
            model.CLLTF = DbValue.ToDecimal(row["CLLTF"]);
            return model;
        }

        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from TB_CLLTF");
            strSql.Append(DbHelperOra.Where(strWhere));
            strSql.Append(" order by ID");
            return DbHelperOra.Query(strSql.ToString());
        }

        private static OracleParameter[] Parameters(TB_CLLTFInfo model)
        {
            return new OracleParameter[] {
                new OracleParameter(":ID", DbValue.Of(model.ID)),
                new OracleParameter(":CLLT", model.CLLT),
                new OracleParameter(":CLLTF", DbValue.Of(model.CLLTF)) };
        }
    }
}
