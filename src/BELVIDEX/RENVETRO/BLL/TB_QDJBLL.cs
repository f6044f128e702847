/*
 * Gun unit-price logic that forwards each call to one TB_QDJDAL and returns its result unchanged.
 * The highest ID arrives as a DataSet with a maxid column. A caller derives the next ID from that
 * before calling Add.
 */
using System.Data;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.OracleDAL;

namespace BELVIDEX.RENVETRO.BLL
{
    /// <summary>
    /// 枪单价 (TB_QDJ)
    /// </summary>
    public class TB_QDJBLL
    {
        /// <summary>
        /// This class holds no state besides this DAL object.
        /// </summary>
        private readonly TB_QDJDAL dal = new TB_QDJDAL();
        public TB_QDJBLL() { }

        /// <summary>最大ID (列 maxid)</summary>
        public DataSet getMaxID() { return dal.getMaxID(); }
        /// <summary>增加一条数据</summary>
        public bool Add(TB_QDJInfo model) { return dal.Add(model); }
        /// <summary>更新一条数据</summary>
        public bool Update(TB_QDJInfo model) { return dal.Update(model); }
        /// <summary>删除一条数据</summary>
        public bool Delete(int ID) { return dal.Delete(ID); }
        /// <summary>得到一个对象实体</summary>
        public TB_QDJInfo GetModel(int ID) { return dal.GetModel(ID); }
        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere) { return dal.GetList(strWhere); }
    }
}
