/*
 * Adds or edits one record through TB_QDJBLL, choosing the mode from the action request value.
 * First load binds ddlst_DX from TB_DDJBLL, hides the other mode's button, and in update mode
 * copies the stored record into the controls. Add builds a new model from the controls while edit
 * overwrites a loaded one; both redirect to the list on success and show failures in lblMsg.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BELVIDEX.RENVETRO.Model;
using System.Data;

namespace RalneFen.FYCS
{
    public partial class TB_QDJEdit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                lblMsg.Text = "";

                lblPath.Text = "费用预算 >> 枪单价维护";

                if (!IsPostBack)
                {
                    // Bound before InitData because setting ddlst_DX.SelectedValue needs the items
                    // to be present.
                    BindDX();
                    // With no or another action value, both buttons stay visible and the fields
                    // start empty.
                    if (Request["action"] == "add")
                    {
                        btnEdit.Visible = false;
                        InitData(false);
                    }

                    if (Request["action"] == "update")
                    {
                        btnAdd.Visible = false;
                        InitData(true);
                    }
                }
            }
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                TB_QDJInfo info = new TB_QDJInfo();
                BELVIDEX.RENVETRO.BLL.TB_QDJBLL bll = new BELVIDEX.RENVETRO.BLL.TB_QDJBLL();
                int maxID = 0;
                // A DBNull maximum has empty text, so maxID then stays 0.
                DataTable table = bll.getMaxID().Tables[0];
                if (table != null && table.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(table.Rows[0]["maxid"].ToString()))
                    { 
                        maxID = System.Int32.Parse(table.Rows[0]["maxid"].ToString());
                    }
                }

                // The stored ID is drawn from TB_QDJ_SEQ by the insert itself, not this maximum plus one.
                info.ID = maxID + 1;
                info.QX = txtQX.Text.Trim();
                // An empty box leaves QDJ at the model's default, while non-integer text throws
                // FormatException, which ends in lblMsg.
                if (!txtQDJ.Text.Trim().Equals(string.Empty))
                    info.QDJ = System.Convert.ToInt32(txtQDJ.Text.Trim());
                info.ZYLQX = txtZYLQX.Text.Trim();
                info.DX = ddlst_DX.SelectedValue.Trim();
                if (!txt_DDJ.Text.Trim().Equals(string.Empty))
                    info.DDJ = System.Convert.ToInt32(txt_DDJ.Text.Trim());
                bool isSuccess = bll.Add(info);
                if (isSuccess)
                {
                    // Response.Redirect ends the request by aborting the thread; the catch below
                    // sees that exception but it is rethrown, so the redirect still happens.
                    Response.Redirect("TB_QDJList.aspx");
                }
                else
                {
                    lblMsg.Text = "保存失败！";
                }

            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息:" + ex.Message;
            }
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // A missing id makes ToString throw, which the catch reports in lblMsg.
                int id = System.Convert.ToInt32(Request["id"].ToString());
                TB_QDJInfo info = new TB_QDJInfo();
                BELVIDEX.RENVETRO.BLL.TB_QDJBLL bll = new BELVIDEX.RENVETRO.BLL.TB_QDJBLL();
                // Starts from the stored record, so fields not on the form, and QDJ or DDJ left
                // empty, keep their stored values.
                info = bll.GetModel(id);
                info.ID = System.Convert.ToInt32(id);
                info.QX = txtQX.Text.Trim();
                if (!txtQDJ.Text.Trim().Equals(string.Empty))
                    info.QDJ = System.Convert.ToInt32(txtQDJ.Text.Trim());
                info.ZYLQX = txtZYLQX.Text.Trim();
                info.DX = ddlst_DX.SelectedValue.Trim();
                if (!txt_DDJ.Text.Trim().Equals(string.Empty))
                    info.DDJ = System.Convert.ToInt32(txt_DDJ.Text.Trim());
                bool isSuccess = bll.Update(info);
                if (isSuccess)
                {
                    Response.Redirect("TB_QDJList.aspx");
                }
                else
                {
                    lblMsg.Text = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息:" + ex.Message;
            }
        }

        private void InitData(bool isEdit)
        {
            if (isEdit)
            {
                int id = System.Convert.ToInt32(Request["id"].ToString());
                TB_QDJInfo info = new TB_QDJInfo();
                BELVIDEX.RENVETRO.BLL.TB_QDJBLL bll = new BELVIDEX.RENVETRO.BLL.TB_QDJBLL();
                info = bll.GetModel(id);
                hidId.Value = (id).ToString();
                txtQX.Text = info.QX.ToString();
                // Int32.MinValue marks an unset number and is shown as an empty box; saving that
                // empty box leaves the field as it was.
                txtQDJ.Text = info.QDJ == System.Int32.MinValue ? string.Empty : info.QDJ.ToString();
                txtZYLQX.Text = info.ZYLQX.ToString();
                // The value must match a bound item, or the DropDownList throws and, with no catch
                // here, the page load fails.
                ddlst_DX.SelectedValue = info.DX.ToString();
                txt_DDJ.Text = info.DDJ == System.Int32.MinValue ? string.Empty : info.DDJ.ToString();

            }
        }

        public void BindDX()
        {
            BELVIDEX.RENVETRO.BLL.TB_DDJBLL bll = new BELVIDEX.RENVETRO.BLL.TB_DDJBLL();
            // An empty condition binds every row.
            DataTable table = bll.GetList("").Tables[0];
            ddlst_DX.DataSource = table;
            ddlst_DX.DataBind();
        }
    }
}
