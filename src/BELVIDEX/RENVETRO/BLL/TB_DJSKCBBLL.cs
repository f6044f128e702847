/*
 * Per-well perforation cost logic over one TB_DJSKCBDAL. There is no Delete. Add and Update report
 * their outcome as strings, so callers compare text such as "0" instead of testing a bool as the
 * sibling classes do.
 */
using System.Data;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.OracleDAL;

namespace BELVIDEX.RENVETRO.BLL
{
    /// <summary>
    /// 单井射孔成本 (TB_DJSKCB)
    /// </summary>
    public class TB_DJSKCBBLL
    {
        /// <summary>
        /// This class has no other state.
        /// </summary>
        private readonly TB_DJSKCBDAL dal = new TB_DJSKCBDAL();
        public TB_DJSKCBBLL() { }

        /// <summary>增加一条数据,成功返回 ID,失败返回 "0"</summary>
        public string Add(TB_DJSKCBInfo model) { return dal.Add(model); }
        /// <summary>更新一条数据,成功返回 "1",失败返回 "0"</summary>
        public string Update(TB_DJSKCBInfo model) { return dal.Update(model); }
        /// <summary>得到一个对象实体</summary>
        public TB_DJSKCBInfo GetModel(int ID) { return dal.GetModel(ID); }
        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere) { return dal.GetList(strWhere); }
    }
}
