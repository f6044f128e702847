/*
 * Adds, updates, deletes and reads TB_SGFS rows, each an ID and an SGFS text. A private Parameters
 * method returns :ID followed by :SGFS. Add skips the first because TB_SGFS_SEQ supplies the ID,
 * and Update keeps it for its where clause. The ID passes through DbValue, so an unset ID is
 * written as NULL and NULL reads back as int.MinValue.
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
    /// 数据访问类:施工方式 (TB_SGFS)
    /// </summary>
    public class TB_SGFSDAL
    {
        public TB_SGFSDAL() { }

        /// <summary>最大ID (列 maxid,空表时为空)</summary>
        public DataSet getMaxID()
        {
            return DbHelperOra.Query("select max(ID) maxid from TB_SGFS");
        }

        /// <summary>增加一条数据</summary>
        public bool Add(TB_SGFSInfo model)
        {
            string strSql = "insert into TB_SGFS(ID,SGFS) values (TB_SGFS_SEQ.nextval,:SGFS)";
            // Element zero must be :ID for Skip(1) to drop it; the generated ID is not written
            // back.
            return DbHelperOra.ExecuteSql(strSql, Parameters(model).Skip(1).ToArray()) > 0; // the sequence gives the ID
        }

        /// <summary>更新一条数据</summary>
        public bool Update(TB_SGFSInfo model)
        {
            string strSql = "update TB_SGFS set SGFS=:SGFS where ID=:ID";
            // False when no row has model.ID, an unset ID included.
            return DbHelperOra.ExecuteSql(strSql, Parameters(model)) > 0;
        }

        /// <summary>删除一条数据</summary>
        public bool Delete(int ID)
        {
            return DbHelperOra.ExecuteSql("delete from TB_SGFS where ID=:ID", new OracleParameter(":ID", ID)) > 0;
        }

        /// <summary>得到一个对象实体</summary>
        public TB_SGFSInfo GetModel(int ID)
        {
            DataSet ds = DbHelperOra.Query("select * from TB_SGFS where ID=:ID", new OracleParameter(":ID", ID));
            // An ID with no row gives null rather than an empty model.
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            DataRow row = ds.Tables[0].Rows[0];
            TB_SGFSInfo model = new TB_SGFSInfo();
            model.ID = DbValue.ToInt(row["ID"]);
            model.SGFS = row["SGFS"].ToString();
            return model;
        }

        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from TB_SGFS");
            strSql.Append(DbHelperOra.Where(strWhere));
            strSql.Append(" order by ID");
            // The filter text goes through DbHelperOra.Where before the order by ID is appended.
            return DbHelperOra.Query(strSql.ToString());
        }

        private static OracleParameter[] Parameters(TB_SGFSInfo model)
        {
            return new OracleParameter[] {
                new OracleParameter(":ID", DbValue.Of(model.ID)),
                new OracleParameter(":SGFS", model.SGFS) };
        }
    }
}
