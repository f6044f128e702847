/*
 * Adds or edits one user record, depending on the action query value, and resets a user's
 * password. On the first request, InitData fills the department, role and status lists, and in
 * edit mode copies the stored record into the form. The button not needed for the current mode is
 * hidden. Both save handlers validate in the same order: code and name present, code not already
 * taken, department and role chosen. Only then do they build a BDUserModel from the form. Editing
 * and resetting take the user id from the id query value.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Model;
using Maticsoft.DBUtility;

namespace BELVIDEX.RENVETRO.Web.Views.SystemManage
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public partial class User : Page
    {
        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Cleared on every request so a message from an earlier action does not linger.
                lblMsg.Text = "";
                //显示标题路径
                BDMenuBLL menuBll = new BDMenuBLL();
                lblPath.Text = menuBll.GetTitlePath(Request["mnu_id"]);
                // Lists and fields are filled only on the first request; on postbacks the controls
                // keep the user's edits through view state. With no action value, or any other
                // value, nothing is initialised and both buttons stay visible.
                if (!IsPostBack)
                {
                    if (Request["action"] == "add")
                    {
                        this.btnEdit.Visible = false;
                        InitData(false);//初始化数据
                    }
                    if (Request["action"] == "update")
                    {
                        this.btnAdd.Visible = false;
                        InitData(true);
                    }
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息：" + ex.Message;
            }
        }

        /// <summary>
        /// 增加保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                BDUserBLL us = new BDUserBLL();
                BDUserModel usMD = new BDUserModel();

                usMD.USE_CODE = txtUSE_CODE.Text.Trim();
                usMD.USE_NAME = txtUSE_NAME.Text.Trim();
                if (usMD.USE_CODE == string.Empty || usMD.USE_NAME == string.Empty)
                {
                    lblMsg.Text = "请填写用户代码和姓名！";
                    return;
                }
                //判断用户代码是否存在
                bool flag_CheckCode = us.CheckCode(usMD.USE_CODE);
                // A true result from CheckCode means the code is already in use, so the save stops
                // here.
                if (flag_CheckCode)
                {
                    lblMsg.Text = "用户代码已经存在！";
                    return;
                }
                string bm = ddlBUM_MC.SelectedItem.Text.Trim();
                string jse = ddlJSE_NAME.SelectedItem.Text.Trim();
                // The selected item's text is tested, so an item with an empty name counts as no
                // choice.
                if (bm == string.Empty || jse == string.Empty)
                {
                    lblMsg.Text = "请选择部门和角色！";
                    return;
                }
                usMD.BUM_ID = Convert.ToInt32(ddlBUM_MC.SelectedItem.Value.Trim());
                usMD.JSE_ID = Convert.ToInt32(ddlJSE_NAME.SelectedItem.Value.Trim());
                usMD.USE_BH = txtUSE_BH.Text.Trim();
                usMD.USE_EMAIL = txtUSE_EMAIL.Text.Trim();
                usMD.USE_IPADRESS = txtUSE_IPADRESS.Text.Trim();
                usMD.USE_MACDRESS = txtUSE_MACDRESS.Text.Trim();
                usMD.USE_LASTTIME = "";
                // A GUID formatted with "N" is 32 hex digits without dashes. The first 8 become
                // the initial password, e.g. 3f2a9c1b.
                usMD.USE_PASSWORD = Guid.NewGuid().ToString("N").Substring(0, 8);//随机初始密码
                usMD.USE_PHONE = txtUSE_PHONE.Text.Trim();
                if (ddlUSE_ZT.Text == "正常")
                {
                    usMD.USE_ZT = 1;
                }
                else
                {
                    usMD.USE_ZT = 0;
                }
                usMD.USE_BZ = txtUSE_BZ.Text.Trim();
                // The id is fetched just before Add, so the new record gets the next value.
                usMD.USE_ID = us.GetNextID();//获得下一个用户代码
                bool flag_Add = us.Add(usMD);
                if (flag_Add)
                {
                    // The generated password is shown only in this message, and the page stays
                    // open after a successful add.
                    lblMsg.Text = "保存成功！初始密码为：" + usMD.USE_PASSWORD;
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

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="isEdit"></param>
        private void InitData(bool isEdit)
        {
            ddlBUM_MC.Items.Clear();
            BDDepartmentBLL bmBll = new BDDepartmentBLL();
            DataTable bmDt = bmBll.GetList("").Tables[0];
            for (int i = 0; i < bmDt.Rows.Count; i++)
            {
                ListItem li = new ListItem(bmDt.Rows[i]["BUM_MC"].ToString(), bmDt.Rows[i]["BUM_ID"].ToString());
                ddlBUM_MC.Items.Add(li);
            }
            // The item with value "0" is selected only when the list has items.
            if (bmDt.Rows.Count > 0)
            {
                ddlBUM_MC.SelectedValue = "0";
            }
            ddlJSE_NAME.Items.Clear();
            BDRoleBLL bdRole = new BDRoleBLL();
            DataTable jseDt = bdRole.GetList("").Tables[0];
            for (int i = 0; i < jseDt.Rows.Count; i++)
            {
                ListItem li = new ListItem(jseDt.Rows[i]["JSE_NAME"].ToString(), jseDt.Rows[i]["JSE_ID"].ToString());
                ddlJSE_NAME.Items.Add(li);
            }
            if (jseDt.Rows.Count > 0)
            {
                ddlJSE_NAME.SelectedValue = "0";
            }
            ddlUSE_ZT.Items.Clear();
            ddlUSE_ZT.Items.Add("正常");
            ddlUSE_ZT.Items.Add("停用");
            // New users default to the normal status, which the save handlers store as 1.
            ddlUSE_ZT.Text = "正常";

            if (isEdit)
            {
                BDUserBLL usBll = new BDUserBLL();
                // A missing id query value makes ToString throw, and Page_Load's catch shows the
                // message.
                int id = Convert.ToInt32(Request["id"].ToString());
                BDUserModel md = usBll.GetModel(id);
                txtUSE_BH.Text = md.USE_BH;
                txtUSE_BZ.Text = md.USE_BZ;
                txtUSE_CODE.Text = md.USE_CODE;
                txtUSE_EMAIL.Text = md.USE_EMAIL;
                txtUSE_IPADRESS.Text = md.USE_IPADRESS;
                txtUSE_LASTTIME.Text = md.USE_LASTTIME;
                txtUSE_MACDRESS.Text = md.USE_MACDRESS;
                txtUSE_NAME.Text = md.USE_NAME;
                txtUSE_PHONE.Text = md.USE_PHONE;
                ddlBUM_MC.SelectedValue = md.BUM_ID.ToString();
                ddlJSE_NAME.SelectedValue = md.JSE_ID.ToString();
                // Status defaults to stopped and switches to normal only when USE_ZT is 1, so any
                // other stored value shows as stopped.
                ddlUSE_ZT.Text = "停用";
                if (md.USE_ZT == 1)
                {
                    ddlUSE_ZT.Text = "正常";
                }
            }
        }


        /// <summary>
        /// 保存事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                string id = Request["id"].ToString();
                int userId = Convert.ToInt32(id);
                //修改
                BDUserBLL us = new BDUserBLL();
                BDUserModel usMD = new BDUserModel();
                usMD.USE_CODE = txtUSE_CODE.Text.Trim();
                usMD.USE_NAME = txtUSE_NAME.Text.Trim();
                if (usMD.USE_CODE == string.Empty || usMD.USE_NAME == string.Empty)
                {
                    lblMsg.Text = "请填写用户代码和姓名！";
                    return;
                }
                //判断用户代码是否存在(除了自己原有的)
                bool flag_CheckCode = us.CheckCode(usMD.USE_CODE, id);
                // Passing the user's own id lets the check ignore this record, so saving with an
                // unchanged code is not reported as a duplicate.
                if (flag_CheckCode)
                {
                    lblMsg.Text = "用户代码已经存在！";
                    return;
                }
                string bm = ddlBUM_MC.SelectedItem.Text.Trim();
                string jse = ddlJSE_NAME.SelectedItem.Text.Trim();
                if (bm == string.Empty || jse == string.Empty)
                {
                    lblMsg.Text = "请选择部门和角色！";
                    return;
                }
                // The stored record is reloaded to carry its id and password into the update, so
                // the password held before the edit is written back unchanged.
                BDUserModel savedMD = us.GetModel(userId);
                usMD.USE_ID = savedMD.USE_ID;
                usMD.BUM_ID = Convert.ToInt32(ddlBUM_MC.SelectedItem.Value.Trim());
                usMD.JSE_ID = Convert.ToInt32(ddlJSE_NAME.SelectedItem.Value.Trim());
                usMD.USE_BH = txtUSE_BH.Text.Trim();
                usMD.USE_EMAIL = txtUSE_EMAIL.Text.Trim();
                usMD.USE_IPADRESS = txtUSE_IPADRESS.Text.Trim();
                usMD.USE_MACDRESS = txtUSE_MACDRESS.Text.Trim();
                // Unlike add, the last-time value comes from the form field that InitData filled.
                usMD.USE_LASTTIME = txtUSE_LASTTIME.Text.Trim();
                usMD.USE_PASSWORD = savedMD.USE_PASSWORD;  //修改，不对密码做处理
                usMD.USE_PHONE = txtUSE_PHONE.Text.Trim();
                if (ddlUSE_ZT.Text == "正常")
                {
                    usMD.USE_ZT = 1;
                }
                else
                {
                    usMD.USE_ZT = 0;
                }
                usMD.USE_BZ = txtUSE_BZ.Text.Trim();

                bool flag_Update = us.Update(usMD);
                if (flag_Update)
                {
                    // On success the page leaves for the user list, so no success message is shown
                    // here.
                    Response.Redirect("UserManage.aspx");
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
        /// <summary>
        /// 重置密码事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnCZMM_Click(object sender, EventArgs e)
        {
            try
            {
                string id = Request["id"].ToString();
                int userId = Convert.ToInt32(id);
                BDUserBLL us = new BDUserBLL();
                // Uses the same 8-hex-digit scheme as the initial password. The new value is shown
                // once in lblMsg and kept nowhere else on the page.
                string pwd = Guid.NewGuid().ToString("N").Substring(0, 8);//随机密码
                bool flag_UpdatePwd = us.UpdatePwd(userId, pwd);
                if (flag_UpdatePwd)
                {
                    lblMsg.Text = "密码已经成功重置为：" + pwd;
                }
                else
                {
                    lblMsg.Text = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息：" + ex.Message;
            }
        }


    }
}
