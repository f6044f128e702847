/*
 * Lets a user view and edit the Oracle comments on the connected schema's tables and their
 * columns. On first load it fills the drop-down with table names. Each item's value holds the
 * table comment, or the table name when the comment is blank. It then shows the selected table's
 * column comments in a paged grid. Changing the table, paging and saving all reload the grid
 * through GridViewTable_Load. Column comments are saved together in one batch, and the table
 * comment is saved separately from the text box.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Maticsoft.DBUtility;
using BELVIDEX.RENVETRO.Common;

namespace RalneFen.FASJ
{
    /// <summary>
    /// 风情特征库注释 按表名查看注释
    /// </summary>
    public partial class Comment : System.Web.UI.Page
    {


        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {

                if (!IsPostBack)
                {
                    this.btnFirst.Text = "最首页";
                    this.btnPrev.Text = "前一页";
                    this.btnNext.Text = "下一页";
                    this.btnLast.Text = "最后页";
                    this.ViewState["Filter"] = "";

                    //表名
                    string sqlstring = "select table_name,comments from  user_tab_comments where table_type='TABLE' order by table_name";
                    // user_tab_comments lists only tables owned by the connected user; sorting by
                    // name fixes the order in which items are bound below.
                    DataTable dt = OracleHelper.Query(sqlstring).Tables[0];

                    ddlTname.DataSource = dt.DefaultView;
                    ddlTname.DataTextField = dt.Columns[0].ColumnName;
                    ddlTname.DataBind();


                    // Items were bound in the same order as dt.Rows, so i walks both in step; e.g.
                    // a row (T1, empty comment) gets the value "T1", and the comment box then
                    // shows the name.
                    int i = 0;
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (!string.IsNullOrEmpty(dr[1].ToString()))
                            ddlTname.Items[i++].Value = dr[1].ToString();
                        else
                            ddlTname.Items[i++].Value = dr[0].ToString();


                    }
                    txtComment.Text = ddlTname.SelectedValue;
                    GridViewTable_Load();

                }

            }
        }

        private void GridViewTable_Load()
        {
            // The item value carries the table comment, while the item text is the table name used
            // in the queries.
            txtComment.Text = ddlTname.SelectedValue;

            string Tname = ddlTname.SelectedItem.Text;

            // Doubling single quotes keeps a name containing ' inside the SQL literal.
            string sqlstring = " select column_name,comments from  user_col_comments where table_name='" + Tname.Replace("'", "''") + "' ";

            DataTable dt = OracleHelper.Query(sqlstring).Tables[0];
            GridView1.DataSource = dt;
            GridView1.DataBind();
            this.ViewState["rowCount"] = dt.Rows.Count;
            // PageIndex is zero-based, so index 0 is shown as page 1.
            this.lblCurrentIndex.Text = "第<font color='red'>" + (GridView1.PageIndex + 1).ToString() + " </font>页";
            this.lblPageCount.Text = "总共 <font color='red'>" + GridView1.PageCount.ToString() + " </font>页";
        }



        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {

        }

        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            ArrayList list = new ArrayList();
            string tname = ddlTname.SelectedItem.Text;
            foreach (GridViewRow row in GridView1.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    // This looks up the text box named txtComment inside each grid row, which is a
                    // different control from the page-level txtComment.
                    TextBox txt = row.FindControl("txtComment") as TextBox;
                    string comment = txt.Text;

                    // Example: table EMP, column NAME and comment it's give comment on column
                    // "EMP"."NAME" is 'it''s'; the quoted identifiers make Oracle match the names
                    // exactly as written.
                    string str = " comment on column  " + QuoteIdentifier(tname) + "." + QuoteIdentifier(row.Cells[0].Text) + " is '" + comment.Replace("'", "''") + "'";

                    list.Add(str);
                }

            }

            // All statements from the loop go to ExecuteSqlTran as one batch; only rows on the
            // current grid page are included.
            OracleHelper.ExecuteSqlTran(list);
            labMessage.Text = "保存成功！";
        }

        protected void PagerButtonClick(object sender, System.EventArgs e)
        {
            // The LinkButton's CommandArgument selects the move, and "0" jumps to the first page.
            string arg = ((LinkButton)sender).CommandArgument;
            switch (arg)
            {

                case "next":
                    GridView1.PageIndex = GridView1.PageIndex + 1;
                    break;
                case "prev":
                    if (GridView1.PageIndex > 0)
                        GridView1.PageIndex = GridView1.PageIndex - 1;
                    break;
                case "last":
                    // PageCount comes from the last binding; e.g. with PageCount 3 the index
                    // becomes 2.
                    GridView1.PageIndex = (GridView1.PageCount - 1);
                    break;
                case "0":
                    GridView1.PageIndex = 0;
                    break;
                default:
                    break;
            }

            // The grid is rebound after the index change so that the new page's rows and the page
            // labels are shown.
            this.GridViewTable_Load();
        }

        protected void btnMdyCom_Click(object sender, System.EventArgs e)
        {
            try
            {
                string table = ddlTname.SelectedItem.Text.Trim();
                string comm = txtComment.Text.Trim();

                string sqlstr;

                sqlstr = " comment on table  " + QuoteIdentifier(table) + "  is '" + comm.Replace("'", "''") + "' ";
                OracleHelper.ExecuteSql(sqlstr);
                labMessage.Text = "修改成功";
            }
            catch (Exception ex)
            {
                // On any database error its message is shown instead of the success text.
                labMessage.Text = ex.Message;
            }

        }



        protected void ddlTname_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridViewTable_Load();
        }

        private static string QuoteIdentifier(string name)
        {
            // Wraps the name in double quotes and doubles any embedded ones, e.g. a"b becomes
            // "a""b"; null becomes "".
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }
    }
}
