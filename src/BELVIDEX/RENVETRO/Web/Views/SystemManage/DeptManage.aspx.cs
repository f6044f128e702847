/*
 * Lists department records in a grid, with a name search, a link to a separate add/edit page and
 * bulk deletion of ticked rows. Page_Load sets the breadcrumb label on every request, and it binds
 * the unfiltered list only on the first load. Search and delete rebind through initData with a
 * name filter. GvData_RowDataBound disables the delete checkbox of any row whose BUM_RS value is
 * above zero. btnDel_Click depends on this, because it deletes only rows whose checkbox is both
 * checked and enabled. Cell index 9 and the data key BUM_ID tie this code to the grid's column
 * layout in the markup.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.BLL;
using System.Data.OleDb;


namespace BELVIDEX.RENVETRO.Web.Views.SystemManage
{
    /// <summary>
    /// 科室信息
    /// </summary>
    public partial class DeptManage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                //全局控件
                BDMenuBLL bll = new BDMenuBLL();
                // The breadcrumb is rebuilt from the mnu_id query value on every request,
                // postbacks included.
                lblPath.Text = bll.GetTitlePath(Request["mnu_id"]);
                //页面首次加载代码
                if (!IsPostBack)
                {
                    initData("");//初始化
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
        private void initData(string strWhere)
        {
            BDDepartmentBLL bll = new BDDepartmentBLL();
            // Only the first table of the returned DataSet is bound.
            System.Data.DataTable dt = bll.GetList(strWhere).Tables[0];
            //判断记录数
            if (dt == null || dt.Rows.Count < 1)
            {
                // When no rows come back, one blank row is added so that the grid still renders
                // its header and columns instead of showing nothing.
                dt.Rows.Add(dt.NewRow());
            }
            gvData.DataSource = dt;
            //获得主键集合
            gvData.DataKeyNames = new string[] { "BUM_ID" };
            //隐藏主键列
            gvData.Columns[0].Visible = false;
            // Columns 0, 1 and 5 are hidden by position, so reordering columns in the markup
            // changes which ones disappear.
            gvData.Columns[1].Visible = false;
            gvData.Columns[5].Visible = false;
            gvData.DataBind();
        }

        protected void GvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // The blank placeholder row renders as "&nbsp;" and is skipped.
                    string strName = e.Row.Cells[2].Text.Trim().Replace("&nbsp;", "");
                    if (string.IsNullOrEmpty(strName))
                    {
                        return;
                    }
                    // BUM_RS is treated as a usage count: any value above zero, for example 3,
                    // greys out that row's delete checkbox.
                    string count = DataBinder.Eval(e.Row.DataItem, "BUM_RS").ToString();
                    if (Convert.ToInt32(count) > 0)
                    {
                        // 被使用行的删除checkbox置灰
                        CheckBox ckFlag = e.Row.Cells[9].FindControl("ckFlag") as CheckBox;
                        ckFlag.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message.ToString());
            }
        }
        /// <summary>
        /// 新增
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Dept.aspx serves both adding and editing, and the action parameter tells it which
            // one to do.
            Response.Redirect("Dept.aspx?action=add");
        }
        /// <summary>
        /// 删除一条或多条记录
        /// </summary>
        protected void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                int chkCount = 0;
                if (gvData.Rows.Count > 0)
                {
                    BELVIDEX.RENVETRO.BLL.BDDepartmentBLL bll = new BDDepartmentBLL();
                    // The same index i is used for Rows and DataKeys, which line up because
                    // DataKeyNames was set before the grid was bound.
                    for (int i = 0; i < gvData.Rows.Count; i++)
                    {
                        CheckBox ck = gvData.Rows[i].Cells[9].FindControl("ckFlag") as CheckBox;
                        // Requiring Enabled as well skips the rows disabled in RowDataBound, so
                        // departments in use are never passed to Delete.
                        if (ck.Checked && ck.Enabled)
                        {
                            chkCount++;
                            string strId = gvData.DataKeys[i]["BUM_ID"].ToString();
                            int deptId = Convert.ToInt32(strId);
                            bll.Delete(deptId);
                        }
                    }
                    // chkCount counts the rows actually deleted. Zero means nothing deletable was
                    // ticked, so an alert is shown instead of rebinding.
                    if (chkCount == 0)
                    {
                        ClientScript.RegisterStartupScript(typeof(Page), "aa", "alert('至少应选择一项')", true);
                    }
                    else
                        initData(" BUM_MC like '%" + txtName.Text.Trim().Replace("'", "''") + "%'");
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息：" + ex.Message;
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty search box skips rebinding, so the grid keeps showing its previous
                // result.
                if (!string.IsNullOrEmpty(txtName.Text))
                {
                    // Single quotes in the search text are doubled before it is placed inside the
                    // LIKE filter, so O'Neil becomes O''Neil.
                    initData(" BUM_MC like '%" + txtName.Text.Replace("'", "''") + "%'");
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息：" + ex.Message;
            }
        }

        protected void lnkbtnEdit_Click(object sender, EventArgs e)
        {
            // CommandArgument carries the row's id, which is passed to Dept.aspx together with
            // action=update.
            string id = (sender as LinkButton).CommandArgument;
            Response.Redirect("Dept.aspx?id=" + id + "&action=update");
        }
    }
}
