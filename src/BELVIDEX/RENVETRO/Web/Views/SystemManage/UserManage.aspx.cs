/*
 * Lists users whose name contains the search text in a paged grid and lets the operator add, edit,
 * delete, or reset passwords for checked rows. Every rebind goes through QueryData, which is used
 * by the first load, search, deletion and paging, and which reapplies the text box's filter. Each
 * bind raises GvData_RowDataBound, which numbers rows, turns the status code into a word and
 * disables the checkbox on the signed-in user's own row. The delete and reset handlers then walk
 * the grid rows and act only on boxes that are both checked and enabled, looking up each row's id
 * through DataKeys.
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

namespace BELVIDEX.RENVETRO.Web.Views.SystemManage
{
    public class UserManage : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label lblPath;
        protected TextBox txtName;
        protected Button btnSearch;
        protected GridView gvData;
        protected Button btnAdd;
        protected Button btnDel;
        protected Button btnCZPWD;
        protected Label lblMsg;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                BDMenuBLL Bll = new BDMenuBLL();
                // The breadcrumb is rebuilt from the mnu_id query value on every request,
                // postbacks included.
                lblPath.Text = Bll.GetTitlePath(Request["mnu_id"]);
                if (!IsPostBack)
                {
                    // Only the first request binds all users; later requests rebind from their own
                    // handlers.
                    QueryData("");
                }
            }

            catch (Exception er)
            {
                lblMsg.Text = "错误信息：" + er.Message;
            }
        }

        private void QueryData(string strName)
        {
            BDUserBLL Bll = new BDUserBLL();

            // Doubling single quotes keeps a name such as O'Neil from closing the quoted pattern
            // early, since it becomes O''Neil inside the filter.
            string strSafeName = (strName ?? "").Replace("'", "''");
            // The filter matches any name containing the text; an empty search yields like'%%',
            // which matches every non-null name.
            DataTable dt = Bll.GetBendData(" u.use_name like'%" + strSafeName + "%'");

            if (dt == null || dt.Rows.Count < 1)
            {
                // With no users found, one blank row is added so the grid still renders;
                // RowDataBound sees its empty cell 4 and leaves it unformatted.
                dt.Rows.Add(dt.NewRow());
            }
            gvData.DataSource = dt;
            // USE_ID as the data key lets the row handlers read each row's id through DataKeys by
            // row position.
            gvData.DataKeyNames = new string[] { "USE_ID" };
            // These columns are hidden but still occupy cells, so the cell indexes used in the
            // handlers (3, 4, 14, 17) count them.
            gvData.Columns[0].Visible = false;
            gvData.Columns[1].Visible = false;
            gvData.Columns[2].Visible = false;
            // Binding raises GvData_RowDataBound once per row.
            gvData.DataBind();
        }

        protected void GvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // An empty bound cell renders as &nbsp;, so stripping it lets the placeholder
                    // row test as empty and be skipped.
                    string strID = e.Row.Cells[4].Text.Trim().Replace("&nbsp;", "");
                    if (string.IsNullOrEmpty(strID)) { return; }

                    // RowIndex is relative to the current page, so numbering restarts at 1 on each
                    // page.
                    e.Row.Cells[3].Text = (e.Row.RowIndex + 1).ToString();
                    // Status "1" shows as normal; any other value, empty included, shows as
                    // disabled.
                    if (e.Row.Cells[14].Text == "1")
                    {
                        e.Row.Cells[14].Text = "正常";
                    }
                    else
                    {
                        e.Row.Cells[14].Text = "停用";
                    }
                    //不删除当前操作对象
                    string StrKey = gvData.DataKeys[e.Row.RowIndex]["USE_ID"].ToString();
                    // Ids are compared as strings, so the current user's row is found when both
                    // render the same digits.
                    string strUser = Globals.CurrentUserInfo.USE_ID.ToString();
                    if (StrKey == strUser)
                    {
                        CheckBox ck = e.Row.Cells[17].FindControl("ckFlag") as CheckBox;
                        // Disabling the box excludes the signed-in user from btnDel_Click and
                        // btnCZPWD_Click, which both skip boxes that are not Enabled.
                        ck.Enabled = false;

                    }
                }
            }
            catch (Exception er)
            {
                // Formatting errors only go to the console, and the row keeps whatever was already
                // set.
                Console.WriteLine(er.Message.ToString());
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("User.aspx?action=add");
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                int iCount = 0;
                if (gvData.Rows.Count > 0)
                {
                    BDUserBLL Bll = new BDUserBLL();
                    for (int i = 0; i < gvData.Rows.Count; i++)
                    {
                        CheckBox ck = gvData.Rows[i].Cells[17].FindControl("ckFlag") as CheckBox;
                        // Deletes happen one row at a time; if a later delete throws, earlier ones
                        // stay done and the catch shows the error.
                        if (ck.Checked == true && ck.Enabled == true)
                        {
                            iCount++;
                            // DataKeys is indexed like Rows, so position i gives the id of the row
                            // being checked.
                            string strKey = gvData.DataKeys[i]["USE_ID"].ToString();
                            int iKey = Convert.ToInt32(strKey);
                            Bll.Delete(iKey);

                        }
                    }
                    if (iCount == 0)
                    {
                        // Nothing is rebound when nothing was chosen, so the grid keeps its
                        // current rows.
                        ClientScript.RegisterStartupScript(typeof(Page), "aa", "alert('至少应选择一项')", true);
                    }
                    else
                    {
                        // Rebinding with the current search text drops the deleted users from the
                        // grid before the count is shown.
                        QueryData(txtName.Text.Trim());
                        lblMsg.Text = "成功删除 " + iCount.ToString() + " 个用户！";
                    }
                }
            }
            catch (Exception er)
            {
                lblMsg.Text = "错误信息：" + er.Message;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Whitespace-only text trims to empty, so it lists all users just like an empty
                // box.
                if (!string.IsNullOrEmpty(txtName.Text))
                {
                    QueryData(txtName.Text.Trim());
                }
                else
                {
                    QueryData("");
                }
            }
            catch (Exception er)
            {
                lblMsg.Text = "错误信息：" + er.Message;
            }
        }

        protected void lnkbtnEdit_Click(object sender, EventArgs e)
        {
            //取得选中行的数据
            string strID = (sender as LinkButton).CommandArgument;
            Response.Redirect("User.aspx?id=" + strID + "&action=update");
        }

        /// <summary>
        /// 重置密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnCZPWD_Click(object sender, EventArgs e)
        {
            try
            {
                int iCount = 0;
                string strPwd = "";
                if (gvData.Rows.Count > 0)
                {
                    BDUserBLL Bll = new BDUserBLL();
                    for (int i = 0; i < gvData.Rows.Count; i++)
                    {
                        CheckBox ck = gvData.Rows[i].Cells[17].FindControl("ckFlag") as CheckBox;
                        if (ck.Checked == true && ck.Enabled == true)
                        {
                            iCount++;
                            string strKey = gvData.DataKeys[i]["USE_ID"].ToString();
                            int iKey = Convert.ToInt32(strKey);
                            // The "N" format gives 32 hex digits without hyphens; the first 8,
                            // e.g. 3f2a9c0b, become the new password.
                            string pwd = Guid.NewGuid().ToString("N").Substring(0, 8);//随机密码
                            Bll.UpdatePwd(iKey, pwd);
                            // Each reset adds the row's cell 4 text and its new password to the
                            // message, so the operator sees every new password once.
                            strPwd += " " + gvData.Rows[i].Cells[4].Text + "：" + pwd;


                        }
                    }
                    if (iCount == 0)
                    {
                        ClientScript.RegisterStartupScript(typeof(Page), "aa", "alert('至少应选择一项')", true);
                    }
                    // This message is written even when nothing was chosen, in which case it
                    // reports 0.
                    lblMsg.Text = "成功初始化 " + iCount.ToString() + " 个用户密码！" + strPwd;
                }
            }
            catch (Exception er)
            {
                lblMsg.Text = "错误信息：" + er.Message;
            }
        }


        protected void gvData_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The grid is bound by hand, so the new page index must be set before QueryData
            // rebinds with the current filter.
            gvData.PageIndex = e.NewPageIndex;
            QueryData(txtName.Text.Trim());
        }
    }
}
