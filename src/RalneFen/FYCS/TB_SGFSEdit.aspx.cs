/*
 * Add-or-edit page for one record with a single SGFS text field, with the mode chosen by the
 * action query value. For add, only the add button shows and a new record gets the current maximum
 * ID plus one. For update, only the edit button shows and InitData fills the text box from the
 * record whose id is in the query. Both save paths return to TB_SGFSList.aspx on success and show
 * a message otherwise.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Common;

namespace RalneFen.FYCS
{
    /// <summary>
    /// 施工方式编辑
    /// </summary>
    public class TB_SGFSEdit : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label lblPath;
        protected TextBox txtSGFS;
        protected RequiredFieldValidator SGFS_Null_Check;
        protected Button btnAdd;
        protected Button btnEdit;
        protected Label lblMsg;
        protected ValidationSummary ValidationSummary;
        protected HiddenField hidId;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                lblMsg.Text = "";
                lblPath.Text = "费用预算 >> 施工方式维护";
               
                if (!IsPostBack)
                {
                    // An action other than add or update leaves both buttons visible and loads
                    // nothing.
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
          /// <summary>
          /// 点击添加
          /// </summary>
          /// <param name="sender"></param>
          /// <param name="e"></param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                //添加
                TB_SGFSInfo oObject = new TB_SGFSInfo();
                TB_SGFSBLL Bll = new TB_SGFSBLL();
                int MaxID = 0;//id赋值
                // No rows or an empty maxid leaves MaxID at 0, so the first record gets ID 1; a
                // maxid of 7 gives 8.
                DataTable dt = Bll.getMaxID().Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(dt.Rows[0]["maxid"].ToString()))
                    {
                        MaxID = int.Parse(dt.Rows[0]["maxid"].ToString());
                    }
                }
                oObject.ID = MaxID + 1;
                oObject.SGFS = txtSGFS.Text.Trim();
                // Add reports success as a bool, and false keeps the user on the page with a
                // message.
                bool iSuccess = Bll.Add(oObject);
                if (iSuccess)
                {
                    Response.Redirect("TB_SGFSList.aspx");
                }
                else
                {
                    lblMsg.Text = "保存失败！";
                }
            }
            catch (Exception er)
            {
                lblMsg.Text = "错误信息：" + er.Message;
            }
        }
        
         /// <summary>
         /// 点击编辑
         /// </summary>
         /// <param name="sender"></param>
         /// <param name="e"></param>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                //编辑
                int iKey = Convert.ToInt32(Request["id"].ToString());
                TB_SGFSInfo oObject = new TB_SGFSInfo();
                TB_SGFSBLL Bll = new TB_SGFSBLL();
                // Loading the stored record first keeps its other fields, and only ID and SGFS are
                // overwritten before Update.
                oObject = Bll.GetModel(iKey);
                oObject.ID = Convert.ToInt32(iKey);
                oObject.SGFS = txtSGFS.Text.Trim();
                bool iSuccess = Bll.Update(oObject);
                if (iSuccess)
                {
                    Response.Redirect("TB_SGFSList.aspx");
                }
                else
                {
                    lblMsg.Text = "保存失败！";
                }
            }
            catch (Exception er)
            {
                lblMsg.Text = "错误信息：" + er.Message;
            }
        }
         /// <summary>
         /// 数据初始化
         /// </summary>
         /// <param name="isEdit">是否是编辑</param>
        private void InitData(bool isEdit)
        {
             if (isEdit==true)
            {
                //编辑
                int iKey = Convert.ToInt32(Request["id"].ToString());
                TB_SGFSInfo oObject = new TB_SGFSInfo();
                TB_SGFSBLL Bll = new TB_SGFSBLL();

                oObject = Bll.GetModel(iKey);

                // The id is also kept in hidId on the page.
                hidId.Value = iKey.ToString();
                // SGFS is copied into the text box for editing.
                txtSGFS.Text = oObject.SGFS.ToString();
            }
        }
    }
}
