/*
 * Add and edit form for a role. The action query value decides which button is shown and whether
 * the fields are filled from the stored role. Each click handler checks the name, rejects a
 * duplicate, saves through the role business layer and redirects to the role list on success. An
 * exception from any step is shown in lblMsg rather than thrown further.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using BELVIDEX.RENVETRO.Common;
using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Model;

namespace BELVIDEX.RENVETRO.Web.Views.SystemManage
{
    public class Role : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label lblPath;
        protected System.Web.UI.WebControls.TextBox txtJSE_NAME;
        protected System.Web.UI.WebControls.TextBox txtJSE_MS;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnEdit;
        protected System.Web.UI.WebControls.Label lblMsg;

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.lblMsg.Text = "";
                BDMenuBLL mu = new BDMenuBLL();
                // This runs on every request, postbacks included, so the menu path is always taken
                // from mnu_id.
                this.lblPath.Text = mu.GetTitlePath(Request["mnu_id"]);
                if (!Page.IsPostBack)
                {
                    // The mode is chosen only on the first load. With an action other than add or
                    // update, both buttons stay visible and the fields stay empty.
                    if (Request["action"] == "add")
                    {
                        this.btnEdit.Visible = false;
                        this.InitData(false);
                    }
                    if (Request["action"] == "update")
                    {
                        this.btnAdd.Visible = false;
                        this.InitData(true);
                    }

                    
                }

            }
            catch(Exception ex)
            {
                this.lblMsg.Text = "错误信息："+ex.Message;
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="isEdit">是否是编辑：true表示编辑，false表示添加</param>
        private void InitData(bool isEdit)
        {
            if (isEdit)
            {
                BDRoleBLL bll = new BDRoleBLL();
                // A missing or non-integer id throws here. The catch in Page_Load then shows the
                // message instead of the role's data.
                BDRoleModel model = bll.GetModel(Convert.ToInt32(Request["id"].ToString()));
                this.txtJSE_NAME.Text = model.JSE_NAME;
                this.txtJSE_MS.Text = model.JSE_DESCRIPTION;
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                BDRoleBLL bll = new BDRoleBLL();
                string mc = this.txtJSE_NAME.Text.Trim();//名称
                if (mc == string.Empty)
                {
                    this.ClientScript.RegisterStartupScript(typeof(Page), "aa", "alert('请填写角色名称')", true);
                    return;
                }
                // The duplicate check uses the trimmed name, which is the same text that gets
                // saved.
                bool isExist = bll.CheckMC(mc);//检查名称是否已经存在
                if (isExist == true)
                {
                    this.ClientScript.RegisterStartupScript(typeof(Page), "aa", "alert('角色名称已经存在！')", true);
                    return;
                }
                BDRoleModel model = new BDRoleModel();
                // The key is set here from GetNextID before the insert, rather than left to Add.
                model.JSE_ID = bll.GetNextID();
                model.JSE_NAME = this.txtJSE_NAME.Text.Trim();
                // Add and edit both set the flag to 1, so saving an edit overwrites any other
                // stored flag value.
                model.JSE_FLAG = 1;
                model.JSE_DESCRIPTION = this.txtJSE_MS.Text.Trim();
                bool result = bll.Add(model);
                if (result == true)
                {
                    Response.Redirect("RoleManage.aspx");
                }
                else
                {
                    this.lblMsg.Text = "保存失败";
                }
            }
            catch (System.Exception ex)
            {
                this.lblMsg.Text = "错误信息：" + ex.Message;
            }
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnEdit_Click(object sender, System.EventArgs e)
        {
            try
            {
                BDRoleBLL bll = new BDRoleBLL();
                string mc = this.txtJSE_NAME.Text.Trim();//名称
                if (mc == string.Empty)
                {
                    this.ClientScript.RegisterStartupScript(typeof(Page), "aa", "alert('请填写角色名称')", true);
                    return;
                }
                // The id comes from the query string that opened the page in update mode. A
                // missing id throws, and its message ends up in lblMsg.
                int id = Convert.ToInt32(Request["id"].ToString());
                BDRoleModel model = new BDRoleModel();
                model.JSE_ID = id;
                model.JSE_NAME = this.txtJSE_NAME.Text.Trim();
                model.JSE_FLAG = 1;
                model.JSE_DESCRIPTION = this.txtJSE_MS.Text.Trim();
                
                // Other roles with the same name are counted while this id is excluded, so keeping
                // a role's own name is not a duplicate. Single quotes are doubled for the SQL
                // literal; for example, a'b becomes a''b.
                int count = bll.GetRecordCount(" JSE_ID<>"+id+" AND JSE_NAME='" + model.JSE_NAME.Replace("'", "''")+"'");
                if (count > 0)
                {
                    this.ClientScript.RegisterStartupScript(typeof(Page), "aa", "alert('角色名称已经存在！')", true);
                    return;
                }
                // Only Update's return value decides between the redirect and the failure message.
                bool result = bll.Update(model);
                if (result == true)
                {
                    Response.Redirect("RoleManage.aspx");
                }
                else
                {
                    this.lblMsg.Text = "保存失败";
                }
            }
            catch (System.Exception ex)
            {
                this.lblMsg.Text = "错误信息：" + ex.Message;
            }
        }
    }
}
