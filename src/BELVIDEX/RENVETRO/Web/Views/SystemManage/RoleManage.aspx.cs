/*
 * Lists roles in a grid filtered by a name fragment. From the grid the user can open the add, edit
 * and permission pages, or delete the roles they have checked. QueryData is the one place that
 * loads and binds the grid. First load, search, delete and paging all go through it, and the last
 * three reuse the text in txtName. The row-bound handler disables the checkbox on roles that have
 * users, and btnDel_Click deletes only boxes that are both checked and enabled, so both must keep
 * the same cell index 6 and control id ckFlag.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BELVIDEX.RENVETRO.BLL;
using System.Data.OleDb;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.Common;
using Maticsoft.DBUtility;
 

namespace BELVIDEX.RENVETRO.Web.Views.SystemManage
{
    public partial class RoleManage : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The title and the first page of data load only on the first request. Later postbacks
            // rely on the grid's view state until a handler rebinds it.
            if (!IsPostBack)
            {
                try
                {
                    //赋值标题
                    BDMenuBLL mnuBll = new BDMenuBLL();
                    lblPath.Text = mnuBll.GetTitlePath(Request["mnu_id"]);

                    // An empty fragment produces like '%%', which matches every role whose name is
                    // not null.
                    QueryData("");
                }
                catch (Exception ex)
                {
                    this.lblMsg.Text = "错误信息：" + ex.Message;
                }
            }
        }

        /// <summary>
        /// 查询角色
        /// </summary>
        /// <param name="strName">角色名称</param>
        private void QueryData(string strName)
        {
            BDRoleBLL roleBll = new BDRoleBLL();
            // Single quotes are doubled so the fragment stays inside the SQL literal; for example
            // O'Brien becomes j.jse_name like'%O''Brien%'.
            DataTable dt = roleBll.GetData(" j.jse_name like'%" + (strName ?? "").Replace("'", "''") + "%'");
            if (dt == null || dt.Rows.Count < 1)
            {
                // When no role matches, one blank row is bound so the grid still renders.
                // GvData_RowDataBound recognises this row by its empty name cell and leaves it
                // unnumbered.
                dt.Rows.Add(dt.NewRow());
            }
            gvData.DataSource = dt;
            // Keeps each row's JSE_ID in DataKeys, so btnDel_Click can read it by row index even
            // though the next line hides the id column.
            this.gvData.DataKeyNames = new string[] { "JSE_ID" };//DataKeyName属性允许使用数据库中的关键字段的名称进行编程，而无需检查和编辑该 GridView 控件中的控件集合。这意味着数据控件可以包含在数据库中标识为关键字段但不在该数据控件中显示的字段。
            gvData.Columns[0].Visible = false;
            gvData.DataBind(); //绑定数据库数据到控件  
          
        }//end fun

        /// <summary>
        /// 权限设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkbtnQXSZ_Click(object sender, EventArgs e)
        {
            try
            {
                string strId = (sender as LinkButton).CommandArgument;//获取鼠标事件带的数据。
                Response.Redirect("RoleSet.aspx?id=" + strId); 
            }
            catch (Exception ex)
            {
                this.lblMsg.Text = "错误信息：" + ex.Message;
            }
        }

        /// <summary>
        /// 修改前先检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // The grid renders empty cells as &nbsp;, so that entity is stripped before
                    // the emptiness test.
                    string strName = e.Row.Cells[2].Text.Trim().Replace("&nbsp;", "");
                    if (string.IsNullOrEmpty(strName))
                    {
                        return;
                    }
                    // RowIndex counts from zero within the current page, so numbering restarts at
                    // 1 on every page.
                    e.Row.Cells[1].Text = (e.Row.RowIndex + 1).ToString();
                    string strUserCount = e.Row.Cells[3].Text.Trim().Replace("&nbsp;", "");
                    // A role with any users cannot be picked for deletion, because btnDel_Click
                    // also skips disabled boxes.
                    if (strUserCount != "" && strUserCount != "0")
                    {
                        CheckBox ckFlag = e.Row.Cells[6].FindControl("ckFlag") as CheckBox;
                        ckFlag.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
            }
        }
       
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("Role.aspx?action=add");
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                int delCount = 0;
                if (gvData.Rows.Count > 0)
                {
                    BDRoleBLL role = new BDRoleBLL();
                    // gvData.Rows holds only the current page, so checks made on other pages are
                    // not seen. DataKeys index i lines up with Rows index i.
                    for (int i = 0; i < gvData.Rows.Count; i++)
                    {
                        CheckBox ck = (gvData.Rows[i].Cells[6].FindControl("ckFlag") as CheckBox);
                        if (ck.Checked == true && ck.Enabled == true)
                        {
                            delCount++;
                            string strId = gvData.DataKeys[i]["JSE_ID"].ToString();
                            int roleId = Convert.ToInt32(strId);
                            // Each role is deleted in a separate call. If one throws, the roles
                            // already deleted stay deleted, and the catch shows the error without
                            // rebinding.
                            role.Delete(roleId);
                        }
                    }
                    if (delCount == 0)
                    {
                        ClientScript.RegisterStartupScript(typeof(Page), "aa", "alert('至少应选择一项')", true);
                    }
                    else
                    {
                        // Rebinding with the current search text keeps the filter in place after
                        // deleting.
                        QueryData(txtName.Text.Trim());
                        lblMsg.Text = "成功删除 " + delCount.ToString() + " 个用户！";
                    }
                }
            }
            catch (Exception ex)
            {
                this.lblMsg.Text = "错误信息：" + ex.Message;
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // With an empty box no query runs and the grid keeps what it showed, so clearing
                // the box does not bring back all roles.
                if (!string.IsNullOrEmpty(txtName.Text))
                {
                    QueryData(txtName.Text.Trim());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkbtnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                string strId = (sender as LinkButton).CommandArgument;
                Response.Redirect("Role.aspx?id=" + strId + "&action=update");
            }
            catch (Exception ex)
            {
                this.lblMsg.Text = "错误信息：" + ex.Message;
            }
        }

        /// <summary>
        /// 页面改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvData_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // PageIndex must be set before QueryData rebinds; otherwise the old page would be
            // bound again.
            this.gvData.PageIndex = e.NewPageIndex;//设置当前页
            QueryData(txtName.Text.Trim());
        }
        
    }
}
