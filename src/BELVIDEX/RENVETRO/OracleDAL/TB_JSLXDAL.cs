/*
 * Adds, updates, deletes and reads TB_JSLX rows, each an ID and a JSLX text. Add takes the ID from
 * TB_JSLX_SEQ and skips the :ID parameter that the shared Parameters method puts first, while
 * Update binds it in its where clause. DbValue turns an unset ID into NULL on write, and a NULL ID
 * into int.MinValue on read.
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
    /// 数据访问类:结算类型 (TB_JSLX)
    /// </summary>
    public class TB_JSLXDAL
    {
        public TB_JSLXDAL() { }

        /// <summary>字段的最大值+1</summary>
        public int GetID(string fieldName, string tableName)
        {
            // Returns an int from DbHelperOra.GetMaxID for whatever field and table are named,
            // unlike the DataSet that getMaxID returns in the sibling classes.
            return DbHelperOra.GetMaxID(fieldName, tableName);
        }

        /// <summary>增加一条数据</summary>
        public bool Add(TB_JSLXInfo model)
        {
            string strSql = "insert into TB_JSLX(ID,JSLX) values (TB_JSLX_SEQ.nextval,:JSLX)";
            // Skip(1) removes exactly the first element, so :ID must stay first in Parameters.
            return DbHelperOra.ExecuteSql(strSql, Parameters(model).Skip(1).ToArray()) > 0; // the sequence gives the ID
        }

        /// <summary>更新一条数据</summary>
        public bool Update(TB_JSLXInfo model)
        {
            string strSql = "update TB_JSLX set JSLX=:JSLX where ID=:ID";
            // With an unset model.ID the where clause compares with NULL and nothing is updated.
            return DbHelperOra.ExecuteSql(strSql, Parameters(model)) > 0;
        }

        /// <summary>删除一条数据</summary>
        public bool Delete(int ID)
        {
            // True only if a row was removed.
            return DbHelperOra.ExecuteSql("delete from TB_JSLX where ID=:ID", new OracleParameter(":ID", ID)) > 0;
        }

        /// <summary>得到一个对象实体</summary>
        public TB_JSLXInfo GetModel(int ID)
        {
            DataSet ds = DbHelperOra.Query("select * from TB_JSLX where ID=:ID", new OracleParameter(":ID", ID));
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            DataRow row = ds.Tables[0].Rows[0];
            TB_JSLXInfo model = new TB_JSLXInfo();
            model.ID = DbValue.ToInt(row["ID"]);
            model.JSLX = row["JSLX"].ToString();
            return model;
        }

        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from TB_JSLX");
            strSql.Append(DbHelperOra.Where(strWhere));
            strSql.Append(" order by ID");
            return DbHelperOra.Query(strSql.ToString());
        }

        private static OracleParameter[] Parameters(TB_JSLXInfo model)
        {
            return new OracleParameter[] {
                new OracleParameter(":ID", DbValue.Of(model.ID)),
                new OracleParameter(":JSLX", model.JSLX) };
        }
    }
}
