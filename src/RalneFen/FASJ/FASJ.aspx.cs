/*
 * Builds a document scheme from an uploaded Word file. The upload saves the file, lists its
 * bookmarks in a grid and fills each row's table and formula dropdowns. A row's table choice then
 * fills its field lists. Save writes one tb_sjfa row and then one tb_bookmark row per grid row, so
 * upload must come first because it sets hiddenPath and binds the grid. Dropdown texts take the
 * form "NAME  (comment)", and every handler cuts them back to NAME at the first '('. The table and
 * formula lists are cached per page instance through DtDropList and DtFormulaList.
 */
namespace RalneFen.FASJ
{
    using Maticsoft.DBUtility;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.Linq;

    public class FASJ : Page
    {
        protected HtmlHead Head1;
        protected HtmlLink MyCss;
        protected HtmlForm form1;
        protected HtmlTable TABLE1;
        protected HtmlTableRow GridUser2;
        protected FileUpload FileUpload1;
        protected Button btnUplaod;
        protected Label lblMessage;
        protected GridView GridView1;
        protected DropDownList ddlTbName;
        protected DropDownList ddlFieldName1;
        protected TextBox txtSjName;
        protected Button btnSave;
        protected HiddenField hiddenPath;
        private DataTable dtDropList = null;
        private DataTable dtFormulaList = null;

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Single quotes are doubled because each value is concatenated into a quoted SQL
            // literal.
            string name = this.txtSjName.Text.Trim().Replace("'", "''");
            string filepath = this.hiddenPath.Value.Replace("'", "''");
            string sjr = "";
            string pkTable = this.ddlTbName.Text.Replace("'", "''");
            // Removes the comment suffix, so "TB_WELL  (Wells)" becomes "TB_WELL".
            if (pkTable.Contains('('))
            {
                pkTable = pkTable.Remove(pkTable.IndexOf('(')).Trim();
            }
            // The key field is fixed at "ID", which matches GetTableNames: it lists only tables
            // that have an ID column.
            string pkField = "ID";
            string strSql = "insert into tb_sjfa(name,filepath,sjr,sjrq,pktablename,pkfield) values('" + name + "','" + filepath + "','" + sjr + "', sysdate ,'" + pkTable + "','" + pkField + "') ";
            OracleHelper.ExecuteSql(strSql);
            // Oracle's currval returns the value last drawn with nextval in the same session. This
            // yields the new scheme's id only if the insert above drew from tb_sjfa_seq on the
            // same connection.
            strSql = "select tb_sjfa_seq.currval from dual ";
            int faid = System.Convert.ToInt32(OracleHelper.Query(strSql).Tables[0].Rows[0][0].ToString());
            ArrayList sqlList = new ArrayList();
            foreach (GridViewRow gr in this.GridView1.Rows)
            {
                // Header and footer rows are skipped. Cells 0 and 1 hold the bookmark name and
                // text bound at upload time.
                if (gr.RowType == DataControlRowType.DataRow)
                {
                    BMModel bookMarksModel = new BMModel();
                    bookMarksModel.name = gr.Cells[0].Text;
                    bookMarksModel.text = gr.Cells[1].Text;
                    // The dropdowns are found by ID inside each row. A row without them makes the
                    // `as` cast yield null, and the following .Text then throws.
                    bookMarksModel.tablename = (gr.FindControl("ddlTableName") as DropDownList).Text.Trim();
                    bookMarksModel.pkfieldname = (gr.Cells[3].FindControl("ddlPkFieldName") as DropDownList).Text.Trim();
                    bookMarksModel.fieldname = (gr.Cells[4].FindControl("ddlFieldName") as DropDownList).Text.Trim();
                    if (bookMarksModel.tablename.Contains('('))
                    {
                        bookMarksModel.tablename = bookMarksModel.tablename.Remove(bookMarksModel.tablename.IndexOf('(')).Trim();
                    }
                    if (bookMarksModel.pkfieldname.Contains('('))
                    {
                        bookMarksModel.pkfieldname = bookMarksModel.pkfieldname.Remove(bookMarksModel.pkfieldname.IndexOf('(')).Trim();
                    }
                    if (bookMarksModel.fieldname.Contains('('))
                    {
                        bookMarksModel.fieldname = bookMarksModel.fieldname.Remove(bookMarksModel.fieldname.IndexOf('(')).Trim();
                    }
                    // The formula is not cut at '(' because formula names come straight from
                    // tb_formula with no comment suffix.
                    bookMarksModel.formula = (gr.Cells[5].FindControl("ddlFormula") as DropDownList).Text;
                    strSql = "insert into tb_bookmark(faid,name,text,tablename,pkfield,fieldname,formula) values(" + faid + ",'" + bookMarksModel.name.Replace("'", "''") + "','" + bookMarksModel.text.Replace("'", "''") + "','" + bookMarksModel.tablename.Replace("'", "''") + "','" + bookMarksModel.pkfieldname.Replace("'", "''") + "','" + bookMarksModel.fieldname.Replace("'", "''") + "','" + bookMarksModel.formula.Replace("'", "''") + "') ";
                    sqlList.Add(strSql);
                }
            }
            // Only the bookmark inserts share this transaction. The tb_sjfa insert above has
            // already run on its own.
            OracleHelper.ExecuteSqlTran(sqlList);
            this.lblMessage.Text = "保存成功！";
        }

