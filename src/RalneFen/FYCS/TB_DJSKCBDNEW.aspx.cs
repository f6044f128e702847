/*
 * Runs an ASP.NET page that edits one cost record per JH value. A paged, searchable list box of
 * Skgysjb rows puts the chosen ID into hidId, and InitData uses that same ID to load both the
 * TB_DJSKCB record and the Skgysjb record into the form. Save writes the form back, updating when
 * a row with the same JH exists and adding otherwise. Drop-down handlers look up prices in the
 * TB_QDJ and TB_SKJS tables and recompute the income fields. brn_DB_Click copies the main inputs
 * into a parallel set of fields ending in DB and rolls them up into cost totals and a margin.
 * hidId is the state carried across postbacks, and the drop-downs must hold items before InitData
 * can select anything by text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using Wuqi.Webdiyer;

using System.Data.OleDb;

using System.Data.OracleClient;


using System.Data.SqlClient;

using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.Common;

namespace RalneFen.FYCS
{
    public partial class TB_DJSKCBDNEW : System.Web.UI.Page
    {
        /// <summary>
        /// Event handlers run after Page_Load, so clearing lblMsg at the end of every request still
        /// lets a message set by Save or another handler reach the response.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The pager, the lists and the default date are set up only on the first request; on
            // postbacks the controls keep their items and values through view state.
            if (!IsPostBack)
            {
                this.AspNetPager1.Visible = true;

                //显示位置
                lblPatd.Text = "费用预算 >> 单井射孔成本";

                //加载井号列表
                BindJH();

                //初始化数据
                InitData();

                // InitData above does work only when hidId already holds an ID; these calls then
                // fill each drop-down with its lookup table, mostly as a pair of main and DB-panel
                // lists sharing one DataTable.
                BindQX();
                BindDX();
                BindCLLTF();
                BindSGFS();

                BindZYLQX();
                BindJSLX();

                // The date text uses the yyyy-MM-dd pattern, for example 2024-03-07; Save turns it
                // back into a DateTime with Convert.ToDateTime.
                this.txtSJRQ.Text = DateTime.Now.Date.ToString("yyyy-MM-dd");
            }
            //清除提示信息
            lblMsg.Text = "";
        }

        /// <summary>
        /// Selecting an entry in the list box makes its value the current record ID and reloads the
        /// whole form from the database for that ID.
        /// </summary>
        protected void lbxJH_SelectedIndexChanged(object sender, EventArgs e)
        {
            string newValue = this.lbxJH.SelectedValue;
            string newText = this.lbxJH.SelectedItem.Text;

            // The date box is reset to today before InitData runs, and InitData then overwrites it
            // with the stored SJRQ when the record has one.
            this.txtSJRQ.Text = DateTime.Now.Date.ToString("yyyy-MM-dd");

            // hidId carries the selected ID across postbacks; InitData reads it on later requests,
            // and it ends up in txtID, from which Save takes model.ID.
            hidId.Value = lbxJH.SelectedValue.ToString();
            InitData();
            lblMsg.Text = "";
        }

        /// <summary>
        /// Rebinds the list box with no filter at the pager's new current page.
        /// </summary>
        protected virtual void AspNetPager1_PageChanged(object sender, System.EventArgs e)
        {
            BindJH();
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Save();
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // The search always restarts at page 1, so a filter that matches fewer rows than the
            // old page offset still shows results.
            this.AspNetPager1.CurrentPageIndex = 1;
            //判断非空
            if (!string.IsNullOrEmpty(txtName.Text.Trim()))
            {
                // A search for 12 builds JH like'%12%' and matches any JH containing 12; doubling
                // single quotes keeps a term with an apostrophe inside the SQL string literal.
                string strWhere = "JH like'%" + txtName.Text.Trim().Replace("'", "''") + "%'";
                PageInfo pageInfo = new PageInfo();
                pageInfo.PageSize = this.AspNetPager1.PageSize;
                pageInfo.PageIndex = this.AspNetPager1.CurrentPageIndex;

                SkgysjbBLL bll = new SkgysjbBLL();
                System.Data.DataTable dt = bll.GetListByPage(strWhere, pageInfo.PageIndex, pageInfo.PageSize).Tables[0];
                this.lbxJH.DataSource = dt;
                this.lbxJH.DataBind();
                // The record count uses the same filter as the page query, so the pager's page
                // total matches the filtered list.
                pageInfo.RecordCount = bll.GetRecordCount(strWhere);
                this.AspNetPager1.RecordCount = pageInfo.RecordCount;
            }
            else
            {
                // With an empty search box, this branch does the same work as BindJH but forces
                // page 1.
                PageInfo pageInfo = new PageInfo();
                pageInfo.PageSize = this.AspNetPager1.PageSize;
                pageInfo.PageIndex = this.AspNetPager1.CurrentPageIndex;

                SkgysjbBLL bll = new SkgysjbBLL();
                System.Data.DataTable dt = bll.GetListByPage("", pageInfo.PageIndex, pageInfo.PageSize).Tables[0];
                this.lbxJH.DataSource = dt;
                this.lbxJH.DataBind();
                pageInfo.RecordCount = bll.GetRecordCount("");
                this.AspNetPager1.RecordCount = pageInfo.RecordCount;
            }
        }

        /// <summary>
        /// Builds the item name in txtXM from the text of the selected DX item plus the selected QX
        /// value and txt_FHLX. The name piece is taken after the second slash and then from inside
        /// the parentheses.
        /// </summary>
        protected void ddlstDX_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selectedValue = this.ddlst_DX.SelectedValue.Trim();
            // The leading empty item has an empty value; returning here keeps int.Parse from
            // running on it.
            if (string.IsNullOrEmpty(selectedValue)) return;
            TB_SKJSBLL skjsBll = new TB_SKJSBLL();
            TB_SKJSInfo skjsModel = skjsBll.GetModel(int.Parse(selectedValue));
            string SK_XM_XL = skjsModel.SK_XM_XL.Trim();
            string selectText = this.ddlst_DX.SelectedItem.Text;

            SK_XM_XL = SK_XM_XL.Substring(0, 2); //取头两个字屏蔽掉尾巴的"*0°"

            //获取完井方式，将括号里的内容删除
            int start = selectText.IndexOf("(");
            int end = selectText.IndexOf(")");
            if (start > 0 && end > 0)
            {
                selectText = selectText.Substring(start + 1, end - start - 1);
            }
            else
            {
                selectText = "普通";
            }

            //获取枪密，将斜杆/前面的删除
            string txtGM;
            txtGM = this.ddlst_DX.SelectedItem.Text;
            // Example: for A/B/C(D), the first cut gives B/C(D), the second gives C(D), and the
            // parenthesis step gives D. With one slash the text after it stays as is, and with no
            // slash the piece is empty.
            int index = txtGM.IndexOf("/");
            if (index >= 0)
            {
                txtGM = txtGM.Substring(index + 1);
                index = txtGM.IndexOf("/");
                if (index >= 0)
                {
                    txtGM = txtGM.Substring(index + 1);
                    start = txtGM.IndexOf("(");
                    end = txtGM.IndexOf(")");
                    if ((start >= 0) && (end >= 0))
                    {
                        txtGM = txtGM.Substring(start + 1, end - start - 1);
                    }
                }
            }
            else
            {
                txtGM = "";
            }

            //射孔项目名称
            this.txtXM.Text = txtGM + this.ddlst_QX.Text + this.txt_FHLX.Text;
        }
        /// <summary>
        /// Fills the two unit-price boxes from the first TB_QDJ row that matches the selected DX,
        /// QX and ZYLQX texts. When no row matches, both boxes are cleared rather than left with
        /// old prices.
        /// </summary>
        protected void ddlst_ZYLQX_SelectedIndexChanged(object sender, EventArgs e)
        {
            //射孔单价
            string dx = this.ddlst_DX.SelectedItem.Text.Trim();
            string qx = this.ddlst_QX.SelectedItem.Text.Trim();
            string zylqx = this.ddlst_ZYLQX.SelectedItem.Text.Trim();
            string ddj = string.Empty;
            string qdj = string.Empty;
            System.Data.DataTable dataTable = new TB_QDJBLL().GetList(" DX = '" + dx.Replace("'", "''") + "' AND QX = '" + qx.Replace("'", "''") + "' AND ZYLQX='" + zylqx.Replace("'", "''") + "'").Tables[0];
            if (dataTable.Rows.Count > 0)
            {
                ddj = dataTable.Rows[0]["DDJ"].ToString();
                qdj = dataTable.Rows[0]["QDJ"].ToString();
            }
            this.txtDDJ.Text = ddj;
            this.txtQDJ.Text = qdj;
        }

        public void BindZYLQX()
        {
            // Binds the full TB_QDJ table to both ZYLQX lists; ddlst_QX_SelectedIndexChanged later
            // narrows the main list to one QX.
            TB_QDJBLL tb_qdjBLL = new TB_QDJBLL();
            System.Data.DataTable dataTable = tb_qdjBLL.GetList("").Tables[0];
            // DataBind keeps this leading empty item only when the list is set to append
            // data-bound items; otherwise binding replaces it.
            this.ddlst_ZYLQX.Items.Add("");
            this.ddlst_ZYLQX.DataSource = dataTable;
            this.ddlst_ZYLQX.DataBind();
            this.DropDownList2.DataSource = dataTable;
            this.DropDownList2.DataBind();
        }
        /// <summary>
        /// Clears the ZYLQX list and refills it with only the TB_QDJ rows for the chosen QX text,
        /// so ZYLQX picks stay consistent with QX.
        /// </summary>
        protected void ddlst_QX_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ddlst_ZYLQX.Items.Clear();
            TB_QDJBLL qdj = new TB_QDJBLL();
            System.Data.DataTable dataSource = qdj.GetList(" QX = '" + this.ddlst_QX.SelectedItem.Text.Trim().Replace("'", "''") + "'").Tables[0];
            this.ddlst_ZYLQX.Items.Add("");
            this.ddlst_ZYLQX.DataSource = dataSource;
            this.ddlst_ZYLQX.DataBind();
        }
        /// <summary>
        /// This handler does for the DB-panel lists what ddlst_QX_SelectedIndexChanged does for the
        /// main lists: DropDownList1 filters the ZYLQX entries shown in DropDownList2.
        /// </summary>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DropDownList2.Items.Clear();
            TB_QDJBLL qdj = new TB_QDJBLL();
            System.Data.DataTable dataSource = qdj.GetList(" QX = '" + this.DropDownList1.SelectedItem.Text.Trim().Replace("'", "''") + "'").Tables[0];
            this.DropDownList2.Items.Add("");
            this.DropDownList2.DataSource = dataSource;
            this.DropDownList2.DataBind();
        }
        /// <summary>
        /// Fills the DB-panel unit prices from TB_QDJ using the three DB-panel lists, then sets
        /// txtDJSRDB to SKHD × JG + CLLTF. JG comes from TB_SKJS, matched on the QX text as SK_FS,
        /// the DX text as SK_XM, txt_LX as SK_XM_XL and the DropDownList4 text as SK_XM_MX.
        /// </summary>
        protected void DropDownList4_SelectedIndexChanged(object sender, EventArgs e)
        {
            string dx = this.DropDownList3.SelectedItem.Text.Trim();
            string qx = this.DropDownList1.SelectedItem.Text.Trim();
            string zylqx = this.DropDownList2.SelectedItem.Text.Trim();
            string ddj = string.Empty;
            string qdj = string.Empty;
            System.Data.DataTable dataTable = new TB_QDJBLL().GetList(" DX = '" + dx.Replace("'", "''") + "' AND QX = '" + qx.Replace("'", "''") + "' AND ZYLQX='" + zylqx.Replace("'", "''") + "'").Tables[0];
            if (dataTable.Rows.Count > 0)
            {
                ddj = dataTable.Rows[0]["DDJ"].ToString();
                qdj = dataTable.Rows[0]["QDJ"].ToString();
            }
            this.txtDDJDB.Text = ddj;
            this.txtQDJDB.Text = qdj;
            //获取工艺参数
            string txtsklx = this.txt_LX.Text.Trim();
            string sgfs = this.DropDownList4.SelectedItem.Text.Trim();
            string jg = string.Empty;
            TB_SKJSBLL skjsBll = new TB_SKJSBLL();
            System.Data.DataTable dataSKJS = skjsBll.GetList(" SK_FS ='" + qx.Replace("'", "''") + "' AND SK_XM='" + dx.Replace("'", "''") + "' AND SK_XM_XL ='" + txtsklx.Replace("'", "''") + "' AND SK_XM_MX='" + sgfs.Replace("'", "''") + "'").Tables[0];
            if (dataSKJS.Rows.Count > 0)
            {
                jg = dataSKJS.Rows[0]["JG"].ToString();
            }
            // With no matching TB_SKJS row, jg stays empty and txtDJSRDB keeps its previous value.
            // Example: SKHD 10, JG 150 and CLLTF 4200 give 10 × 150 + 4200 = 5700.
            if (!string.IsNullOrEmpty(jg))
            {
                double dbSkhd = string.IsNullOrEmpty(this.txt_SKHD.Text.Trim()) ? 0 : System.Convert.ToDouble(this.txt_SKHD.Text.Trim());
                double dbJg = System.Convert.ToDouble(jg);
                double dbClltf = string.IsNullOrEmpty(this.ddlst_CLLTF.SelectedValue.Trim()) ? 0 : System.Convert.ToDouble(this.ddlst_CLLTF.SelectedValue.Trim());
                this.txtDJSRDB.Text = (dbSkhd * dbJg + dbClltf).ToString();
            }

        }
        /// <summary>
        /// Recomputes the main income txtDJSR from the TB_SKJS price JG for the chosen QX, DX,
        /// txt_LX and construction method. It is called again by ddlst_CLLTF_SelectedIndexChanged.
        /// </summary>
        protected void ddlst_SGFS_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strqx = this.ddlst_QX.SelectedItem.Text.Trim();
            string strlx = this.txt_LX.Text.Trim();
            string strdx = ddlst_DX.SelectedItem.Text.Trim();
            string strsgfs = this.ddlst_SGFS.SelectedItem.Text.Trim();
            string SK_CB = string.Empty;

            TB_SKJSBLL skjsBll = new TB_SKJSBLL();
            System.Data.DataTable dataSource = skjsBll.GetList(" SK_FS ='" + strqx.Replace("'", "''") + "' AND SK_XM='" + strdx.Replace("'", "''") + "' AND SK_XM_XL ='" + strlx.Replace("'", "''") + "' AND SK_XM_MX='" + strsgfs.Replace("'", "''") + "'").Tables[0];
            if (dataSource.Rows.Count > 0)
            {
                SK_CB = dataSource.Rows[0]["JG"].ToString();
            }
            // When no TB_SKJS row matches, txtDJSR is left untouched.
            if (!string.IsNullOrEmpty(SK_CB))
            {
                double iSkje_SKHD = string.IsNullOrEmpty(this.txt_SKHD.Text.Trim()) ? 0 : System.Convert.ToDouble(this.txt_SKHD.Text.Trim());
                double iSkje_SKCB = System.Convert.ToDouble(SK_CB);
                // The product is written first and then read back and increased by CLLTF. Example:
                // SKHD 12.5 and JG 200 give 2500; with CLLTF 4200 the box ends at 6700.
                this.txtDJSR.Text = (iSkje_SKHD * iSkje_SKCB).ToString();
                if (!string.IsNullOrEmpty(this.ddlst_CLLTF.SelectedValue.Trim()))
                {
                    double iSkje_CLLTF = System.Convert.ToDouble(this.ddlst_CLLTF.SelectedValue.Trim());
                    double iSkje_DJSR = 0;
                    if (!string.IsNullOrEmpty(this.txtDJSR.Text.Trim()))
                    {
                        iSkje_DJSR = System.Convert.ToDouble(this.txtDJSR.Text.Trim());
                        this.txtDJSR.Text = (iSkje_CLLTF + iSkje_DJSR).ToString();
                    }
                }
                else
                {
                    // With no CLLTF selected, the added fee is 0 and txtDJSR keeps the plain SKHD
                    // × JG product.
                    double iSkje_CLLTF = 0;
                    double iSkje_DJSR = 0;
                    if (!string.IsNullOrEmpty(this.txtDJSR.Text.Trim()))
                    {
                        iSkje_DJSR = System.Convert.ToDouble(this.txtDJSR.Text.Trim());
                        this.txtDJSR.Text = (iSkje_CLLTF + iSkje_DJSR).ToString();
                    }
                }
                
            }
        }
        /// <summary>
        /// Repeats the DropDownList4 handler so that changing the DB-panel DX list refreshes the DB
        /// unit prices and txtDJSRDB the same way.
        /// </summary>
        protected void DropDownList3_SelectedIndexChanged1(object sender, EventArgs e)
        {
            string dx = this.DropDownList3.SelectedItem.Text.Trim();
            string qx = this.DropDownList1.SelectedItem.Text.Trim();
            string zylqx = this.DropDownList2.SelectedItem.Text.Trim();
            string ddj = string.Empty;
            string qdj = string.Empty;
            System.Data.DataTable dataTable = new TB_QDJBLL().GetList(" DX = '" + dx.Replace("'", "''") + "' AND QX = '" + qx.Replace("'", "''") + "' AND ZYLQX='" + zylqx.Replace("'", "''") + "'").Tables[0];
            if (dataTable.Rows.Count > 0)
            {
                ddj = dataTable.Rows[0]["DDJ"].ToString();
                qdj = dataTable.Rows[0]["QDJ"].ToString();
            }
            this.txtDDJDB.Text = ddj;
            this.txtQDJDB.Text = qdj;
            //获取工艺参数
            string txtsklx = this.txt_LX.Text.Trim();
            string sgfs = this.DropDownList4.SelectedItem.Text.Trim();
            string jg = string.Empty;
            TB_SKJSBLL skjsBll = new TB_SKJSBLL();
            System.Data.DataTable dataSKJS = skjsBll.GetList(" SK_FS ='" + qx.Replace("'", "''") + "' AND SK_XM='" + dx.Replace("'", "''") + "' AND SK_XM_XL ='" + txtsklx.Replace("'", "''") + "' AND SK_XM_MX='" + sgfs.Replace("'", "''") + "'").Tables[0];
            if (dataSKJS.Rows.Count > 0)
            {
                jg = dataSKJS.Rows[0]["JG"].ToString();
            }
            if (!string.IsNullOrEmpty(jg))
            {
                double dbSkhd = string.IsNullOrEmpty(this.txt_SKHD.Text.Trim()) ? 0 : System.Convert.ToDouble(this.txt_SKHD.Text.Trim());
                double dbJg = System.Convert.ToDouble(jg);
                double dbClltf = string.IsNullOrEmpty(this.ddlst_CLLTF.SelectedValue.Trim()) ? 0 : System.Convert.ToDouble(this.ddlst_CLLTF.SelectedValue.Trim());
                this.txtDJSRDB.Text = (dbSkhd * dbJg + dbClltf).ToString();
            }
        }

        /// <summary>
        /// Each change recomputes txtDJSR as SKHD × JG plus the newly selected CLLTF, as a change of
        /// the construction method does, so changing the selection twice adds the fee once.
        /// </summary>
        protected void ddlst_CLLTF_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddlst_SGFS_SelectedIndexChanged(sender, e);
      }
        protected void brn_DB_Click(object sender, EventArgs e)
        {
            //大包单价页面的数据互转
            this.txtDSDB.Text = this.txtDS.Text.Trim();
            double ds = 0;
            double ddj = 0;

            if (!string.IsNullOrEmpty(this.txtDSDB.Text.Trim()))
            {
                ds = System.Convert.ToDouble(this.txtDSDB.Text.Trim());
            }
            if (!string.IsNullOrEmpty(this.txtDDJDB.Text.Trim()))
            {
                ddj = System.Convert.ToDouble(this.txtDDJDB.Text.Trim());
            }
            // txtDDJDB is filled by the DB-panel list handlers. Example: 2 units at 350 give 700
            // in both the amount box and the set-amount box.
            this.txtDJEDB.Text = (ds * ddj).ToString();
            this.txtDJESJDB.Text = (ds * ddj).ToString();

            // The first product uses txtQDJDB from the TB_QDJ lookup, while the second pair copies
            // txtQC2 and txtQDJ2 from the main panel.
            this.txtQCDB.Text = this.txtQC.Text.Trim();

            double qc = 0;
            double qdj = 0;

            if (!string.IsNullOrEmpty(this.txtQCDB.Text.Trim()))
            {
                qc = System.Convert.ToDouble(this.txtQCDB.Text.Trim());
            }
            if (!string.IsNullOrEmpty(this.txtQDJDB.Text.Trim()))
            {
                qdj = System.Convert.ToDouble(this.txtQDJDB.Text.Trim());
            }

            this.txtQC2DB.Text = this.txtQC2.Text.Trim();
            this.txtQDJ2DB.Text = this.txtQDJ2.Text.Trim();
            double qc2 = 0;
            double qdj2 = 0;
            if (!string.IsNullOrEmpty(this.txtQC2DB.Text.Trim()))
            {
                qc2 = System.Convert.ToDouble(this.txtQC2DB.Text.Trim());
            }
            if (!string.IsNullOrEmpty(this.txtQDJ2DB.Text.Trim()))
            {
                qdj2 = System.Convert.ToDouble(this.txtQDJ2DB.Text.Trim());
            }

            // Example: QC 10 × QDJ 80 plus QC2 5 × QDJ2 60 gives 800 + 300 = 1100.
            this.txtQJEDB.Text = (qc * qdj
                + qc2 * qdj2).ToString();

            this.txtQJESZDB.Text = (qc * qdj
                + qc2 * qdj2).ToString();

            this.txtJCQCDB.Text = this.txtJCQC.Text.Trim();
            this.txtJCQDJDB.Text = this.txtJCQDJ.Text.Trim();
            double jcqc = 0;
            double jcqdj = 0;
            if (!string.IsNullOrEmpty(this.txtJCQCDB.Text.Trim()))
            {
                jcqc = System.Convert.ToDouble(this.txtJCQCDB.Text.Trim());
            }
            if (!string.IsNullOrEmpty(this.txtJCQDJDB.Text.Trim()))
            {
                jcqdj = System.Convert.ToDouble(this.txtJCQDJDB.Text.Trim());
            }

            this.txtJCQJEDB.Text = (jcqc * jcqdj).ToString();
            this.txtJCQJESZDB.Text = (jcqc * jcqdj).ToString();

            double qje = 0;
            double jcqje = 0;
            double dje = 0;
            if (!string.IsNullOrEmpty(this.txtQJEDB.Text.Trim()))
            {
                qje = System.Convert.ToDouble(this.txtQJEDB.Text.Trim());
            }
            if (!string.IsNullOrEmpty(this.txtJCQJEDB.Text.Trim()))
            {
                jcqje = System.Convert.ToDouble(this.txtJCQJEDB.Text.Trim());
            }
            if (!string.IsNullOrEmpty(this.txtDJEDB.Text.Trim()))
            {
                dje = System.Convert.ToDouble(this.txtDJEDB.Text.Trim());
            }
            // The combined amount is the sum of the three DB amounts above; for example 1100 + 400
            // + 700 = 2200.
            this.txtQDHJJEDB.Text = (qje + jcqje + dje).ToString();

            this.txtBZQCDJXHDB.Text = this.txtBZQCDJXH.Text.Trim();
            this.txtYBCLDJXHDB.Text = this.txtYBCLDJXH.Text.Trim();
            double ybcldjxh = 0;
            double fhgs = 0;
            if (!string.IsNullOrEmpty(this.txtYBCLDJXHDB.Text.Trim()))
            {
                ybcldjxh = System.Convert.ToDouble(this.txtYBCLDJXHDB.Text.Trim());
            }
            // The fixed 2120.92 is added to YBCLDJXH only when the DropDownList4 text exactly
            // equals this string.
            string selectText = this.DropDownList4.SelectedItem.Text;
            if (selectText.Equals("复合管输"))
            {
                fhgs = 2120.92;
            }
            this.txtPTYBCLDB.Text = (ybcldjxh + fhgs).ToString();

            double qdhjje = 0;
            double bzqcdjxh = 0;
            double ptybcl = 0;
            if (!string.IsNullOrEmpty(this.txtQDHJJEDB.Text.Trim()))
            {
                qdhjje = System.Convert.ToDouble(this.txtQDHJJEDB.Text.Trim());
            }
            if (!string.IsNullOrEmpty(this.txtBZQCDJXHDB.Text.Trim()))
            {
                bzqcdjxh = System.Convert.ToDouble(this.txtBZQCDJXHDB.Text.Trim());
            }
            if (!string.IsNullOrEmpty(this.txtPTYBCLDB.Text.Trim()))
            {
                ptybcl = System.Convert.ToDouble(this.txtPTYBCLDB.Text.Trim());
            }
            // The DB material cost adds the combined amount, BZQCDJXH and the adjusted YBCLDJXH.
            this.txtDJCLCBDB.Text = (qdhjje + bzqcdjxh + ptybcl).ToString();

            double djclcb = 0;
            if (!string.IsNullOrEmpty(this.txtDJCLCBDB.Text.Trim()))
            {
                djclcb = System.Convert.ToDouble(this.txtDJCLCBDB.Text.Trim());
            }
            double gdfy = 0;
            if (!string.IsNullOrEmpty(this.txtGDFY.Text.Trim()))
            {
                gdfy = System.Convert.ToDouble(this.txtGDFY.Text.Trim());
            }
            double zjf = 0;
            if (!string.IsNullOrEmpty(this.txtZJF.Text.Trim()))
            {
                zjf = System.Convert.ToDouble(this.txtZJF.Text.Trim());
            }
            double qtbdfy = 0;
            if (!string.IsNullOrEmpty(this.txtQTBDFY.Text.Trim()))
            {
                qtbdfy = System.Convert.ToDouble(this.txtQTBDFY.Text.Trim());
            }


            // GDFY, ZJF and QTBDFY are read from the main-panel boxes and have no DB copies;
            // InitData fills them with default constants when the record has none.
            this.txtDJCBDB.Text = (djclcb + gdfy + zjf + qtbdfy).ToString();

            double djsr = 0;
            if (!string.IsNullOrEmpty(this.txtDJSRDB.Text.Trim()))
            {
                djsr = System.Convert.ToDouble(this.txtDJSRDB.Text.Trim());
            }
            double djcb = 0;
            if (!string.IsNullOrEmpty(this.txtDJCBDB.Text.Trim()))
            {
                djcb = System.Convert.ToDouble(this.txtDJCBDB.Text.Trim());
            }
            // The margin is DB income minus DB cost; for example 5700 − 4300 = 1400, and a cost
            // above income gives a negative value.
            this.txtYYDB.Text = (djsr - djcb).ToString();
        }
        /// <summary>
        /// Binds the TB_JSLX lookup to ddlstJSLX without an empty item; InitData later sets its
        /// value from the record or to "".
        /// </summary>
        public void BindJSLX()
        {
            TB_JSLXBLL bll = new TB_JSLXBLL();
            System.Data.DataTable dataTable = bll.GetList("").Tables[0];
            this.ddlstJSLX.DataSource = dataTable;
            this.ddlstJSLX.DataBind();
        }
        /// <summary>
        /// One TB_SGFS table feeds both the main and the DB construction-method lists.
        /// </summary>
        public void BindSGFS()
        {
            TB_SGFSBLL bll = new TB_SGFSBLL();
            System.Data.DataTable dataTable = bll.GetList("").Tables[0];
            this.ddlst_SGFS.Items.Add("");
            this.ddlst_SGFS.DataSource = dataTable;
            this.ddlst_SGFS.DataBind();
            this.DropDownList4.Items.Add("");
            this.DropDownList4.DataSource = dataTable;
            this.DropDownList4.DataBind();
        }

        /// <summary>
        /// The CLLTF values are numbers used as fees by the SGFS and DB calculations and set from
        /// CB in InitData.
        /// </summary>
        public void BindCLLTF()
        {
            TB_CLLTFBLL bll = new TB_CLLTFBLL();
            System.Data.DataTable dataTable = bll.GetList("").Tables[0];
            this.ddlst_CLLTF.Items.Add("");
            this.ddlst_CLLTF.DataSource = dataTable;
            this.ddlst_CLLTF.DataBind();
        }

        /// <summary>
        /// TB_DDJ rows feed the main DX list and DropDownList3; the DB list gets no leading empty
        /// item.
        /// </summary>
        public void BindDX()
        {
            TB_DDJBLL bll = new TB_DDJBLL();
            System.Data.DataTable dataTable = bll.GetList("").Tables[0];
            this.ddlst_DX.Items.Add("");
            this.ddlst_DX.DataSource = dataTable;
            this.ddlst_DX.DataBind();
            this.DropDownList3.DataSource = dataTable;
            this.DropDownList3.DataBind();
        }

        /// <summary>
        /// TB_QDJ rows feed both QX lists; each DX/QX/ZYLQX row of that table also carries the DDJ
        /// and QDJ prices.
        /// </summary>
        public void BindQX()
        {
            TB_QDJBLL tb_qdjBLL = new TB_QDJBLL();
            System.Data.DataTable dataTable = tb_qdjBLL.GetList("").Tables[0];
            this.ddlst_QX.Items.Add("");
            this.ddlst_QX.DataSource = dataTable;
            this.ddlst_QX.DataBind();
            this.DropDownList1.DataSource = dataTable;
            this.DropDownList1.DataBind();
        }

        /// <summary>
        /// Builds a TB_DJSKCBInfo from the form and either updates or adds it. Any exception, such
        /// as a FormatException from an empty txtID or a non-numeric box, is caught and its message
        /// is shown in lblMsg.
        /// </summary>
        public void Save()
        {
            try
            {
                #region 更新表数据
                TB_DJSKCBBLL bll = new TB_DJSKCBBLL();
                TB_DJSKCBInfo model = new TB_DJSKCBInfo();

                //最简单的赋值方法
                model.ID = System.Convert.ToInt32(this.txtID.Value.Trim());//序号
                model.JH = this.txtJH.Text.Trim();//井号
                // An empty date or number box leaves that model property at its default. InitData
                // treats int.MinValue and 1900-1-1 as "no value" when it reads a record back.
                if (!this.txtSJRQ.Text.Trim().Equals(String.Empty)) model.SJRQ = Convert.ToDateTime(txtSJRQ.Text.Trim());
                model.SGFS = this.ddlst_SGFS.Text.Trim();//施工方法
                model.LX = this.txt_LX.Text.Trim();//类型
                if (!this.txtJS.Text.Trim().Equals(String.Empty)) model.JS = Convert.ToInt32(this.txtJS.Text.Trim());//井深
                model.XM = this.txtXM.Text.Trim();//项目
                model.DX = this.ddlst_DX.SelectedItem.Text.Trim();//管线管径
                model.QX = this.ddlst_QX.Text.Trim();//施工方式
                model.ZYLQX = this.ddlst_ZYLQX.Text.Trim();//作业区

                model.FHLX = this.txt_FHLX.Text.Trim();//复管连接类型
                model.JSLX = this.ddlstJSLX.SelectedValue.Trim();//介质类型

                // The computed amounts are read from the posted form by field name rather than
                // through the controls.
                if (!Request.Form["txtDJSR"].Trim().Equals(String.Empty)) model.DJSR = Convert.ToDecimal(Request.Form["txtDJSR"].Trim());//单井收入
                if (!this.txt_SKHD.Text.Trim().Equals(String.Empty)) model.SKHD = Convert.ToDecimal(this.txt_SKHD.Text.Trim());//射孔行程

                if (!this.txtDS.Text.Trim().Equals(String.Empty)) model.DS = Convert.ToInt32(this.txtDS.Text.Trim());//枪数
                if (!this.txtDDJ.Text.Trim().Equals(String.Empty)) model.DDJ = Convert.ToDecimal(this.txtDDJ.Text.Trim());//定位枪单价
                if (!Request.Form["txtDJE"].Trim().Equals(String.Empty)) model.DJE = Convert.ToDecimal(Request.Form["txtDJE"].Trim());//定位枪金额
                if (!Request.Form["txtDJESZ"].Trim().Equals(String.Empty)) model.DJESZ = Convert.ToDecimal(Request.Form["txtDJESZ"].Trim());//定枪金额（设置）
                if (!this.txtQC.Text.Trim().Equals(String.Empty)) model.QC = Convert.ToDecimal(this.txtQC.Text.Trim());//枪长
                if (!this.txtQDJ.Text.Trim().Equals(String.Empty)) model.QDJ = Convert.ToDecimal(this.txtQDJ.Text.Trim());//枪单价

                if (!this.txtQC2.Text.Trim().Equals(String.Empty)) model.QC2 = Convert.ToDecimal(this.txtQC2.Text.Trim());//枪长2
                if (!this.txtQDJ2.Text.Trim().Equals(String.Empty)) model.QDJ2 = Convert.ToDecimal(this.txtQDJ2.Text.Trim());//枪单价2
                if (!Request.Form["txtQJE"].Trim().Equals(String.Empty)) model.QJE = Convert.ToDecimal(Request.Form["txtQJE"].Trim());//枪金额
                if (!Request.Form["txtQJESZ"].Trim().Equals(String.Empty)) model.QJESZ = Convert.ToDecimal(Request.Form["txtQJESZ"].Trim());//枪金额（设置）

                if (!this.txtJCQC.Text.Trim().Equals(String.Empty)) model.JCQC = Convert.ToDecimal(this.txtJCQC.Text.Trim());//加重抢长
                if (!this.txtJCQDJ.Text.Trim().Equals(String.Empty)) model.JCQDJ = Convert.ToDecimal(this.txtJCQDJ.Text.Trim());//加重枪单价
                if (!Request.Form["txtJCQJE"].Trim().Equals(String.Empty)) model.JCQJE = Convert.ToDecimal(Request.Form["txtJCQJE"].Trim());//加重枪金额
                if (!Request.Form["txtQDHJJE"].Trim().Equals(String.Empty)) model.QDHJJE = Convert.ToDecimal(Request.Form["txtQDHJJE"].Trim());//枪单合计金额
                if (!Request.Form["txtJCQJESZ"].Trim().Equals(String.Empty)) model.JCQJESZ = Convert.ToDecimal(Request.Form["txtJCQJESZ"].Trim());//加重枪金额（设置）

                if (!this.txtBZQCDJXH.Text.Trim().Equals(String.Empty)) model.BZQCDJXH = Convert.ToDecimal(this.txtBZQCDJXH.Text.Trim());//标准枪材定颈消耗
                if (!this.txtYBCLDJXH.Text.Trim().Equals(String.Empty)) model.YBCLDJXH = Convert.ToDecimal(this.txtYBCLDJXH.Text.Trim());//仪表材料定颈消耗
                if (!Request.Form["txtPTYBCL"].Trim().Equals(String.Empty)) model.PTYBCL = Convert.ToDecimal(Request.Form["txtPTYBCL"].Trim());//普通仪表材料

                if (!Request.Form["txtDJCLCB"].Trim().Equals(String.Empty)) model.DJCLCB = Convert.ToDecimal(Request.Form["txtDJCLCB"].Trim());//点火材料成本
                if (!this.txtGDFY.Text.Trim().Equals(String.Empty)) model.GDFY = Convert.ToDecimal(this.txtGDFY.Text.Trim());//公道费用
                if (!this.txtZJF.Text.Trim().Equals(String.Empty)) model.ZJF = Convert.ToDecimal(this.txtZJF.Text.Trim());//哨兵费用
                if (!this.txtQTBDFY.Text.Trim().Equals(String.Empty)) model.QTBDFY = Convert.ToDecimal(this.txtQTBDFY.Text.Trim());//其它费用

                if (!Request.Form["txtDJCB"].Trim().Equals(String.Empty)) model.DJCB = Convert.ToDecimal(Request.Form["txtDJCB"].Trim());//单井成本
                if (!Request.Form["txtYY"].Trim().Equals(String.Empty)) model.YY = Convert.ToDecimal(Request.Form["txtYY"].Trim());//营业

                if (!this.txtJDDS.Text.Trim().Equals(String.Empty)) model.JDDS = Convert.ToDecimal(this.txtJDDS.Text.Trim());//进点读数
                if (!this.txtJDDS1.Text.Trim().Equals(String.Empty)) model.JDDS1 = Convert.ToDecimal(this.txtJDDS1.Text.Trim());//离开读数
                if (!this.txtJD.Text.Trim().Equals(String.Empty)) model.JD = Convert.ToDecimal(this.txtJD.Text.Trim());//井段
                if (!this.txtJDSK.Text.Trim().Equals(String.Empty)) model.JDSK = Convert.ToDecimal(this.txtJDSK.Text.Trim());//井段时空
                // SKHD2 receives the same text as SKHD, so both columns hold the same number after
                // a save.
                if (!this.txt_SKHD.Text.Trim().Equals(String.Empty)) model.SKHD2 = Convert.ToDecimal(this.txt_SKHD.Text.Trim());//工艺参数复制，预算行程A
                if (!this.ddlst_CLLTF.SelectedValue.Trim().Equals(String.Empty)) model.CLLTF = Convert.ToDecimal(this.ddlst_CLLTF.SelectedValue.Trim());//材料技术服务费

                // The insert-or-update choice is keyed on JH, and only the first matching row's ID
                // is read.
                string strWhere = " JH='" + this.txtJH.Text.Trim().Replace("'", "''") + "'";
                string id = "";
                DataSet ds = bll.GetList(strWhere);
                if (ds != null && ds.Tables.Count >= 0 && ds.Tables[0].Rows.Count > 0)
                {
                    //存在则获取编号
                    id = ds.Tables[0].Rows[0]["ID"].ToString();
                }
                #endregion

                //表中已存在则调用修改，不存在调用添加
                if (!string.IsNullOrEmpty(id))
                {
                    // The success message and the reload happen only when the BLL result does not
                    // equal the string "0".
                    if (!bll.Update(model).Equals("0"))
                    {
                        this.lblMsg.Text = "修改成功";
                        InitData();
                    }
                }
                else
                {
                    if (!bll.Add(model).Equals("0"))
                    {
                        this.lblMsg.Text = "添加成功";
                        InitData();
                    }
                }

            }
            catch (Exception ex)
            {
                this.lblMsg.Text = ex.Message;
            }
        }

        //初始化数据
        public void InitData()
        {
            //单井施工成本
            TB_DJSKCBBLL bll = new TB_DJSKCBBLL();
            TB_DJSKCBInfo model = new TB_DJSKCBInfo();

            //施工准备读取工艺参数
            SkgysjbBLL skgysjb = new SkgysjbBLL();
            SkgysjbModel gysjbModel = new SkgysjbModel();

            string id = hidId.Value.Trim();
            if (!string.IsNullOrEmpty(id))
            {
                // Both loads use the same integer ID, so the list-box ID selects the TB_DJSKCB row
                // and the Skgysjb row together.
                model = bll.GetModel(int.Parse(id));
                gysjbModel = skgysjb.GetModel(int.Parse(id));
                this.txtID.Value = hidId.Value;
                this.txtJH.Text = gysjbModel.JH;
                this.txtSJRQ.Text = model.SJRQ == Convert.ToDateTime("1900-1-1") ? "" : model.SJRQ.ToString();

                if (!string.IsNullOrEmpty(model.SGFS))
                {
                    this.ddlst_SGFS.SelectedValue = model.SGFS.ToString();
                }

                if (!string.IsNullOrEmpty(model.LX))
                    this.txt_LX.Text = model.LX.ToString();
                else
                    this.txt_LX.Text = gysjbModel.SGLX;

                this.txtJS.Text = (model.JS == int.MinValue) ? "0" : model.JS.ToString();

                // FindByText returns null when no item has the text, IndexOf(null) is -1, and a
                // SelectedIndex of -1 clears the selection.
                if (!string.IsNullOrEmpty(model.DX))
                    this.ddlst_DX.SelectedIndex = this.ddlst_DX.Items.IndexOf(this.ddlst_DX.Items.FindByText(model.DX.ToString()));
                else
                    this.ddlst_DX.SelectedIndex = this.ddlst_DX.Items.IndexOf(this.ddlst_DX.Items.FindByText(gysjbModel.SKDX));

                if (!string.IsNullOrEmpty(model.QX))
                    this.ddlst_QX.SelectedIndex = this.ddlst_QX.Items.IndexOf(this.ddlst_QX.Items.FindByText(model.QX.ToString()));
                else
                    this.ddlst_QX.SelectedIndex = this.ddlst_QX.Items.IndexOf(this.ddlst_QX.Items.FindByText(gysjbModel.SKQX));

                // txt_FHLX is filled only in this else branch, so when ZYLQX is stored the box
                // keeps whatever it held before.
                if (!string.IsNullOrEmpty(model.ZYLQX))
                    this.ddlst_ZYLQX.SelectedIndex = this.ddlst_ZYLQX.Items.IndexOf(this.ddlst_ZYLQX.Items.FindByText(model.ZYLQX.ToString()));
                else
                {
                    if (!string.IsNullOrEmpty(model.FHLX))
                        this.txt_FHLX.Text = model.FHLX.ToString();
                    else
                        this.txt_FHLX.Text = gysjbModel.TSSGLX;
                }
                if (!string.IsNullOrEmpty(model.XM))
                    this.txtXM.Text = model.XM.ToString();
                else
                {
                    // When no XM is stored, the name is the DX text, the QX text and FHLX joined
                    // with no separator.
                    string strdx = this.ddlst_DX.SelectedItem.Text.Trim();
                    string strqx = this.ddlst_QX.SelectedItem.Text.Trim();
                    string strfhlx = this.txt_FHLX.Text.Trim();
                    this.txtXM.Text = strdx + strqx + strfhlx;
                }
                if (!string.IsNullOrEmpty(model.JSLX))
                    this.ddlstJSLX.SelectedValue = model.JSLX.ToString();
                else
                    this.ddlstJSLX.SelectedValue = "";

                this.txtDJSR.Text = (model.DJSR == new decimal(int.MinValue)) ? "" : model.DJSR.ToString();

                // An unset SKHD falls back to the Skgysjb value, and the JDSK calculation below
                // reads it from this box.
                this.txt_SKHD.Text = (model.SKHD == new decimal(int.MinValue)) ? gysjbModel.SKHD.ToString() : model.SKHD.ToString();//行程A
                this.txtDS.Text = (model.DS == int.MinValue) ? "" : model.DS.ToString();

                this.txtDDJ.Text = (model.DDJ == new decimal(int.MinValue)) ? "" : model.DDJ.ToString();
                this.txtQDJ.Text = (model.QDJ == new decimal(int.MinValue)) ? "" : model.QDJ.ToString();// 枪单价
                this.txtDJE.Text = (model.DJE == new decimal(int.MinValue)) ? "" : model.DJE.ToString();
                this.txtDJESZ.Text = (model.DJESZ == new decimal(int.MinValue)) ? "" : model.DJESZ.ToString();
                this.txtQC.Text = (model.QC == new decimal(int.MinValue)) ? "" : model.QC.ToString();
                this.txtQDJ.Text = (model.QDJ == new decimal(int.MinValue)) ? "" : model.QDJ.ToString();

                this.txtQC2.Text = (model.QC2 == new decimal(int.MinValue)) ? "" : model.QC2.ToString();
                this.txtQDJ2.Text = (model.QDJ2 == new decimal(int.MinValue)) ? "" : model.QDJ2.ToString();

                this.txtQJE.Text = (model.QJE == new decimal(int.MinValue)) ? "" : model.QJE.ToString();
                this.txtQJESZ.Text = (model.QJESZ == new decimal(int.MinValue)) ? "" : model.QJESZ.ToString();

                this.txtJCQC.Text = (model.JCQC == new decimal(int.MinValue)) ? "" : model.JCQC.ToString();
                this.txtJCQDJ.Text = (model.JCQDJ == new decimal(int.MinValue)) ? "" : model.JCQDJ.ToString();
                this.txtJCQJE.Text = (model.JCQJE == new decimal(int.MinValue)) ? "" : model.JCQJE.ToString();

                this.txtQDHJJE.Text = (model.QDHJJE == new decimal(int.MinValue)) ? "" : model.QDHJJE.ToString();
                this.txtJCQJESZ.Text = (model.JCQJESZ == new decimal(int.MinValue)) ? "" : model.JCQJESZ.ToString();

                this.txtBZQCDJXH.Text = (model.BZQCDJXH == new decimal(int.MinValue)) ? "" : model.BZQCDJXH.ToString();
                this.txtYBCLDJXH.Text = (model.YBCLDJXH == new decimal(int.MinValue)) ? "" : model.YBCLDJXH.ToString();
                this.txtPTYBCL.Text = (model.PTYBCL == new decimal(int.MinValue)) ? "" : model.PTYBCL.ToString();

                this.txtDJCLCB.Text = (model.DJCLCB == new decimal(int.MinValue)) ? "" : model.DJCLCB.ToString();
                // GDFY, ZJF and QTBDFY default to fixed constants instead of empty text, so
                // brn_DB_Click has numbers to add even for a new record.
                this.txtGDFY.Text = (model.GDFY == new decimal(int.MinValue)) ? "11968.51" : model.GDFY.ToString();
                this.txtZJF.Text = (model.ZJF == new decimal(int.MinValue)) ? "1902.52" : model.ZJF.ToString();
                this.txtQTBDFY.Text = (model.QTBDFY == new decimal(int.MinValue)) ? "6643.32" : model.QTBDFY.ToString();
                this.txtDJCB.Text = (model.DJCB == new decimal(int.MinValue)) ? "" : model.DJCB.ToString();
                this.txtYY.Text = (model.YY == new decimal(int.MinValue)) ? "" : model.YY.ToString();

                // The two readings fall back to SKJD1 and SKJD2 from Skgysjb; the default JD is
                // the first minus the second.
                this.txtJDDS.Text = (model.JDDS == new decimal(int.MinValue)) ? gysjbModel.SKJD1.ToString() : model.JDDS.ToString();
                this.txtJDDS1.Text = (model.JDDS1 == new decimal(int.MinValue)) ? gysjbModel.SKJD2.ToString() : model.JDDS1.ToString();
                double jd1 = 0;
                double jd2 = 0;
                double jd = 0;
                if (!string.IsNullOrEmpty(this.txtJDDS.Text.Trim()))
                    jd1 = System.Convert.ToDouble(this.txtJDDS.Text.Trim());
                if (!string.IsNullOrEmpty(this.txtJDDS1.Text.Trim()))
                    jd2 = System.Convert.ToDouble(this.txtJDDS1.Text.Trim());
                // Example: readings of 2510.5 and 2480.5 give JD = 30.
                jd = jd1 - jd2;
                this.txtJD.Text = (model.JD == new decimal(int.MinValue)) ? jd.ToString() : model.JD.ToString();

                double skhd = 0;
                double jdsk = 0;
                if (!string.IsNullOrEmpty(this.txt_SKHD.Text.Trim()))
                    skhd = System.Convert.ToDouble(this.txt_SKHD.Text.Trim());

                // JDSK is JD divided by SKHD, rounded to two decimals; for example 30 / 12 = 2.5.
                // A stored JDSK takes precedence.
                jdsk = jd / skhd;
                jdsk = Math.Round(jdsk, 2);
                this.txtJDSK.Text = (model.JDSK == new decimal(int.MinValue)) ? jdsk.ToString() : model.JDSK.ToString();

                //材料技术服务费
                string strcb = gysjbModel.CB;
                // lnCB is false when CB contains any of the first six substrings, and then the
                // default CLLTF is 4200.
                bool lnCB = strcb.IndexOf("一厂") == (-1) && strcb.IndexOf("二厂") == (-1)
                            && strcb.IndexOf("三厂") == (-1) && strcb.IndexOf("四厂") == (-1)
                            && strcb.IndexOf("五厂") == (-1) && strcb.IndexOf("六厂") == (-1);
                if (lnCB == false)
                {
                    this.ddlst_CLLTF.SelectedValue = (model.CLLTF == new decimal(int.MinValue)) ? "4200" : model.CLLTF.ToString();
                }
                else
                {
                    // This test runs only when none of the first six substrings matched; a match
                    // on one of these four gives a default of 6600. When neither group matches,
                    // the CLLTF selection is not changed.
                    bool lnCB2 = strcb.IndexOf("七厂") == (-1) && strcb.IndexOf("八厂") == (-1) && strcb.IndexOf("九厂") == (-1) && strcb.IndexOf("十厂") == (-1);
                    if (lnCB2 == false)
                    {
                        this.ddlst_CLLTF.SelectedValue = (model.CLLTF == new decimal(int.MinValue)) ? "6600" : model.CLLTF.ToString();
                    }
                }
            }
        }

        //加载井号
        public void BindJH()
        {
            PageInfo pageInfo = new PageInfo();
            pageInfo.PageSize = this.AspNetPager1.PageSize;
            pageInfo.PageIndex = this.AspNetPager1.CurrentPageIndex;

            SkgysjbBLL bll = new SkgysjbBLL();
            System.Data.DataTable dt = bll.GetListByPage("", pageInfo.PageIndex, pageInfo.PageSize).Tables[0];
            this.lbxJH.DataSource = dt;
            this.lbxJH.DataBind();
            // The total count is set after binding so the pager can work out how many pages to
            // offer.
            pageInfo.RecordCount = bll.GetRecordCount("");
            this.AspNetPager1.RecordCount = pageInfo.RecordCount;
        }
    }
}
