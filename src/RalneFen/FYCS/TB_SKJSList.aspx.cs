/*
 * Lists TB_SKJSBLL rows in the gvData grid, filtered by name, and hands adding and editing to
 * TB_SKJSEdit.aspx. InitData is the one place that queries and binds. The first load, the search
 * button and a successful row delete all call it with a where clause. Row commands carry the row
 * ID as their argument, matching the grid's key column.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BELVIDEX.RENVETRO.BLL;

namespace RalneFen.FYCS
{
    public partial class TB_SKJSList : System.Web.UI.Page
    {
        /// <summary>
        /// 初始化页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    BELVIDEX.RENVETRO.BLL.BDMenuBLL Menu_bll = new BDMenuBLL();

                    // Set only on the first request; on postbacks the label keeps its text through
                    // view state.
                    lblPath.Text = Menu_bll.GetTitlePath(Request["mnu_id"]);
                    InitData("");//加载数据
                }
            }
            catch (Exception Err)
            {
                lblMsg.Text = "错误信息:" + Err.Message.ToString();
            }
        }

        /// <summary>
        /// 列表页面按条件装载数据
        /// </summary>
        public void InitData(string strWhere)
        {

            DataTable dt = new DataTable();

            BELVIDEX.RENVETRO.BLL.TB_SKJSBLL skjs_bll = new TB_SKJSBLL();

            dt = skjs_bll.GetList(strWhere).Tables[0];
            if ((dt == null) || (dt.Rows.Count < 1))
            {
                // An empty result gets one blank row, so the grid still renders a row with its
                // columns.
                dt.Rows.Add(dt.NewRow());

            }
            gvData.DataSource = dt;
            gvData.DataKeyNames = new string[] { "ID" };
            // The first column is hidden on every bind.
            gvData.Columns[0].Visible = false;
            gvData.DataBind();
        }

        protected void GvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // Every data row gets a fixed 20px height.
                    e.Row.Attributes.Add("style", "height:20px");
                    // The grid renders empty cells as &nbsp;, so that entity is stripped and a
                    // blank third cell ends the handler for that row.
                    string strFS = e.Row.Cells[2].Text.Trim().ToString().Replace("&nbsp;", "");
                    if (string.IsNullOrEmpty(strFS))
                    {
                        return;
                    }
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
            Response.Redirect("TB_SKJSEdit.aspx?action=add");
        }
        /// <summary>
        /// gridview事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvData_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            try
            {
                BELVIDEX.RENVETRO.BLL.TB_SKJSBLL skjs_bll = new TB_SKJSBLL();
                //删除
                if (e.CommandName == "DeleteRow")
                {
                    // The command argument is parsed as the row id. int.Parse throws on
                    // non-numeric text, and the catch shows that error in lblMsg.
                    if (skjs_bll.Delete(int.Parse(e.CommandArgument.ToString())))
                    {
                        // After a delete the list reloads with the same name filter still in the
                        // text box, so the user stays on the filtered view.
                        if (!string.IsNullOrEmpty(txtName.Text.Trim()))
                        {
                            InitData(" SK_FS like '%" + txtName.Text.Trim().Replace("'", "''") + "%'");
                        }
                        else
                        {
                            InitData("");
                        }
                    }
                }
                //编辑
                if (e.CommandName == "EditRow")
                {
                    string id = e.CommandArgument.ToString();

                    // Editing goes to the edit page with the row id and action=update in the query
                    // string.
                    Response.Redirect("TB_SKJSEdit.aspx?id=" + id + "&action=update");
                }
            }
            catch (Exception Err)
            {
                lblMsg.Text = "错误信息:" + Err.Message;
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty search box leaves the grid as it is rather than reloading every row.
                if (!string.IsNullOrEmpty(txtName.Text))
                {
                    InitData(" SK_FS like '%" + txtName.Text.Replace("'", "''") + "%'");
                }
            }
            catch (Exception Err)
            {
                lblMsg.Text = "错误信息:" + Err.Message;
            }
        }
    }
}
