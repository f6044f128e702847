/*
 * Builds the value of each bookmark in a Word template named by the "fa" query value for the
 * record keyed by "jh", and lets the user edit and export them. GridViewTable_Load finds the
 * template's row in tb_sjfa, loads its bookmarks and calls FillTable, which gets each value either
 * by reading one column directly or by filling a formula script with looked-up values and running
 * it through CodeDriver. The two document buttons open the template with Aspose.Words, write each
 * visible grid row's textbox text into the bookmark named in its first cell and save the result
 * under ~/tempDoc/ through MapTempDocPath. Paging handlers change the page index and run the whole
 * load again.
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
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using System.IO;

using Aspose.Words;

namespace RalneFen.FAXZ
{
    public partial class FACX : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //获得数据库的数据并且把数据绑定在DataGrid中

            if (!IsPostBack)
            {
                btnFirst.Text = "最首页";
                btnPrev.Text = "前一页";
                btnNext.Text = "下一页";
                btnLast.Text = "最后页";
                ViewState["Filter"] = "";
                // Later binds come only from the paging handlers; on button postbacks the grid is
                // rebuilt from view state so the edited textboxes keep what the user typed.
                GridViewTable_Load();
            }

        }

        protected void GridViewTable_Load()
        {
            // There is no catch here, so a missing "jh" or "fa" throws a NullReferenceException
            // and no template row throws at Rows[0].
            string jh = Request["jh"].ToString();
            string fa = Request["fa"].ToString();
            string sql = "select * from tb_sjfa where name='" + fa.Replace("'", "''") + "'";
            DataTable dtTb_sjfa = OracleHelper.Query(sql).Tables[0];
            string pktablename = dtTb_sjfa.Rows[0]["PKTABLENAME"].ToString();
            string pkfield = dtTb_sjfa.Rows[0]["PKFIELD"].ToString();
            string faid = dtTb_sjfa.Rows[0]["ID"].ToString();
            sql = "select * from tb_bookmark where faid =" + faid;
            DataTable dtTb_bookmark = OracleHelper.Query(sql).Tables[0];
            // Holds the computed text for each bookmark; FillTable fills it before the grid is
            // bound.
            DataColumn dtcolumn = new DataColumn("VALUE", System.Type.GetType("System.String"));
            dtTb_bookmark.Columns.Add(dtcolumn);

            FillTable(dtTb_bookmark, jh);

            gv.DataSource = dtTb_bookmark;
            gv.DataBind();
            // The page numbers are shown 1-based in red.
            lblCurrentIndex.Text = "第<font color='red'>" + (gv.PageIndex + 1).ToString() + " </font>页";
            lblPageCount.Text = "总共 <font color='red'>" + gv.PageCount.ToString() + " </font>页";
        }

        /// <summary>
        /// Works through the bookmark rows in order, one or more queries per row; any lookup that
        /// finds no row throws out of the loop and no value below it is filled.
        /// </summary>
        private void FillTable(DataTable dt, string pkValue)
        {
            foreach (DataRow row in dt.Rows)
            {
                string fomula = row["FORMULA"].ToString();
                if (string.IsNullOrEmpty(fomula.Trim()))//直取
                {
                    string NAME = row["NAME"].ToString();
                    string TEXT = row["TEXT"].ToString();
                    string TABLENAME = row["TABLENAME"].ToString();
                    string FIELDNAME = row["FIELDNAME"].ToString();
                    string PKFIELD = row["PKFIELD"].ToString();
                    // Table, column and key names come as stored in the bookmark row; only the key
                    // value is quoted, with apostrophes doubled, so O'Neil becomes 'O''Neil'.
                    string sql = "select " + FIELDNAME + " from " + TABLENAME + " where " + PKFIELD + "='" + pkValue.Replace("'", "''") + "' ";
                    string valStr = OracleHelper.Query(sql).Tables[0].Rows[0][0].ToString();
                    row["VALUE"] = valStr;
                }
                else
                {
                   
                        // The formula is found by name in tb_formula and its script is taken from
                        // the VALUE column of the first match.
                        DataTable dtformula = OracleHelper.Query("select * from tb_formula where name='" + fomula.Replace("'", "''") + "' ").Tables[0];
                        string PKTABLENAME = dtformula.Rows[0]["PKTABLENAME"].ToString();
                        string PKFIELD = dtformula.Rows[0]["PKFIELDNAME"].ToString();
                        string script = dtformula.Rows[0]["VALUE"].ToString();

                        DataTable dt_formula_var = OracleHelper.Query("select * from tb_formula_var where name ='" + fomula.Replace("'", "''") + "' ").Tables[0];
                        // Substitution is plain text replacement in variable row order, so a
                        // variable name contained in a longer one also changes that longer name;
                        // each value goes in as CodeDriver.Literal renders it.
                        foreach (DataRow row1 in dt_formula_var.Rows)
                        {
                            string bkname = row1["BKNAME"].ToString();
                            string tablename = row1["TABLENAME"].ToString();
                            string fieldname = row1["FIELDNAME"].ToString();
                            string pkfield = row1["PKFIELDNAME"].ToString();
                            string sql = " select " + fieldname + " from " + tablename + " where " + pkfield + "='" + pkValue.Replace("'", "''") + "' ";
                            string valuestr = OracleHelper.Query(sql).Tables[0].Rows[0][0].ToString();
                            script = script.Replace(bkname, CodeDriver.Literal(valuestr));
                        }
                        CodeDriver codeDriver = new CodeDriver();
                        bool hasError;
                        // The result text is stored in VALUE whether or not hasError is set.
                        string result = codeDriver.ComplileAndRun(script, out hasError);
                        row["VALUE"] = result;
                   
                }
            }
            // Marks the filled values as unchanged; the values themselves stay in the table.
            dt.AcceptChanges();
        }

        protected void gv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
        }
        protected void btnGenDoc_Click(object sender, EventArgs e)
        {
            string fa = Request["fa"].ToString();
            string jh = Request["jh"].ToString();
            string sql = "select filepath from tb_sjfa where name='" + fa.Replace("'", "''") + "' ";
            string filepath = OracleHelper.Query(sql).Tables[0].Rows[0][0].ToString();
            //文件中的内容用txtValue替换
            Aspose.Words.Document doc = new Aspose.Words.Document(filepath);
            DocumentBuilder builder = new DocumentBuilder(doc);

            // Only rows of the page now shown are in gv.Rows, so only their bookmarks are written,
            // with the text typed by the user rather than the computed VALUE.
            foreach (GridViewRow gridRow in gv.Rows)
            {
                if (gridRow.RowType == DataControlRowType.DataRow)
                {
                    doc.Range.Bookmarks[gridRow.Cells[0].Text].Text = (gridRow.FindControl("txtValue") as TextBox).Text;
                }
            }
           
            // The name is jh, an underscore and fa with ".doc"; "W12" and "Plan" give W12_Plan.doc
            // in tempDoc.
            string Wordpath = MapTempDocPath(jh + "_" + fa + ".doc");
            doc.Save(Wordpath, SaveFormat.Doc);
            // The file is read into memory and deleted before sending, so nothing from this button
            // stays in tempDoc.
            byte[] bytes = File.ReadAllBytes(Wordpath);
            File.Delete(Wordpath);
            Response.AddHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(Path.GetFileName(Wordpath), System.Text.Encoding.UTF8));
            Response.AddHeader("Content-Length", bytes.Length.ToString());
            Response.ContentType = "application/octet-stream";
            Response.Charset = "GB2312";
            Response.BinaryWrite(bytes);
            Response.Flush();
            // Ends the response after the bytes so no page markup is appended to the file.
            Response.End();
        }

        /// <summary>
        /// Resolves a name inside ~/tempDoc/ and refuses any that lands outside it, such as one
        /// holding "..\" segments, with an HTTP 400.
        /// </summary>
        private string MapTempDocPath(string fileName)
        {
            string baseDir = Path.GetFullPath(Server.MapPath("~/tempDoc/"));
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                // The trailing separator keeps a sibling folder whose name starts with "tempDoc"
                // from passing the prefix test below.
                baseDir += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(baseDir + fileName);
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new HttpException(400, "Invalid document name.");
            }
            return fullPath;
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            modelGZ mGZ = getModelGZ();
        }

        protected void btnBrowse_Click(object sender, EventArgs e)
        {
            string fa = Request["fa"].ToString();
            string jh = Request["jh"].ToString();
            string sql = "select filepath from tb_sjfa where name='" + fa.Replace("'", "''") + "' ";
            string filepath = OracleHelper.Query(sql).Tables[0].Rows[0][0].ToString();
            //文件中的内容用txtValue替换
            Aspose.Words.Document doc = new Aspose.Words.Document(filepath);
            DocumentBuilder builder = new DocumentBuilder(doc);

            foreach (GridViewRow gridRow in gv.Rows)
            {
                if (gridRow.RowType == DataControlRowType.DataRow)
                {
                    doc.Range.Bookmarks[gridRow.Cells[0].Text].Text = (gridRow.FindControl("txtValue") as TextBox).Text;
                }
            }


            string Wordpath = MapTempDocPath(jh + "_" + fa + ".doc");
            doc.Save(Wordpath, SaveFormat.Doc);
            // Unlike the download button, the saved file is left in place so WordBrowse.aspx can
            // open it by the URL-encoded name.
            Response.Redirect("WordBrowse.aspx?name=" + Server.UrlEncode((jh + "_" + fa + ".doc")));
        }

        /// <summary>  
        /// Runs when the navigation buttons are clicked and  
        /// performs the actual paging work.  
        /// </summary>  
        /// <param name="sender">The sender control object.</param>  
        /// <param name="e">The event argument object</param>  
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            // The four pager controls are LinkButtons whose CommandArgument picks the action.
            string arg = ((LinkButton)sender).CommandArgument.ToString();


            switch (arg)
            {
                case "next":
                    gv.PageIndex = gv.PageIndex + 1;
                    break;
                case "prev":
                    // Going back stops at the first page; "last" uses the page count from the
                    // previous bind.
                    if (gv.PageIndex > 0)
                    {
                        gv.PageIndex = gv.PageIndex - 1;
                    }
                    break;
                case "last":
                    gv.PageIndex = gv.PageCount - 1;
                    break;
                // After any case the table is rebuilt and every lookup and formula runs again,
                // which puts computed values back into the textboxes and drops unsaved edits.
                case "0":
                    gv.PageIndex = 0;
                    break;
            }


            //Call the Method that Binds the data to the GridView.  
            GridViewTable_Load();
        }
        /// <summary>  
        /// The even tha handles the PageIndexChange event   
        /// of the GridView, which is used for creating   
        /// custom pagers.  
        /// </summary>  
        /// <param name="sender">The sender object</param>  
        /// <param name="e">The event argument object</param>  
        protected void gv_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new index is set before reloading so the bind shows the requested page.
            gv.PageIndex = e.NewPageIndex;
            //Call the Data Binding Method  
            GridViewTable_Load();
        }
        /// <summary>
        /// Opens the template file through OfficeDocIO, calls GetWordTableContent with fixed
        /// arguments and an image path under ~/tempImg/, closes Word and returns a new modelGZ
        /// built without any of that content.
        /// </summary>
        protected modelGZ getModelGZ()
        {
            string fa = Request["fa"].ToString();
            string jh = Request["jh"].ToString();
            string sql = "select filepath from tb_sjfa where name='" + fa.Replace("'", "''") + "' ";
            string filepath = OracleHelper.Query(sql).Tables[0].Rows[0][0].ToString();

            OfficeDocIO.OpenWord(filepath);
            OfficeDocIO.GetWordTableContent(2, 1, 1, 2, Server.MapPath("~/") + "tempImg/ge.jpg");
            OfficeDocIO.CloseWord();
            modelGZ mGZ = new modelGZ();
            return mGZ;
        }
    }
}
