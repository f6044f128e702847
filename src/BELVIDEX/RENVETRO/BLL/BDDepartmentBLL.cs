using System.Data;
using BELVIDEX.RENVETRO.OracleDAL;

namespace BELVIDEX.RENVETRO.BLL
{
    /// <summary>
    /// 部门
    /// </summary>
    public class BDDepartmentBLL
    {
        private readonly BDDepartmentDAL dal = new BDDepartmentDAL();
        public BDDepartmentBLL() { }

        public bool Delete(int bum_id) { return dal.Delete(bum_id); }
        /// <summary>部门列表,带用户数 BUM_RS</summary>
        public DataSet GetList(string strWhere) { return dal.GetList(strWhere); }
    }
}
