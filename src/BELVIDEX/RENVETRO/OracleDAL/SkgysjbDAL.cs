/*
 * Reads skgysjb rows, updates the design columns of one well, and runs paged searches that join
 * wells to their schemes in tb_fa and to templates in tb_template_menu. The filtered searches
 * build SQL in a StringBuilder. Each condition, and its named parameter, is added only when the
 * caller's filter is non-blank. The text and parameters then go to DbHelperOra.ExecutePageQuery,
 * which yields the page and the total count. Single-row reads copy a DataRow onto SkgysjbModel
 * column by column, and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Text;
using BELVIDEX.RENVETRO.Model;
using Maticsoft.DBUtility;

namespace BELVIDEX.RENVETRO.OracleDAL
{
    /// <summary>
    /// 数据访问类:射孔工艺数据 (skgysjb)
    /// </summary>
    public class SkgysjbDAL
    {
        public SkgysjbDAL() { }

        /// <summary>分页获取数据列表(页码从1开始)</summary>
        public DataSet GetListByPage(string strWhere, int pageIndex, int pageSize)
        {
            // Paging needs a fixed order, so rows are sorted by ID before
            // DbHelperOra.ExecutePageQuery cuts out the page.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from skgysjb");
            strSql.Append(DbHelperOra.Where(strWhere));
            strSql.Append(" order by ID");
            int recordCount;
            // Page size goes before page index in this call, the reverse of this method's own
            // parameters; the total count is discarded and the page table's DataSet is returned.
            return DbHelperOra.ExecutePageQuery(strSql.ToString(), pageSize, pageIndex, out recordCount).DataSet;
        }

        /// <summary>获取记录总数</summary>
        public int GetRecordCount(string strWhere)
        {
            // Uses the same filter text as GetListByPage, so the two can be paired to size a
            // pager.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from skgysjb");
            strSql.Append(DbHelperOra.Where(strWhere));
            return Convert.ToInt32(DbHelperOra.GetSingle(strSql.ToString()));
        }

        /// <summary>得到一个对象实体</summary>
        public SkgysjbModel GetModel(int id)
        {
            // The ID is bound as a parameter; when no row matches, the method returns null rather
            // than an empty model.
            DataSet ds = DbHelperOra.Query("select * from skgysjb where ID=:ID", new OracleParameter(":ID", id));
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            DataRow row = ds.Tables[0].Rows[0];
            SkgysjbModel model = new SkgysjbModel();
            // ID is converted with Convert.ToInt32 directly, not through the DbValue readers used
            // by the other classes.
            model.ID = Convert.ToInt32(row["ID"]);
            model.JH = row["JH"].ToString();
            model.CB = row["CB"].ToString();
            model.JB = row["JB"].ToString();
            model.SGLX = row["SGLX"].ToString();
            model.TSSGLX = row["TSSGLX"].ToString();
            model.SKQX = row["SKQX"].ToString();
            model.SKDX = row["SKDX"].ToString();
            // Numeric columns are copied only when not NULL; a NULL leaves the property at
            // whatever the new model holds.
            if (row["SKJD1"] != DBNull.Value) model.SKJD1 = Convert.ToDouble(row["SKJD1"]);
            if (row["SKJD2"] != DBNull.Value) model.SKJD2 = Convert.ToDouble(row["SKJD2"]);
            if (row["SKHD"] != DBNull.Value) model.SKHD = Convert.ToDouble(row["SKHD"]);
            if (row["YCZBSD"] != DBNull.Value) model.YCZBSD = Convert.ToDouble(row["YCZBSD"]);
            model.YGGG = row["YGGG"].ToString();
            model.WJYMC = row["WJYMC"].ToString();
            if (row["WJYMD"] != DBNull.Value) model.WJYMD = Convert.ToDouble(row["WJYMD"]);
            return model;
        }

        /// <summary>更新方案设计的井数据</summary>
        public bool UpdateSchemeDesignWell(SkgysjbModel model)
        {
            // Only nine design columns are written; JH, CB, SGLX, TSSGLX and SKHD keep their
            // stored values.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update skgysjb set JB=:JB,YCZBSD=:YCZBSD,SKJD1=:SKJD1,SKJD2=:SKJD2,YGGG=:YGGG,");
            strSql.Append("WJYMC=:WJYMC,WJYMD=:WJYMD,SKQX=:SKQX,SKDX=:SKDX where ID=:ID");
            // Null strings are sent as DBNull so the column becomes NULL; the double values are
            // bound as they stand, without the DbValue unset mapping.
            OracleParameter[] parameters = {
                new OracleParameter(":JB", (object)model.JB ?? DBNull.Value),
                new OracleParameter(":YCZBSD", model.YCZBSD),
                new OracleParameter(":SKJD1", model.SKJD1),
                new OracleParameter(":SKJD2", model.SKJD2),
                new OracleParameter(":YGGG", (object)model.YGGG ?? DBNull.Value),
                new OracleParameter(":WJYMC", (object)model.WJYMC ?? DBNull.Value),
                new OracleParameter(":WJYMD", model.WJYMD),
                new OracleParameter(":SKQX", (object)model.SKQX ?? DBNull.Value),
                new OracleParameter(":SKDX", (object)model.SKDX ?? DBNull.Value),
                new OracleParameter(":ID", model.ID)};
            // True when a row with model.ID exists and was changed; an unknown ID gives false.
            return DbHelperOra.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>射孔工艺数据分页列表,按采油厂(空为全部)和井号(模糊)查询</summary>
        public DataTable getSKGYSJBData(string cb, string jh, int rows, int page, out int total)
        {
            List<OracleParameter> parameters = new List<OracleParameter>();
            // Starting with where 1=1 lets each optional filter be appended as an and clause,
            // whether or not an earlier one was added.
            StringBuilder strSql = new StringBuilder("select * from skgysjb where 1=1");
            if (!string.IsNullOrWhiteSpace(cb))
            {
                strSql.Append(" and CB=:CB");
                parameters.Add(new OracleParameter(":CB", cb));
            }
            if (!string.IsNullOrWhiteSpace(jh))
            {
                strSql.Append(" and JH like :JH");
                // The trimmed well code is wrapped in % for a contains match, so input ' X1 '
                // becomes %X1%.
                parameters.Add(new OracleParameter(":JH", "%" + jh.Trim() + "%"));
            }
            // ID follows JH so rows with equal JH keep the same order from page to page.
            strSql.Append(" order by JH,ID");
            // total receives the count of all matching rows, not just this page.
            return DbHelperOra.ExecutePageQuery(strSql.ToString(), rows, page, out total, parameters.ToArray());
        }

        /// <summary>用户可做方案设计的井(尚无方案或方案由该用户设计),附方案及模板信息</summary>
        public DataTable QuerySchemeDesignWellByWellCode(string useCode, string wellCode, int rows, int page, out int recordCount)
        {
            List<OracleParameter> parameters = new List<OracleParameter>();
            StringBuilder strSql = new StringBuilder();
            // The scheme's ID is aliased FA_ID so it does not clash with s.ID from s.*.
            strSql.Append("select s.*,f.ID FA_ID,f.TMP_ID,t.TMP_MC,f.SHENHE,f.SJR,f.SJRQ");
            // Left joins keep wells that have no scheme; their f and t columns come back NULL.
            strSql.Append(" from skgysjb s left join tb_fa f on f.JING_ID=s.ID left join tb_template_menu t on t.TMP_ID=f.TMP_ID");
            // A well passes when it has no scheme yet or its scheme's SJR_CODE equals useCode. A
            // null useCode is bound as DBNull, which equals nothing, so only wells without a
            // scheme remain.
            strSql.Append(" where (f.ID is null or f.SJR_CODE=:USE_CODE)");
            parameters.Add(new OracleParameter(":USE_CODE", (object)useCode ?? DBNull.Value));
            if (!string.IsNullOrWhiteSpace(wellCode))
            {
                strSql.Append(" and s.JH like :JH");
                parameters.Add(new OracleParameter(":JH", "%" + wellCode.Trim() + "%"));
            }
            strSql.Append(" order by s.JH,s.ID");
            return DbHelperOra.ExecutePageQuery(strSql.ToString(), rows, page, out recordCount, parameters.ToArray());
        }

        /// <summary>已设计的井方案,按井号、设计人(模糊)和设计日期(含首尾两天)查询</summary>
        public DataTable QueryWellSchemeDesignByUser(string jh, string sjr, string dateStart, string dateEnd, int pageSize, int pageIndex, out int recordCount)
        {
            List<OracleParameter> parameters = new List<OracleParameter>();
            StringBuilder strSql = new StringBuilder();
            // The inner join on tb_fa limits results to wells that already have a scheme.
            strSql.Append("select s.JH,s.CB,s.SGLX,s.SKQX,f.SJR,f.SJRQ,t.TMP_MC,f.SHENHE,f.ID,f.JING_ID,f.TMP_ID");
            strSql.Append(" from tb_fa f join skgysjb s on s.ID=f.JING_ID left join tb_template_menu t on t.TMP_ID=f.TMP_ID");
            // Adding one day to the end date and using < takes in every time on the end day
            // itself; both dates must be text in yyyy-mm-dd form.
            strSql.Append(" where f.SJRQ>=to_date(:DATE_START,'yyyy-mm-dd') and f.SJRQ<to_date(:DATE_END,'yyyy-mm-dd')+1");
            parameters.Add(new OracleParameter(":DATE_START", dateStart));
            parameters.Add(new OracleParameter(":DATE_END", dateEnd));
            if (!string.IsNullOrWhiteSpace(jh))
            {
                strSql.Append(" and s.JH like :JH");
                parameters.Add(new OracleParameter(":JH", "%" + jh.Trim() + "%"));
            }
            if (!string.IsNullOrWhiteSpace(sjr))
            {
                strSql.Append(" and f.SJR like :SJR");
                parameters.Add(new OracleParameter(":SJR", "%" + sjr.Trim() + "%"));
            }
            // Newest design dates come first, with ID descending as a tiebreak so paging stays
            // stable.
            strSql.Append(" order by f.SJRQ desc,f.ID desc");
            return DbHelperOra.ExecutePageQuery(strSql.ToString(), pageSize, pageIndex, out recordCount, parameters.ToArray());
        }
    }
}
