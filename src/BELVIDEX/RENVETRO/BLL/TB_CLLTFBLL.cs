/*
 * Vehicle travel fee logic that forwards each call to one TB_CLLTFDAL. The highest ID comes back
 * as a DataSet, not an int, so a caller reads the maxid column itself before numbering a new
 * record.
 */
using System.Data;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.OracleDAL;

namespace BELVIDEX.RENVETRO.BLL
{
    /// <summary>
    /// 车辆路途费 (TB_CLLTF)
    /// </summary>
    public class TB_CLLTFBLL
    {
        /// <summary>
        /// This class keeps no state other than this one DAL object.
        /// </summary>
        private readonly TB_CLLTFDAL dal = new TB_CLLTFDAL();
        public TB_CLLTFBLL() { }

        /// <summary>最大ID (列 maxid)</summary>
        public DataSet getMaxID() { return dal.getMaxID(); }
        /// <summary>增加一条数据</summary>
        public bool Add(TB_CLLTFInfo model) { return dal.Add(model); }
        /// <summary>更新一条数据</summary>
        public bool Update(TB_CLLTFInfo model) { return dal.Update(model); }
        /// <summary>删除一条数据</summary>
        public bool Delete(int ID) { return dal.Delete(ID); }
        /// <summary>得到一个对象实体</summary>
        public TB_CLLTFInfo GetModel(int ID) { return dal.GetModel(ID); }
        /// <summary>获得数据列表</summary>
        public DataSet GetList(string strWhere) { return dal.GetList(strWhere); }
    }
}
