/*
 * Edits one TB_DJSKCB record for each entry in a pageable, searchable list box of Skgysjb records.
 * The chosen id travels through hidId, and InitData reads it to fill the form from the TB_DJSKCB
 * record, using Skgysjb values for some empty text fields. Choosing an item in ddlstDX builds the
 * SGFS and XM text from that item's text and its TB_SKJS row. Save converts each box, skips blank
 * ones, and then calls Update or Add depending on whether a record with the same JH already
 * exists.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace RalneFen.FYCS
{
    public partial class TB_DJSKCBD : System.Web.UI.Page
    {

        /// <summary>
        /// Runs only on the first request; Page_Load runs before the postback event handlers, so
        /// rebinding here on postbacks would overwrite the user's selection and edits first.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // BindJH fills the first list page, InitData fills the form only if hidId already
                // holds an id, and BindQX then loads the ddlstDX choices.
                BindJH();
                InitData();
                BindQX();
            }
        }

        /// <summary>
        /// Stores the chosen id in hidId, which InitData reads now and on later postbacks. The
        /// message is cleared so a save result for the previous entry does not stay on screen.
        /// </summary>
        protected void lbxJH_SelectedIndexChanged(object sender, EventArgs e)
        {
            string id = this.lbxJH.SelectedValue;
            string jh = this.lbxJH.SelectedItem.Text;
            this.hidId.Value = this.lbxJH.SelectedValue.ToString();
            InitData();
            lblMsg.Text = "";
        }

        /// <summary>
        /// BindJH reads AspNetPager1.CurrentPageIndex, so the list shows the page the pager now
        /// points to; it applies no JH filter.
        /// </summary>
        protected virtual void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            BindJH();
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Goes back to page 1 so a new filter does not open on a page past its results.
        /// GetRecordCount gets the same filter, so the pager's total matches the filtered list.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            AspNetPager1.CurrentPageIndex = 1;
            if (!string.IsNullOrEmpty(txtName.Text.Trim()))
            {
                // Single quotes are doubled to stay inside the SQL literal: typing A'1 gives JH
                // like'%A''1%'. This is a substring match, so 12 also finds 112 and 1203.
                string wheresql = "JH like'%" + txtName.Text.Trim().Replace("'", "''") + "%'";
                BELVIDEX.RENVETRO.Common.PageInfo p = new BELVIDEX.RENVETRO.Common.PageInfo();
                p.PageSize = AspNetPager1.PageSize;
                p.PageIndex = AspNetPager1.CurrentPageIndex;
                BELVIDEX.RENVETRO.BLL.SkgysjbBLL skgysjbBll = new BELVIDEX.RENVETRO.BLL.SkgysjbBLL();
                DataTable dt = skgysjbBll.GetListByPage(wheresql, p.PageIndex, p.PageSize).Tables[0];
                this.lbxJH.DataSource = dt;
                this.lbxJH.DataBind();
                p.RecordCount = skgysjbBll.GetRecordCount(wheresql);
                AspNetPager1.RecordCount = p.RecordCount;
            }
            else
            {
                // With the box empty, this does the same as BindJH: an unfiltered list starting at
                // page 1.
                BELVIDEX.RENVETRO.Common.PageInfo p = new BELVIDEX.RENVETRO.Common.PageInfo();
                p.PageSize = AspNetPager1.PageSize;
                p.PageIndex = AspNetPager1.CurrentPageIndex;
                BELVIDEX.RENVETRO.BLL.SkgysjbBLL skgysjbBll = new BELVIDEX.RENVETRO.BLL.SkgysjbBLL();
                DataTable dt = skgysjbBll.GetListByPage("", p.PageIndex, p.PageSize).Tables[0];
                this.lbxJH.DataSource = dt;
                this.lbxJH.DataBind();
                p.RecordCount = skgysjbBll.GetRecordCount("");
                AspNetPager1.RecordCount = p.RecordCount;
            }
        }

        /// <summary>
        /// Rebuilds the derived text for the chosen ddlstDX item. The item's value must parse as an
        /// integer TB_SKJS id, and that row's JG is kept in hidJG.
        /// </summary>
        protected void ddlstDX_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strdx = ddlstDX.SelectedValue.Trim();
            BELVIDEX.RENVETRO.BLL.TB_SKJSBLL skjsBll = new BELVIDEX.RENVETRO.BLL.TB_SKJSBLL();
            BELVIDEX.RENVETRO.Model.TB_SKJSInfo skjsInfo = skjsBll.GetModel(Int32.Parse(strdx));
            this.hidJG.Value = skjsInfo.JG.ToString();

            string strSglx;
            strSglx = skjsInfo.SK_XM_XL.Trim();

            string strSelectXb = this.ddlstDX.SelectedItem.Text;
            // Keeps the first two characters of SK_XM_XL; Substring throws if the value is shorter
            // than two.
            strSglx = strSglx.Substring(0, 2);
            // txtSGFS becomes the text inside the item's first parentheses followed by those two
            // characters. For example, item P/Q/R(S) with SK_XM_XL ABCD gives SAB. With no
            // parentheses, or with '(' as the very first character, 普通 is used in place of the
            // bracketed text.
            int indexOfKuohao = strSelectXb.IndexOf("(");
            int indexOfKuohao2 = strSelectXb.IndexOf(")");
            if (indexOfKuohao > 0 && indexOfKuohao2 > 0)
            {
                strSelectXb = strSelectXb.Substring(indexOfKuohao + 1, indexOfKuohao2 - indexOfKuohao - 1);
            }
            else
            {
                strSelectXb = "普通";
            }
            this.txtSGFS.Text = strSelectXb + strSglx;

            // txtXM takes the part after the second '/', cut to its bracketed text when there is
            // any: P/Q/R(S) gives S and P/Q/R gives R. With one slash, as in P/Q, the part is Q;
            // with no slash it is empty. The current txtQX and txtFHLX text is then appended.
            string str = this.ddlstDX.SelectedItem.Text;
            int firstIndexOfXieGang = str.IndexOf("/");
            if (firstIndexOfXieGang >= 0)
            {
                str = str.Substring(firstIndexOfXieGang + 1);
                int secondIndexOfXieGang = str.IndexOf("/");
                if (secondIndexOfXieGang >= 0)
                {
                    str = str.Substring(secondIndexOfXieGang + 1);
                    int strIndexOfKuohao = str.IndexOf("(");
                    int strIndexOfKuohao2 = str.IndexOf(")");
                    if (strIndexOfKuohao >= 0 && strIndexOfKuohao2 >= 0)
                    {
                        str = str.Substring(strIndexOfKuohao + 1, strIndexOfKuohao2 - strIndexOfKuohao - 1);
                    }
                }
            }
            else
            {
                str = "";
            }
            this.txtXM.Text = str + this.txtQX.Text + this.txtFHLX.Text;
        }


        /// <summary>
        /// Loads ddlstDX from TB_SKJS with an empty filter. Each item's value is later parsed as a
        /// TB_SKJS id, and its text is what Save stores in DX and what InitData matches against.
        /// </summary>
        public void BindQX()
        {
            BELVIDEX.RENVETRO.BLL.TB_SKJSBLL skjsBLL = new BELVIDEX.RENVETRO.BLL.TB_SKJSBLL();
            DataTable dt = skjsBLL.GetList("").Tables[0];
            ddlstDX.Items.Add("");
            ddlstDX.DataSource = dt;
            ddlstDX.DataBind();
        }


        /// <summary>
        /// Writes the form to one TB_DJSKCB record. Any conversion or data error goes to the catch
        /// and shows in lblMsg; since the model is fully built before any database call, a
        /// conversion error writes nothing.
        /// </summary>
        public void Save()
        {
            try
            {
                BELVIDEX.RENVETRO.BLL.TB_DJSKCBBLL cbBll = new BELVIDEX.RENVETRO.BLL.TB_DJSKCBBLL();
                BELVIDEX.RENVETRO.Model.TB_DJSKCBInfo cbInfo = new BELVIDEX.RENVETRO.Model.TB_DJSKCBInfo();

                // txtID holds the id that InitData copied from hidId; if it is empty,
                // Convert.ToInt32 throws, so saving only works after an entry has been loaded.
                cbInfo.ID = Convert.ToInt32(this.txtID.Value.Trim());
                cbInfo.JH = this.txtJH.Text.Trim();
                // A blank box is skipped and leaves that model property at its default, while text
                // that does not parse throws. Convert parses with the server's current culture,
                // the same culture InitData uses when it prints the values.
                if (!this.txtSJRQ.Text.Trim().Equals(string.Empty)) cbInfo.SJRQ = Convert.ToDateTime(this.txtSJRQ.Text.Trim());
                cbInfo.SGFS = this.txtSGFS.Text.Trim();
                cbInfo.LX = this.txtLX.Text.Trim();
                if (!this.txtJS.Text.Trim().Equals(string.Empty)) cbInfo.JS = Convert.ToInt32(this.txtJS.Text.Trim());
                cbInfo.XM = this.txtXM.Text.Trim();
                cbInfo.DX = ddlstDX.SelectedItem.Text.Trim();
                cbInfo.QX = this.txtQX.Text.Trim();
                cbInfo.ZYLQX = this.txtZYLQX.Text.Trim();
                cbInfo.FHLX = this.txtFHLX.Text.Trim();
                cbInfo.JSLX = this.txtJSLX.Text.Trim();
                // These fields are read from the raw posted values by control name, not from the
                // control objects; a name missing from the post gives null, and Trim then throws
                // into the catch.
                if (!Request.Form["txtDJSR"].Trim().Equals(string.Empty)) cbInfo.DJSR = Convert.ToDecimal(Request.Form["txtDJSR"].Trim());
                if (!this.txtSKHD.Text.Trim().Equals(string.Empty)) cbInfo.SKHD = Convert.ToDecimal(this.txtSKHD.Text.Trim());
                if (!this.txtDS.Text.Trim().Equals(string.Empty)) cbInfo.DS = Convert.ToInt32(this.txtDS.Text.Trim());
                if (!this.txtDDJ.Text.Trim().Equals(string.Empty)) cbInfo.DDJ = Convert.ToDecimal(this.txtDDJ.Text.Trim());
                if (!Request.Form["txtDJE"].Trim().Equals(string.Empty)) cbInfo.DJE = Convert.ToDecimal(Request.Form["txtDJE"].Trim());
                if (!Request.Form["txtDJESZ"].Trim().Equals(string.Empty)) cbInfo.DJESZ = Convert.ToDecimal(Request.Form["txtDJESZ"].Trim());
                if (!this.txtQC.Text.Trim().Equals(string.Empty)) cbInfo.QC = Convert.ToDecimal(this.txtQC.Text.Trim());
                if (!this.txtQDJ.Text.Trim().Equals(string.Empty)) cbInfo.QDJ = Convert.ToDecimal(this.txtQDJ.Text.Trim());
                if (!this.txtQC2.Text.Trim().Equals(string.Empty)) cbInfo.QC2 = Convert.ToDecimal(this.txtQC2.Text.Trim());
                if (!this.txtQDJ2.Text.Trim().Equals(string.Empty)) cbInfo.QDJ2 = Convert.ToDecimal(this.txtQDJ2.Text.Trim());
                if (!Request.Form["txtQJE"].Trim().Equals(string.Empty)) cbInfo.QJE = Convert.ToDecimal(Request.Form["txtQJE"].Trim());
                if (!Request.Form["txtQJESZ"].Trim().Equals(string.Empty)) cbInfo.QJESZ = Convert.ToDecimal(Request.Form["txtQJESZ"].Trim());
                if (!this.txtJCQC.Text.Trim().Equals(string.Empty)) cbInfo.JCQC = Convert.ToDecimal(this.txtJCQC.Text.Trim());
                if (!this.txtJCQDJ.Text.Trim().Equals(string.Empty)) cbInfo.JCQDJ = Convert.ToDecimal(this.txtJCQDJ.Text.Trim());
                if (!Request.Form["txtJCQJE"].Trim().Equals(string.Empty)) cbInfo.JCQJE = Convert.ToDecimal(Request.Form["txtJCQJE"].Trim());
                if (!Request.Form["txtQDHJJE"].Trim().Equals(string.Empty)) cbInfo.QDHJJE = Convert.ToDecimal(Request.Form["txtQDHJJE"].Trim());
                if (!Request.Form["txtJCQJESZ"].Trim().Equals(string.Empty)) cbInfo.JCQJESZ = Convert.ToDecimal(Request.Form["txtJCQJESZ"].Trim());
                if (!this.txtBZQCDJXH.Text.Trim().Equals(string.Empty)) cbInfo.BZQCDJXH = Convert.ToDecimal(this.txtBZQCDJXH.Text.Trim());
                if (!this.txtYBCLDJXH.Text.Trim().Equals(string.Empty)) cbInfo.YBCLDJXH = Convert.ToDecimal(this.txtYBCLDJXH.Text.Trim());
                if (!Request.Form["txtPTYBCL"].Trim().Equals(string.Empty)) cbInfo.PTYBCL = Convert.ToDecimal(Request.Form["txtPTYBCL"].Trim());
                if (!Request.Form["txtDJCLCB"].Trim().Equals(string.Empty)) cbInfo.DJCLCB = Convert.ToDecimal(Request.Form["txtDJCLCB"].Trim());
                if (!this.txtGDFY.Text.Trim().Equals(string.Empty)) cbInfo.GDFY = Convert.ToDecimal(this.txtGDFY.Text.Trim());
                if (!this.txtZJF.Text.Trim().Equals(string.Empty)) cbInfo.ZJF = Convert.ToDecimal(this.txtZJF.Text.Trim());
                if (!this.txtQTBDFY.Text.Trim().Equals(string.Empty)) cbInfo.QTBDFY = Convert.ToDecimal(this.txtQTBDFY.Text.Trim());
                if (!Request.Form["txtDJCB"].Trim().Equals(string.Empty)) cbInfo.DJCB = Convert.ToDecimal(Request.Form["txtDJCB"].Trim());
                if (!Request.Form["txtYY"].Trim().Equals(string.Empty)) cbInfo.YY = Convert.ToDecimal(Request.Form["txtYY"].Trim());
                if (!this.txtJDDS.Text.Trim().Equals(string.Empty)) cbInfo.JDDS = Convert.ToDecimal(this.txtJDDS.Text.Trim());
                if (!this.txtJDDS1.Text.Trim().Equals(string.Empty)) cbInfo.JDDS1 = Convert.ToDecimal(this.txtJDDS1.Text.Trim());
                if (!this.txtJD.Text.Trim().Equals(string.Empty)) cbInfo.JD = Convert.ToDecimal(this.txtJD.Text.Trim());
                if (!this.txtJDSK.Text.Trim().Equals(string.Empty)) cbInfo.JDSK = Convert.ToDecimal(this.txtJDSK.Text.Trim());
                if (!this.txtSKHD2.Text.Trim().Equals(string.Empty)) cbInfo.SKHD2 = Convert.ToDecimal(this.txtSKHD2.Text.Trim());
                if (!this.txtCLLTF.Text.Trim().Equals(string.Empty)) cbInfo.CLLTF = Convert.ToDecimal(this.txtCLLTF.Text.Trim());

                // Update or Add is chosen by looking for an existing record with this JH, not by
                // ID. Quotes are doubled for the SQL literal, and only the first matching row is
                // checked; id serves only as a found flag.
                string jh = " JH='" + txtJH.Text.Trim().Replace("'", "''") + "'";
                string id = string.Empty;
                DataSet ds = cbBll.GetList(jh);
                if (ds != null && ds.Tables.Count >= 0 && ds.Tables[0].Rows.Count > 0)
                {
                    id = ds.Tables[0].Rows[0]["ID"].ToString();
                }

                if (!string.IsNullOrEmpty(id))
                {
                    // A result equal to the string "0" leaves lblMsg as it was; any other result
                    // shows the message and reloads the form through InitData.
                    if (!cbBll.Update(cbInfo).Equals("0"))
                    {
                        lblMsg.Text = "修改成功";
                        InitData();
                    }
                }
                else
                {
                    if (!cbBll.Add(cbInfo).Equals("0"))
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
        /// Fills the form for the id in hidId and changes nothing when hidId is empty. The same
        /// integer id is used to fetch both the TB_DJSKCB record and the Skgysjb record.
        /// </summary>
        public void InitData()
        {
            BELVIDEX.RENVETRO.BLL.TB_DJSKCBBLL drBll = new BELVIDEX.RENVETRO.BLL.TB_DJSKCBBLL();
            BELVIDEX.RENVETRO.Model.TB_DJSKCBInfo drInfo = new BELVIDEX.RENVETRO.Model.TB_DJSKCBInfo();
            BELVIDEX.RENVETRO.BLL.SkgysjbBLL skgysjbBll = new BELVIDEX.RENVETRO.BLL.SkgysjbBLL();
            BELVIDEX.RENVETRO.Model.SkgysjbModel skgysjbModel = new BELVIDEX.RENVETRO.Model.SkgysjbModel();


            string strid = this.hidId.Value.Trim();
            if (!string.IsNullOrEmpty(strid))
            {
                drInfo = drBll.GetModel(Int32.Parse(strid));
                skgysjbModel = skgysjbBll.GetModel(Int32.Parse(strid));
                // Copying the id into txtID is what lets Save pick it up on the next postback.
                this.txtID.Value = hidId.Value;
                // Taken from the well record, as lbxJH loses its selection when a search or page change rebinds it.
                this.txtJH.Text = skgysjbModel.JH;
                // 1900-1-1 marks an unset date and is shown as a blank box.
                this.txtSJRQ.Text = (drInfo.SJRQ == Convert.ToDateTime("1900-1-1") ? String.Empty : drInfo.SJRQ.ToString());
                if (!string.IsNullOrEmpty(drInfo.SGFS))
                {
                    this.txtSGFS.Text = drInfo.SGFS.ToString();
                }
                else
                {
                    this.txtSGFS.Text = "";
                }
                // When the TB_DJSKCB record leaves LX, QX or FHLX empty, the Skgysjb values SGLX,
                // SKQX and TSSGLX are shown in their place, so the first save writes those values
                // into the record.
                if (!string.IsNullOrEmpty(drInfo.LX)) this.txtLX.Text = drInfo.LX.ToString(); else this.txtLX.Text = skgysjbModel.SGLX;
                // Int32.MinValue marks an unset number for the integer and decimal fields alike
                // and is shown as a blank box; every other value is printed with ToString.
                this.txtJS.Text = (drInfo.JS == Int32.MinValue ? String.Empty : drInfo.JS.ToString());
                if (!string.IsNullOrEmpty(drInfo.XM)) this.txtXM.Text = drInfo.XM.ToString(); else this.txtXM.Text = "";
                // Selects the first item with the stored text; with none stored, the blank first item.
                if (!string.IsNullOrEmpty(drInfo.DX)) this.ddlstDX.SelectedIndex = this.ddlstDX.Items.IndexOf(this.ddlstDX.Items.FindByText(drInfo.DX.ToString())); else this.ddlstDX.SelectedIndex = 0;
                if (!string.IsNullOrEmpty(drInfo.QX)) this.txtQX.Text = drInfo.QX.ToString(); else this.txtQX.Text = skgysjbModel.SKQX;
                if (!string.IsNullOrEmpty(drInfo.ZYLQX)) this.txtZYLQX.Text = drInfo.ZYLQX.ToString(); else this.txtZYLQX.Text = "";
                if (!string.IsNullOrEmpty(drInfo.FHLX)) this.txtFHLX.Text = drInfo.FHLX.ToString(); else this.txtFHLX.Text = skgysjbModel.TSSGLX;
                if (!string.IsNullOrEmpty(drInfo.JSLX)) this.txtJSLX.Text = drInfo.JSLX.ToString(); else this.txtJSLX.Text = "";
                // These boxes are filled through the control objects here, but Save reads them
                // back from Request.Form by name, so their posted names must stay equal to those
                // keys.
                this.txtDJSR.Text = (drInfo.DJSR == Int32.MinValue ? String.Empty : drInfo.DJSR.ToString());
                this.txtSKHD.Text = (drInfo.SKHD == Int32.MinValue ? String.Empty : drInfo.SKHD.ToString());
                this.txtDS.Text = (drInfo.DS == Int32.MinValue ? String.Empty : drInfo.DS.ToString());
                this.txtDDJ.Text = (drInfo.DDJ == Int32.MinValue ? String.Empty : drInfo.DDJ.ToString());
                this.txtDJE.Text = (drInfo.DJE == Int32.MinValue ? String.Empty : drInfo.DJE.ToString());
                this.txtDJESZ.Text = (drInfo.DJESZ == Int32.MinValue ? String.Empty : drInfo.DJESZ.ToString());
                this.txtQC.Text = (drInfo.QC == Int32.MinValue ? String.Empty : drInfo.QC.ToString());
                this.txtQDJ.Text = (drInfo.QDJ == Int32.MinValue ? String.Empty : drInfo.QDJ.ToString());
                this.txtQC2.Text = (drInfo.QC2 == Int32.MinValue ? String.Empty : drInfo.QC2.ToString());
                this.txtQDJ2.Text = (drInfo.QDJ2 == Int32.MinValue ? String.Empty : drInfo.QDJ2.ToString());
                this.txtQJE.Text = (drInfo.QJE == Int32.MinValue ? String.Empty : drInfo.QJE.ToString());
                this.txtQJESZ.Text = (drInfo.QJESZ == Int32.MinValue ? String.Empty : drInfo.QJESZ.ToString());
                this.txtJCQC.Text = (drInfo.JCQC == Int32.MinValue ? String.Empty : drInfo.JCQC.ToString());
                this.txtJCQDJ.Text = (drInfo.JCQDJ == Int32.MinValue ? String.Empty : drInfo.JCQDJ.ToString());
                this.txtJCQJE.Text = (drInfo.JCQJE == Int32.MinValue ? String.Empty : drInfo.JCQJE.ToString());
                this.txtQDHJJE.Text = (drInfo.QDHJJE == Int32.MinValue ? String.Empty : drInfo.QDHJJE.ToString());
                this.txtJCQJESZ.Text = (drInfo.JCQJESZ == Int32.MinValue ? String.Empty : drInfo.JCQJESZ.ToString());
                this.txtBZQCDJXH.Text = (drInfo.BZQCDJXH == Int32.MinValue ? String.Empty : drInfo.BZQCDJXH.ToString());
                this.txtYBCLDJXH.Text = (drInfo.YBCLDJXH == Int32.MinValue ? String.Empty : drInfo.YBCLDJXH.ToString());
                this.txtPTYBCL.Text = (drInfo.PTYBCL == Int32.MinValue ? String.Empty : drInfo.PTYBCL.ToString());
                this.txtDJCLCB.Text = (drInfo.DJCLCB == Int32.MinValue ? String.Empty : drInfo.DJCLCB.ToString());
                this.txtGDFY.Text = (drInfo.GDFY == Int32.MinValue ? String.Empty : drInfo.GDFY.ToString());
                this.txtZJF.Text = (drInfo.ZJF == Int32.MinValue ? String.Empty : drInfo.ZJF.ToString());
                this.txtQTBDFY.Text = (drInfo.QTBDFY == Int32.MinValue ? String.Empty : drInfo.QTBDFY.ToString());
                this.txtDJCB.Text = (drInfo.DJCB == Int32.MinValue ? String.Empty : drInfo.DJCB.ToString());
                this.txtYY.Text = (drInfo.YY == Int32.MinValue ? String.Empty : drInfo.YY.ToString());
                this.txtJDDS.Text = (drInfo.JDDS == Int32.MinValue ? String.Empty : drInfo.JDDS.ToString());
                this.txtJDDS1.Text = (drInfo.JDDS1 == Int32.MinValue ? String.Empty : drInfo.JDDS1.ToString());
                this.txtJD.Text = (drInfo.JD == Int32.MinValue ? String.Empty : drInfo.JD.ToString());
                this.txtJDSK.Text = (drInfo.JDSK == Int32.MinValue ? String.Empty : drInfo.JDSK.ToString());
                this.txtSKHD2.Text = (drInfo.SKHD2 == Int32.MinValue ? String.Empty : drInfo.SKHD2.ToString());
                this.txtCLLTF.Text = (drInfo.CLLTF == Int32.MinValue ? String.Empty : drInfo.CLLTF.ToString());

            }



        }
        /// <summary>
        /// Lists the pager's current page with no filter and gives the pager the total record
        /// count. Page_Load and the page-change handler rely on it, and btnSearch repeats it with a
        /// filter.
        /// </summary>
        public void BindJH()
        {
            BELVIDEX.RENVETRO.Common.PageInfo p = new BELVIDEX.RENVETRO.Common.PageInfo();
            p.PageSize = AspNetPager1.PageSize;
            p.PageIndex = AspNetPager1.CurrentPageIndex;
            BELVIDEX.RENVETRO.BLL.SkgysjbBLL skgysjbBll = new BELVIDEX.RENVETRO.BLL.SkgysjbBLL();
            DataTable dt = skgysjbBll.GetListByPage("", p.PageIndex, p.PageSize).Tables[0];
            this.lbxJH.DataSource = dt;
            this.lbxJH.DataBind();
            p.RecordCount = skgysjbBll.GetRecordCount("");
            AspNetPager1.RecordCount = p.RecordCount;
        }
    }
}
