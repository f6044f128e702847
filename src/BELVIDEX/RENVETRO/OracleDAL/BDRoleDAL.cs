/*
 * Data access for tb_sys_role through DbHelperOra. Add and Update share a single parameter
 * builder, and GetModel maps one row into BDRoleModel. The two listing methods return different
 * shapes: GetList returns every column as a DataSet, while GetData returns a DataTable that
 * includes each role's user count. Delete refuses roles that users still hold, and only after the
 * role row is gone does it remove that role's menu grants from tb_sys_role_menu.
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
    /// 数据访问类:角色 (tb_sys_role)
    /// </summary>
    public class BDRoleDAL
    {
        public BDRoleDAL() { }

        /// <summary>得到最大ID+1</summary>
        public int GetNextID()
        {
            return DbHelperOra.GetMaxID("JSE_ID", "tb_sys_role");
        }

        /// <summary>角色名称是否已存在</summary>
        public bool CheckMC(string jse_name)
        {
            OracleParameter[] parameters = { new OracleParameter(":JSE_NAME", OracleType.VarChar, 100) };
            parameters[0].Value = jse_name;
            // Matches the exact name across all roles with no exclusion, so checking an existing
            // role against its own unchanged name reports the name as taken.
            return DbHelperOra.Exists("select count(1) from tb_sys_role where JSE_NAME=:JSE_NAME", parameters);
        }

        /// <summary>符合条件的角色数</summary>
        public int GetRecordCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from tb_sys_role");
            strSql.Append(DbHelperOra.Where(strWhere));
            // Counts the roles that match the optional condition and converts the scalar result to
            // an int.
            return Convert.ToInt32(DbHelperOra.GetSingle(strSql.ToString()));
        }

        /// <summary>增加一条数据</summary>
        public bool Add(BDRoleModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tb_sys_role(JSE_ID,JSE_NAME,JSE_DESCRIPTION,JSE_FLAG)");
            strSql.Append(" values (:JSE_ID,:JSE_NAME,:JSE_DESCRIPTION,:JSE_FLAG)");
            return DbHelperOra.ExecuteSql(strSql.ToString(), Parameters(model)) > 0;
        }

        /// <summary>更新一条数据</summary>
        public bool Update(BDRoleModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tb_sys_role set JSE_NAME=:JSE_NAME,JSE_DESCRIPTION=:JSE_DESCRIPTION,JSE_FLAG=:JSE_FLAG");
            strSql.Append(" where JSE_ID=:JSE_ID");
            return DbHelperOra.ExecuteSql(strSql.ToString(), Parameters(model)) > 0;
        }

        /// <summary>
        /// Feeds both Add and Update. The update binds JSE_ID in its where clause and the other
        /// three names in its set list.
        /// </summary>
        private OracleParameter[] Parameters(BDRoleModel model)
        {
            OracleParameter[] parameters = {
                new OracleParameter(":JSE_ID", OracleType.Number, 4),
                new OracleParameter(":JSE_NAME", OracleType.VarChar, 100),
                new OracleParameter(":JSE_DESCRIPTION", OracleType.VarChar, 200),
                new OracleParameter(":JSE_FLAG", OracleType.Number, 4)};
            parameters[0].Value = model.JSE_ID;
            parameters[1].Value = model.JSE_NAME;
            parameters[2].Value = model.JSE_DESCRIPTION;
            parameters[3].Value = model.JSE_FLAG;
            return parameters;
        }

        /// <summary>删除一个没有用户的角色及其菜单权限</summary>
        public bool Delete(int jse_id)
        {
            OracleParameter[] parameters = { new OracleParameter(":JSE_ID", OracleType.Number, 4) };
            parameters[0].Value = jse_id;
            // While any user still has this role, the not exists guard makes the delete affect 0
            // rows.
            int rows = DbHelperOra.ExecuteSql("delete from tb_sys_role where JSE_ID=:JSE_ID and not exists (select 1 from tb_sys_user u where u.JSE_ID=:JSE_ID)", parameters);
            // Grants are cleared only after the role row is really deleted, so a refused delete
            // leaves the role's menu permissions intact.
            if (rows > 0)
            {
                DbHelperOra.ExecuteSql("delete from tb_sys_role_menu where JSE_ID=:JSE_ID", new OracleParameter(":JSE_ID", jse_id));
            }
            return rows > 0;
        }

        /// <summary>得到一个对象实体</summary>
        public BDRoleModel GetModel(int jse_id)
        {
            OracleParameter[] parameters = { new OracleParameter(":JSE_ID", OracleType.Number, 4) };
            parameters[0].Value = jse_id;
            DataSet ds = DbHelperOra.Query("select * from tb_sys_role where JSE_ID=:JSE_ID", parameters);
            // No matching row gives null; otherwise only the first row is read.
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            DataRow row = ds.Tables[0].Rows[0];
            BDRoleModel model = new BDRoleModel();
            // Null numeric columns keep the model's defaults, and null strings become empty
            // strings through ToString.
            if (row["JSE_ID"] != DBNull.Value) model.JSE_ID = Convert.ToInt32(row["JSE_ID"]);
            model.JSE_NAME = row["JSE_NAME"].ToString();
            model.JSE_DESCRIPTION = row["JSE_DESCRIPTION"].ToString();
            if (row["JSE_FLAG"] != DBNull.Value) model.JSE_FLAG = Convert.ToInt32(row["JSE_FLAG"]);
            return model;
        }

        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from tb_sys_role");
            strSql.Append(DbHelperOra.Where(strWhere));
            strSql.Append(" order by JSE_ID");
            return DbHelperOra.Query(strSql.ToString());
        }

        /// <summary>角色列表(j),JSE_RS 为该角色的用户数</summary>
        public DataTable GetData(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // JSE_RS is a correlated count of the users holding each role. The role table is
            // aliased j, so conditions in strWhere may qualify columns as j.column.
            strSql.Append("select j.JSE_ID,j.JSE_NAME,(select count(1) from tb_sys_user u where u.JSE_ID=j.JSE_ID) JSE_RS,j.JSE_DESCRIPTION,j.JSE_FLAG");
            strSql.Append(" from tb_sys_role j");
            strSql.Append(DbHelperOra.Where(strWhere));
            strSql.Append(" order by j.JSE_ID");
            return DbHelperOra.Query(strSql.ToString()).Tables[0];
        }
    }
}
