/*
 * Handles form posts that add or update a row in tb_bookmark1, and answers with a small JSON
 * object sent as plain text. The action query value chooses between insert and update. Every text
 * field passes through SqlText, which doubles single quotes, and xh is parsed as a number through
 * SqlNumber before it goes into the statement. Any action other than add or update writes nothing
 * and still returns success.
 */
using System;
using System.Globalization;
using Aspose.Words;
using BELVIDEX.RENVETRO.Common;
using System.Web.UI;
using System.Data.OleDb;
using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Model;
using Microsoft.JScript;


namespace RalneFen.FASJ
{
    public partial class bookMarkHander : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string strJson = "{\"success\":true}";
            string opType = Request.QueryString["action"];
            // The comparison lowercases the action first, so ADD and add both insert.
            if (opType.ToLower() == "add")
            {
                string strName = Request.Form["name"];
                string strText = Request.Form["text"];
                string strFieName = Request.Form["field_name"];
                string strDefaultValue = Request.Form["default_varl"];
                string strMultiVal = Request.Form["multi_val"];
                string strFormual = Request.Form["formula"];
                string strXh = Request.Form["xh"];
                // A ticked checkbox posts "on", so xs becomes 1 when ticked and 0 when it is
                // absent or has any other value.
                string strXs = (Request.Form["xs"] == "on" ? "1" : "0");

                // An empty xh inserts SQL null. Otherwise the normalised number is written
                // unquoted, so "1,000" goes in as 1000.
                string sql = "insert into tb_bookmark1(name,text,field_name,default_varl,multi_val,formula,xh,xs) values('"
                                + SqlText(strName) + "','" + SqlText(strText) + "','" + SqlText(strFieName) + "','" + SqlText(strDefaultValue) + "','" + SqlText(strMultiVal) + "','" + SqlText(strFormual) + "'," + (string.IsNullOrEmpty(strXh) ? "null" : SqlNumber(strXh)) + "," + strXs + ")";
                // Exactly one affected row counts as success. Any other count returns success
                // false with a message.
                if (Maticsoft.DBUtility.DbHelperOra.ExecuteSql(sql) != 1)
                {
                    strJson = "{\"success\":false, \"msg\":\"" + "插入出错，请联系管理员" + "\"}";
                }
            }
            else if (opType.ToLower() == "update")
            {
                string strName = Request.Form["name"];
                string strText = Request.Form["text"];
                string strFieName = Request.Form["field_name"];
                string strDefaultValue = Request.Form["default_varl"];
                string strMultiVal = Request.Form["multi_val"];
                string strFormual = Request.Form["formula"];
                string strXh = Request.Form["xh"];
                string strXs = (Request.Form["xs"] == "on" ? "1" : "0");

                string sql;

                // The two statements differ only in whether xh is set, so an empty xh leaves the
                // stored value unchanged instead of clearing it.
                if (string.IsNullOrEmpty(strXh))
                {
                    // Rows are matched by name, so the name works as the key and is never changed
                    // by an update.
                    sql = "update tb_bookmark1 set text = '" + SqlText(strText) + "',field_name='" + SqlText(strFieName) + "', default_varl='"
                        + SqlText(strDefaultValue) + "' , multi_val='" + SqlText(strMultiVal) + "',formula='" + SqlText(strFormual) + "',xs=" + strXs + "  where name = '" + SqlText(strName) + "'";
                }
                else
                {
                    sql = "update tb_bookmark1 set text = '" + SqlText(strText) + "',field_name='" + SqlText(strFieName) + "', default_varl='"
                        + SqlText(strDefaultValue) + "' , multi_val='" + SqlText(strMultiVal) + "',formula='" + SqlText(strFormual) + "',xh=" + SqlNumber(strXh) + ",xs=" + strXs + "  where name = '" + SqlText(strName) + "'";
                }
                if (Maticsoft.DBUtility.DbHelperOra.ExecuteSql(sql) != 1)
                {
                    strJson = "{\"success\":false, \"msg\":\"" + "插入出错，请联系管理员" + "\"}";
                }
            }
            Response.ContentType = "text/plain";
            Response.Write(strJson);
            // Response.End stops the rest of the page pipeline once the JSON is written.
            Response.End();
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Null is returned unchanged, and string concatenation turns it into nothing, so a
            // missing field is stored as an empty quoted string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 校验并格式化SQL数值
        /// </summary>
        private static string SqlNumber(string value)
        {
            // NumberStyles.Number with the invariant culture accepts a sign, a decimal point and
            // thousands separators, so "-12.50" stays -12.50 and "1,000" becomes 1000. Text that
            // is not a number throws FormatException, which propagates out of Page_Load.
            return decimal.Parse(value, NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
    }
}
