/*
 * Stores and reads entries of the tb_template_menu tree. AddItem inserts one entry from a model,
 * and QueryTreeList returns the enabled children of one parent, mapping each row back into a
 * model; each call runs one statement through DbHelperOra.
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
    /// 数据访问类:方案设计模板目录 (tb_template_menu)
    /// </summary>
    public class TB_Template_Menu_DAL
    {
        public TB_Template_Menu_DAL() { }

        /// <summary>增加一个目录项(编号由序列生成)</summary>
        public void AddItem(TB_Template_Menu_Model model)
        {
            StringBuilder strSql = new StringBuilder();
            // TMP_ID is not in the column list, so it is not supplied here and the new entry's id
            // is not returned to the caller.
            strSql.Append("insert into tb_template_menu(TMP_FID,TMP_MC,TMP_URL,TMP_SX,TMP_ZT,TYP_CODE)");
            strSql.Append(" values (:TMP_FID,:TMP_MC,:TMP_URL,:TMP_SX,:TMP_ZT,:TYP_CODE)");
            // Null strings are bound as DBNull so those columns are stored as NULL; the int fields
            // are bound as they stand.
            OracleParameter[] parameters = {
                new OracleParameter(":TMP_FID", model._parentId),
                new OracleParameter(":TMP_MC", (object)model.TMP_MC ?? DBNull.Value),
                new OracleParameter(":TMP_URL", (object)model.TMP_URL ?? DBNull.Value),
                new OracleParameter(":TMP_SX", model.TMP_SX),
                new OracleParameter(":TMP_ZT", model.TMP_ZT),
                new OracleParameter(":TYP_CODE", model.TYP_CODE)};
            DbHelperOra.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>某节点下启用的子项</summary>
        public List<TB_Template_Menu_Model> QueryTreeList(int pid)
        {
            // Only rows with TMP_ZT=1 under the given parent come back, sorted by TMP_SX with
            // TMP_ID breaking ties; no match gives an empty list.
            DataTable dt = DbHelperOra.Query("select * from tb_template_menu where TMP_FID=:TMP_FID and TMP_ZT=1 order by TMP_SX,TMP_ID",
                new OracleParameter(":TMP_FID", pid)).Tables[0];
            List<TB_Template_Menu_Model> list = new List<TB_Template_Menu_Model>();
            foreach (DataRow row in dt.Rows)
            {
                TB_Template_Menu_Model model = new TB_Template_Menu_Model();
                model.TMP_ID = Convert.ToInt32(row["TMP_ID"]);
                model._parentId = Convert.ToInt32(row["TMP_FID"]);
                // A NULL name or URL becomes an empty string, and a NULL in TMP_SX or TYP_CODE
                // leaves the model's default; TMP_ID, TMP_FID and TMP_ZT must be non-null or
                // Convert.ToInt32 throws.
                model.TMP_MC = row["TMP_MC"].ToString();
                model.TMP_URL = row["TMP_URL"].ToString();
                if (row["TMP_SX"] != DBNull.Value) model.TMP_SX = Convert.ToInt32(row["TMP_SX"]);
                model.TMP_ZT = Convert.ToInt32(row["TMP_ZT"]);
                if (row["TYP_CODE"] != DBNull.Value) model.TYP_CODE = Convert.ToInt32(row["TYP_CODE"]);
                list.Add(model);
            }
            return list;
        }
    }
}
