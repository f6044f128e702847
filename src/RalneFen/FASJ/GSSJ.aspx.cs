/*
 * Lets a user upload a Word document, lists its bookmarks in a grid, and maps each bookmark to an
 * Oracle table, a key column and a field column chosen from linked drop-downs. The upload saves
 * the file under ~/Files, keeps the document's plain text in a hidden field, binds the bookmarks
 * through Tools1 and fills the header table list. RowDataBound fills each row's table list from
 * the same cached DtDropList. Picking a table queries its columns to fill the matching field
 * lists. Save writes one tb_formula record from the name, the text and the header choices, then
 * one tb_formula_var record per grid row.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Maticsoft.DBUtility;
using Aspose.Words;
using System.Collections.Generic;

namespace RalneFen.FASJ
{
    public partial class GSSJ : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
               
            }
        }

        /// <summary>
        /// 上传WORD文档并读取其中的书签
        /// </summary>
        protected void btnUplaod_Click(object sender, EventArgs e)
        {
            if (FileUpload1.HasFile)
            {
                // The limit is strictly under 10,485,760 bytes, so a file of exactly 10 MB is
                // rejected.
                if (FileUpload1.PostedFile.ContentLength < 1024 * 1024 * 10)//如果上传文件大小小于10MB
                {
                    try
                    {


                        // A GUID formatted as 32 hex digits with no hyphens names the copy, so
                        // uploads with the same file name don't overwrite each other. The .doc
                        // extension is fixed whatever was uploaded.
                        string filePath = Server.MapPath("~/Files/") + Guid.NewGuid().ToString("N") + ".doc";
                        FileUpload1.PostedFile.SaveAs(filePath);
                        Aspose.Words.Document doc = new Document(filePath);
                        // The hidden field carries the document text, with form-feed characters
                        // removed, across postbacks so btnSave can store it as the formula value.
                        hiddenPath.Value=doc.GetText().Replace("\f","");
                        


                        lblMessage.Text = "上传成功!";


                        //GridView操作
                        this.GridView1.DataSource = this.GetBookMarksFromDoc(filePath);

                        // Binding raises GridView1_RowDataBound once per bookmark, which is the
                        // first use of DtDropList here. The table query therefore runs before
                        // ddlTbName is filled, and ddlTbName reuses the result.
                        this.GridView1.DataBind();

                        //绑定表名下拉菜单
                        this.ddlTbName.DataSource = DtDropList;

                        ddlTbName.DataTextField = "TABLE_NAME";
                        ddlTbName.DataBind();
                        // 添加一个空项

                        ddlTbName.Items.Insert(0, new ListItem(" "));

                        ddlTbName.SelectedIndexChanged += new EventHandler(ddlTbName_SelectedIndexChanged);
                    }

                    catch (Exception ex)
                    {
                        // Any failure while saving, opening or binding is shown in lblMessage and
                        // does not propagate.
                        lblMessage.Text = ex.Message;
                    }
                }
                else
                {
                    lblMessage.Text = "上传文件不能大于10MB!";
                }
            }
            else
            {
                lblMessage.Text = "尚未选择文件!";
            }
        }


       

        /// <summary>
        /// 得到文件中的书签信息
        /// </summary>
        /// <param name="fileName">word文档路径</param>
        /// <returns>得到文件中的书签信息，并以集合的形式进行返回</returns>
        private List<MyBookMark1> GetBookMarksFromDoc(string fileName)
        {
            List<MyBookMark1> markList = new List<MyBookMark1>();
            try
            {
                // If Tools1 throws, the message goes to lblMessage and the empty list created
                // above is returned, so the grid binds with no rows.
                markList = Tools1.GetBookMarksFromDoc(fileName);

            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }

            return markList;
        }

        /// <summary>
        /// Per-request cache: a page instance serves one request, so the table-name query runs at
        /// most once per request however many drop-downs bind to it.
        /// </summary>
        private DataTable dtDropList = null;
        private DataTable DtDropList
        {
            // 如果字段值为空。
            get
            {
                if (dtDropList == null)
                {
                    dtDropList = GetTableNames();
                }
                return dtDropList;
            }
            set { dtDropList = value; }
        }


        /// <summary>
        /// 获得数据表名
        /// </summary>
        /// <returns>数据表名</returns>
        private DataTable GetTableNames()
        {

            // Each row reads 'NAME  (comment)'. Oracle treats a null comment as empty in
            // concatenation, so a table without a comment yields 'NAME  ()'. Only tables having a
            // column named ID are listed.
            string sql = "select  table_name||'  ('||comments||')' table_name from  user_tab_comments where table_type='TABLE' and table_name in  (select a.table_name as tablename from user_tab_cols a   where a.column_name='ID')";
            DataTable dtTableName = OracleHelper.Query(sql).Tables[0];
            foreach (DataRow item in dtTableName.Rows)
            {
                // Example: 'DEPT  ()' becomes 'DEPT  ', while 'EMP  (Staff)' is unchanged. The
                // trailing spaces are trimmed later, where the names are parsed.
                item["table_name"] = item["table_name"].ToString().Replace("()", "");
            }
            // Marks the edited rows as unchanged, so the table looks freshly loaded to anything
            // that binds it.
            dtTableName.AcceptChanges();
            return dtTableName;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each quote, so O'Brien becomes O''Brien inside a quoted SQL literal. Null
            // becomes the empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only data rows hold the drop-down. Index 0 is a blank item that the selection
            // handlers treat as nothing chosen.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                //查询数据表名下DropDownList控件
                DropDownList ddlTableName = e.Row.FindControl("ddlTableName") as DropDownList;
                ddlTableName.DataSource = DtDropList;

                ddlTableName.DataTextField = "TABLE_NAME";

                ddlTableName.DataBind();
                // 添加一个空项

                ddlTableName.Items.Insert(0, new ListItem(" "));
            }
        }


        /// <summary>
        /// （gridview中）选择表名做出相应操作
        /// </summary>
        protected void ddlTableName_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownList ddlTableName = sender as DropDownList;
            //如果是“0”，选择完毕
            if (ddlTableName.SelectedIndex == 0)
                return;                      
            // The text carries the name. For example, 'EMP  (Staff)' is cut at the first '(' and
            // trimmed to 'EMP', and an uncommented 'DEPT  ' only trims to 'DEPT'.
            string tablename = ddlTableName.SelectedItem.Text.Trim();
            //如果加了数据库说明，把它去掉
            if (tablename.Contains('('))
            {
                tablename=tablename.Remove(tablename.IndexOf('(')).Trim();
            }
            // The table name is spliced into the SQL, so it goes through EscapeSql. Columns come
            // back as 'COL  (comment)'.
            string strsql = " select column_name||'  ('||comments||')' COLUMN_NAME from  user_col_comments t where table_name='"
                + EscapeSql(tablename) + "'";

            DataTable dtColNames=new DataTable();             
            dtColNames=OracleHelper.Query(strsql).Tables[0];
            
            //获取选中的当前行
            GridViewRow rowitem = (GridViewRow)ddlTableName.NamingContainer;
            // The drop-down's NamingContainer is its GridViewRow, so only the field and key lists
            // of that same row are refilled.
            DropDownList ddlFieldName = rowitem.FindControl("ddlFieldName") as DropDownList;
            ddlFieldName.DataSource = dtColNames;
            ddlFieldName.DataTextField = "COLUMN_NAME";            
            ddlFieldName.DataBind();          
            ddlFieldName.Items.Insert(0, new ListItem(" "));
            // Runs after the blank item is inserted; the blank ' ' contains no '()' and is left as
            // is.
            foreach (ListItem item in ddlFieldName.Items)
            {
                item.Text = item.Text.Replace("()", "");
            }

            //绑定主键字段
            DropDownList ddlPkFieldName = rowitem.FindControl("ddlPkFieldName") as DropDownList;
            // The key list gets the same columns as the field list, so any column can be picked as
            // the key.
            ddlPkFieldName.DataSource = dtColNames;
            ddlPkFieldName.DataTextField = "COLUMN_NAME";
            ddlPkFieldName.DataBind();
            ddlPkFieldName.Items.Insert(0, new ListItem(" "));
            foreach (ListItem item in ddlPkFieldName.Items)
            {
                item.Text = item.Text.Replace("()", "");
            }

        }

        protected void ddlTbName_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownList ddlTableName = sender as DropDownList;
            //如果是“0”，选择完毕
            if (ddlTableName.SelectedIndex == 0)
                return;
            // Same parsing and query as the per-row handler, but it fills the single page-level
            // ddlFieldName, which btnSave stores as the header key field.
            string tablename = ddlTableName.SelectedItem.Text.Trim();
            //如果加了数据库说明，把它去掉
            if (tablename.Contains('('))
            {
                tablename = tablename.Remove(tablename.IndexOf('(')).Trim();
            }
            
            string strsql = " select column_name||'  ('||comments||')' COLUMN_NAME from  user_col_comments t where table_name='"
                + EscapeSql(tablename) + "'";

            DataTable dtColNames = new DataTable();
            dtColNames = OracleHelper.Query(strsql).Tables[0];
            
            this.ddlFieldName.DataSource = dtColNames;
            ddlFieldName.DataTextField = "COLUMN_NAME";
            ddlFieldName.DataBind();
            ddlFieldName.Items.Insert(0, new ListItem(" "));
            foreach (ListItem item in ddlFieldName.Items)
            {
                item.Text = item.Text.Replace("()", "");
            }
        }

        /// <summary>
        /// 点保存后进行的操作
        /// </summary>      
        protected void btnSave_Click(object sender, EventArgs e)
        {
            //定义文件公式名
            string formula_name = txtSjName.Text.Trim();
            // The header selections are saved without their comment suffix, as the variable rows are.
            string pkTableName = this.ddlTbName.Text;
            string pkFieldName = this.ddlFieldName.Text;
            // Example: 'ID  (Key)' becomes 'ID'.
            if (pkTableName.Contains('('))
                pkTableName = pkTableName.Remove(pkTableName.IndexOf('(')).Trim();
            if (pkFieldName.Contains('('))
                pkFieldName = pkFieldName.Remove(pkFieldName.IndexOf('(')).Trim();
            //保存WORD文档中的文件公式信息
            string sqlFormula;
            sqlFormula = "insert into tb_formula(name,value,pktablename,pkfieldname) values(:FORMULA_NAME,:FORMULA_VALUE,:PKTABLENAME,:PKFIELDNAME) ";
            // The header record uses bind parameters. FORMULA_VALUE is the document text that
            // hiddenPath has held since the upload.
            OracleHelper.ExecuteNonQuery(CommandType.Text, sqlFormula, new OracleParameter(":FORMULA_NAME", formula_name), new OracleParameter(":FORMULA_VALUE", hiddenPath.Value),
                new OracleParameter(":PKTABLENAME", pkTableName), new OracleParameter(":PKFIELDNAME", pkFieldName));
         
            //保存文件变量
            ArrayList mySqlList = new ArrayList();
            // Reads the choices back from the row controls and relies on this column order: 0
            // bookmark name, 2 table, 3 key, 4 field.
            foreach (GridViewRow row in this.GridView1.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    FormulaBMModel fml = new FormulaBMModel();
                    fml.bkname = row.Cells[0].Text;
                    fml.tablename = (row.Cells[2].FindControl("ddlTableName") as DropDownList).Text;
                    fml.pkfieldname = (row.Cells[3].FindControl("ddlPkFieldName") as DropDownList).Text;
                    fml.fieldname = (row.Cells[4].FindControl("ddlFieldName") as DropDownList).Text;

                    // Each value loses its '(comment)' suffix. A blank choice ' ' has no '(' and
                    // is stored unchanged.
                    if (fml.tablename.Contains('('))
                        fml.tablename = fml.tablename.Remove(fml.tablename.IndexOf('(')).Trim();
                    if (fml.pkfieldname.Contains('('))
                        fml.pkfieldname = fml.pkfieldname.Remove(fml.pkfieldname.IndexOf('(')).Trim();
                    if (fml.fieldname.Contains('('))
                        fml.fieldname = fml.fieldname.Remove(fml.fieldname.IndexOf('(')).Trim();
                    // Row values are concatenated as literals, so each one passes through
                    // EscapeSql. The formula name links these rows to the tb_formula record.
                    sqlFormula = "insert into tb_formula_var(name,bkname,tablename,pkfieldname,fieldname) values('"
                         + EscapeSql(formula_name) + "','" + EscapeSql(fml.bkname) + "','" + EscapeSql(fml.tablename) + "','" + EscapeSql(fml.pkfieldname) + "','" + EscapeSql(fml.fieldname) + "') ";

                    mySqlList.Add(sqlFormula);

                }
            }
            // The row statements are collected first and handed together to ExecuteSqlTran, after
            // the header insert has already run on its own.
            OracleHelper.ExecuteSqlTran(mySqlList);
            this.lblMessage.Text = "保存成功！";
        }

        protected void GridView1_DataBound(object sender, EventArgs e)
        {
            
        }
    }




    /// <summary>
    /// Holds one grid row's choices while btnSave builds the insert for that row.
    /// </summary>
    public class FormulaBMModel
    {
        public string name;
        public string bkname;
        public string tablename;
        public string fieldname;
        public string pkfieldname;

    }
}
