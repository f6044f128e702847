/*
 * Thin access to tb_sys_role_menu through DbHelperOra. It offers a next-ID lookup on JSD_ID, an
 * unordered listing filtered by an optional condition, and a pass-through that runs a list of SQL
 * statements as one transaction.
 */
using System.Collections;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;

namespace BELVIDEX.RENVETRO.OracleDAL
{
    /// <summary>
    /// 数据访问类:角色菜单权限 (tb_sys_role_menu)
    /// </summary>
    public class BDRoleMenuDAL
    {
        public BDRoleMenuDAL() { }

        /// <summary>得到最大ID+1</summary>
        public int GetNextID()
        {
            return DbHelperOra.GetMaxID("JSD_ID", "tb_sys_role_menu");
        }

        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from tb_sys_role_menu");
            strSql.Append(DbHelperOra.Where(strWhere));
            return DbHelperOra.Query(strSql.ToString());
        }

        /// <summary>在一个事务中执行多条SQL语句</summary>
        public void ExecuteSqlTran(ArrayList sqlList)
        {
            // The statements arrive fully built in sqlList, and this method passes the list on
            // without adding anything.
            DbHelperOra.ExecuteSqlTran(sqlList);
        }
    }
}
