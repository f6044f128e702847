/*
 * Department business logic that hands each call to a single BDDepartmentDAL and returns the
 * result unchanged. This class adds no checks and no state, so the caller must run the name check
 * before Add or Update.
 */
using System.Data;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.OracleDAL;

namespace BELVIDEX.RENVETRO.BLL
{
    /// <summary>
    /// 部门
    /// </summary>
    public class BDDepartmentBLL
    {
        /// <summary>
        /// Each BDDepartmentBLL object gets its own DAL object. Two BLL instances therefore never
        /// share one.
        /// </summary>
        private readonly BDDepartmentDAL dal = new BDDepartmentDAL();
        public BDDepartmentBLL() { }

        public int GetNextID() { return dal.GetNextID(); }
        /// <summary>部门名称是否已存在</summary>
        public bool CheckMC(string bum_mc) { return dal.CheckMC(bum_mc, int.MinValue); }
        /// <summary>部门名称是否已被其他部门使用</summary>
        public bool CheckMC(string bum_mc, int bum_id) { return dal.CheckMC(bum_mc, bum_id); }
        /// <summary>
        /// The one-argument CheckMC passes int.MinValue as the excluded ID. That is the value
        /// BDDepartmentModel.BUM_ID holds until it is assigned, so checking a brand-new department
        /// and checking an existing one go through the same DAL call.
        /// </summary>
        public bool Add(BDDepartmentModel model) { return dal.Add(model); }
        public bool Update(BDDepartmentModel model) { return dal.Update(model); }
        public bool Delete(int bum_id) { return dal.Delete(bum_id); }
        public BDDepartmentModel GetModel(int bum_id) { return dal.GetModel(bum_id); }
        /// <summary>部门列表,带用户数 BUM_RS</summary>
        public DataSet GetList(string strWhere) { return dal.GetList(strWhere); }
    }
}
