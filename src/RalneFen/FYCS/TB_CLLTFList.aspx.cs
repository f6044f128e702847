/*
 * Lists records fetched through TB_CLLTFBLL in gvData. The first load binds the list with an empty
 * filter string. Row commands either delete the record whose ID is in CommandArgument and then
 * rebind, or redirect to TB_CLLTFEdit.aspx with that ID. The add button redirects there with
 * action=add, and errors are shown in lblMsg.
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
using BELVIDEX.RENVETRO.Common;

namespace RalneFen.FYCS
{
    /// <summary>
    /// 车辆路途费
    /// </summary>
    public partial class TB_CLLTFList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    lblPath.Text = "费用预算 >> 车辆路途费";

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
                    // The text of cell 2 is read with &nbsp; removed; a blank cell, such as in the
                    // empty placeholder row that InitData adds, ends the handler early.
                    string strCLLT = e.Row.Cells[2].Text.Trim().ToString().Replace("&nbsp;", "");
                    if (string.IsNullOrEmpty(strCLLT))
                    {
                        return;
                    }

                    // BUM_RS must parse as an integer; a failure is caught below and only written
                    // to the console.
                    string BUM_RS = DataBinder.Eval(e.Row.DataItem, "BUM_RS").ToString();
                    if (Convert.ToInt32(BUM_RS) <= 0)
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
            Response.Redirect("TB_CLLTFEdit.aspx?action=add");
        }

        /// <summary>
        /// 删除、编辑
        /// </summary>
        protected void gvData_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            try
            {
                TB_CLLTFBLL bll = new TB_CLLTFBLL();
                if (e.CommandName == "DeleteRow")
                {
                    // The grid is rebound only when Delete reports success, so a failed delete
                    // leaves the list as it was.
                    if (bll.Delete(int.Parse(e.CommandArgument.ToString())))
                    {
                        InitData("");
                    }
                }
                if (e.CommandName == "EditRow")
                {
                    string ID = e.CommandArgument.ToString();
                    Response.Redirect("TB_CLLTFEdit.aspx?id=" + ID + "&action=update");
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息：" + ex.Message;
            }

        }


        /// <summary>
        /// 列表数据初始化
        /// </summary>
        public void InitData(string strWhere)
        {
            DataTable dtb = new DataTable();
            TB_CLLTFBLL bll = new TB_CLLTFBLL();
            dtb = bll.GetList(strWhere).Tables[0];
            // When the result has no rows, one blank row is added so the grid still renders its
            // columns.
            if (dtb == null || dtb.Rows.Count < 1)
            {
                dtb.Rows.Add(dtb.NewRow());
            }
            gvData.DataSource = dtb;
            // DataKeyNames and the hidden first column are set before DataBind so that they apply
            // to this binding.
            this.gvData.DataKeyNames = new string[] { "ID" };
            this.gvData.Columns[0].Visible = false;
            this.gvData.DataBind();

        }

    }
}
