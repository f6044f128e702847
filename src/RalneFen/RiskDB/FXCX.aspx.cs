/*
 * Imports risk records from an uploaded Excel file into tb_exception_info. Page_Load registers the
 * upload handler and fills two static lookup tables once per application. Both are keyed by the
 * sheet's header text: one gives the database column, the other whether the value is text. When a
 * file arrives, every sheet row becomes one INSERT built from those lookups, and all inserts run
 * in one transaction, followed by a browser alert.
 */
namespace RalneFen.RiskDB
{
    using Maticsoft.DBUtility;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Globalization;
    using System.Linq;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public class FXCX : Page
    {
        protected com.flajaxian.FileUploader FileUploader1;
        /// <summary>
        /// Static, so all requests share these dictionaries. Two headers, "地层压力Mpa" and "地层压力", map
        /// to the same column, dcyl.
        /// </summary>
        private static Dictionary<string, string> dic_col_par = new Dictionary<string, string>();
        private static Dictionary<string, bool> dic_type_par = new Dictionary<string, bool>();

        private void FileUploader1_FileReceived(object sender, com.flajaxian.FileReceivedEventArgs e)
        {
            if (!this.FileUploader1.FileIsPosted)
            {
                throw new Exception("请选择导入表的路径");
            }
            List<DataTable> list = new List<DataTable>();
            // Reads the received file by name from the ~/FileUpLoad/ folder.
            list = this.InputExcel(base.Server.MapPath("~/FileUpLoad/" + e.File.FileName.Trim()));
            ArrayList sqlList = new ArrayList();
            foreach (DataTable table in list)
            {
                string columns = " ( ";
                foreach (DataColumn column in table.Columns)
                {
                    // Any header containing 'F' is left out of both the column list and the
                    // values, which keeps the two aligned. A header missing from dic_col_par
                    // throws KeyNotFoundException.
                    if (column.Caption.IndexOf('F') == -1)
                    {
                        columns = columns + dic_col_par[column.Caption] + ",";
                    }
                }
                // Drops the trailing comma, so " ( cb,jh," becomes " ( cb,jh" and then " ( cb,jh)
                // ".
                columns = columns.Substring(0, columns.Length - 1);
                columns = columns + ") ";
                string sql = "insert into tb_exception_info ";
                sql = sql + columns;
                foreach (DataRow row in table.Rows)
                {
                    string values = " values( ";
                    foreach (DataColumn column in table.Columns)
                    {
                        if (column.Caption.IndexOf('F') == -1)
                        {
                            if (dic_type_par[column.Caption])
                            {
                                // For text columns, quotes are doubled for the SQL literal, and a
                                // DBNull cell becomes ''.
                                values = values + "'" + row[column.Caption].ToString().Replace("'", "''") + "',";
                            }
                            else if (System.Convert.IsDBNull(row[column.Caption]))
                            {
                                // For numeric columns, null, blank and unparsable cells all become
                                // 0.
                                values = values + "0,";
                            }
                            else if (row[column.Caption].ToString().Trim().Length < 1)
                            {
                                values = values + "0,";
                            }
                            else
                            {
                                double number;
                                if (double.TryParse(row[column.Caption].ToString().Trim(), out number))
                                {
                                    // The cell is parsed with the current culture and written in
                                    // invariant form, so the SQL always uses '.' as the decimal
                                    // mark. "12.5" becomes 12.5.
                                    values = values + number.ToString(CultureInfo.InvariantCulture) + ",";
                                }
                                else
                                {
                                    values = values + "0,";
                                }
                            }
                        }
                    }
                    // Drops the trailing comma from the value list before closing it.
                    values = values.Substring(0, values.Length - 1);
                    values = values + ")";
                    sqlList.Add(sql + values);
                }
            }
            try
            {
                // Rows from every sheet go into one transaction, so one failing insert rolls back
                // the whole file.
                OracleHelper.ExecuteSqlTran(sqlList);
                base.Response.Write("<script>alert('文件导入成功')</script>");
                // Response.End stops the request by throwing ThreadAbortException; the catch below
                // also catches it and lets it pass, and tells any SQL error with an alert.
                base.Response.End();
            }
            catch (Exception exception)
            {
                if (!(exception is System.Threading.ThreadAbortException))
                    base.Response.Write("<script>alert('文件导入失败')</script>");
            }
        }

        /// <summary>
        /// Returns one DataTable per sheet that holds data rows (.xls or .xlsx), the first row giving
        /// the column names; read through ExcelHelper, as the Jet provider exists only on Windows.
        /// </summary>
        public List<DataTable> InputExcel(string Path)
        {
            try
            {
                List<DataTable> list = new List<DataTable>();
                foreach (DataTable dataTable in Best.Framework.Web.ExcelHelper.ReadExcelToDataset(Path).Tables)
                {
                    list.Add(dataTable);
                }
                return list;
            }
            catch (Exception exception)
            {
                // Only the message is carried over. The original exception type and stack trace
                // are lost.
                throw new Exception(exception.Message);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // The handler is attached only when the request is not a postback.
                this.FileUploader1.FileReceived += new EventHandler<com.flajaxian.FileReceivedEventArgs>(this.FileUploader1_FileReceived);
                // Locking and then checking Count lets only the first request fill the dictionary,
                // so Add never meets a duplicate key.
                lock (dic_col_par)
                if (dic_col_par.Count == 0)
                {
                    dic_col_par.Add("厂别", "cb");
                    dic_col_par.Add("井号", "jh");
                    dic_col_par.Add("区块", "qk");
                    dic_col_par.Add("传输方式", "csfs");
                    dic_col_par.Add("溢流", "yl");
                    dic_col_par.Add("井涌", "jy");
                    dic_col_par.Add("井喷", "jp");
                    dic_col_par.Add("油底", "yd");
                    dic_col_par.Add("油顶", "ydg");
                    dic_col_par.Add("地层压力Mpa", "dcyl");
                    dic_col_par.Add("地层压力", "dcyl");
                    dic_col_par.Add("层位", "cw");
                    dic_col_par.Add("有效厚度", "yxhd");
                    dic_col_par.Add("有效渗透率", "yxstl");
                    dic_col_par.Add("完井液密度", "wjymd");
                }
                lock (dic_type_par)
                if (dic_type_par.Count == 0)
                {
                    dic_type_par.Add("厂别", true);
                    dic_type_par.Add("井号", true);
                    dic_type_par.Add("区块", true);
                    dic_type_par.Add("传输方式", true);
                    dic_type_par.Add("溢流", false);
                    dic_type_par.Add("井涌", false);
                    dic_type_par.Add("井喷", false);
                    dic_type_par.Add("油底", false);
                    dic_type_par.Add("油顶", false);
                    dic_type_par.Add("地层压力Mpa", false);
                    dic_type_par.Add("地层压力", false);
                    dic_type_par.Add("层位", true);
                    dic_type_par.Add("有效厚度", false);
                    dic_type_par.Add("有效渗透率", false);
                    dic_type_par.Add("完井液密度", false);
                }
            }
        }
    }
}
