/*
 * List page for records handled by TB_QDJBLL. The first request binds every row. The add button
 * and the grid's EditRow command go to TB_QDJEdit.aspx, while DeleteRow deletes by id and rebinds.
 * InitData is the single binding path and hides the first column.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using BELVIDEX.RENVETRO.BLL;

namespace RalneFen.FYCS
{
    /// <summary>
    /// 枪单价维护
    /// </summary>
    public class TB_QDJList : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label lblPath;
        protected GridView gvData;
        protected Button btnAdd;
        protected Label lblMsg;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    // Label text is kept in view state, so setting the path once on the first
                    // request lasts through postbacks.
                    lblPath.Text = "费用预算 >> 枪单价维护";
                    InitData("");
                }
            }
            catch (Exception er)
            {
                lblMsg.Text = "错误信息：" + er.Message.ToString();
            }
        }

        protected void GvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // An empty cell 2 marks the blank placeholder row added by InitData, which
                    // gets no further handling.
                    string strQX = e.Row.Cells[2].Text.Trim().ToString().Replace("&nbsp;", "");
                    if (string.IsNullOrEmpty(strQX)) { return; }

                    string strBUM_RS = DataBinder.Eval(e.Row.DataItem, "BUM_RS").ToString();
                    Convert.ToInt32(strBUM_RS);
                }
            }
            catch (Exception er)
            {
                // Errors while handling a row only go to the console.
                Console.WriteLine(er.Message.ToString());

            }
        }

        
       
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("TB_QDJEdit.aspx?action=add");
        }


     
       
        protected void gvData_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            try
            {
                TB_QDJBLL Bll = new TB_QDJBLL();
                if (e.CommandName == "DeleteRow")
                {
                    // The command argument must be the integer id; the grid is rebound,
                    // unfiltered, only when Delete reports success.
                    if (Bll.Delete(int.Parse(e.CommandArgument.ToString())))
                    {
                        InitData("");
                    }
                }
                if (e.CommandName == "EditRow")
                {
                    string ID = e.CommandArgument.ToString();
                    Response.Redirect("TB_QDJEdit.aspx?id=" + ID + "&action=update");
                }
            }
            catch (Exception er)
            {
                lblMsg.Text = "错误信息：" + er.Message;
            }
        }

        public void InitData(string strWhere)
        {
            DataTable dt = new DataTable();
            TB_QDJBLL Bll = new TB_QDJBLL();

            // Only the first table of the returned DataSet is shown.
            dt = Bll.GetList(strWhere).Tables[0];
            if (dt == null || dt.Rows.Count < 1)
            {
                // An empty result still gets one blank row so the grid renders.
                dt.Rows.Add(dt.NewRow());
            }
            gvData.DataSource = dt;
            // ID is kept as the data key for each row.
            gvData.DataKeyNames = new string[] { "ID" };
            gvData.Columns[0].Visible = false;
            gvData.DataBind();
        }
    }
}