        protected void btnUplaod_Click(object sender, EventArgs e)
        {
            if (this.FileUpload1.HasFile)
            {
                int length = this.FileUpload1.PostedFile.ContentLength;
                string fileName = Path.GetFileName(this.FileUpload1.FileName);
                string extension = Path.GetExtension(fileName).ToLowerInvariant();
                // The extension is lower-cased first, so "REPORT.DOCX" is accepted.
                if ((extension != ".doc") && (extension != ".docx"))
                {
                    this.lblMessage.Text = "只能上传Word文档!";
                }
                else if (length < 1024 * 1024 * 10)
                {
                    try
                    {
                        this.FileUpload1.PostedFile.SaveAs(base.Server.MapPath("~/Files/") + fileName);
                        // The full physical path is kept in a hidden field so that btnSave_Click
                        // can read it on a later postback.
                        this.hiddenPath.Value = base.Server.MapPath("~/Files/") + fileName;
                        this.lblMessage.Text = "上传成功!";
                        // DataBind raises GridView1_RowDataBound once per bookmark, which fills
                        // that row's dropdowns.
                        this.GridView1.DataSource = this.GetBookMarksFromDoc(base.Server.MapPath("~/Files/") + fileName);
                        this.GridView1.DataBind();
                        this.ddlTbName.DataSource = this.DtDropList;
                        this.ddlTbName.DataTextField = "TABLE_NAME";
                        this.ddlTbName.DataBind();
                        // The blank item at index 0 is the "nothing chosen" entry that the
                        // SelectedIndexChanged handlers skip.
                        this.ddlTbName.Items.Insert(0, new ListItem(" "));
                        // A delegate added here lasts only for this request. It is not restored on
                        // later postbacks.
                        this.ddlTbName.SelectedIndexChanged += new EventHandler(this.ddlTbName_SelectedIndexChanged);
                    }
                    catch (Exception exception)
                    {
                        this.lblMessage.Text = exception.Message;
                    }
                }
                else
                {
                    this.lblMessage.Text = "上传文件不能大于10MB!";
                }
            }
            else
            {
                this.lblMessage.Text = "尚未选择文件!";
            }
        }

