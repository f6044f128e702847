/*
 * Lists construction-method records in a grid and routes row commands. DeleteRow removes the
 * record and rebinds the grid. EditRow and the add button redirect to TB_SGFSEdit.aspx with an
 * action parameter. The grid is bound on the first load, and after a postback it is rebound only
 * when a delete succeeds. Every call from this page passes an empty filter, so the full list is
 * always shown.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.BLL;

namespace RalneFen.FYCS
{
    public partial class TB_SGFSList : System.Web.UI.Page
    {
        /// <summary>
        /// 页面初始化
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The path label is set only on the first load and is carried across postbacks by
                // view state.
                if (!IsPostBack)
                {
                    //页面路径
                    lblPath.Text = "费用预算 >> 施工方式维护";
                    //初始化
                    InitData("");
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息：" + ex.Message.ToString();
            }
        }
        /// <summary>
        /// Reads cell 2 and the BUM_RS field of each data row. Any error is written to the console,
        /// not shown on the page.
        /// </summary>
        protected void GvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // GridView renders an empty cell as "&nbsp;", so the blank placeholder row
                    // added by InitData reads as empty here and is skipped.
                    string strName = e.Row.Cells[2].Text.Trim().ToString().Replace("&nbsp;", "");
                    if (string.IsNullOrEmpty(strName))
                    {
                        return;
                    }
                    string count = DataBinder.Eval(e.Row.DataItem, "BUM_RS").ToString();
                    Convert.ToInt32(count);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message.ToString());
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("TB_SGFSEdit.aspx?action=add");
        }

        protected void gvData_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            try
            {
                TB_SGFSBLL bll = new TB_SGFSBLL();
                if (e.CommandName == "DeleteRow")
                {
                    // CommandArgument must parse as an integer id. When Delete returns false, the
                    // grid is left as it was and no message is shown.
                    if (bll.Delete(int.Parse(e.CommandArgument.ToString())))
                    {
                        InitData("");
                    }
                }
                if (e.CommandName == "EditRow")
                {
                    string strId = e.CommandArgument.ToString();
                    // The row's id from CommandArgument is passed to the edit page together with
                    // action=update.
                    Response.Redirect("TB_SGFSEdit.aspx?id=" + strId + "&action=update");
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息：" + ex.Message;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        public void InitData(string strWhere)
        {
            System.Data.DataTable dt = new DataTable();
            TB_SGFSBLL bll = new TB_SGFSBLL();
            dt = bll.GetList(strWhere).Tables[0];
            //判断记录数
            if (dt == null || dt.Rows.Count < 1)
            {
                // An empty result gets one blank row so that the grid still renders its header and
                // columns.
                dt.Rows.Add(dt.NewRow());
            }
            gvData.DataSource = dt;
            //获得主键集合
            gvData.DataKeyNames = new string[] { "ID" };
            //隐藏主键列
            gvData.Columns[0].Visible = false;
            // Only column 0 is hidden, and the ID stays reachable through DataKeys because
            // DataKeyNames was set before binding.
            gvData.DataBind();
        }

    }
}
