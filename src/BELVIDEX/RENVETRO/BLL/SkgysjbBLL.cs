/*
 * Perforation process data layer that forwards each query and update to one SkgysjbDAL. The paged
 * queries disagree on argument order. GetListByPage takes page index before size, while the others
 * take rows before page, and QueryWellSchemeDesignByUser takes pageSize before pageIndex. Each
 * call site must match its own signature, because swapped ints compile without error.
 */
using System;
using System.Data;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.OracleDAL;

namespace BELVIDEX.RENVETRO.BLL
{
    /// <summary>
    /// 射孔工艺数据 (skgysjb)
    /// </summary>
    public class SkgysjbBLL
    {
        private readonly SkgysjbDAL dal = new SkgysjbDAL();
        public SkgysjbBLL() { }

        /// <summary>分页获取数据列表(页码从1开始)</summary>
        public DataSet GetListByPage(string strWhere, int pageIndex, int pageSize)
        {
            // The page index comes first and starts at 1. This method returns no total; get one
            // from GetRecordCount using the same filter string.
            return dal.GetListByPage(strWhere, pageIndex, pageSize);
        }

        /// <summary>获取记录总数</summary>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>得到一个对象实体</summary>
        public SkgysjbModel GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>更新方案设计的井数据</summary>
        public bool UpdateSchemeDesignWell(SkgysjbModel model)
        {
            return dal.UpdateSchemeDesignWell(model);
        }

        /// <summary>射孔工艺数据分页列表,按采油厂(空为全部)和井号查询</summary>
        public DataTable getSKGYSJBData(string cb, string jh, int rows, int page, out int total)
        {
            // Rows per page come before the page number. The total row count is written to total,
            // and cb and jh are passed through unchanged.
            return dal.getSKGYSJBData(cb, jh, rows, page, out total);
        }

        /// <summary>用户可做方案设计的井</summary>
        public DataTable QuerySchemeDesignWellByWellCode(string useCode, string wellCode, int rows, int page, out int recordCount)
        {
            // The page size comes before the page number. recordCount receives the total across
            // all pages.
            return dal.QuerySchemeDesignWellByWellCode(useCode, wellCode, rows, page, out recordCount);
        }

        /// <summary>已设计的井方案,按井号、设计人和设计日期查询</summary>
        public DataTable QueryWellSchemeDesignByUser(string jh, string sjr, string dateStart, string dateEnd, int pageSize, int pageIndex, out int recordCount)
        {
            // dateStart and dateEnd go on as strings with no parsing in this layer. pageSize comes
            // before pageIndex.
            return dal.QueryWellSchemeDesignByUser(jh, sjr, dateStart, dateEnd, pageSize, pageIndex, out recordCount);
        }
    }
}
