/*
 * Adds or updates one TB_DDJ record. On first load the action query value picks the mode, hiding
 * the other mode's button and, for update, filling the text boxes from TB_DDJBLL.GetModel. On
 * save, the click handler builds a TB_DDJInfo from txtDX and txtDDJ, passes it to Add or Update,
 * and redirects to TB_DDJList.aspx on success. A false result or any exception is reported in
 * lblMsg and the user stays on the form.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Sql;
using System.Data.SqlClient;


using BELVIDEX.RENVETRO.BLL;

namespace RalneFen.FYCS
{
    public partial class TB_DDJEdit : System.Web.UI.Page
    {
        /// <summary>
        /// 初始化页面。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Fields are filled only on the first request, so on postback the text boxes keep what
            // the user typed, and the click handlers read those values.
            if (!IsPostBack)
            {
                this.lblMsg.Text = "";
                lblPath.Text = "费用预算 >> 弹型维护";
                if (!IsPostBack)
                {
                    // Any other or missing action leaves both buttons visible and the fields
                    // blank.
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
                BELVIDEX.RENVETRO.Model.TB_DDJInfo ddjInfo = new BELVIDEX.RENVETRO.Model.TB_DDJInfo();
                BELVIDEX.RENVETRO.BLL.TB_DDJBLL Bll = new BELVIDEX.RENVETRO.BLL.TB_DDJBLL();
                int id = 0;
                DataTable dt = Bll.getMaxID().Tables[0];
                // A blank maxid leaves id at 0, so the model gets 1; a maxid of 41 gives 42.
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(dt.Rows[0]["maxid"].ToString()))
                        id = int.Parse(dt.Rows[0]["maxid"].ToString());
                }
                // The stored ID is drawn from TB_DDJ_SEQ by the insert itself, not this maximum plus one.
                ddjInfo.ID = id + 1;
                ddjInfo.DX = this.txtDX.Text.Trim();              
                // A blank DDJ leaves the model's default; text that is not a decimal throws, and
                // the catch below shows the message.
                if (!this.txtDDJ.Text.Trim().Equals(string.Empty)) ddjInfo.DDJ = Convert.ToDecimal(this.txtDDJ.Text.Trim());

             

                bool result = Bll.Add(ddjInfo);
                if (result == true)
                {
                    Response.Redirect("TB_DDJList.aspx");
                }
                else
                {
                    this.lblMsg.Text = "保存失败！";
                }

            }
            catch (Exception ex)
            {
                this.lblMsg.Text = "错误信息:" + ex.Message;
            }




        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {



            try
            {
                // The id comes from the query string set by the list page, so a request without an
                // id throws and the message lands in lblMsg.
                int id = Convert.ToInt32(Request["id"].ToString());
                BELVIDEX.RENVETRO.Model.TB_DDJInfo ddjInfo = new BELVIDEX.RENVETRO.Model.TB_DDJInfo();
                BELVIDEX.RENVETRO.BLL.TB_DDJBLL Bll = new BELVIDEX.RENVETRO.BLL.TB_DDJBLL();
                // Loading the stored record first means properties the form does not touch keep
                // their loaded values when Update receives the model.
                ddjInfo = Bll.GetModel(id);

                ddjInfo.ID = Convert.ToInt32(id);
                ddjInfo.DX = this.txtDX.Text.Trim();
                // Unlike add, a blank DDJ here keeps the value loaded from the record.
                if (!this.txtDDJ.Text.Trim().Equals(string.Empty)) ddjInfo.DDJ = Convert.ToDecimal(this.txtDDJ.Text.Trim());
                              

                bool result = Bll.Update(ddjInfo);
                if (result == true)
                {
                    Response.Redirect("TB_DDJList.aspx");
                }
                else
                {
                    this.lblMsg.Text = "保存失败！";
                }

            }
            catch (Exception ex)
            {
                this.lblMsg.Text = "错误信息:" + ex.Message;
            }
            

        }


        private void InitData(bool isEdit)
        {
            if (isEdit)
            {
                int id = Convert.ToInt32(Request["id"].ToString());
                BELVIDEX.RENVETRO.Model.TB_DDJInfo ddjInfo = new BELVIDEX.RENVETRO.Model.TB_DDJInfo();
                BELVIDEX.RENVETRO.BLL.TB_DDJBLL Bll = new BELVIDEX.RENVETRO.BLL.TB_DDJBLL();
                ddjInfo = Bll.GetModel(id);


                hidId.Value = id.ToString();
                this.txtDX.Text = ddjInfo.DX.ToString();
                // int.MinValue marks an unset DDJ and is shown as an empty box; a stored 12.5
                // shows as "12.5".
                this.txtDDJ.Text = ddjInfo.DDJ == int.MinValue ? string.Empty : ddjInfo.DDJ.ToString();
                          
            }
        }
    }
}
