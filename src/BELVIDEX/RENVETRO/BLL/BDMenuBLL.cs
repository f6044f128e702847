/*
 * Menu business logic that forwards every call to one BDMenuDAL. The role-filtered GetMenu and the
 * title-path lookup are the entry points for building navigation, and the rest are plain record
 * operations.
 */
using System.Data;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.OracleDAL;

namespace BELVIDEX.RENVETRO.BLL
{
    /// <summary>
    /// 菜单
    /// </summary>
    public class BDMenuBLL
    {
        private readonly BDMenuDAL dal = new BDMenuDAL();
        public BDMenuBLL() { }

        public int GetNextID() { return dal.GetNextID(); }
        /// <summary>
        /// Returns a count for the given filter, which is passed through as is.
        /// </summary>
        public int GetNum(string strWhere) { return dal.GetNum(strWhere); }
        public bool Add(BDMenuModel model) { return dal.Add(model); }
        public bool Update(BDMenuModel model) { return dal.Update(model); }
        public bool Delete(int mnu_id) { return dal.Delete(mnu_id); }
        /// <summary>
        /// Takes the menu ID as an int, while GetTitlePath takes it as a string. A caller holding
        /// an int must convert it before asking for the title path.
        /// </summary>
        public BDMenuModel GetModel(int mnu_id) { return dal.GetModel(mnu_id); }
        public DataSet GetList(string strWhere) { return dal.GetList(strWhere); }
        /// <summary>角色可用的某菜单下的子菜单</summary>
        public DataTable GetMenu(int jse_id, int parentId) { return dal.GetMenu(jse_id, parentId); }
        /// <summary>菜单的标题路径</summary>
        public string GetTitlePath(string mnu_id) { return dal.GetTitlePath(mnu_id); }
    }
}
