/*
 * Lists TB_DDJ records in gvData and routes to the edit page. The first load binds the rows from
 * TB_DDJBLL.GetList, a DeleteRow command deletes by ID and rebinds, and EditRow or the add button
 * redirects to TB_DDJEdit.aspx with action update or add. An empty result still shows one blank
 * row so the grid renders.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Sql;
using System.Data.SqlClient;


using BELVIDEX.RENVETRO.BLL;

namespace RalneFen.FYCS
{
    public partial class TB_DDJList : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                // Binding only on the first request keeps grid state across postbacks; after a
                // delete, RowCommand rebinds the grid itself.
                if (!IsPostBack)
                {
                    lblPath.Text = "费用预算 >> 弹型维护";
                    InitData("");
                }

            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息：" + ex.Message.ToString();
            }

        }

        protected void GvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {

                if (e.Row.RowType == DataControlRowType.DataRow)
                {


                    // Cells arrive HTML-encoded, so an empty cell reads "&nbsp;". Rows whose third
                    // cell is blank, such as the placeholder row added by InitData, are skipped
                    // before BUM_RS is read.
                    string strDX = e.Row.Cells[2].Text.Trim().ToString().Replace("&nbsp;", "");

                    if (string.IsNullOrEmpty(strDX))
                    {
                        return;
                    }

                    // BUM_RS must be a column of the bound data; a missing or non-integer value
                    // throws, the catch writes the message to the console, and the row still
                    // renders.
                    string strBUM_RS = DataBinder.Eval(e.Row.DataItem, "BUM_RS").ToString();

                    if (Convert.ToInt32(strBUM_RS) > 0)
                    {

                    }

                }
            }
            catch (Exception ex)
            {

                Console.WriteLine(ex.Message.ToString());

            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {

            Response.Redirect("TB_DDJEdit.aspx?action=add");
        }

        protected void gvData_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            try
            {
                BELVIDEX.RENVETRO.BLL.TB_DDJBLL bll = new BELVIDEX.RENVETRO.BLL.TB_DDJBLL();


                if (e.CommandName == "DeleteRow")
                {

                    // CommandArgument is parsed as the record ID; a non-integer value throws and
                    // is shown in lblMsg, and a false result leaves the grid unchanged.
                    if (bll.Delete(int.Parse(e.CommandArgument.ToString())))
                    {

                        InitData("");
                    }
                }

                if (e.CommandName == "EditRow")
                {

                    string id = e.CommandArgument.ToString();

                    // The edit page reads this id in both InitData and btnEdit_Click.
                    Response.Redirect("TB_DDJEdit.aspx?id=" + id + "&action=update");

                }



            }
            catch (Exception ex)
            {

                lblMsg.Text = "错误信息：" + ex.Message;
            }
        }

        /// <summary>
        /// 查询符合条件的弹型信息
        /// </summary>
        public void InitData(string strWhere)
        {

                DataTable dataTable = new DataTable();



                BELVIDEX.RENVETRO.BLL.TB_DDJBLL infoBll = new BELVIDEX.RENVETRO.BLL.TB_DDJBLL();

                // strWhere goes straight to GetList; both callers here pass an empty string.
                dataTable = infoBll.GetList(strWhere).Tables[0];




                // With no rows, one empty row is added so the grid renders a row instead of
                // nothing.
                if (!(dataTable != null && dataTable.Rows.Count >= 1))
                {

                    dataTable.Rows.Add(dataTable.NewRow());
                }


                this.gvData.DataSource = dataTable;

                // ID is the grid's data key, and the first column is hidden before DataBind so it
                // is not displayed.
                this.gvData.DataKeyNames = new string[] { "ID" };
                this.gvData.Columns[0].Visible = false;
                this.gvData.DataBind();

        }
    }
}
