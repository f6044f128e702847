/*
 * Adds or edits one record through TB_SKJSBLL, choosing the mode from the action request value.
 * First load fills ddlst_qx and ddlst_DX from the same TB_QDJBLL list and ddlst_sgfs from
 * TB_SGFSBLL, then hides the other mode's button and in update mode restores the stored record.
 * Both save paths store the text of the selected items rather than their values, and edit restores
 * selections by matching that text. Success redirects to the list; errors and failed saves show in
 * lblMsg.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BELVIDEX.RENVETRO.Model;
using System.Data;


namespace RalneFen.FYCS
{
    public partial class TB_SKJSEdit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                lblMsg.Text = "";

                lblPath.Text = "费用预算 >> 射孔结算方法";

                if (!IsPostBack)
                {
                    // Both lists must be bound before InitData, which searches their items by
                    // text.
                    BindQXDX();
                    BindSGFS();
                    // Any other action value leaves both buttons visible and the form empty.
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
                TB_SKJSInfo skjsInfo = new TB_SKJSInfo();
                BELVIDEX.RENVETRO.BLL.TB_SKJSBLL tb_skjsService = new BELVIDEX.RENVETRO.BLL.TB_SKJSBLL();
                int maxID = 0;
                DataTable table = tb_skjsService.getMaxID().Tables[0];
                if (table != null && table.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(table.Rows[0]["maxid"].ToString()))
                    {
                        // MAX over an empty table comes back as a DBNull, whose text is empty, so
                        // maxID stays 0.
                        maxID = System.Int32.Parse(table.Rows[0]["maxid"].ToString());
                    }
                }
                   
                // The stored ID is drawn from TB_SKJS_SEQ by the insert itself, not this maximum plus one.
                skjsInfo.ID = maxID + 1;
                // SelectedItem is null when a list has no items, so an empty lookup table makes
                // this throw and the catch shows the message.
                skjsInfo.SK_FS = ddlst_qx.SelectedItem.Text.Trim();
                skjsInfo.SK_XM = ddlst_DX.SelectedItem.Text.Trim();
                skjsInfo.SK_XM_XL = txtSGLX.Text.Trim();
                skjsInfo.SK_XM_MX = ddlst_sgfs.SelectedItem.Text.Trim();
                skjsInfo.JSDW = txtJSDW.Text.Trim().ToString();
                // An empty box leaves JG at the model's default; non-integer text throws and is
                // reported in lblMsg.
                if (!txtJG.Text.Trim().Equals(string.Empty))
                    skjsInfo.JG = System.Convert.ToInt32(txtJG.Text.Trim());
                skjsInfo.BZ = txtBZ.Text.Trim();
                bool isSuccess = tb_skjsService.Add(skjsInfo);
                if (isSuccess)
                {
                    // The redirect aborts the request; the catch sees that abort but it is
                    // rethrown, so navigation still happens.
                    Response.Redirect("TB_SKJSList.aspx");
                }
                else
                {
                    lblMsg.Text = "保存失败！";
                }

            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息：" + ex.Message;
            }
        }
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                int id = System.Convert.ToInt32(Request["id"].ToString());
                TB_SKJSInfo skjsInfo = new TB_SKJSInfo();
                BELVIDEX.RENVETRO.BLL.TB_SKJSBLL tb_skjsService = new BELVIDEX.RENVETRO.BLL.TB_SKJSBLL();
                // Edits start from the stored record, which also supplies the ID; an empty JG box
                // keeps the stored JG.
                skjsInfo = tb_skjsService.GetModel(id);

                skjsInfo.SK_FS = ddlst_qx.SelectedItem.Text.Trim();
                skjsInfo.SK_XM = ddlst_DX.SelectedItem.Text.Trim();
                skjsInfo.SK_XM_XL = txtSGLX.Text.Trim();
                skjsInfo.SK_XM_MX = ddlst_sgfs.SelectedItem.Text.Trim();
                skjsInfo.JSDW = txtJSDW.Text.Trim().ToString();
                if (!txtJG.Text.Trim().Equals(string.Empty))
                    skjsInfo.JG = System.Convert.ToInt32(txtJG.Text.Trim());
                skjsInfo.BZ = txtBZ.Text.Trim();
                bool isSuccess = tb_skjsService.Update(skjsInfo);
                if (isSuccess)
                {
                    Response.Redirect("TB_SKJSList.aspx");
                }
                else
                {
                    lblMsg.Text = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息：" + ex.Message;
            }
        }

        public void BindQXDX()
        {
            BELVIDEX.RENVETRO.BLL.TB_QDJBLL bll = new BELVIDEX.RENVETRO.BLL.TB_QDJBLL();
            DataTable table = bll.GetList("").Tables[0];
            // The same table feeds both lists.
            ddlst_DX.DataSource = table;
            ddlst_DX.DataBind();
            ddlst_qx.DataSource = table;
            ddlst_qx.DataBind();
        }

        public void BindSGFS()
        {
            BELVIDEX.RENVETRO.BLL.TB_SGFSBLL bll = new BELVIDEX.RENVETRO.BLL.TB_SGFSBLL();
            // An empty condition binds every row.
            DataTable table = bll.GetList("").Tables[0];
            ddlst_sgfs.DataSource = table;
            ddlst_sgfs.DataBind();
        }

        private void InitData(bool isEdit)
        {
            if (isEdit)
            {
                // A missing or non-numeric id throws here, and with no catch on this path the page
                // load fails.
                int skjsbh = System.Convert.ToInt32(Request["id"].ToString());
                TB_SKJSInfo tb_skjs = new TB_SKJSInfo();
                BELVIDEX.RENVETRO.BLL.TB_SKJSBLL bll = new BELVIDEX.RENVETRO.BLL.TB_SKJSBLL();
                tb_skjs = bll.GetModel(skjsbh);
                hidId.Value = (skjsbh).ToString();
                // Selects the first item of each list whose text is the stored value.
                ddlst_qx.SelectedIndex = ddlst_qx.Items.IndexOf(ddlst_qx.Items.FindByText(tb_skjs.SK_FS.ToString()));
                // When no item has the stored text, FindByText returns null, IndexOf gives -1 and
                // the selection is cleared.
                ddlst_DX.SelectedIndex = ddlst_DX.Items.IndexOf(ddlst_DX.Items.FindByText(tb_skjs.SK_XM.ToString()));
                txtSGLX.Text = tb_skjs.SK_XM_XL.ToString();
                ddlst_sgfs.SelectedIndex = ddlst_sgfs.Items.IndexOf(ddlst_sgfs.Items.FindByText(tb_skjs.SK_XM_MX.ToString()));
                txtJSDW.Text = tb_skjs.JSDW.ToString();
                // Int32.MinValue marks an unset JG and shows as an empty box.
                txtJG.Text = tb_skjs.JG == System.Int32.MinValue ? string.Empty : tb_skjs.JG.ToString();
                // An empty or null BZ leaves txtBZ as the page defined it.
                if (!string.IsNullOrEmpty(tb_skjs.BZ))
                {
                    txtBZ.Text = tb_skjs.BZ.ToString();
                }
            }
        }
    }
}
