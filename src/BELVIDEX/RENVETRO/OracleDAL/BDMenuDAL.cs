/*
 * Data access for tb_sys_menu through DbHelperOra, with values bound as Oracle parameters. Menus
 * form a tree through MNU_FID, and tb_sys_role_menu links roles to menus. GetMenu reads one level
 * of that tree, filtered by role and status, while GetTitlePath walks upward through the parents
 * to build a path string. Add and Update share one parameter builder, Delete also clears the role
 * links for the menu, and GetModel maps one row back into BDMenuModel.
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
    /// 数据访问类:菜单 (tb_sys_menu)
    /// </summary>
    public class BDMenuDAL
    {
        public BDMenuDAL() { }

        /// <summary>得到最大ID+1</summary>
        public int GetNextID()
        {
            return DbHelperOra.GetMaxID("MNU_ID", "tb_sys_menu");
        }

        /// <summary>符合条件的菜单数</summary>
        public int GetNum(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from tb_sys_menu");
            strSql.Append(DbHelperOra.Where(strWhere));
            // Runs a count query with the optional condition and converts the scalar result to an
            // int.
            return Convert.ToInt32(DbHelperOra.GetSingle(strSql.ToString()));
        }

        /// <summary>增加一条数据</summary>
        public bool Add(BDMenuModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tb_sys_menu(MNU_ID,MNU_FID,MNU_MC,MNU_URL,MNU_MS,MNU_BZ,MNU_SX,MNU_ZT)");
            strSql.Append(" values (:MNU_ID,:MNU_FID,:MNU_MC,:MNU_URL,:MNU_MS,:MNU_BZ,:MNU_SX,:MNU_ZT)");
            return DbHelperOra.ExecuteSql(strSql.ToString(), Parameters(model)) > 0;
        }

        /// <summary>更新一条数据</summary>
        public bool Update(BDMenuModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tb_sys_menu set MNU_FID=:MNU_FID,MNU_MC=:MNU_MC,MNU_URL=:MNU_URL,MNU_MS=:MNU_MS,MNU_BZ=:MNU_BZ,MNU_SX=:MNU_SX,MNU_ZT=:MNU_ZT");
            strSql.Append(" where MNU_ID=:MNU_ID");
            return DbHelperOra.ExecuteSql(strSql.ToString(), Parameters(model)) > 0;
        }

        /// <summary>
        /// Used by both Add and Update. Each statement references all eight names, and the update
        /// uses MNU_ID in its where clause.
        /// </summary>
        private OracleParameter[] Parameters(BDMenuModel model)
        {
            OracleParameter[] parameters = {
                new OracleParameter(":MNU_ID", OracleType.Number, 4),
                new OracleParameter(":MNU_FID", OracleType.Number, 4),
                new OracleParameter(":MNU_MC", OracleType.VarChar, 100),
                new OracleParameter(":MNU_URL", OracleType.VarChar, 300),
                new OracleParameter(":MNU_MS", OracleType.VarChar, 200),
                new OracleParameter(":MNU_BZ", OracleType.VarChar, 200),
                new OracleParameter(":MNU_SX", OracleType.Number, 4),
                new OracleParameter(":MNU_ZT", OracleType.Number, 4)};
            parameters[0].Value = model.MNU_ID;
            parameters[1].Value = model.MNU_FID;
            parameters[2].Value = model.MNU_MC;
            parameters[3].Value = model.MNU_URL;
            parameters[4].Value = model.MNU_MS;
            parameters[5].Value = model.MNU_BZ;
            parameters[6].Value = model.MNU_SX;
            parameters[7].Value = model.MNU_ZT;
            return parameters;
        }

        /// <summary>删除一条数据(及各角色对它的权限)</summary>
        public bool Delete(int mnu_id)
        {
            OracleParameter[] parameters = { new OracleParameter(":MNU_ID", OracleType.Number, 4) };
            parameters[0].Value = mnu_id;
            // The menu row is deleted first and its row count is kept. The role-link delete then
            // runs whatever that count was, and its own result is discarded, so the return value
            // reflects only the menu row.
            int rows = DbHelperOra.ExecuteSql("delete from tb_sys_menu where MNU_ID=:MNU_ID", parameters);
            DbHelperOra.ExecuteSql("delete from tb_sys_role_menu where MNU_ID=:MNU_ID", new OracleParameter(":MNU_ID", mnu_id));
            return rows > 0;
        }

        /// <summary>得到一个对象实体</summary>
        public BDMenuModel GetModel(int mnu_id)
        {
            OracleParameter[] parameters = { new OracleParameter(":MNU_ID", OracleType.Number, 4) };
            parameters[0].Value = mnu_id;
            DataSet ds = DbHelperOra.Query("select * from tb_sys_menu where MNU_ID=:MNU_ID", parameters);
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            DataRow row = ds.Tables[0].Rows[0];
            BDMenuModel model = new BDMenuModel();
            // Numeric columns are copied only when they are not null and otherwise keep the
            // model's defaults; null string columns become empty strings.
            if (row["MNU_ID"] != DBNull.Value) model.MNU_ID = Convert.ToInt32(row["MNU_ID"]);
            if (row["MNU_FID"] != DBNull.Value) model.MNU_FID = Convert.ToInt32(row["MNU_FID"]);
            model.MNU_MC = row["MNU_MC"].ToString();
            model.MNU_URL = row["MNU_URL"].ToString();
            model.MNU_MS = row["MNU_MS"].ToString();
            model.MNU_BZ = row["MNU_BZ"].ToString();
            if (row["MNU_SX"] != DBNull.Value) model.MNU_SX = Convert.ToInt32(row["MNU_SX"]);
            if (row["MNU_ZT"] != DBNull.Value) model.MNU_ZT = Convert.ToInt32(row["MNU_ZT"]);
            return model;
        }

        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from tb_sys_menu");
            strSql.Append(DbHelperOra.Where(strWhere));
            // Sorted by MNU_SX, with MNU_ID breaking ties.
            strSql.Append(" order by MNU_SX,MNU_ID");
            return DbHelperOra.Query(strSql.ToString());
        }

        /// <summary>角色可用的某菜单下的子菜单</summary>
        public DataTable GetMenu(int jse_id, int parentId)
        {
            StringBuilder strSql = new StringBuilder();
            // The inner join keeps only menus granted to the role, and MNU_ZT=1 filters the rest
            // by status. A child appears once for each matching role-menu row, so a repeated grant
            // would list it twice.
            strSql.Append("select m.MNU_ID,m.MNU_MC,m.MNU_FID,m.MNU_URL from tb_sys_menu m");
            strSql.Append(" join tb_sys_role_menu r on r.MNU_ID=m.MNU_ID");
            strSql.Append(" where r.JSE_ID=:JSE_ID and m.MNU_FID=:MNU_FID and m.MNU_ZT=1");
            strSql.Append(" order by m.MNU_SX,m.MNU_ID");
            OracleParameter[] parameters = {
                new OracleParameter(":JSE_ID", OracleType.Number, 4),
                new OracleParameter(":MNU_FID", OracleType.Number, 4)};
            parameters[0].Value = jse_id;
            parameters[1].Value = parentId;
            return DbHelperOra.Query(strSql.ToString(), parameters).Tables[0];
        }

        /// <summary>菜单的标题路径,如 "系统管理 > 用户管理"</summary>
        public string GetTitlePath(string mnu_id)
        {
            int id;
            // A non-numeric id yields an empty path. So does an id of 0 or below, because the loop
            // never runs.
            if (!int.TryParse(mnu_id, out id))
                return "";
            string path = "";
            // Walks from the given menu up through MNU_FID for at most 10 levels, a limit that
            // also ends the walk if parent links form a cycle. Example: menu 12 is named B with
            // parent 3, and menu 3 is named A with parent 0. The first pass gives "B", the second
            // gives "A > B", and the walk then stops because the parent is 0.
            for (int level = 0; level < 10 && id > 0; level++)
            {
                DataTable dt = DbHelperOra.Query("select MNU_MC,MNU_FID from tb_sys_menu where MNU_ID=:MNU_ID", new OracleParameter(":MNU_ID", id)).Tables[0];
                // A missing row stops the walk and keeps whatever part of the path has already
                // been built.
                if (dt.Rows.Count == 0)
                    break;
                // Each parent's name is placed in front, so the root comes first and the starting
                // menu comes last.
                path = path == "" ? dt.Rows[0]["MNU_MC"].ToString() : dt.Rows[0]["MNU_MC"] + " > " + path;
                // A null parent is treated as 0, which ends the loop.
                id = dt.Rows[0]["MNU_FID"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["MNU_FID"]);
            }
            return path;
        }
    }
}
