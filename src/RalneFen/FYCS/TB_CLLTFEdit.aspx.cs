/*
 * Add and edit form for one TB_CLLTF record, which holds a text CLLT and an optional decimal
 * CLLTF. On first load the "action" query value hides the button that does not apply, and for
 * "update" it fills the form from the record named by "id". Both buttons build a model, save it
 * through TB_CLLTFBLL and redirect to the list on success. Otherwise they show a failure or
 * exception message in lblMsg.
 */
namespace RalneFen.FYCS
{
    using BELVIDEX.RENVETRO.BLL;
    using BELVIDEX.RENVETRO.Model;
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public class TB_CLLTFEdit : Page
    {
        protected HtmlForm form1;
        protected Label lblPath;
        protected TextBox txtCLLT;
        protected RequiredFieldValidator CLLT_Null_Check;
        protected TextBox txtCLLTF;
        protected RequiredFieldValidator CLLTF_Null_Check;
        protected Button btnAdd;
        protected Button btnEdit;
        protected Label lblMsg;
        protected ValidationSummary ValidationSummary;
        protected HiddenField hidId;

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                TB_CLLTFInfo model = new TB_CLLTFInfo();
                TB_CLLTFBLL bll = new TB_CLLTFBLL();
                // The stored ID is drawn from TB_CLLTF_SEQ by the insert itself, not this max(ID)+1.
                int maxID = 0;
                DataTable dataTable = bll.getMaxID().Tables[0];
                // An empty result or a blank maxid counts as 0, so the first record gets 1. A
                // maxid of 7 gives 8.
                if (((dataTable != null) && (dataTable.Rows.Count > 0)) && !string.IsNullOrEmpty(dataTable.Rows[0]["maxid"].ToString()))
                {
                    maxID = int.Parse(dataTable.Rows[0]["maxid"].ToString());
                }
                model.ID = maxID + 1;
                model.CLLT = this.txtCLLT.Text.Trim();
                // A blank CLLTF leaves the model's default value. Text that does not parse makes
                // Convert.ToDecimal throw, and the message lands in lblMsg.
                if (!this.txtCLLTF.Text.Trim().Equals(string.Empty))
                {
                    model.CLLTF = System.Convert.ToDecimal(this.txtCLLTF.Text.Trim());
                }
                if (bll.Add(model))
                {
                    // Redirect ends the request with a ThreadAbortException, which the catch below
                    // also receives. The runtime rethrows that exception after the catch, so the
                    // redirect still completes.
                    base.Response.Redirect("TB_CLLTFList.aspx");
                }
                else
                {
                    this.lblMsg.Text = "保存失败！";
                }
            }
            catch (Exception exception)
            {
                this.lblMsg.Text = "错误信息:" + exception.Message;
            }
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Request checks the query string, form, cookies and server variables. A missing
                // id makes .ToString() throw, and the catch reports it.
                int id = System.Convert.ToInt32(base.Request["id"].ToString());
                TB_CLLTFInfo model = new TB_CLLTFInfo();
                TB_CLLTFBLL bll = new TB_CLLTFBLL();
                // Starts from the stored record, so fields not on this form keep their saved
                // values. Only CLLT and CLLTF are overwritten.
                model = bll.GetModel(id);
                model.ID = System.Convert.ToInt32(id);
                model.CLLT = this.txtCLLT.Text.Trim();
                if (!this.txtCLLTF.Text.Trim().Equals(string.Empty))
                {
                    model.CLLTF = System.Convert.ToDecimal(this.txtCLLTF.Text.Trim());
                }
                if (bll.Update(model))
                {
                    base.Response.Redirect("TB_CLLTFList.aspx");
                }
                else
                {
                    this.lblMsg.Text = "保存失败！";
                }
            }
            catch (Exception exception)
            {
                this.lblMsg.Text = "错误信息:" + exception.Message;
            }
        }

        /// <summary>
        /// Only the edit path loads data. With false the form stays empty.
        /// </summary>
        private void InitData(bool isEdit)
        {
            if (isEdit)
            {
                int id = System.Convert.ToInt32(base.Request["id"].ToString());
                TB_CLLTFInfo model = new TB_CLLTFInfo();
                TB_CLLTFBLL bll = new TB_CLLTFBLL();
                model = bll.GetModel(id);
                // hidId is filled here, but btnEdit_Click reads the id from Request again.
                this.hidId.Value = id.ToString();
                this.txtCLLT.Text = model.CLLT.ToString();
                // int.MinValue stands for "no CLLTF" and is shown as an empty box.
                this.txtCLLTF.Text = (model.CLLTF == int.MinValue) ? "" : model.CLLTF.ToString();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.lblMsg.Text = "";
                this.lblPath.Text = "费用预算 >> 车辆路途费";
                if (!this.IsPostBack)
                {
                    // "add" hides Edit and "update" hides Add. Any other action value shows both
                    // buttons and loads nothing.
                    if (base.Request["action"] == "add")
                    {
                        this.btnEdit.Visible = false;
                        this.InitData(false);
                    }
                    if (base.Request["action"] == "update")
                    {
                        this.btnAdd.Visible = false;
                        this.InitData(true);
                    }
                }
            }
        }
    }
}