        /// <summary>
        /// Handles a table change in one grid row. NamingContainer returns that row, so only that
        /// row's field and key-field lists are refilled.
        /// </summary>
        protected void ddlTableName_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownList ddlSource = sender as DropDownList;
            if (ddlSource.SelectedIndex != 0)
            {
                string tableNameString = ddlSource.SelectedItem.Text.Trim();
                if (tableNameString.Contains('('))
                {
                    tableNameString = tableNameString.Remove(tableNameString.IndexOf('(')).Trim();
                }
                // Lists the columns of the chosen table as "COLUMN  (comment)". Oracle's || treats
                // a NULL comment as empty, so an uncommented column yields "COLUMN  ()".
                string strSql = " select column_name||'  ('||comments||')' COLUMN_NAME from  user_col_comments t where table_name='" + tableNameString.Replace("'", "''") + "'";
                DataTable dt = new DataTable();
                dt = OracleHelper.Query(strSql).Tables[0];
                GridViewRow grv = (GridViewRow) ddlSource.NamingContainer;
                DropDownList ddlFieldName = grv.FindControl("ddlFieldName") as DropDownList;
                ddlFieldName.DataSource = dt;
                ddlFieldName.DataTextField = "COLUMN_NAME";
                ddlFieldName.DataBind();
                ddlFieldName.Items.Insert(0, new ListItem(" "));
                foreach (ListItem li in ddlFieldName.Items)
                {
                    // Turns "COLUMN  ()" into "COLUMN  ". btnSave_Click later trims the trailing
                    // spaces.
                    li.Text = li.Text.Replace("()", "");
                }
                // The key-field list is filled from the same DataTable, so both lists offer the
                // same columns.
                ddlFieldName = grv.FindControl("ddlPkFieldName") as DropDownList;
                ddlFieldName.DataSource = dt;
                ddlFieldName.DataTextField = "COLUMN_NAME";
                ddlFieldName.DataBind();
                ddlFieldName.Items.Insert(0, new ListItem(" "));
                foreach (ListItem li in ddlFieldName.Items)
                {
                    li.Text = li.Text.Replace("()", "");
                }
            }
        }

        /// <summary>
        /// Fills the page-level ddlFieldName1 from the table chosen in ddlTbName, using the same
        /// column query as the row handler.
        /// </summary>
        protected void ddlTbName_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownList ddlSource = sender as DropDownList;
            if (ddlSource.SelectedIndex != 0)
            {
                string tableNameString = ddlSource.SelectedItem.Text;
                if (tableNameString.Contains('('))
                {
                    tableNameString = tableNameString.Remove(tableNameString.IndexOf('(')).Trim();
                }
                string strSql = " select column_name||'  ('||comments||')' COLUMN_NAME from  user_col_comments t where table_name='" + tableNameString.Replace("'", "''") + "'";
                DataTable dt = new DataTable();
                dt = OracleHelper.Query(strSql).Tables[0];
                this.ddlFieldName1.DataSource = dt;
                this.ddlFieldName1.DataTextField = "COLUMN_NAME";
                this.ddlFieldName1.DataBind();
                this.ddlFieldName1.Items.Insert(0, new ListItem(" "));
            }
        }

        protected void GridView1_DataBound(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills each data row's table list and formula list. Both read the cached tables, so the
        /// table query runs once per request however many rows are bound.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                DropDownList ddl = e.Row.FindControl("ddlTableName") as DropDownList;
                ddl.DataSource = this.DtDropList;
                ddl.DataTextField = "TABLE_NAME";
                ddl.DataBind();
                ddl.Items.Insert(0, new ListItem(" "));
                ddl = e.Row.FindControl("ddlFormula") as DropDownList;
                ddl.DataSource = this.DtFormulaList;
                ddl.DataTextField = "NAME";
                ddl.DataBind();
                ddl.Items.Insert(0, new ListItem(" "));
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
            }
        }

        /// <summary>
        /// If reading the document fails, the error text goes to lblMessage and an empty list comes
        /// back, so the grid binds with no rows instead of throwing.
        /// </summary>
        private List<MyBookMark> GetBookMarksFromDoc(string fileName)
        {
            List<MyBookMark> bookMarksList = new List<MyBookMark>();
            try
            {
                bookMarksList = Tools.GetBookMarksFromDoc(fileName);
            }
            catch (Exception ex)
            {
                this.lblMessage.Text = ex.Message;
            }
            return bookMarksList;
        }

        private DataTable GetFormulas()
        {
            return OracleHelper.Query("select NAME from tb_formula ").Tables[0];
        }

        private DataTable GetTableNames()
        {
            // Lists the current schema's tables that have an ID column, each shown as "TABLE
            // (comment)".
            string strSql = " select  table_name||'  ('||comments||')' table_name from  user_tab_comments where table_type='TABLE' and table_name in  (select a.table_name as tablename from user_tab_cols a   where a.column_name='ID')";
            DataTable dt = OracleHelper.Query(strSql).Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                // An uncommented table, "TB_A  ()", becomes "TB_A  ".
                dr["table_name"] = dr["table_name"].ToString().Replace("()", "");
            }
            // Marks the edited rows as unchanged. The table is used only for binding.
            dt.AcceptChanges();
            return dt;
        }

        /// <summary>
        /// Loads the table list the first time it is read. Assigning null makes the next read query
        /// again.
        /// </summary>
        private DataTable DtDropList
        {
            get
            {
                if (this.dtDropList == null)
                {
                    this.dtDropList = this.GetTableNames();
                }
                return this.dtDropList;
            }
            set
            {
                this.dtDropList = value;
            }
        }

        private DataTable DtFormulaList
        {
            get
            {
                if (this.dtFormulaList == null)
                {
                    this.dtFormulaList = this.GetFormulas();
                }
                return this.dtFormulaList;
            }
            set
            {
                this.dtFormulaList = value;
            }
        }
    }
}
