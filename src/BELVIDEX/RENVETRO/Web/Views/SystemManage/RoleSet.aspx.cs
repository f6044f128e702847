/*
 * Shows every active menu as an indented tree in a grid and lets the user tick which menus the
 * role given by the "id" query value may use. On the first request InitData loads the role's
 * current menu rows into ViewState, flattens root menus, their children and grandchildren into one
 * table, and binds it. GvData_RowDataBound then numbers each row, colours root rows and ticks
 * menus the role already has. On save, btnSave_Click replaces the role's whole menu set with one
 * delete and one insert per ticked row, then redirects to RoleManage.aspx. Page_Load refreshes the
 * title path from "mnu_id" on every request.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BELVIDEX.RENVETRO.Web.Views.SystemManage
{
    public partial class RoleSet : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
            try
            {
                // Cleared on every request so a message from an earlier postback does not stay on
                // screen, since the label keeps its text in view state.
                lblMsg.Text = "";
                BELVIDEX.RENVETRO.BLL.BDMenuBLL bll = new BELVIDEX.RENVETRO.BLL.BDMenuBLL();
                lblPath.Text = bll.GetTitlePath(Request["mnu_id"]);
                // The grid is bound only once; on postback it is rebuilt from view state, so the
                // boxes the user ticked are read in btnSave_Click instead of being reset by a
                // rebind.
                if (!Page.IsPostBack)
                {
                    InitData();
                }

            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息：" + ex.Message;
            }
        }
        private void InitData()
        {
            BELVIDEX.RENVETRO.BLL.BDMenuBLL bll = new BELVIDEX.RENVETRO.BLL.BDMenuBLL();
            BELVIDEX.RENVETRO.BLL.BDRoleMenuBLL bllrolemenu = new BELVIDEX.RENVETRO.BLL.BDRoleMenuBLL();
            // A missing "id" throws a NullReferenceException and a non-numeric one fails in
            // long.Parse; both end in Page_Load's catch. The table is kept in ViewState because
            // GvData_RowDataBound reads it to tick the role's menus.
            System.Data.DataTable dtjscd = bllrolemenu.GetList(" JSE_ID=" + long.Parse(Request["id"].ToString())).Tables[0];
            ViewState["dtjscd"] = dtjscd;
            //根据菜单状态查询菜单
            System.Data.DataTable dtmenu = bll.GetList("MNU_ZT=1").Tables[0];
            // Clone copies only the columns, so the flattened tree starts empty and gets rows in
            // display order.
            System.Data.DataTable table = dtmenu.Clone();
            // The blank row is added to dtmenu, not to table, so the grid is bound with no rows
            // when no menu is active.
            if (dtmenu == null || dtmenu.Rows.Count < 1)
            {
                dtmenu.Rows.Add(dtmenu.NewRow());
            }
            else
            {
                // Only three levels are placed: each root, then its children, each followed by its
                // own children. Menus deeper than that, or whose parent is not active, never
                // appear. Example: A (fid 0), B (fid A), C (fid B) give rows A, " |--B", "  |--C".
                for (int i = 0; i < dtmenu.Rows.Count; i++)//先填父类节点
                {
                    string fid = dtmenu.Rows[i]["mnu_fid"].ToString();
                    // A DBNull parent id becomes "" through ToString, so it counts as a root just
                    // like "0".
                    if (fid == "0" || fid == "")
                    {
                        table.Rows.Add(dtmenu.Rows[i].ItemArray);
                        string mnuid = dtmenu.Rows[i]["mnu_id"].ToString();
               
                        for (int j = 0; j < dtmenu.Rows.Count; j++)//在填第一层菜单
                        {
                            string fcdid = dtmenu.Rows[j]["mnu_fid"].ToString();
                            if(fcdid==mnuid)
                            {
                                // The prefix is written into dtmenu before ItemArray is copied, so
                                // the copy shows the indented name.
                                dtmenu.Rows[j]["MNU_MC"]=" |--"+dtmenu.Rows[j]["MNU_MC"].ToString();
                                table.Rows.Add(dtmenu.Rows[j].ItemArray);
                                string mnuid1 = dtmenu.Rows[j]["mnu_id"].ToString();
                                for(int m=0;m<dtmenu.Rows.Count;m++)//再填第二层菜单
                                {
                                    string fcdid1 = dtmenu.Rows[m]["mnu_fid"].ToString();
                                    if (fcdid1 == mnuid1)
                                    {
                                        dtmenu.Rows[m]["MNU_MC"] ="  |--"+ dtmenu.Rows[m]["MNU_MC"].ToString();
                                        table.Rows.Add(dtmenu.Rows[m].ItemArray);
                                    }
                                }
                            }
                        }
                    }
                }
                
            }
            gvData.DataSource = table;
            // The keys let the bound and save handlers read each row's menu id and parent id by
            // row index without showing them.
            gvData.DataKeyNames = new string[] { "MNU_ID","MNU_FID" };  
            gvData.Columns[0].Visible = false;
            gvData.DataBind();
        }
        protected void GvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // GridView renders an empty cell as "&nbsp;", so it is stripped first; rows
                    // without a name get no number, type or tick.
                    string mc = e.Row.Cells[2].Text.Trim().Replace("&nbsp;", "");
                    if (string.IsNullOrEmpty(mc))
                    {
                        return;
                    }
                    //显示序号
                    e.Row.Cells[1].Text = (e.Row.RowIndex + 1).ToString();
                    // Uses the same root rule as InitData, so root rows shown in red are the same
                    // rows InitData put at top level.
                    string mnufid = gvData.DataKeys[e.Row.RowIndex]["MNU_FID"].ToString();
                    string mnuid = gvData.DataKeys[e.Row.RowIndex]["MNU_ID"].ToString();
                    //显示菜单类型
                    if (mnufid == "0" || mnufid == "")
                    {
                        e.Row.Cells[3].Text = "父节点";
                        e.Row.Cells[3].ForeColor = System.Drawing.Color.Red;
                        e.Row.Cells[2].ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        e.Row.Cells[3].Text = "子节点";
                    }
               
                        // A linear scan over the role's menus; the box is only ever set to
                        // checked, so a menu missing from the list keeps its default state.
                        bool checkFlag = false;
                        System.Data.DataTable dtjscd = (System.Data.DataTable)ViewState["dtjscd"];
                        for (int i = 0; i < dtjscd.Rows.Count; i++)
                        {
                            if (mnuid == dtjscd.Rows[i]["MNU_ID"].ToString())
                            {
                                checkFlag = true;
                                break;
                            }
                        }
                        //是否对应
                        if (checkFlag == true)
                        {
                            CheckBox chk = (CheckBox)e.Row.Cells[5].FindControl("ckFlag");
                            chk.Checked = checkFlag;
                        } 
                }
            }
            catch (Exception ex)
            {
                // The error only goes to console output, so the page shows nothing and the row
                // stays as far as it got.
                Console.WriteLine(ex.Message.ToString());
            }
        }


        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                lblMsg.Text = "";
                BELVIDEX.RENVETRO.BLL.BDRoleMenuBLL bll = new BELVIDEX.RENVETRO.BLL.BDRoleMenuBLL();
                System.Collections.ArrayList arr = new System.Collections.ArrayList();

                //先判断下有没有角色ID过来
                if (Request["id"] == null || Request["id"].ToString().Trim() == "")
                {
                    lblMsg.Text = "参数丢失";
                    return;
                }
                // Parsing to long and back makes a non-numeric id throw into the catch, so only a
                // number goes into the statements.
                string jse_id = long.Parse(Request["id"].ToString()).ToString();//角色编号

                // Each insert takes the next id and increments it; if GetNextID gives 57 and three
                // boxes are ticked, the rows get 57, 58 and 59.
                int jsd_id = bll.GetNextID();
                //先删除该角色下的权限
                string sql = "DELETE tb_sys_role_menu WHERE jse_id=" + jse_id;
                arr.Add(sql);
                for (int i = 0; i < this.gvData.Rows.Count; i++)
                {
                    // Cell 5 holds the "ckFlag" box; its state comes from the posted form, which
                    // relies on the grid not being rebound on postback.
                    CheckBox chk = (CheckBox)gvData.Rows[i].Cells[5].FindControl("ckFlag");
                    if (chk.Checked == true)
                    {
                        string mnu_id = gvData.DataKeys[gvData.Rows[i].RowIndex]["MNU_ID"].ToString();
                        sql = "insert into tb_sys_role_menu(JSD_ID,mnu_id,jse_id) values(" + jsd_id.ToString() + "," + mnu_id + "," + jse_id + ")";
                        arr.Add(sql);
                        jsd_id++;
                    }
                }
               
                bll.ExecuteSqlTran(arr);

                lblMsg.Text = "更新成功";
                Response.Redirect("RoleManage.aspx");
              
            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息：" + ex.Message.ToString();
            }
        }
    }
}
