/*
 * Keeps the signed-in user's model in session state. On the first read in a session, the model is
 * loaded from the user business layer by the authenticated identity name and stored back through
 * the property setter. SessionName holds the session key strings, so the getter and setter use the
 * same key.
 */
using System.Security.Principal;
using System.Web;
using System.Web.Routing;
using System.Web.Security;
using System.Web.SessionState;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.BLL;

namespace BELVIDEX.RENVETRO.Web
{
    public class Globals
    {
        //获取当前用户信息
        public static BDUserModel CurrentUserInfo
        {
            get
            {
                if (HttpContext.Current == null)
                    return null;
                BDUserModel _user = (BDUserModel)HttpContext.Current.Session[SessionName.CurrentUserInfo];
                if (_user != null)
                    return _user;
                // A session miss triggers a lookup only for an authenticated request. The result
                // is stored even when it is null, so a user that is not found is looked up again
                // on the next read.
                if (HttpContext.Current.User.Identity.IsAuthenticated)
                {
                    BDUserBLL bduser = new BDUserBLL();
                    _user = bduser.GetModel(HttpContext.Current.User.Identity.Name);
                    
                    CurrentUserInfo = _user;
                    return _user;
                }
                else
                    return null;
            }
            set
            {
                if (HttpContext.Current == null)
                    return;
                HttpContext.Current.Session[SessionName.CurrentUserInfo] = value;
            }
        }

       
    }

    public class SessionName
    {
        public const string CurrentUserInfo = "CurrentUserInfo";

        /// <summary>
        /// 当前登录用户的部门信息
        /// </summary>
        public const string CurrUserBumen = "CurrUserBumen";
        
    }
}
