/*
 * Computes a per-well perforation cost and income on a web form, with a second comparison column
 * beside the main one. On the first request the page loads the saved cost record and the
 * perforation record for the ID in hidId, then fills the drop-down lists from the BLL tables.
 * Selection handlers look up unit prices (DDJ, QDJ, JG) by the selected texts and write derived
 * amounts into text boxes, which later steps parse back as numbers, so each step depends on the
 * boxes earlier ones filled. brn_DB_Click rolls the comparison column up into totals and YY, and
 * Save writes the main column back as an insert or an update keyed by JH.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace RalneFen.FYCS
{
    public partial class TB_DJSKCBDNEW1 : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request, but the loading block runs only on the first one; postbacks rely
        /// on the controls keeping their items and values between requests.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                lblPatd.Text = "费用预算 >> 单井射孔成本";
                // Order on first load: a page of perforation records is requested, InitData fills
                // the form from hidId, then each drop-down list is bound.
                BindJH();
                InitData();
                BindQX();
                BindDX();
                BindCLLTF();
                BindSGFS();
                BindZYLQX();
                BindJSLX();
                // Set after InitData, so on the first load this date replaces whatever InitData
                // wrote into the box.
                txtSJRQ.Value = DateTime.Now.Date.ToString("yyyy-MM-dd");
            }
            // Cleared during Load, before any postback event handler runs, so a message from Save
            // or from a caught exception shows for one response only.
            lblMsg.Text = "";
        }

        protected void lbxJH_SelectedIndexChanged(object sender, EventArgs e)
        {
            // InitData reads hidId, not the selected list item, so the form reloads from whatever
            // ID hidId holds.
            InitData();
            lblMsg.Text = "";
        }

        protected virtual void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            // Paging only re-requests the perforation record page through BindJH.
            BindJH();
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Save decides for itself between insert and update.
            Save();
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds txtXM from the selected DX item text after a DX change.
        /// </summary>
        protected void ddlstDX_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selectedValue = ddlst_DX.SelectedValue.Trim();
            if (string.IsNullOrEmpty(selectedValue)) return;
            BELVIDEX.RENVETRO.BLL.TB_SKJSBLL bll = new BELVIDEX.RENVETRO.BLL.TB_SKJSBLL();
            // GetModel is keyed by the DX item value; the blank first item leaves the name as it is.
            BELVIDEX.RENVETRO.Model.TB_SKJSInfo model = bll.GetModel(int.Parse(selectedValue));
            string sk_xm_xl = model.SK_XM_XL.Trim();
            string selectText = ddlst_DX.SelectedItem.Text;
            sk_xm_xl = sk_xm_xl.Substring(0, 2);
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
            // The first part of txtXM is the text after the second '/', narrowed to the text
            // inside the parentheses when both are present. Example: "A/B/C(D)" gives "B/C(D)",
            // then "C(D)", then "D". With a single '/', the text after it is kept. With no '/',
            // the part is empty.
            string str = ddlst_DX.SelectedItem.Text;
            int index = str.IndexOf("/");
            if (index >= 0)
            {
                str = str.Substring(index + 1);
                int index2 = str.IndexOf("/");
                if (index2 >= 0)
                {
                    str = str.Substring(index2 + 1);

                    int start2 = str.IndexOf("(");
                    int end2 = str.IndexOf(")");
                    if (start2 >= 0 && end2 >= 0)
                    {
                        str = str.Substring(start2 + 1, end2 - start2 - 1);
                    }
                }
            }
            else {
                str = "";
            }
            // ddlst_QX.Text returns the selected value of the QX list, not its shown text, and
            // txt_FHLX is appended as typed. Example: part "D", QX value "Q1" and FHLX "F" give
            // "DQ1F".
            txtXM.Text = str + ddlst_QX.Text + txt_FHLX.Text;
        }

        /// <summary>
        /// Shows DDJ and QDJ from the first TB_QDJ row that matches the selected DX, QX and ZYLQX
        /// texts. With no match both boxes are emptied, so a price from an earlier selection does
        /// not stay beside the new one.
        /// </summary>
        protected void ddlst_ZYLQX_SelectedIndexChanged(object sender, EventArgs e)
        {
            string dx = ddlst_DX.SelectedItem.Text.Trim();
            string qx = ddlst_QX.SelectedItem.Text.Trim();
            string lqx = ddlst_ZYLQX.SelectedItem.Text.Trim();
            BELVIDEX.RENVETRO.BLL.TB_QDJBLL bll = new BELVIDEX.RENVETRO.BLL.TB_QDJBLL();
            // The BLL receives a SQL WHERE fragment, and every value in it passes through SqlText.
            System.Data.DataTable dt = bll.GetList(" DX = '" + SqlText(dx) + "' AND QX = '" + SqlText(qx) + "' AND ZYLQX='" + SqlText(lqx) + "'").Tables[0];
            string ddj = string.Empty;
            string qdj = string.Empty;
            if (dt.Rows.Count > 0)
            {
                ddj = dt.Rows[0]["DDJ"].ToString();
                qdj = dt.Rows[0]["QDJ"].ToString();
            }
            txtDDJ.Text = ddj;
            txtQDJ.Text = qdj;
        }

        /// <summary>
        /// Rebuilds the ZYLQX list from the TB_QDJ rows of the chosen QX text, so the next choice
        /// only offers classes that exist for that QX.
        /// </summary>
        protected void ddlst_QX_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so rows from an earlier QX do not remain.
            ddlst_ZYLQX.Items.Clear();
            BELVIDEX.RENVETRO.BLL.TB_QDJBLL bll = new BELVIDEX.RENVETRO.BLL.TB_QDJBLL();
            System.Data.DataTable dt = bll.GetList(" QX = '" + SqlText(ddlst_QX.SelectedItem.Text.Trim()) + "'").Tables[0];
            // The blank entry is added before binding. Whether it survives DataBind depends on the
            // list's AppendDataBoundItems setting.
            ddlst_ZYLQX.Items.Add("");
            ddlst_ZYLQX.DataSource = dt;
            ddlst_ZYLQX.DataBind();
        }

        /// <summary>
        /// Comparison-column twin of the QX handler: it refills DropDownList2 from the TB_QDJ rows
        /// of the QX text chosen in DropDownList1.
        /// </summary>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownList2.Items.Clear();
            BELVIDEX.RENVETRO.BLL.TB_QDJBLL bll = new BELVIDEX.RENVETRO.BLL.TB_QDJBLL();
            System.Data.DataTable dt = bll.GetList(" QX = '" + SqlText(DropDownList1.SelectedItem.Text.Trim()) + "'").Tables[0];
            DropDownList2.Items.Add("");
            DropDownList2.DataSource = dt;
            DropDownList2.DataBind();
        }

        /// <summary>
        /// Recomputes the comparison prices. DDJ and QDJ come from the texts of DropDownList3, 1
        /// and 2. JG comes from the same QX and DX, plus txt_LX and the method chosen in this list.
        /// </summary>
        protected void DropDownList4_SelectedIndexChanged(object sender, EventArgs e)
        {
            string dx = DropDownList3.SelectedItem.Text.Trim();
            string qx = DropDownList1.SelectedItem.Text.Trim();
            string lqx = DropDownList2.SelectedItem.Text.Trim();
            BELVIDEX.RENVETRO.BLL.TB_QDJBLL bll = new BELVIDEX.RENVETRO.BLL.TB_QDJBLL();
            System.Data.DataTable dt = bll.GetList(" DX = '" + SqlText(dx) + "' AND QX = '" + SqlText(qx) + "' AND ZYLQX='" + SqlText(lqx) + "'").Tables[0];
            string ddj = string.Empty;
            string qdj = string.Empty;
            if (dt.Rows.Count > 0)
            {
                ddj = dt.Rows[0]["DDJ"].ToString();
                qdj = dt.Rows[0]["QDJ"].ToString();
            }
            txtDDJDB.Text = ddj;
            txtQDJDB.Text = qdj;


            // The comparison column has no type, thickness or CLLTF of its own, so it reuses
            // txt_LX, txt_SKHD and ddlst_CLLTF from the main column.
            string lx = txt_LX.Text.Trim();
            string sgfs = DropDownList4.SelectedItem.Text.Trim();
            string jg = string.Empty;
            BELVIDEX.RENVETRO.BLL.TB_SKJSBLL bll2 = new BELVIDEX.RENVETRO.BLL.TB_SKJSBLL();
            System.Data.DataTable dt2 = bll2.GetList(" SK_FS ='" + SqlText(qx) + "' AND SK_XM='" + SqlText(dx) + "' AND SK_XM_XL ='" + SqlText(lx) + "' AND SK_XM_MX='" + SqlText(sgfs) + "'").Tables[0];
            if (dt2.Rows.Count > 0)
            {
                jg = dt2.Rows[0]["JG"].ToString();
            }

            // With no JG row, txtDJSRDB keeps its earlier value. Otherwise it is SKHD * JG +
            // CLLTF, for example 10 * 300 + 4200 = 7200, with an empty SKHD or CLLTF counting as
            // 0.
            if (!string.IsNullOrEmpty(jg))
            {     
                double sk = string.IsNullOrEmpty(txt_SKHD.Text.Trim()) ? 0 : Convert.ToDouble(txt_SKHD.Text.Trim());
                double jgxx = Convert.ToDouble(jg);
                double cl = string.IsNullOrEmpty(ddlst_CLLTF.SelectedValue.Trim()) ? 0 : Convert.ToDouble(ddlst_CLLTF.SelectedValue.Trim());
                txtDJSRDB.Text = (sk * jgxx + cl).ToString();
            }

        }

        /// <summary>
        /// Recomputes the main income box txtDJSR from the JG price of the TB_SKJS row that matches
        /// the QX, DX, txt_LX and SGFS texts.
        /// </summary>
        protected void ddlst_SGFS_SelectedIndexChanged(object sender, EventArgs e)
        {
            string qx = ddlst_QX.SelectedItem.Text.Trim();
            string dx = ddlst_DX.SelectedItem.Text.Trim();
            string lx = txt_LX.Text.Trim();
            string sgfs = ddlst_SGFS.SelectedItem.Text.Trim();
            string jg = string.Empty;
            BELVIDEX.RENVETRO.BLL.TB_SKJSBLL bll = new BELVIDEX.RENVETRO.BLL.TB_SKJSBLL();
            // The QX text is matched against SK_FS and the DX text against SK_XM, and only the
            // first matching row is used.
            System.Data.DataTable dt = bll.GetList(" SK_FS ='" + SqlText(qx) + "' AND SK_XM='" + SqlText(dx) + "' AND SK_XM_XL ='" + SqlText(lx) + "' AND SK_XM_MX='" + SqlText(sgfs) + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                jg = dt.Rows[0]["JG"].ToString();
            }

            // Without a JG the box is left untouched, so an earlier result stays visible after a
            // lookup finds nothing.
            if (!string.IsNullOrEmpty(jg))
            {
                // An empty txt_SKHD counts as 0. A non-numeric value throws, and nothing in this
                // handler catches it.
                double sk = string.IsNullOrEmpty(txt_SKHD.Text.Trim()) ? 0 : Convert.ToDouble(txt_SKHD.Text.Trim());
                double jgxx = Convert.ToDouble(jg);
                // The product is written first and then parsed back from the box to add CLLTF.
                // Example: 10 * 300 = 3000, then 3000 + 4200 = 7200.
                txtDJSR.Text = (sk * jgxx).ToString();
                if (!string.IsNullOrEmpty(ddlst_CLLTF.SelectedValue.Trim()))
                {
                    double cl = Convert.ToDouble(ddlst_CLLTF.SelectedValue.Trim());
                    double djsr = 0;
                    if (!string.IsNullOrEmpty(txtDJSR.Text.Trim()))
                    {
                        djsr = Convert.ToDouble(txtDJSR.Text.Trim());
                        txtDJSR.Text = (cl + djsr).ToString();
                    }
                }
                else
                {
                    // With no CLLTF chosen, 0 is added, so the box ends as SKHD * JG alone.
                    double cl = 0;
                    double djsr = 0;
                    if (!string.IsNullOrEmpty(txtDJSR.Text.Trim()))
                    {
                        djsr = Convert.ToDouble(txtDJSR.Text.Trim());
                        txtDJSR.Text = (cl + djsr).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Same comparison lookup as DropDownList4, with the construction method in DropDownList4.
        /// </summary>
        protected void DropDownList3_SelectedIndexChanged1(object sender, EventArgs e)
        {
            string dx = DropDownList3.SelectedItem.Text.Trim();
            string qx = DropDownList1.SelectedItem.Text.Trim();
            string lqx = DropDownList2.SelectedItem.Text.Trim();
            BELVIDEX.RENVETRO.BLL.TB_QDJBLL bll = new BELVIDEX.RENVETRO.BLL.TB_QDJBLL();
            System.Data.DataTable dt = bll.GetList(" DX = '" + SqlText(dx) + "' AND QX = '" + SqlText(qx) + "' AND ZYLQX='" + SqlText(lqx) + "'").Tables[0];
            string ddj = string.Empty;
            string qdj = string.Empty;
            if (dt.Rows.Count > 0)
            {
                ddj = dt.Rows[0]["DDJ"].ToString();
                qdj = dt.Rows[0]["QDJ"].ToString();
            }
            // Both comparison price boxes are overwritten, and emptied when no TB_QDJ row matches.
            // brn_DB_Click reads them as the comparison DDJ and QDJ.
            txtDDJDB.Text = ddj;
            txtQDJDB.Text = qdj;

            string lx = txt_LX.Text.Trim();
            string sgfs = DropDownList4.SelectedItem.Text.Trim();
            string jg = string.Empty;
            BELVIDEX.RENVETRO.BLL.TB_SKJSBLL bll2 = new BELVIDEX.RENVETRO.BLL.TB_SKJSBLL();
            System.Data.DataTable dt2 = bll2.GetList(" SK_FS ='" + SqlText(qx) + "' AND SK_XM='" + SqlText(dx) + "' AND SK_XM_XL ='" + SqlText(lx) + "' AND SK_XM_MX='" + SqlText(sgfs) + "'").Tables[0];
            if (dt2.Rows.Count > 0)
            {
                jg = dt2.Rows[0]["JG"].ToString();
            }

            if (!string.IsNullOrEmpty(jg))
            {
                double sk = string.IsNullOrEmpty(txt_SKHD.Text.Trim()) ? 0 : Convert.ToDouble(txt_SKHD.Text.Trim());
                double jgxx = Convert.ToDouble(jg);
                double cl = string.IsNullOrEmpty(ddlst_CLLTF.SelectedValue.Trim()) ? 0 : Convert.ToDouble(ddlst_CLLTF.SelectedValue.Trim());
                txtDJSRDB.Text = (sk * jgxx + cl).ToString();
            }
        }


        /// <summary>
        /// Recomputes txtDJSR as SKHD * JG plus the selected CLLTF, as a change of the construction
        /// method does, so the result does not depend on the box's current content.
        /// </summary>
        protected void ddlst_CLLTF_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddlst_SGFS_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Copies the main inputs into the comparison (DB) boxes and rolls them up into totals.
        /// DDJ, QDJ and DJSR come from the DB boxes that the DropDownList3 and DropDownList4
        /// handlers filled, not from the main column. Each block writes a box that later blocks
        /// parse back, so the blocks must run in this order. An empty box counts as 0, and text
        /// that is not a number throws a FormatException that this handler does not catch.
        /// </summary>
        protected void brn_DB_Click(object sender, EventArgs e)
        {
            txtDSDB.Text = txtDS.Text.Trim();
            double ds = 0;
            double ddj = 0;
            if (!string.IsNullOrEmpty(txtDSDB.Text.Trim()))
            {
                ds = Convert.ToDouble(txtDSDB.Text.Trim());
            }
            if (!string.IsNullOrEmpty(txtDDJDB.Text.Trim()))
            {
                ddj = Convert.ToDouble(txtDDJDB.Text.Trim());
            }
            // DJE = DS * DDJ, for example 10 * 50 = 500, and DJESJDB gets the same value.
            txtDJEDB.Text = (ds * ddj).ToString();
            txtDJESJDB.Text = (ds * ddj).ToString();

            txtQCDB.Text = txtQC.Text.Trim();
            double qc = 0;
            double qdj = 0;
            if (!string.IsNullOrEmpty(txtQCDB.Text.Trim()))
            {
                qc = Convert.ToDouble(txtQCDB.Text.Trim());
            }
            if (!string.IsNullOrEmpty(txtQDJDB.Text.Trim()))
            {
                qdj = Convert.ToDouble(txtQDJDB.Text.Trim());
            }

            // The second QC and QDJ pair is copied straight from the main boxes. Only the first
            // QDJ is a looked-up comparison price.
            txtQC2DB.Text = txtQC2.Text.Trim();
            txtQDJ2DB.Text = txtQDJ2.Text.Trim();
            double qc2 = 0;
            double qdj2 = 0;
            if (!string.IsNullOrEmpty(txtQC2DB.Text.Trim()))
            {
                qc2 = Convert.ToDouble(txtQC2DB.Text.Trim());
            }
            if (!string.IsNullOrEmpty(txtQDJ2DB.Text.Trim()))
            {
                qdj2 = Convert.ToDouble(txtQDJ2DB.Text.Trim());
            }
            // QJE = QC * QDJ + QC2 * QDJ2, for example 2 * 300 + 1 * 100 = 700, and QJESZDB gets
            // the same sum.
            txtQJEDB.Text = (qc * qdj + qc2 * qdj2).ToString();
            
            
            txtQJESZDB.Text = (qc * qdj + qc2 * qdj2).ToString();

            //抽汲
            txtJCQCDB.Text = txtJCQC.Text.Trim();
            txtJCQDJDB.Text = txtJCQDJ.Text.Trim();
            double cjqc = 0;
            double cjdj = 0;
            if (!string.IsNullOrEmpty(txtJCQCDB.Text.Trim()))
            {
                cjqc = Convert.ToDouble(txtJCQCDB.Text.Trim());
            }
            if (!string.IsNullOrEmpty(txtJCQDJDB.Text.Trim()))
            {
                cjdj = Convert.ToDouble(txtJCQDJDB.Text.Trim());
            }
            // JCQJE = JCQC * JCQDJ, for example 3 * 200 = 600.
            txtJCQJEDB.Text = (cjqc * cjdj).ToString();
            txtJCQJESZDB.Text = (cjqc * cjdj).ToString();

            //根据前面的填值，填后面的值
            double qje = 0;
            double jcqje = 0;
            double djje = 0;
            if (!string.IsNullOrEmpty(txtQJEDB.Text.Trim()))
            {
                qje = Convert.ToDouble(txtQJEDB.Text.Trim());
            }
            if (!string.IsNullOrEmpty(txtJCQJEDB.Text.Trim()))
            {
                jcqje = Convert.ToDouble(txtJCQJEDB.Text.Trim());
            }
            if (!string.IsNullOrEmpty(txtDJEDB.Text.Trim()))
            {
                djje = Convert.ToDouble(txtDJEDB.Text.Trim());
            }
            // QDHJJE sums the three amounts just written back, for example 700 + 600 + 500 = 1800.
            txtQDHJJEDB.Text = (qje + jcqje + djje).ToString();

            txtBZQCDJXHDB.Text = txtBZQCDJXH.Text.Trim();
            txtYBCLDJXHDB.Text = txtYBCLDJXH.Text.Trim();
            double xh = 0;
            double ps = 0;
            if (!string.IsNullOrEmpty(txtYBCLDJXHDB.Text.Trim()))
            {
                xh = Convert.ToDouble(txtYBCLDJXHDB.Text.Trim());
            }
            // The method text comes from DropDownList4 in the comparison column. Only 复合管输 adds
            // the fixed 2120.92, so a YBCLDJXH of 1000 becomes 3120.92 for that method and stays
            // 1000 for any other.
            string sgfs = DropDownList4.SelectedItem.Text;
            if (sgfs.Equals("复合管输"))
            {
                ps = 2120.92;
            }
            txtPTYBCLDB.Text = (xh + ps).ToString();


            double qdhjje = 0;
            double bzqcdjxh = 0;
            double ptclcb = 0;
            if (!string.IsNullOrEmpty(txtQDHJJEDB.Text.Trim()))
            {
                qdhjje = Convert.ToDouble(txtQDHJJEDB.Text.Trim());
            }
            if (!string.IsNullOrEmpty(txtBZQCDJXHDB.Text.Trim()))
            {
                bzqcdjxh = Convert.ToDouble(txtBZQCDJXHDB.Text.Trim());
            }
            if (!string.IsNullOrEmpty(txtPTYBCLDB.Text.Trim()))
            {
                ptclcb = Convert.ToDouble(txtPTYBCLDB.Text.Trim());
            }
            // DJCLCB = QDHJJE + BZQCDJXH + PTYBCL.
            txtDJCLCBDB.Text = (qdhjje + bzqcdjxh + ptclcb).ToString();

            double djclcbNum = 0;
            if (!string.IsNullOrEmpty(txtDJCLCBDB.Text.Trim()))
            {
                djclcbNum = Convert.ToDouble(txtDJCLCBDB.Text.Trim());
            }

            double gdfy = 0;
            if (!string.IsNullOrEmpty(txtGDFY.Text.Trim()))
            {
                gdfy=Convert.ToDouble(txtGDFY.Text.Trim());
            }

            double zjf = 0;
            if (!string.IsNullOrEmpty(txtZJF.Text.Trim()))
            {
                zjf = Convert.ToDouble(txtZJF.Text.Trim());
            }

            double qtbdfy = 0;
            if (!string.IsNullOrEmpty(txtQTBDFY.Text.Trim()))
            {
                qtbdfy = Convert.ToDouble(txtQTBDFY.Text.Trim());
            }
            
            // DJCB adds the fixed-cost boxes GDFY, ZJF and QTBDFY from the main form to DJCLCB.
            // With the InitData defaults and a DJCLCB of 4000 this is 4000 + 11968.51 + 1902.52 +
            // 6643.32 = 24514.35.
            txtDJCBDB.Text = (djclcbNum + gdfy + zjf + qtbdfy).ToString();

            double djqsr = 0;
            if (!string.IsNullOrEmpty(txtDJSRDB.Text.Trim()))
            {
                djqsr = Convert.ToDouble(txtDJSRDB.Text.Trim());
            }
            double djycb = 0;
            if (!string.IsNullOrEmpty(txtDJCBDB.Text.Trim()))
            {
                djycb = Convert.ToDouble(txtDJCBDB.Text.Trim());
            }
            // YY = DJSRDB - DJCBDB. It is negative when cost exceeds income, and an empty DJSRDB
            // counts as 0.
            txtYYDB.Text = (djqsr - djycb).ToString();
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // When hidId is set, InitData overwrites the boxes it fills, replacing unsaved edits
            // with the stored values.
            InitData();
        }

        /// <summary>
        /// Fills ddlstJSLX from the TB_JSLX rows returned for an empty filter. Save stores the
        /// selected value of this list.
        /// </summary>
        public void BindJSLX()
        {
            BELVIDEX.RENVETRO.BLL.TB_JSLXBLL bll = new BELVIDEX.RENVETRO.BLL.TB_JSLXBLL();
            ddlstJSLX.DataSource = bll.GetList("").Tables[0];
            ddlstJSLX.DataBind();
        }

        /// <summary>
        /// One TB_QDJ table feeds both the main ZYLQX list and DropDownList2, and only the main
        /// list gets the blank entry.
        /// </summary>
        public void BindZYLQX()
        {
            BELVIDEX.RENVETRO.BLL.TB_QDJBLL bll = new BELVIDEX.RENVETRO.BLL.TB_QDJBLL();
            System.Data.DataTable dt = bll.GetList("").Tables[0];
            ddlst_ZYLQX.Items.Add("");
            ddlst_ZYLQX.DataSource = dt;
            ddlst_ZYLQX.DataBind();

            DropDownList2.DataSource = dt;
            DropDownList2.DataBind();
        }

        /// <summary>
        /// The TB_SGFS rows feed both method lists, and each list gets a blank entry first.
        /// </summary>
        public void BindSGFS()
        {
            BELVIDEX.RENVETRO.BLL.TB_SGFSBLL bll = new BELVIDEX.RENVETRO.BLL.TB_SGFSBLL();
            System.Data.DataTable dt = bll.GetList("").Tables[0];
            ddlst_SGFS.Items.Add("");
            ddlst_SGFS.DataSource = dt;
            ddlst_SGFS.DataBind();
            DropDownList4.Items.Add("");
            DropDownList4.DataSource = dt;
            DropDownList4.DataBind();
        }

        /// <summary>
        /// The income handlers and brn_DB_Click parse the item values of this list as numbers.
        /// InitData matches them against 4200, 6600 or the saved CLLTF.
        /// </summary>
        public void BindCLLTF()
        {
            BELVIDEX.RENVETRO.BLL.TB_CLLTFBLL bll = new BELVIDEX.RENVETRO.BLL.TB_CLLTFBLL();
            System.Data.DataTable dt = bll.GetList("").Tables[0];
            ddlst_CLLTF.Items.Add("");
            ddlst_CLLTF.DataSource = dt;
            ddlst_CLLTF.DataBind();
        }

        /// <summary>
        /// Binds the TB_DDJ rows to ddlst_DX and DropDownList3. The DX handler parses the selected
        /// item value as an int key into TB_SKJS, so those values must be numeric.
        /// </summary>
        public void BindDX()
        {
            BELVIDEX.RENVETRO.BLL.TB_DDJBLL bll = new BELVIDEX.RENVETRO.BLL.TB_DDJBLL();
            System.Data.DataTable dt = bll.GetList("").Tables[0];
            ddlst_DX.Items.Add("");
            ddlst_DX.DataSource = dt;
            ddlst_DX.DataBind();
            DropDownList3.DataSource = dt;
            DropDownList3.DataBind();
        }

        /// <summary>
        /// The QX lists come from the same TB_QDJ table that the ZYLQX lists and the DDJ/QDJ
        /// lookups use.
        /// </summary>
        public void BindQX()
        {
            BELVIDEX.RENVETRO.BLL.TB_QDJBLL bll = new BELVIDEX.RENVETRO.BLL.TB_QDJBLL();
            System.Data.DataTable dt = bll.GetList("").Tables[0];
            ddlst_QX.Items.Add("");
            ddlst_QX.DataSource = dt;
            ddlst_QX.DataBind();
            DropDownList1.DataSource = dt;
            DropDownList1.DataBind();
        }

        /// <summary>
        /// Builds a TB_DJSKCBInfo from the main column and inserts or updates it. Any exception
        /// from parsing or from the BLL is caught and its message shown in lblMsg, so nothing is
        /// saved once any field fails to parse.
        /// </summary>
        public void Save()
        {
            try
            {
                BELVIDEX.RENVETRO.BLL.TB_DJSKCBBLL bll = new BELVIDEX.RENVETRO.BLL.TB_DJSKCBBLL();
                BELVIDEX.RENVETRO.Model.TB_DJSKCBInfo model = new BELVIDEX.RENVETRO.Model.TB_DJSKCBInfo();

                // txtID holds the ID that InitData copied from hidId. An empty or non-numeric
                // value throws here and ends the save.
                model.ID = Convert.ToInt32(txtID.Value.Trim());

                model.JH = txtJH.Text.Trim();

                // Optional fields are set only when their box is non-empty, so every other field
                // keeps the model's own default.
                if (!txtSJRQ.Value.Trim().Equals(string.Empty))
                    model.SJRQ = Convert.ToDateTime(txtSJRQ.Value.Trim());

                // For a drop-down list, Text returns the selected value. Of the lists, only DX is
                // stored by its shown item text.
                model.SGFS = ddlst_SGFS.Text.Trim();

                model.LX = txt_LX.Text.Trim();

                if (!txtJS.Text.Trim().Equals(string.Empty))
                    model.JS = Convert.ToInt32(txtJS.Text.Trim());

                model.XM = txtXM.Text.Trim();

                model.DX = ddlst_DX.SelectedItem.Text.Trim();

                model.QX = ddlst_QX.Text.Trim();

                model.ZYLQX = ddlst_ZYLQX.Text.Trim();

                model.FHLX = txt_FHLX.Text.Trim();

                model.JSLX = ddlstJSLX.SelectedValue.Trim();

                // The computed amounts are read from the posted form under their control names,
                // not from the TextBox properties.
                if (!Request.Form["txtDJSR"].Trim().Equals(string.Empty))
                    model.DJSR = Convert.ToDecimal(Request.Form["txtDJSR"].Trim());

                if (!txt_SKHD.Text.Trim().Equals(string.Empty))
                    model.SKHD = Convert.ToDecimal(txt_SKHD.Text.Trim());

                if (!txtDS.Text.Trim().Equals(string.Empty))
                    model.DS = Convert.ToInt32(txtDS.Text.Trim());

                if (!txtDDJ.Text.Trim().Equals(string.Empty))
                    model.DDJ = Convert.ToDecimal(txtDDJ.Text.Trim());

                if (!Request.Form["txtDJE"].Trim().Equals(string.Empty))
                    model.DJE = Convert.ToDecimal(Request.Form["txtDJE"].Trim());

                if (!Request.Form["txtDJESZ"].Trim().Equals(string.Empty))
                    model.DJESZ = Convert.ToDecimal(Request.Form["txtDJESZ"].Trim());

                if (!txtQC.Text.Trim().Equals(string.Empty))
                    model.QC = Convert.ToDecimal(txtQC.Text.Trim());

                if (!txtQDJ.Text.Trim().Equals(string.Empty))
                    model.QDJ = Convert.ToDecimal(txtQDJ.Text.Trim());

                if (!txtQC2.Text.Trim().Equals(string.Empty))
                    model.QC2 = Convert.ToDecimal(txtQC2.Text.Trim());

                if (!txtQDJ2.Text.Trim().Equals(string.Empty))
                    model.QDJ2 = Convert.ToDecimal(txtQDJ2.Text.Trim());

                if (!Request.Form["txtQJE"].Trim().Equals(string.Empty))
                    model.QJE = Convert.ToDecimal(Request.Form["txtQJE"].Trim());

                if (!Request.Form["txtQJESZ"].Trim().Equals(string.Empty))
                    model.QJESZ = Convert.ToDecimal(Request.Form["txtQJESZ"].Trim());

                if (!txtJCQC.Text.Trim().Equals(string.Empty))
                    model.JCQC = Convert.ToDecimal(txtJCQC.Text.Trim());

                if (!txtJCQDJ.Text.Trim().Equals(string.Empty))
                    model.JCQDJ = Convert.ToDecimal(txtJCQDJ.Text.Trim());

                if (!Request.Form["txtJCQJE"].Trim().Equals(string.Empty))
                    model.JCQJE = Convert.ToDecimal(Request.Form["txtJCQJE"].Trim());

                if (!Request.Form["txtQDHJJE"].Trim().Equals(string.Empty))
                    model.QDHJJE = Convert.ToDecimal(Request.Form["txtQDHJJE"].Trim());

                if (!Request.Form["txtJCQJESZ"].Trim().Equals(string.Empty))
                    model.JCQJESZ = Convert.ToDecimal(Request.Form["txtJCQJESZ"].Trim());

                if (!txtBZQCDJXH.Text.Trim().Equals(string.Empty))
                    model.BZQCDJXH = Convert.ToDecimal(txtBZQCDJXH.Text.Trim());

                if (!txtYBCLDJXH.Text.Trim().Equals(string.Empty))
                    model.YBCLDJXH = Convert.ToDecimal(txtYBCLDJXH.Text.Trim());

                if (!Request.Form["txtPTYBCL"].Trim().Equals(string.Empty))
                    model.PTYBCL = Convert.ToDecimal(Request.Form["txtPTYBCL"].Trim());

                if (!Request.Form["txtDJCLCB"].Trim().Equals(string.Empty))
                    model.DJCLCB = Convert.ToDecimal(Request.Form["txtDJCLCB"].Trim());

                if (!txtGDFY.Text.Trim().Equals(string.Empty))
                    model.GDFY = Convert.ToDecimal(txtGDFY.Text.Trim());

                if (!txtZJF.Text.Trim().Equals(string.Empty))
                    model.ZJF = Convert.ToDecimal(txtZJF.Text.Trim());

                if (!txtQTBDFY.Text.Trim().Equals(string.Empty))
                    model.QTBDFY = Convert.ToDecimal(txtQTBDFY.Text.Trim());

                if (!Request.Form["txtDJCB"].Trim().Equals(string.Empty))
                    model.DJCB = Convert.ToDecimal(Request.Form["txtDJCB"].Trim());

                if (!Request.Form["txtYY"].Trim().Equals(string.Empty))
                    model.YY = Convert.ToDecimal(Request.Form["txtYY"].Trim());

                if (!txtJDDS.Text.Trim().Equals(string.Empty))
                    model.JDDS = Convert.ToDecimal(txtJDDS.Text.Trim());

                if (!txtJDDS1.Text.Trim().Equals(string.Empty))
                    model.JDDS1 = Convert.ToDecimal(txtJDDS1.Text.Trim());

                if (!txtJD.Text.Trim().Equals(string.Empty))
                    model.JD = Convert.ToDecimal(txtJD.Text.Trim());

                if (!txtJDSK.Text.Trim().Equals(string.Empty))
                    model.JDSK = Convert.ToDecimal(txtJDSK.Text.Trim());


                // SKHD2 stores the same thickness as SKHD.
                if (!txt_SKHD.Text.Trim().Equals(string.Empty))
                    model.SKHD2 = Convert.ToDecimal(txt_SKHD.Text.Trim());

                // CLLTF is stored as the selected item value, the same number the income formula
                // adds.
                if (!ddlst_CLLTF.SelectedValue.Trim().Equals(string.Empty))
                    model.CLLTF = Convert.ToDecimal(ddlst_CLLTF.SelectedValue.Trim());

                // Whether to update or insert depends only on an existing row with the same JH.
                // Update still writes to model.ID, taken from txtID, not to the ID found here.
                string where = " JH='" + SqlText(txtJH.Text.Trim()) + "'";
                string id = string.Empty;
                System.Data.DataSet ds = bll.GetList(where);
                // Only the first row's ID is taken, and any ID found counts as an existing record.
                if (ds != null && ds.Tables.Count >= 0 && ds.Tables[0].Rows.Count > 0)
                {
                    //已存
                    id = ds.Tables[0].Rows[0]["ID"].ToString();
                }

                if (!string.IsNullOrEmpty(id))
                {
                    //修改
                    if (!bll.Update(model).Equals("0"))
                    {
                        lblMsg.Text = "修改成功";
                        InitData();
                    }
                }
                else
                {
                    //添加
                    if (!bll.Add(model).Equals("0"))
                    {
                        lblMsg.Text = "添加成功";
                        InitData();
                    }
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
            }
        }

        /// <summary>
        /// Fills the form from the saved cost record (model) and the perforation record (skgysjb), both
        /// loaded by the ID in hidId. It does nothing when hidId is empty. Each saved field wins
        /// over the skgysjb value or the default.
        /// </summary>
        public void InitData()
        {

            // model and skgysjb start as new instances and are replaced by the GetModel results
            // only when hidId is set.
            BELVIDEX.RENVETRO.BLL.TB_DJSKCBBLL bll = new BELVIDEX.RENVETRO.BLL.TB_DJSKCBBLL();
            BELVIDEX.RENVETRO.Model.TB_DJSKCBInfo model = new BELVIDEX.RENVETRO.Model.TB_DJSKCBInfo();

            BELVIDEX.RENVETRO.BLL.SkgysjbBLL skgysjbBll = new BELVIDEX.RENVETRO.BLL.SkgysjbBLL();
            BELVIDEX.RENVETRO.Model.SkgysjbModel skgysjb = new BELVIDEX.RENVETRO.Model.SkgysjbModel();

            string id = hidId.Value.Trim();
            if (!string.IsNullOrEmpty(id))
            {
                model = bll.GetModel(int.Parse(id));
                skgysjb = skgysjbBll.GetModel(int.Parse(id));

                txtID.Value = hidId.Value;
                // The well name always comes from the perforation record, even when a saved cost
                // record exists.
                txtJH.Text = skgysjb.JH;

                // A SJRQ equal to 1900-01-01 counts as unset, and today's date is shown instead.
                txtSJRQ.Value = (model.SJRQ != Convert.ToDateTime("1900-1-1")) ? model.SJRQ.ToString() : DateTime.Now.Date.ToString("yyyy-MM-dd");


                if (!string.IsNullOrEmpty(model.SGFS))
                {
                    // SGFS is matched by item value, while DX, QX and ZYLQX below are matched by
                    // shown text. When no text matches, FindByText gives null, IndexOf then gives
                    // -1, and the selection is cleared.
                    ddlst_SGFS.SelectedValue = model.SGFS.ToString();
                }

                if (!string.IsNullOrEmpty(model.LX))
                    txt_LX.Text = model.LX.ToString();
                else
                    txt_LX.Text = skgysjb.SGLX;

                // Int32.MinValue is the model's "not set" marker for every numeric field below,
                // decimals included. Each such field falls back to empty, a value from skgysjb, or a
                // fixed default.
                txtJS.Text = (model.JS == Int32.MinValue) ? "0" : model.JS.ToString();
                if (!string.IsNullOrEmpty(model.DX))
                    ddlst_DX.SelectedIndex = ddlst_DX.Items.IndexOf(ddlst_DX.Items.FindByText(model.DX.ToString()));
                else
                    ddlst_DX.SelectedIndex = ddlst_DX.Items.IndexOf(ddlst_DX.Items.FindByText(skgysjb.SKDX));

                if (!string.IsNullOrEmpty(model.QX))
                    ddlst_QX.SelectedIndex = ddlst_QX.Items.IndexOf(ddlst_QX.Items.FindByText(model.QX.ToString()));
                else
                    ddlst_QX.SelectedIndex = ddlst_QX.Items.IndexOf(ddlst_QX.Items.FindByText(skgysjb.SKQX));

                // txt_FHLX is filled only on this branch, when no ZYLQX is saved. With a saved
                // ZYLQX the box keeps its current text.
                if (!string.IsNullOrEmpty(model.ZYLQX))
                    ddlst_ZYLQX.SelectedIndex = ddlst_ZYLQX.Items.IndexOf(ddlst_ZYLQX.Items.FindByText(model.ZYLQX.ToString()));
                else
                {
                    if (!string.IsNullOrEmpty(model.FHLX))
                        txt_FHLX.Text = model.FHLX.ToString();
                    else
                        txt_FHLX.Text = skgysjb.TSSGLX;
                }

                // The fallback joins the shown DX text, the QX text and FHLX with no separators,
                // unlike the DX handler, which takes the bracketed part of the DX text.
                if (!string.IsNullOrEmpty(model.XM))
                    txtXM.Text = model.XM.ToString();
                else
                {
                    string dx = ddlst_DX.SelectedItem.Text.Trim();
                    string qx = ddlst_QX.SelectedItem.Text.Trim();
                    string fh = txt_FHLX.Text.Trim();
                    txtXM.Text = dx + qx + fh;
                }

                if (!string.IsNullOrEmpty(model.JSLX))
                    ddlstJSLX.SelectedValue = model.JSLX.ToString();
                else
                    ddlstJSLX.SelectedValue = "";

                txtDJSR.Text = (model.DJSR == Int32.MinValue) ? string.Empty : model.DJSR.ToString();

                // An unset SKHD falls back to the thickness in skgysjb, which is the divisor of
                // the JDSK ratio below.
                txt_SKHD.Text = (model.SKHD == Int32.MinValue) ? skgysjb.SKHD.ToString() : model.SKHD.ToString();

                txtDS.Text = (model.DS == Int32.MinValue) ? string.Empty : model.DS.ToString();

                txtDDJ.Text = (model.DDJ == Int32.MinValue) ? string.Empty : model.DDJ.ToString();

                txtQDJ.Text = (model.QDJ == Int32.MinValue) ? string.Empty : model.QDJ.ToString();

                txtDJE.Text = (model.DJE == Int32.MinValue) ? string.Empty : model.DJE.ToString();

                txtDJESZ.Text = (model.DJESZ == Int32.MinValue) ? string.Empty : model.DJESZ.ToString();

                txtQC.Text = (model.QC == Int32.MinValue) ? string.Empty : model.QC.ToString();

                txtQDJ.Text = (model.QDJ == Int32.MinValue) ? string.Empty : model.QDJ.ToString();

                txtQC2.Text = (model.QC2 == Int32.MinValue) ? string.Empty : model.QC2.ToString();

                txtQDJ2.Text = (model.QDJ2 == Int32.MinValue) ? string.Empty : model.QDJ2.ToString();

                txtQJE.Text = (model.QJE == Int32.MinValue) ? string.Empty : model.QJE.ToString();

                txtQJESZ.Text = (model.QJESZ == Int32.MinValue) ? string.Empty : model.QJESZ.ToString();

                txtJCQC.Text = (model.JCQC == Int32.MinValue) ? string.Empty : model.JCQC.ToString();

                txtJCQDJ.Text = (model.JCQDJ == Int32.MinValue) ? string.Empty : model.JCQDJ.ToString();

                txtJCQJE.Text = (model.JCQJE == Int32.MinValue) ? string.Empty : model.JCQJE.ToString();

                txtQDHJJE.Text = (model.QDHJJE == Int32.MinValue) ? string.Empty : model.QDHJJE.ToString();

                txtJCQJESZ.Text = (model.JCQJESZ == Int32.MinValue) ? string.Empty : model.JCQJESZ.ToString();

                txtBZQCDJXH.Text = (model.BZQCDJXH == Int32.MinValue) ? string.Empty : model.BZQCDJXH.ToString();

                txtYBCLDJXH.Text = (model.YBCLDJXH == Int32.MinValue) ? string.Empty : model.YBCLDJXH.ToString();

                txtPTYBCL.Text = (model.PTYBCL == Int32.MinValue) ? string.Empty : model.PTYBCL.ToString();

                txtDJCLCB.Text = (model.DJCLCB == Int32.MinValue) ? string.Empty : model.DJCLCB.ToString();

                // Unset GDFY, ZJF and QTBDFY start at the fixed amounts shown here, and
                // brn_DB_Click adds them into DJCB.
                txtGDFY.Text = (model.GDFY == Int32.MinValue) ? "11968.51" : model.GDFY.ToString();

                txtZJF.Text = (model.ZJF == Int32.MinValue) ? "1902.52" : model.ZJF.ToString();

                txtQTBDFY.Text = (model.QTBDFY == Int32.MinValue) ? "6643.32" : model.QTBDFY.ToString();

                txtDJCB.Text = (model.DJCB == Int32.MinValue) ? string.Empty : model.DJCB.ToString();

                txtYY.Text = (model.YY == Int32.MinValue) ? string.Empty : model.YY.ToString();

                // JDDS and JDDS1 fall back to SKJD1 and SKJD2 of skgysjb.
                txtJDDS.Text = (model.JDDS == Int32.MinValue) ? skgysjb.SKJD1.ToString() : model.JDDS.ToString();

                txtJDDS1.Text = (model.JDDS1 == Int32.MinValue) ? skgysjb.SKJD2.ToString() : model.JDDS1.ToString();

                double jdds = 0;
                double jdds1 = 0;
                double jd = 0;
                if (!string.IsNullOrEmpty(txtJDDS.Text.Trim())) jdds = Convert.ToDouble(txtJDDS.Text.Trim());
                if (!string.IsNullOrEmpty(txtJDDS1.Text.Trim())) jdds1 = Convert.ToDouble(txtJDDS1.Text.Trim());
                // Derived as jdds minus jdds1, for example 1520.5 - 1500.5 = 20. Empty inputs
                // count as 0.
                jd = jdds - jdds1;

                // A saved JD is shown as it is, but the JDSK ratio below always divides the
                // computed jd.
                txtJD.Text = (model.JD == Int32.MinValue) ? jd.ToString() : model.JD.ToString();

                double skhd = 0;
                double jdsk = 0;
                if (!string.IsNullOrEmpty(txt_SKHD.Text.Trim()))
                    skhd = Convert.ToDouble(txt_SKHD.Text.Trim());

                // This is double division, so skhd = 0 gives infinity or NaN instead of an
                // exception. Example: jd 20 over skhd 10 gives 2, and the result is rounded to two
                // places.
                jdsk = jd / skhd;
                jdsk = Math.Round(jdsk, 2);
                // A saved JDSK replaces the computed ratio.
                txtJDSK.Text = (model.JDSK == Int32.MinValue) ? jdsk.ToString() : model.JDSK.ToString();

                // The default CLLTF depends on the substring in skgysjb.CB: 4200 for 一厂 to 六厂, 6600 for
                // 七厂 to 十厂. For any other CB the list keeps its current selection. A saved CLLTF
                // always overrides this, and it must match an item value in ddlst_CLLTF.
                string cb = skgysjb.CB;
                if (cb.IndexOf("一厂") != -1 || cb.IndexOf("二厂") != -1
                    || cb.IndexOf("三厂") != -1 || cb.IndexOf("四厂") != -1
                   || cb.IndexOf("五厂") != -1 || cb.IndexOf("六厂") != -1)
                {
                    ddlst_CLLTF.SelectedValue = (model.CLLTF == Int32.MinValue) ? "4200" : model.CLLTF.ToString();
                }
                else
                {
                    if (cb.IndexOf("七厂") != -1 || cb.IndexOf("八厂") != -1
                        || cb.IndexOf("九厂") != -1 || cb.IndexOf("十厂") != -1)
                    {
                        ddlst_CLLTF.SelectedValue = (model.CLLTF == Int32.MinValue) ? "6600" : model.CLLTF.ToString();
                    }
                }
            }
        }


        /// <summary>
        /// Requests one page of perforation records with an empty filter, using the page index and
        /// size that a new PageInfo carries.
        /// </summary>
        public void BindJH()
        {

            BELVIDEX.RENVETRO.Common.PageInfo pinfo = new BELVIDEX.RENVETRO.Common.PageInfo();
            BELVIDEX.RENVETRO.BLL.SkgysjbBLL bll = new BELVIDEX.RENVETRO.BLL.SkgysjbBLL();

            System.Data.DataTable dt = bll.GetListByPage("", pinfo.PageIndex, pinfo.PageSize).Tables[0];
        }

        /// <summary>
        /// Doubles each single quote so the value can sit between quotes in a filter string, for
        /// example ab'c becomes ab''c. A null value is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
