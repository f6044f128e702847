/*
 * Backs the department add/edit form. On first load the action query value picks the mode: "add"
 * hides the edit button, and "update" hides the add button and fills the text boxes from the
 * record named by id. Each button checks the name, rejects a name already in use, saves through
 * BDDepartmentBLL and returns to DeptManage.aspx. Any exception is shown in lblMsg instead of
 * being thrown.
 */
using System;
using System.Web.UI;
using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Model;

namespace BELVIDEX.RENVETRO.Web.Views.SystemManage
{
    /// <summary>
    /// 部门信息
    /// </summary>
    public partial class Dept : System.Web.UI.Page
    {
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Cleared on every request so a message from an earlier postback does not linger.
                this.lblMsg.Text = "";
                BDMenuBLL mu = new BDMenuBLL();
                // The breadcrumb is rebuilt from the mnu_id query value on postbacks too.
                this.lblPath.Text = mu.GetTitlePath(Request["mnu_id"]);
                if (!Page.IsPostBack)
                {
                    // With neither action, both buttons stay visible and the boxes stay empty.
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
            catch (Exception ex)
            {
                this.lblMsg.Text = "错误信息：" + ex.Message;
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
                BDDepartmentBLL bll = new BDDepartmentBLL();
                // A missing id makes Request["id"].ToString() throw, and a non-numeric one makes
                // Convert.ToInt32 throw; both end in Page_Load's catch as an error message.
                BDDepartmentModel model = bll.GetModel(Convert.ToInt32(Request["id"].ToString()));
                this.txtBUM_MC.Text = model.BUM_MC;
                this.txtBUM_BH.Text = model.BUM_BH;
                this.txtBUM_FZR.Text = model.BUM_FZR;
                this.txtBUM_DH.Text = model.BUM_DH;
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                BDDepartmentBLL bll = new BDDepartmentBLL();
                string mc = this.txtBUM_MC.Text.Trim();//名称
                if (mc == string.Empty)
                {
                    this.lblMsg.Text = "请填写部门名称！";
                    return;
                }
                // CheckMC returning true means the name is taken, which stops the save before any
                // id is drawn.
                if (bll.CheckMC(mc))//检查名称是否已经存在
                {
                    this.lblMsg.Text = "部门名称已经存在！";
                    return;
                }
                BDDepartmentModel model = new BDDepartmentModel();
                // The new id comes from GetNextID and is set on the model before Add is called.
                model.BUM_ID = bll.GetNextID();
                model.BUM_MC = mc;
                model.BUM_BH = this.txtBUM_BH.Text.Trim();
                model.BUM_FZR = this.txtBUM_FZR.Text.Trim();
                model.BUM_DH = this.txtBUM_DH.Text.Trim();
                if (bll.Add(model))
                {
                    // The redirect happens only when Add reports success; otherwise the form keeps
                    // its input and shows a failure message.
                    Response.Redirect("DeptManage.aspx");
                }
                else
                {
                    this.lblMsg.Text = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                this.lblMsg.Text = "错误信息：" + ex.Message;
            }
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                BDDepartmentBLL bll = new BDDepartmentBLL();
                string mc = this.txtBUM_MC.Text.Trim();//名称
                if (mc == string.Empty)
                {
                    this.lblMsg.Text = "请填写部门名称！";
                    return;
                }
                // The id is read again from the query string because the postback keeps the page
                // URL; the two-argument CheckMC lets the department keep its own name.
                int id = Convert.ToInt32(Request["id"].ToString());
                if (bll.CheckMC(mc, id))//检查名称是否已被其他部门使用
                {
                    this.lblMsg.Text = "部门名称已经存在！";
                    return;
                }
                BDDepartmentModel model = new BDDepartmentModel();
                model.BUM_ID = id;
                model.BUM_MC = mc;
                model.BUM_BH = this.txtBUM_BH.Text.Trim();
                model.BUM_FZR = this.txtBUM_FZR.Text.Trim();
                model.BUM_DH = this.txtBUM_DH.Text.Trim();
                // Update writes all four fields from the trimmed boxes, so a cleared box saves an
                // empty string.
                if (bll.Update(model))
                {
                    Response.Redirect("DeptManage.aspx");
                }
                else
                {
                    this.lblMsg.Text = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                this.lblMsg.Text = "错误信息：" + ex.Message;
            }
        }
    }
}
