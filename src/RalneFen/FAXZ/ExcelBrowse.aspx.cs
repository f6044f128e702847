/*
 * Shows an Excel template in a FarPoint spread, fills its bound cells from the database and writes
 * edited cells back. On first load the template id from the query string selects a workbook and an
 * image folder under Files. insertExcelImages places the images as spanning cells, and genExcelDoc
 * has FillTable compute each bookmark's value before writing it to its cell. The template id and
 * record id are kept in session for btnSubmitClicked, which reads the bookmarked cells and runs
 * one update per usable cell. Other handlers turn a clicked cell into a combo box, record cell
 * text at saved positions and page to a listed row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using FarPoint.Web.Spread;
using Maticsoft.DBUtility;
using System.IO;
using System.Data;
using System.Drawing;
using com.flajaxian;

namespace RalneFen.FAXZ 
{
    public partial class ExcelBrowse : System.Web.UI.Page
    {
        
        /// <summary>
        /// Does all setup on the first request only; later postbacks keep the spread as it was and
        /// rely on the session keys written here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    string strTemplateId = Request.QueryString["tempalteid"];
                    string strJingId = Request.QueryString["id"];
                    //保存在session里面
                    Session["tempalteid"] = strTemplateId;
                    // btnSubmitClicked reads both keys back, so a save only works in the session
                    // that loaded the page through this branch.
                    Session["jing_id"] = strJingId;

                    // ToSqlNumber keeps only a parsable integer, so a missing or non-numeric id
                    // becomes "tmp_id=null", which matches no row.
                    string strSql = "select tmp_mc from tb_template_menu t where tmp_id=" + ToSqlNumber(strTemplateId);
                    // If the template id is unknown, Rows[0] throws and the outer catch shows its
                    // message on the empty page.
                    string tmpname = OracleHelper.Query(strSql).Tables[0].Rows[0][0].ToString();
                    // The template name from the database is used directly as the workbook file
                    // name under the application's Files folder.
                    FpSpread2.OpenExcel(Server.MapPath("~/") + "Files/" + tmpname + ".xls");
                    // ListBox1_SelectedIndexChanged divides a row number by the same 49 to find
                    // its page, so the two values must change together.
                    FpSpread2.ActiveSheetView.PageSize = 49;
                    FpSpread2.Columns.Count = 17;
                    FpSpread2.EditModeReplace = true;
                    // Runs after OpenExcel so the spans and image cell types are set on the loaded
                    // sheet, and before genExcelDoc writes text; the folder is the workbook name
                    // plus "_img".
                    insertExcelImages(Server.MapPath("~/") + "Files/" + tmpname + "_img");

                    //将数据填入excel中
                    genExcelDoc(strJingId, strTemplateId);

                    ComboBoxCellType cbtDict = new ComboBoxCellType();
                    BindDictItems(cbtDict, "");
                    cbtDict.ShowButton = true;

                    System.Collections.Generic.List<Pos> pos = new System.Collections.Generic.List<Pos>();
                    int rowcount = FpSpread2.Rows.Count;
                    // Button1_Click reads this list back and replaces it with copies carrying the
                    // current cell text; it starts empty here.
                    Session["pos"] = pos;

                    // Each hyperlink row becomes a list item whose value is ROW_NUM, which
                    // ListBox1_SelectedIndexChanged turns into a page number.
                    strSql = "select content,row_num from tb_hyperlink ";
                    DataTable dt = OracleHelper.Query(strSql).Tables[0];

                    ListBox1.DataSource = dt;
                    ListBox1.DataTextField = "CONTENT";
                    ListBox1.DataValueField = "ROW_NUM";
                    ListBox1.DataBind();
                    

                }

            }
            catch (System.Exception ex)
            {
                // Any failure during first load is shown, and the page renders without data.
                Response.Write(HttpUtility.HtmlEncode(ex.Message));
                return;
            }
        }

        /// <summary>
        /// Returns the integer text of a parsable long or the SQL word null, so the result can be
        /// put into SQL without quotes: "12" gives "12" and " 007 " gives "7", while "12a", "" and
        /// null give "null".
        /// </summary>
        private static string ToSqlNumber(string text)
        {
            long number;
            return long.TryParse(text, out number) ? number.ToString() : "null";
        }

         //插入图片
        public struct Pos
        {
            /// <summary>
            /// Zero-based row (x) and column (y) used to index FpSpread2.Cells in Button1_Click,
            /// with bookMark holding the text found there.
            /// </summary>
            public int x;
            public int y;
            public string bookMark;
        };
        /// <summary>
        /// Each file name encodes where its image goes: "first-last" anchors it at column 0
        /// spanning 9 columns, and "first-last-cc" anchors it at the column of the first letter
        /// spanning to the second. Rows in the name are 1-based and inclusive. A missing folder
        /// yields no files, so the sheet is left alone.
        /// </summary>
        public void insertExcelImages(string path)
        {
            DirectoryInfo dir = new DirectoryInfo(path);
            FileInfo[] fileArr = dir.Exists ? dir.GetFiles() : new FileInfo[0];
            for (int i = 0; i < fileArr.Length; i++)
            {
                FileInfo f = fileArr[i];
                ImageCellType myImage = new ImageCellType("../Files/" + dir.Name + "/" + f.Name);
                // Cuts at the first dot, so "3-10.png" gives "3-10" and so does "3-10.old.png".
                string baseName = f.Name.Remove(f.Name.IndexOf('.'));
                string[] parts = baseName.Split('-');
                // For "3-10", firstRow is 2 and lastRow is 9, so the image covers 8 rows starting
                // at zero-based row 2.
                int firstRow = Convert.ToInt32(parts[0]) - 1;
                int lastRow = Convert.ToInt32(parts[1]) - 1;
                // Two parts anchor the image at column 0 across 9 columns, three parts take the
                // columns from the letters, and four or more parts place nothing.
                if (parts.Length == 2)
                {
                    FpSpread2.Cells[firstRow, 0].ColumnSpan = 9;
                    FpSpread2.Cells[firstRow, 0].RowSpan = lastRow - firstRow + 1;
                    FpSpread2.Cells[firstRow, 0].CellType = myImage;
                }
                else if(parts.Length == 3)
                {
                    // Only the first two letters are read and 'a' is column 0, so "bd" gives col1
                    // 1 and col2 3, a span of 3 columns starting at column 1; the letters must be
                    // lowercase for this arithmetic.
                    string colLetters = parts[2];
                    int col1 = colLetters[0] - 'a';
                    int col2 = colLetters[1] - 'a';
                    FpSpread2.Cells[firstRow, col1].ColumnSpan = col2 - col1 + 1;
                    FpSpread2.Cells[firstRow, col1].RowSpan =lastRow - firstRow + 1;
                    FpSpread2.Cells[firstRow, col1].CellType = myImage;
                }


            }
        }

        //自动生成报表内容
        public void genExcelDoc(string strJingId, string strTemplateId)
        {
            // Any exception ends filling quietly; cells written before it keep their new text and
            // the rest keep their template text.
            try
            {
                // Writes today's date in the given format to zero-based row 46, column 3.
                FpSpread2.Cells[46, 3].Text = System.DateTime.Now.ToString("yyyy年MM月dd日");
                //根据配置的脚本书签，将目前的数据自动填入
                string sql = "select * from tb_bookmark where faid =" + ToSqlNumber(strTemplateId);
                DataTable dt = OracleHelper.Query(sql).Tables[0];
                //向表中新增value列
                System.Data.DataColumn column = new System.Data.DataColumn("VALUE", typeof(string));
                // FillTable stores each bookmark's result in this column, so it must exist before
                // that call.
                dt.Columns.Add(column);
                FillTable(dt, strJingId);
                foreach (DataRow dr in dt.Rows)
                {
                    // Bookmarks without both coordinates are computed but not placed.
                    if (Convert.IsDBNull(dr["X"]) || Convert.IsDBNull(dr["Y"]))
                        continue;
                    // X is the 1-based row and Y the 1-based column: X 5 and Y 3 write to Cells[4,
                    // 2].
                    int x = Convert.ToInt32(dr["X"].ToString()) - 1;
                    int y = Convert.ToInt32(dr["Y"].ToString()) - 1;
                    // DataRow lookup by name falls back to a case-insensitive match, so "Value"
                    // reaches the VALUE column; rows FillTable never reached hold DBNull, whose
                    // text is empty.
                    FpSpread2.ActiveSheetView.Cells[x, y].Text = dr["Value"].ToString();
                }
            }
            catch (System.Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Fills VALUE for each bookmark row in order, either from a single-field lookup or by
        /// running a stored formula, both keyed on pkValue. An exception stops the loop, leaving
        /// later rows unfilled and skipping AcceptChanges.
        /// </summary>
        private void FillTable(DataTable dt, string pkValue)
        {
            try
            {
                // Null becomes empty and each single quote is doubled so the value stays inside
                // the quoted literal below, e.g. O'Neil becomes O''Neil.
                string safePkValue = (pkValue ?? string.Empty).Replace("'", "''");
                foreach (DataRow dr in dt.Rows)
                {
                    string formula = dr["FORMULA"].ToString();

                    // A blank or whitespace-only FORMULA selects the direct lookup; anything else
                    // is taken as a formula name.
                    if (string.IsNullOrEmpty(formula.Trim()))
                    {
                        string name = dr["NAME"].ToString();
                        string text = dr["TEXT"].ToString();
                        string tableName = dr["TABLENAME"].ToString();

                        string fieldName = dr["FIELDNAME"].ToString();
                        string pkFieldName = dr["PKFIELD"].ToString();

                        string sql = "select " + fieldName + " from " + tableName + " where " + pkFieldName + "='" + safePkValue + "' ";
                        string value = "";

                        DataTable dtValue = OracleHelper.Query(sql).Tables[0];
                        // No matching row gives an empty value rather than an error; only the
                        // first column of the first row is used.
                        if (dtValue.Rows.Count > 0)
                        {
                            value = dtValue.Rows[0][0].ToString();
                        }
                        dr["VALUE"] = value;
                    }
                    else
                    {
                        // Rows[0] below requires the formula name to exist in tb_formula;
                        // otherwise the exception ends the whole fill.
                        DataTable dtFormula = OracleHelper.Query("select * from tb_formula where name='" + formula + "' ").Tables[0];
                        string pkTableName = dtFormula.Rows[0]["PKTABLENAME"].ToString();
                        string pkFieldName = dtFormula.Rows[0]["PKFIELDNAME"].ToString();
                        string script = dtFormula.Rows[0]["VALUE"].ToString();

                        DataTable dtFormulaVar = OracleHelper.Query("select * from tb_formula_var where name ='" + formula + "' ").Tables[0];
                        foreach (DataRow dr1 in dtFormulaVar.Rows)
                        {
                            string bkName = dr1["BKNAME"].ToString();
                            string tableName = dr1["TABLENAME"].ToString();
                            string fieldName = dr1["FIELDNAME"].ToString();
                            string varPkFieldName = dr1["PKFIELDNAME"].ToString();

                            string sql = @" select " + fieldName + " from " + tableName + " where " + varPkFieldName + "='" + safePkValue + "' ";
                            // Each variable needs a matching row, or Rows[0] throws and filling
                            // stops.
                            string varValue = OracleHelper.Query(sql).Tables[0].Rows[0][0].ToString();
                            // Replace works on plain substrings, so every occurrence of BKNAME in
                            // the script is swapped for the literal form of the value, including
                            // inside longer names; variable rows apply in query order.
                            script = script.Replace(bkName, CodeDriver.Literal(varValue));
                        }
                        CodeDriver cd = new CodeDriver();
                        bool hasError;
                        string result = cd.ComplileAndRun(script,out hasError);
                        dr["VALUE"] = result;
                    }


                }

                // Commits the new VALUE entries as the rows' current state before genExcelDoc
                // reads them.
                dt.AcceptChanges();
            }
            catch (System.Exception)
            {
                return;
            }
        }

        //链接下拉
        protected void FpSpread2_CellClick(object sender, FarPoint.Web.Spread.SpreadCommandEventArgs e)
        {
             // CommandArgument carries the clicked cell as a Point whose X is used as the row and
             // Y as the column.
             int x = ((System.Drawing.Point)e.CommandArgument).X;
             int y = ((System.Drawing.Point)e.CommandArgument).Y;
             ComboBoxCellType cbtDict = new ComboBoxCellType();
             BindDictItems(cbtDict, "");
             cbtDict.ShowButton = true;
             //为当前的下拉标签增加hyperlink
             FpSpread2.Sheets[0].Cells[x, y].CellType = cbtDict;
             
             // Each click replaces the cell's type with a new combo box, and SaveChanges keeps
             // that change on the spread.
             FpSpread2.SaveChanges();
        }

        public static void BindDictItems(FarPoint.Web.Spread.ComboBoxCellType combo, string dictTypeName)
        {
            // The first entry is empty so a cell can show no choice.
            List<string> dataList = new List<string>();
            dataList.Add("");
            dataList.Add("dddd");
            combo.Items = dataList.ToArray();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Runs first so Cells text includes the edits posted from the browser.
            FpSpread2.SaveChanges();

            List<Pos> lp = new List<Pos>();
            List<Pos> tmpMenuPos = new List<Pos>();
            tmpMenuPos = (List<Pos>)Session["pos"];
            Pos pp;
            pp.x = 0;
            pp.y = 0;

            foreach (Pos p in tmpMenuPos)
            {

                pp.x = p.x;
                pp.y = p.y;
                pp.bookMark = FpSpread2.Cells[p.x, p.y].Text;

                // Pos is a struct, so each Add stores a copy of pp and reusing pp across
                // iterations still gives distinct entries.
                lp.Add(pp);
            }
            Session["pos"] = lp;
        }

        protected void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox list = sender as ListBox;
            // SelectedValue is the ROW_NUM bound on load; integer division by the page size gives
            // the page, so row 100 goes to page 2 and rows 0 to 48 to page 0.
            int index = Convert.ToInt32(list.SelectedValue);
            FpSpread2.GotoPage(index / 49);
        }

        //保存
        protected void btnSubmitClicked(object sender, EventArgs e)
        {
            // Pulls posted edits into the spread before any cell is read; then one update is built
            // per bookmarked cell and all run together through ExecuteSqlTran.
            FpSpread2.SaveChanges();
            string strSql = "Select column_name,data_type From user_tab_columns where table_name = 'ZYSGSJ'";

            string strFaid = Session["tempalteid"].ToString();
            string id = Session["jing_id"].ToString();


            // Joining with user_tab_columns supplies each bookmarked field's Oracle data type;
            // bookmarks whose table and field are not columns in the current schema drop out of
            // the join.
            strSql = "select t.tablename, t.fieldname,t.x,t.y, s.data_type from tb_bookmark t,user_tab_columns s where s.TABLE_NAME=t.tablename and s.COLUMN_NAME=t.fieldname and  t.faid= " + ToSqlNumber(strFaid);
            DataTable dt = OracleHelper.Query(strSql).Tables[0];
            ArrayList strArray = new ArrayList();

            // {0} and {1} take the table and field names as stored, {2} the formatted value; a
            // non-numeric session id makes the condition "id = null", which matches no row.
            string strFormat = " update {0} set {1} ={2} where id = " + ToSqlNumber(id);
            

            foreach (DataRow dr in dt.Rows)
            {
                if (Convert.IsDBNull(dr["X"]) || Convert.IsDBNull(dr["Y"]) || Convert.IsDBNull(dr["TABLENAME"]) || Convert.IsDBNull(dr["FIELDNAME"]))
                    continue;

                int iX = Convert.ToInt32(dr["X"]) - 1;
                int iY = Convert.ToInt32(dr["Y"]) - 1;

                String value = FpSpread2.Cells[iX, iY].Text.Trim();
                String type = Convert.ToString(dr["DATA_TYPE"]);
                // VARCHAR2 text is quoted with doubled quotes and DATE text goes through to_date
                // in the yyyy-mm-dd pattern; any other type must parse as a decimal and is written
                // in invariant form, e.g. "12.50" stays 12.50.
                switch (type)
                {
                    case "VARCHAR2":
                        value = "'" + value.Replace("'", "''") + "'";
                        break;
                    case "DATE":
                        value = " to_date('" + value.Replace("'", "''") + "','yyyy-mm-dd') ";
                        break;
                    default:
                        decimal number;
                        value = decimal.TryParse(value, out number) ? number.ToString(System.Globalization.CultureInfo.InvariantCulture) : "";
                        break;
                }
                // Only an unparsable number arrives here empty; an empty VARCHAR2 or DATE cell
                // still yields an update.
                if (value.Length < 1)
                    continue;

                strArray.Add(string.Format(strFormat,Convert.ToString(dr["TABLENAME"]),Convert.ToString(dr["FIELDNAME"]), value));

            }

            // The list is empty when no bookmark has a usable cell.
            OracleHelper.ExecuteSqlTran(strArray);
        }

        
    }
}
