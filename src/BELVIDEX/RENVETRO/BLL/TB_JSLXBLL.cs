/*
 * Settlement-type logic that forwards each call to one TB_JSLXDAL. New IDs come from GetID, which
 * takes both a column name and a table name, unlike the maxid DataSet used by the sibling price
 * classes. The caller must name this table explicitly.
 */
using System.Data;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.OracleDAL;

namespace BELVIDEX.RENVETRO.BLL
{
    /// <summary>
    /// 结算类型 (TB_JSLX)
    /// </summary>
    public class TB_JSLXBLL
    {
        /// <summary>
        /// One DAL object per BLL instance, and no other state.
        /// </summary>
        private readonly TB_JSLXDAL dal = new TB_JSLXDAL();
        public TB_JSLXBLL() { }

        /// <summary>字段的最大值+1</summary>
        public int GetID(string fieldName, string tableName) { return dal.GetID(fieldName, tableName); }
        /// <summary>增加一条数据</summary>
        public bool Add(TB_JSLXInfo model) { return dal.Add(model); }
        /// <summary>更新一条数据</summary>
        public bool Update(TB_JSLXInfo model) { return dal.Update(model); }
        /// <summary>删除一条数据</summary>
        public bool Delete(int ID) { return dal.Delete(ID); }
        /// <summary>得到一个对象实体</summary>
        public TB_JSLXInfo GetModel(int ID) { return dal.GetModel(ID); }
        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere) { return dal.GetList(strWhere); }
    }
}
