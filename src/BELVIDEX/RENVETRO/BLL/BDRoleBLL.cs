/*
 * Role business logic that forwards each call to one BDRoleDAL and returns its result as is. The
 * list comes in two forms: GetList returns a DataSet, and GetData returns a DataTable that also
 * carries a user count per role.
 */
using System.Data;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.OracleDAL;

namespace BELVIDEX.RENVETRO.BLL
{
    /// <summary>
    /// 角色
    /// </summary>
    public class BDRoleBLL
    {
        private readonly BDRoleDAL dal = new BDRoleDAL();
        public BDRoleBLL() { }

        public int GetNextID() { return dal.GetNextID(); }
        /// <summary>角色名称是否已存在</summary>
        public bool CheckMC(string jse_name) { return dal.CheckMC(jse_name); }
        /// <summary>
        /// Counts the roles matching the filter string, which is passed through unchanged.
        /// </summary>
        public int GetRecordCount(string strWhere) { return dal.GetRecordCount(strWhere); }
        /// <summary>
        /// Unlike BDDepartmentBLL, the name check here has no overload that excludes a role's own
        /// ID. A rename check before Update cannot skip the role being edited at this layer.
        /// </summary>
        public bool Add(BDRoleModel model) { return dal.Add(model); }
        public bool Update(BDRoleModel model) { return dal.Update(model); }
        public bool Delete(int jse_id) { return dal.Delete(jse_id); }
        public BDRoleModel GetModel(int jse_id) { return dal.GetModel(jse_id); }
        public DataSet GetList(string strWhere) { return dal.GetList(strWhere); }
        /// <summary>角色列表(j),带用户数 JSE_RS</summary>
        public DataTable GetData(string strWhere) { return dal.GetData(strWhere); }
    }
}
