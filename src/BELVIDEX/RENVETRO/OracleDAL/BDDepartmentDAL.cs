/*
 * Reads and writes tb_sys_department through the static DbHelperOra helper and binds every value
 * as an Oracle parameter. Add and Update share one parameter builder, so both statements draw on
 * the same five names. GetModel maps one row back into BDDepartmentModel field by field. Deletion
 * and listing both look at tb_sys_user: a department is removed only when no user points to it,
 * and the list carries each department's user count.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Text;
using BELVIDEX.RENVETRO.Model;
using Maticsoft.DBUtility;

namespace BELVIDEX.RENVETRO.OracleDAL
{
    /// <summary>
    /// 数据访问类:部门 (tb_sys_department)
    /// </summary>
    public class BDDepartmentDAL
    {
        public BDDepartmentDAL() { }

        /// <summary>得到最大ID+1</summary>
        public int GetNextID()
        {
            return DbHelperOra.GetMaxID("BUM_ID", "tb_sys_department");
        }

        /// <summary>部门名称是否已存在(不算编号为 bum_id 的部门)</summary>
        public bool CheckMC(string bum_mc, int bum_id)
        {
            OracleParameter[] parameters = {
                new OracleParameter(":BUM_MC", OracleType.VarChar, 100),
                new OracleParameter(":BUM_ID", OracleType.Number, 4)};
            parameters[0].Value = bum_mc;
            parameters[1].Value = bum_id;
            // The BUM_ID<> condition excludes the department being edited, so saving a department
            // under its own current name is not reported as a duplicate. For a new department,
            // pass an ID that no row has.
            return DbHelperOra.Exists("select count(1) from tb_sys_department where BUM_MC=:BUM_MC and BUM_ID<>:BUM_ID", parameters);
        }

        /// <summary>增加一条数据</summary>
        public bool Add(BDDepartmentModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tb_sys_department(BUM_ID,BUM_BH,BUM_MC,BUM_FZR,BUM_DH)");
            strSql.Append(" values (:BUM_ID,:BUM_BH,:BUM_MC,:BUM_FZR,:BUM_DH)");
            return DbHelperOra.ExecuteSql(strSql.ToString(), Parameters(model)) > 0;
        }

        /// <summary>更新一条数据</summary>
        public bool Update(BDDepartmentModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tb_sys_department set BUM_BH=:BUM_BH,BUM_MC=:BUM_MC,BUM_FZR=:BUM_FZR,BUM_DH=:BUM_DH");
            strSql.Append(" where BUM_ID=:BUM_ID");
            return DbHelperOra.ExecuteSql(strSql.ToString(), Parameters(model)) > 0;
        }

        /// <summary>
        /// Shared by Add and Update. The insert uses all five names in its values list, and the
        /// update uses BUM_ID in its where clause and the other four in its set list.
        /// </summary>
        private OracleParameter[] Parameters(BDDepartmentModel model)
        {
            OracleParameter[] parameters = {
                new OracleParameter(":BUM_ID", OracleType.Number, 4),
                new OracleParameter(":BUM_BH", OracleType.VarChar, 50),
                new OracleParameter(":BUM_MC", OracleType.VarChar, 100),
                new OracleParameter(":BUM_FZR", OracleType.VarChar, 50),
                new OracleParameter(":BUM_DH", OracleType.VarChar, 50)};
            parameters[0].Value = model.BUM_ID;
            parameters[1].Value = model.BUM_BH;
            parameters[2].Value = model.BUM_MC;
            parameters[3].Value = model.BUM_FZR;
            parameters[4].Value = model.BUM_DH;
            return parameters;
        }

        /// <summary>删除一个没有用户的部门</summary>
        public bool Delete(int bum_id)
        {
            OracleParameter[] parameters = { new OracleParameter(":BUM_ID", OracleType.Number, 4) };
            parameters[0].Value = bum_id;
            // The not exists guard sits in the same statement, so a department that still has
            // users stays in place and the method returns false, exactly as it does for an ID that
            // does not exist.
            return DbHelperOra.ExecuteSql("delete from tb_sys_department where BUM_ID=:BUM_ID and not exists (select 1 from tb_sys_user u where u.BUM_ID=:BUM_ID)", parameters) > 0;
        }

        /// <summary>得到一个对象实体</summary>
        public BDDepartmentModel GetModel(int bum_id)
        {
            OracleParameter[] parameters = { new OracleParameter(":BUM_ID", OracleType.Number, 4) };
            parameters[0].Value = bum_id;
            DataSet ds = DbHelperOra.Query("select * from tb_sys_department where BUM_ID=:BUM_ID", parameters);
            // No matching row gives null; otherwise only the first row is mapped.
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            DataRow row = ds.Tables[0].Rows[0];
            BDDepartmentModel model = new BDDepartmentModel();
            // A null BUM_ID leaves the model's default in place, and the string columns go through
            // ToString, so null values become empty strings.
            if (row["BUM_ID"] != DBNull.Value) model.BUM_ID = Convert.ToInt32(row["BUM_ID"]);
            model.BUM_BH = row["BUM_BH"].ToString();
            model.BUM_MC = row["BUM_MC"].ToString();
            model.BUM_FZR = row["BUM_FZR"].ToString();
            model.BUM_DH = row["BUM_DH"].ToString();
            return model;
        }

        /// <summary>获得数据列表,BUM_RS 为该部门的用户数</summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // BUM_RS is a correlated count of tb_sys_user rows for each department. The table is
            // aliased d, so conditions in strWhere may qualify columns as d.column.
            strSql.Append("select d.*,(select count(1) from tb_sys_user u where u.BUM_ID=d.BUM_ID) BUM_RS from tb_sys_department d");
            strSql.Append(DbHelperOra.Where(strWhere));
            strSql.Append(" order by d.BUM_ID");
            return DbHelperOra.Query(strSql.ToString());
        }
    }
}
