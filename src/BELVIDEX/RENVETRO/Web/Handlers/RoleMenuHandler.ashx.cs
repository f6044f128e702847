/*
 * Serves the current user's menu entries as a JSON array for a tree control. The `op` query value
 * picks the action, and only "getusermenu" produces output. Each menu row returned for the user's
 * role and a parent id becomes one node that is marked closed. Any other `op` sends an empty body
 * that is still labelled as JSON.
 */
namespace BELVIDEX.RENVETRO.Web.Handlers
{
    using BELVIDEX.RENVETRO.BLL;
    using BELVIDEX.RENVETRO.Model;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class RoleMenuHandler : Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            string result = string.Empty;
            string op = Request.QueryString["op"];
            switch (op)
            {
                #region case getusermenu
                case "getusermenu":
                    {
                        // A missing or empty id means 0. A non-numeric id makes int.Parse throw,
                        // and nothing in this method catches it.
                        string id = Request.QueryString["id"];
                        if (string.IsNullOrEmpty(id))
                        {
                            id = "0";
                        }
                        BDMenuBLL bll = new BDMenuBLL();
                        DataTable dtMenu = bll.GetMenu(Globals.CurrentUserInfo.JSE_ID, int.Parse(id));
                        StringBuilder sb = new StringBuilder("[");
                        // Doubled braces are literal braces in AppendFormat. For example, mnu_id
                        // 5, mnu_mc "Wells", mnu_fid 0 and mnu_url "a.aspx" give {"id": "5",
                        // "text": "Wells","pid": "0", "state": "closed","attributes":{"url":
                        // "a.aspx"}}, and each item ends with a comma.
                        string itemFormat = @"{{""id"": ""{0}"", ""text"": ""{1}"",""pid"": ""{2}"",   ""state"": ""{3}"",""attributes"":{{""url"": ""{4}""}}}},";
                        if ((dtMenu != null) && (dtMenu.Rows.Count > 0))
                        {
                            foreach (DataRow row in dtMenu.AsEnumerable())
                            {
                                sb.AppendFormat(itemFormat, new object[] { row["mnu_id"], row["mnu_mc"], row["mnu_fid"], "closed", row["mnu_url"] });
                            }
                        }
                        // Only appended items make the builder longer than the opening "[", so
                        // this drops the last item's trailing comma. With no rows the result is
                        // "[]".
                        if (sb.Length > 1)
                        {
                            sb = sb.Remove(sb.Length - 1, 1);
                        }
                        sb.Append("]");
                        result = sb.ToString();
                        break;
                    }
                #endregion
            }
            Response.ContentType = "text/json";
            Response.Write(result);
        }
    }
}
