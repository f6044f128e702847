/*
 * Lets a user maintain the menu table, shown as a tree of up to three levels, through the
 * BDMenuBLL layer. Page_Load binds the tree on the first request. Selecting a node fills the text
 * boxes, keeps the loaded model in ViewState, and enables buttons according to the node's depth
 * and children. Hidden1 carries the selected id across postbacks ("0" before any selection), and
 * Hidden2 carries its parent id. The add, add-child, edit and delete handlers check the name,
 * write through the BLL, clear the form and call TreeBind so the tree shows the stored state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.Common;
using System.Data.OracleClient;

namespace BELVIDEX.RENVETRO.Web.Views.SystemManage
{
    public partial class MenuManage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request, so a message appears only on the request that raised it.
            lblMsg.Text = "";
            try
            {
                BELVIDEX.RENVETRO.BLL.BDMenuBLL Menu_bll = new BDMenuBLL();

                // The path label is rebuilt from the mnu_id query value on every request,
                // postbacks included.
                lblPath.Text = Menu_bll.GetTitlePath(Request["mnu_id"]);
                if (!IsPostBack)
                {
                    // Edit, delete and add-child all act on a selected node, so they start
                    // disabled until TreeView1_SelectedNodeChanged enables them.
                    btnEdit.Enabled = false;
                    btnDel.Enabled = false;
                    btnAddZMenu.Enabled = false;
                    // "0" means nothing is selected yet; it is also the parent id that root menus
                    // carry.
                    Hidden1.Value = "0";

                    //绑定树形菜单
                    TreeBind();
                }

            }
            catch (Exception ex)
            {
                lblMsg.Text = "错误信息:" + ex.Message;
            }
        }

        /// <summary>
        /// 绑定菜单树
        /// </summary>
        private void TreeBind()
        {
            // Clearing first keeps a rebind after add, edit or delete from doubling the nodes.
            tvMenu.Nodes.Clear();
            BELVIDEX.RENVETRO.BLL.BDMenuBLL Menu_bll = new BDMenuBLL();

            // An empty filter asks GetList for every menu row, and the tree is then built by
            // scanning this one table.
            DataTable dt = Menu_bll.GetList("").Tables[0];
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A row whose mnu_fid is "0" or empty is a root. Only three levels are built:
                    // roots, their children and their grandchildren. For example, rows 1 (fid 0),
                    // 2 (fid 1), 3 (fid 2) and 4 (fid 3) give 1 > 2 > 3, and row 4 is not drawn.
                    if (dt.Rows[i]["mnu_fid"].ToString() == "0" || dt.Rows[i]["mnu_fid"].ToString() == "")
                    {
                        //Root node
                        string rootNodeValue = dt.Rows[i]["mnu_id"].ToString();

                        //Create new root node.
                        TreeNode rootNode = new TreeNode(dt.Rows[i]["mnu_mc"].ToString(), rootNodeValue);

                        //Add new node to Nodes collection of TreeView control.
                        tvMenu.Nodes.Add(rootNode);
                        //Create child root nodes.
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            // Parent and id values are compared as text, so they match only when
                            // their string forms are equal.
                            if (dt.Rows[j]["mnu_fid"].ToString() == rootNodeValue)
                            {
                                TreeNode childRootNode = new TreeNode(dt.Rows[j]["mnu_mc"].ToString(), dt.Rows[j]["mnu_id"].ToString());
                                //Add to Child Nodes collection of parent node.
                                rootNode.ChildNodes.Add(childRootNode);
                                //Create child root nodes for one of the Child root node.
                                for (int k = 0; k < dt.Rows.Count; k++)
                                {
                                    // The third and last level; for each child the whole table is
                                    // scanned again, and no deeper scan follows.
                                    if (dt.Rows[k]["mnu_fid"].ToString() == dt.Rows[j]["mnu_id"].ToString())
                                    {
                                        TreeNode grandChildNode = new TreeNode(dt.Rows[k]["mnu_mc"].ToString(), dt.Rows[k]["mnu_id"].ToString());
                                        childRootNode.ChildNodes.Add(grandChildNode);

                                    }

                                }

                            }
                        }
                    }
                }

            }

        }
        /// <summary>
        /// Runs on the postback after a node is clicked. It records the selection in the hidden
        /// fields, loads that menu into the form and sets which buttons may act on it.
        /// </summary>
        protected void TreeView1_SelectedNodeChanged(object sender, EventArgs e)
        {
            Hidden1.Value = tvMenu.SelectedValue;

            // A root node has no parent, so Hidden2 gets "0" for it.
            if (tvMenu.SelectedNode.Parent != null)
                Hidden2.Value = tvMenu.SelectedNode.Parent.Value;
            else
                Hidden2.Value = "0";

            BELVIDEX.RENVETRO.BLL.BDMenuBLL Menu_bll = new BDMenuBLL();

            // The full record is read again through the BLL, because a tree node holds only the
            // name and id.
            BELVIDEX.RENVETRO.Model.BDMenuModel Menu_model = Menu_bll.GetModel(Convert.ToInt32(Hidden1.Value.ToString()));
            // Kept in ViewState so btnEdit_Click can change this same object, which keeps fields
            // the form does not show.
            ViewState["menu"] = Menu_model;
            txtMEN_MC.Text = Menu_model.MNU_MC;
            txtMEN_URL.Text = Menu_model.MNU_URL;
            txtMEN_MS.Text = Menu_model.MNU_MS;
            txtMEN_BZ.Text = Menu_model.MNU_BZ;

            TreeNode parent = tvMenu.SelectedNode.Parent;

            btnDel.Enabled = true;
            btnAddZMenu.Enabled = true;
            btnEdit.Enabled = true;

            if (parent != null)
            {

                TreeNode gParent = parent.Parent;

                // A node with a grandparent is on the third level, the deepest one TreeBind draws,
                // so no child may be added under it.
                if (gParent != null)
                {
                    btnAddZMenu.Enabled = false;
                }
            }
            // Only leaf nodes can be deleted from here; a node with children keeps delete
            // disabled.
            if (tvMenu.SelectedNode.ChildNodes.Count > 0)
            {
                btnDel.Enabled = false;
            }

            // The stored status number selects the radio item with the same value.
            rbtnlMNU_ZT.SelectedValue = Menu_model.MNU_ZT.ToString();
        }
        /// <summary>
        /// Deletes the menu last selected, whose id Hidden1 holds.
        /// </summary>
        protected void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                lblMsg0.Text = "";

                BELVIDEX.RENVETRO.BLL.BDMenuBLL Menu_bll = new BDMenuBLL();
                bool result;
                result = Menu_bll.Delete(Convert.ToInt32(Hidden1.Value.ToString()));
                // On a false result the form and the tree are left as they were.
                if (!result)
                {
                    lblMsg0.Text = "删除失败";
                    return;
                }
                txtMEN_MC.Text = "";
                txtMEN_URL.Text = "";
                txtMEN_MS.Text = "";
                txtMEN_BZ.Text = "";
                //重新绑定
                TreeBind();
                // After the rebind no node is selected, so delete is disabled again.
                btnDel.Enabled = false;
                lblMsg0.Text = "成功删除";
            }
            catch (Exception ex)
            {
                lblMsg0.Text = "错误信息:" + ex.Message;
            }
        }
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                lblMsg0.Text = "";

                BELVIDEX.RENVETRO.BLL.BDMenuBLL Menu_bll = new BDMenuBLL();

                // The model cached when the node was selected is changed in place, so only the
                // fields set below differ from the stored row.
                BELVIDEX.RENVETRO.Model.BDMenuModel Menu_model = (BDMenuModel)ViewState["menu"];
                Menu_model.MNU_MC = txtMEN_MC.Text.Trim();
                Menu_model.MNU_URL = txtMEN_URL.Text.Trim();
                int sameNameCount;
                if (Menu_model.MNU_MC == "")
                {
                    lblMsg0.Text = "名称不能为空！";
                    return;
                }

                // Counts other menus that have this name. Leaving out the menu's own id lets it be
                // saved with its name unchanged. Doubling single quotes keeps a name such as
                // O'Neil (sent as O''Neil) inside its SQL literal.
                sameNameCount = Menu_bll.GetNum(" MNU_ID<> " + Convert.ToInt32(Hidden1.Value)
                   + " AND MNU_MC='" + Menu_model.MNU_MC.Replace("'", "''") + "'");

                if (sameNameCount > 0)
                {
                    lblMsg0.Text = "菜单名称已经存在！";
                    return;
                }
                Menu_model.MNU_BZ = txtMEN_BZ.Text.Trim();
                Menu_model.MNU_MS = txtMEN_MS.Text.Trim();
                // The sort order is set to 0 on every save.
                Menu_model.MNU_SX = 0;
                Menu_model.MNU_ZT = Convert.ToInt32(rbtnlMNU_ZT.SelectedValue);

                bool result;
                result = Menu_bll.Update(Menu_model);
                if (result)
                {
                    lblMsg0.Text = "保存成功！";
                    txtMEN_BZ.Text = "";
                    txtMEN_MC.Text = "";
                    txtMEN_MS.Text = "";
                    txtMEN_URL.Text = "";
                    // After a save the status choice goes back to "1" and the text boxes are
                    // emptied for the next entry.
                    rbtnlMNU_ZT.SelectedValue = "1";
                    //重新绑定
                    TreeBind();

                }
                else
                {
                    lblMsg0.Text = "保存失败！";
                }

            }
            catch (Exception ex)
            {
                lblMsg0.Text = "错误信息:" + ex.Message;
            }
        }
        /// <summary>
        /// Adds a new menu as a child of the selected node.
        /// </summary>
        protected void btnAddZMenu_Click(object sender, EventArgs e)
        {
            try
            {
                lblMsg0.Text = "";
                BELVIDEX.RENVETRO.Model.BDMenuModel Menu_model = new BDMenuModel();
                BELVIDEX.RENVETRO.BLL.BDMenuBLL Menu_bll = new BDMenuBLL();

                Menu_model.MNU_MC = txtMEN_MC.Text.Trim();
                Menu_model.MNU_URL = txtMEN_URL.Text.Trim();
                int sameNameCount;
                if (Menu_model.MNU_MC == "")
                {
                    lblMsg0.Text = "名称不能为空！";
                    return;
                }

                // Unlike an edit, no id is excluded: the name must not exist on any menu.
                sameNameCount = Menu_bll.GetNum("MNU_MC='" + Menu_model.MNU_MC.Replace("'", "''") + "'");

                if (sameNameCount > 0)
                {
                    lblMsg0.Text = "菜单名已经存在！";
                    return;
                }
                Menu_model.MNU_BZ = txtMEN_BZ.Text.Trim();

                // The selected node's id becomes the parent id; while Hidden1 is still "0" the new
                // menu becomes a root.
                Menu_model.MNU_FID =Convert.ToInt32(Hidden1.Value);

                // The new id is taken from GetNextID before Add is called.
                Menu_model.MNU_ID = Menu_bll.GetNextID();
                Menu_model.MNU_MS = txtMEN_MS.Text.Trim();
                Menu_model.MNU_SX = 0;
                Menu_model.MNU_ZT = Convert.ToInt32(rbtnlMNU_ZT.SelectedValue);

                bool result;
                result = Menu_bll.Add(Menu_model);
                if (result)
                {
                    lblMsg0.Text = "保存成功！";
                    txtMEN_BZ.Text = "";
                    txtMEN_MC.Text = "";
                    txtMEN_MS.Text = "";
                    txtMEN_URL.Text = "";
                    rbtnlMNU_ZT.SelectedValue = "1";
                    //重新绑定
                    TreeBind();
                }
                else
                {
                    lblMsg0.Text = "保存失败！";
                }

            }
            catch (Exception ex)
            {
                lblMsg0.Text = "错误信息:" + ex.Message;
            }
        }
        /// <summary>
        /// Adds a new menu on the same level as the selected node.
        /// </summary>
        protected void btnAddMenu_Click(object sender, EventArgs e)
        {
            try
            {
                lblMsg0.Text = "";
                BELVIDEX.RENVETRO.Model.BDMenuModel Menu_model = new BDMenuModel();
                BELVIDEX.RENVETRO.BLL.BDMenuBLL Menu_bll = new BDMenuBLL();

                Menu_model.MNU_MC = txtMEN_MC.Text.Trim();
                Menu_model.MNU_URL = txtMEN_URL.Text.Trim();
                int sameNameCount;
                if (Menu_model.MNU_MC == "")
                {
                    lblMsg0.Text = "名称不能为空！";
                    return;
                }

                sameNameCount = Menu_bll.GetNum("MNU_MC='" + Menu_model.MNU_MC.Replace("'", "''") + "'");

                if (sameNameCount > 0)
                {
                    lblMsg0.Text = "菜单名已经存在！";
                    return;
                }
                Menu_model.MNU_BZ = txtMEN_BZ.Text.Trim();

                // With no selection, or with a root selected, the new menu is a root (parent 0).
                // Otherwise it takes the selected node's parent: selecting node 2 under node 1
                // gives parent 1.
                if (tvMenu.SelectedNode == null || tvMenu.SelectedNode.Parent == null)
                {
                    Menu_model.MNU_FID = 0;
                }
                else
                {
                    Menu_model.MNU_FID = Convert.ToInt32(tvMenu.SelectedNode.Parent.Value);
                }
                Menu_model.MNU_ID = Menu_bll.GetNextID();
                Menu_model.MNU_MS = txtMEN_MS.Text.Trim();
                Menu_model.MNU_SX = 0;
                Menu_model.MNU_ZT = Convert.ToInt32(rbtnlMNU_ZT.SelectedValue);

                bool result;
                result = Menu_bll.Add(Menu_model);
                if (result)
                {
                    lblMsg0.Text = "保存成功！";
                    txtMEN_BZ.Text = "";
                    txtMEN_MC.Text = "";
                    txtMEN_MS.Text = "";
                    txtMEN_URL.Text = "";
                    rbtnlMNU_ZT.SelectedValue = "1";
                    // The rebind below leaves no node selected, so delete is disabled.
                    btnDel.Enabled = false;
                    //重新绑定
                    TreeBind();
                }
                else
                {
                    lblMsg0.Text = "保存失败！";
                }

            }
            catch (Exception ex)
            {
                lblMsg0.Text = "错误信息:" + ex.Message;
            }
        }
       
    }
}
