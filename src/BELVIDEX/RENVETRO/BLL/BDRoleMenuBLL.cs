/*
 * Role-menu rights layer over one BDRoleMenuDAL. Writes go only through ExecuteSqlTran, which runs
 * a caller-built ArrayList of SQL statements as one transaction.
 */
using System.Collections;
using System.Data;
using BELVIDEX.RENVETRO.OracleDAL;

namespace BELVIDEX.RENVETRO.BLL
{
    /// <summary>
    /// 角色菜单权限
    /// </summary>
    public class BDRoleMenuBLL
    {
        private readonly BDRoleMenuDAL dal = new BDRoleMenuDAL();
        public BDRoleMenuBLL() { }

        public int GetNextID() { return dal.GetNextID(); }
        public DataSet GetList(string strWhere) { return dal.GetList(strWhere); }
        /// <summary>在一个事务中执行多条SQL语句</summary>
        public void ExecuteSqlTran(ArrayList sqlList) { dal.ExecuteSqlTran(sqlList); }
    }
}
