/*
 * Adds or edits one 结算类型 record, depending on the action query value. "add" hides the edit button.
 * "update" hides the add button and loads the record named by the id query value into the text
 * box. Either save redirects to TB_JSLXList.aspx on success; otherwise lblMsg shows a failure or
 * the exception message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Web;
using System.Data.OracleClient;
using Maticsoft.DBUtility;

namespace RalneFen.FYCS
{
    public partial class TB_JSLXEdit : System.Web.UI.Page
    {
        #region 控件加载事件
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                this.lblMsg.Text = "";
                this.lblPath.Text = "费用预算 >> 结算类型维护";
                if (!Page.IsPostBack)
                {
                    // Any action other than add or update leaves both buttons visible and the text
                    // box empty.
                    if (Request["action"] == "add")
                    {
                        this.btnEdit.Visible = false;
                        InitData(false);
                    }
                    if (Request["action"] == "update")
                    {
                        this.btnAdd.Visible = false;
                        InitData(true);
                    }
                }
            }
        }
        #endregion

        #region 保存新增
        /// <summary>
        /// 保存新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                TB_JSLXInfo model = new TB_JSLXInfo();
                TB_JSLXBLL bll = new TB_JSLXBLL();
                int id = 0;
                // The new key is taken from bll.GetID for the ID column of TB_JSLX before the
                // insert.
                id = bll.GetID("ID", "TB_JSLX");
                model.ID = id;
                model.JSLX = this.txtJSLX.Text.Trim();
                bool isSuccess = bll.Add(model);
                if (isSuccess)
                {
                    Response.Redirect("TB_JSLXList.aspx");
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
        #endregion

        #region 保存编辑
        /// <summary>
        /// 保存编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // The id comes from the query string, not from hidId. A missing id throws here,
                // and the catch block reports it in lblMsg.
                int id = Convert.ToInt32(Request["id"].ToString());
                TB_JSLXInfo model = new TB_JSLXInfo();
                TB_JSLXBLL bll = new TB_JSLXBLL();

                // The stored record is loaded first so its other fields keep their values. Only
                // JSLX is replaced.
                model = bll.GetModel(id);
                model.ID = Convert.ToInt32(id);
                model.JSLX = this.txtJSLX.Text.Trim();

                bool isSuccess = bll.Update(model);

                if (isSuccess)
                {
                    Response.Redirect("TB_JSLXList.aspx");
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
        #endregion

        #region 初始化页面数据
        /// <summary>
        /// 初始化页面数据
        /// </summary>
        private void InitData(bool isEdit)
        {
            if (isEdit)
            {
                int id = Convert.ToInt32(Request["id"].ToString());
                TB_JSLXInfo model = new TB_JSLXInfo();
                TB_JSLXBLL bll = new TB_JSLXBLL();
                model = bll.GetModel(id);
                // hidId is filled with the id, but the saves read the id from the query string.
                this.hidId.Value = id.ToString();
                this.txtJSLX.Text = model.JSLX.ToString();
            }
        }
        #endregion
    }
}
