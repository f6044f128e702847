/*
 * Lists settlement types from TB_JSLXBLL in gvData with add, edit and delete actions. The grid is
 * bound on first load and again after a delete succeeds. Add and edit move to TB_JSLXEdit.aspx,
 * passing the action in the query string, and edit also passes the id.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using BELVIDEX.RENVETRO.BLL;

namespace RalneFen.FYCS
{
    /// <summary>
    /// 结算类型维护
    /// </summary>
    public partial class TB_JSLXList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    lblPath.Text = "费用预算 >> 结算类型维护";
                    InitData("");
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息：" + ex.Message;
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("TB_JSLXEdit.aspx?action=add");
        }

        protected void gvData_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            try
            {
                TB_JSLXBLL bll = new TB_JSLXBLL();
                if (e.CommandName == "DeleteRow")
                {
                    // CommandArgument holds the row's ID; a failed delete leaves the grid as it
                    // was, with no message.
                    if (bll.Delete(int.Parse(e.CommandArgument.ToString())))
                    {
                        InitData("");
                    }
                }
                if (e.CommandName == "EditRow")
                {
                    Response.Redirect("TB_JSLXEdit.aspx?id=" + e.CommandArgument + "&action=update");
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息：" + ex.Message;
            }
        }

        /// <summary>
        /// 查询结算类型
        /// </summary>
        public void InitData(string strWhere)
        {
            DataTable dt = new TB_JSLXBLL().GetList(strWhere).Tables[0];
            // With no rows, a blank row is added so the grid still renders a row instead of
            // nothing.
            if (dt.Rows.Count < 1)
            {
                dt.Rows.Add(dt.NewRow());
            }
            gvData.DataSource = dt;
            gvData.DataKeyNames = new string[] { "ID" };
            // The first column is hidden on each bind, while row keys still come from ID through
            // DataKeyNames.
            gvData.Columns[0].Visible = false;
            gvData.DataBind();
        }
    }
}
