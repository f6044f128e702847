/*
 * Lets the signed-in user change their own password, and shows the user's name on the page. The
 * edit button is disabled when there is no current user. btnEdit_Click checks that all three
 * fields are filled, that both new entries match, and that CheckUserAndPwd accepts the old
 * password. It stops at the first failed check with a message, and only then calls UpdatePwd.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Model;

namespace BELVIDEX.RENVETRO.Web.Views.SystemManage
{
    /// <summary>
    /// 个人设定
    /// </summary>
    public partial class EditPwd : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                //全局控件
                lblMsg.Text = "";
                // The ?. operator keeps a missing current user from throwing at this point.
                lbUserName.Text = Server.UrlDecode(Globals.CurrentUserInfo?.USE_NAME);
                
                if (!IsPostBack)
                {
                    //页面路径
                    BDMenuBLL bll = new BDMenuBLL();
                    lblPath.Text = bll.GetTitlePath(Request["mnu_id"]);
                    
                }
                // This check runs on every request, so the button stays disabled on postbacks for
                // as long as there is no current user.
                if (Globals.CurrentUserInfo==null)
                {
                    btnEdit.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息：" + ex.Message;
            }
        }
       
        /// <summary>
        /// 修改密码
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                string old_pwd = this.txtUSE_PASSWORD.Text.Trim();
                string new_pwd = this.txtNEWPWD.Text.Trim();
                string new_pwd2 = this.txtNEWPWD2.Text.Trim();
                // Values are trimmed first, so a field holding only spaces counts as empty.
                if (old_pwd == string.Empty || new_pwd == string.Empty || new_pwd2 == string.Empty)
                {
                    ClientScript.RegisterStartupScript(typeof(Page), "aa", "alert('请填全部信息')", true);

                    return;
                }
                if (new_pwd != new_pwd2)
                {
                    lblMsg.Text = "两次输入的密码不相同！";
                    return;
                }
                string usercode = Globals.CurrentUserInfo.USE_CODE;
                BELVIDEX.RENVETRO.BLL.BDUserBLL userBll = new BDUserBLL();
                int matchCount = userBll.CheckUserAndPwd(usercode, old_pwd);
                // A result below 1 means the user code and old password matched no record, and the
                // update is not attempted.
                if (matchCount < 1)
                {
                    lblMsg.Text = "原密码错误！";
                    return;
                }
                string useridstr = Globals.CurrentUserInfo.USE_ID.ToString();
                int userid = Convert.ToInt32(useridstr);
                bool result= userBll.UpdatePwd(userid , new_pwd);
                // UpdatePwd reports its outcome as a bool, and either result is shown in lblMsg
                // rather than thrown.
                if (result)
                {
                    lblMsg.Text = "保存成功！";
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
    }
}
