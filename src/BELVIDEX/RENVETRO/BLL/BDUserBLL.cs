/*
 * User business logic that forwards each call to a single BDUserDAL and returns its result
 * unchanged. Login is checked with CheckUserAndPwd, which returns a count rather than a bool. The
 * code-uniqueness check has two overloads; they differ only in the excluded ID they pass on, which
 * is null for a new user.
 */
using System.Data;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.OracleDAL;

namespace BELVIDEX.RENVETRO.BLL
{
    /// <summary>
    /// 用户
    /// </summary>
    public class BDUserBLL
    {
        private readonly BDUserDAL dal = new BDUserDAL();
        public BDUserBLL() { }

        /// <summary>
        /// Hands back the DAL's next ID. It is computed before Add, so the caller sets it on the
        /// model first.
        /// </summary>
        public int GetNextID() { return dal.GetNextID(); }
        /// <summary>用户代码是否已存在</summary>
        public bool CheckCode(string use_code) { return dal.CheckCode(use_code, null); }
        /// <summary>用户代码是否已被其他用户使用</summary>
        public bool CheckCode(string use_code, string exceptUseId) { return dal.CheckCode(use_code, exceptUseId); }
        /// <summary>用户代码与密码相符的在用用户数(大于0即通过)</summary>
        public int CheckUserAndPwd(string use_code, string password) { return dal.CheckUserAndPwd(use_code, password); }
        public bool Add(BDUserModel model) { return dal.Add(model); }
        public bool Update(BDUserModel model) { return dal.Update(model); }
        /// <summary>
        /// Changes only the password, by user ID. Update, by contrast, takes the whole model.
        /// </summary>
        public bool UpdatePwd(int use_id, string newPassword) { return dal.UpdatePwd(use_id, newPassword); }
        public bool Delete(int use_id) { return dal.Delete(use_id); }
        /// <summary>
        /// Looks a user up by numeric ID. The string overload below looks one up by login code.
        /// </summary>
        public BDUserModel GetModel(int use_id) { return dal.GetModel(use_id); }
        /// <summary>按登录代码取用户</summary>
        public BDUserModel GetModel(string use_code) { return dal.GetModel(use_code); }
        /// <summary>用户列表(u),带部门和角色名称</summary>
        public DataTable GetBendData(string strWhere) { return dal.GetBendData(strWhere); }
    }
}
