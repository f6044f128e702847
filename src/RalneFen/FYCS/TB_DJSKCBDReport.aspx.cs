/*
 * Builds a per-well perforation cost report for one date in a FarPoint Spread grid and exports it
 * as an Excel file. On the first request and on each click of the statistics button, TongJi sets
 * the shared header-row offset mTouRowNum and rebuilds the grid layout through InitSpread.
 * BindData then queries tb_djskcb for the chosen date and writes one grid row per record below the
 * title and caption rows. The export handler adds borders, streams the sheet through SaveExcelFile
 * and then removes the borders again. Exceptions are caught in each handler and shown in lblMsg
 * rather than raised to the page.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using FarPoint.Web.Spread;
using System.Data;
using BELVIDEX.RENVETRO.OracleDAL;

namespace RalneFen.FYCS
{
    public partial class TB_DJSKCBDReport : System.Web.UI.Page
    {
        /// <summary>
        /// On the first request the date box defaults to today and the report is built at once. On
        /// postbacks the grid is left as it is, and a rebuild happens only through the button
        /// handlers.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Cleared on every request so that an error from an earlier request does not stay
                // on screen.
                this.lblMsg.Text = "";
                if (!this.IsPostBack)
                {
                    this.lblPath.Text = "单井射孔成本";
                    this.txtSHRQ.Text = DateTime.Today.ToString("yyyy-MM-dd");
                    TongJi();
                    BindData();
                }
            }
            catch (Exception err)
            {
                this.lblMsg.Text = "错误信息:" + err.Message;
            }
        }

        /// <summary>
        /// Number of grid rows above the data: the title row and the caption row. It is an instance
        /// field, so it starts at 0 on every request until TongJi sets it. BindData must run after
        /// TongJi, because with 0 the first records would overwrite the title and caption rows.
        /// </summary>
        int mTouRowNum;


        protected void btnTJ_Click(object sender, EventArgs e)
        {
            try
            {
                this.lblMsg.Text = "";
                TongJi();
                BindData();
            }
            catch (Exception err)
            {
                this.lblMsg.Text = err.Message;
            }
        }

        protected void btnDY_Click(object sender, EventArgs e)
        {
            try
            {
                this.lblMsg.Text = "";
            }
            catch (Exception err)
            {
                this.lblMsg.Text = err.Message;
            }
        }


        #region 显示统计

        /// <summary>
        /// Sets the data offset before rebuilding the header, which is the order BindData relies
        /// on.
        /// </summary>
        private void TongJi()
        {
            string RiQi = this.txtSHRQ.Text.Trim();
            this.lblMsg.Text = "";
            mTouRowNum = 2;
            InitSpread(RiQi);
        }

        /// <summary>
        /// 创建Spread
        /// </summary>
        /// <param name="RiQi">日期</param> 
        public void InitSpread(string RiQi)
        {
            this.fpSpread1.Sheets[0].ColumnHeader.DefaultStyle.Font.Name = "Verdana";
            this.fpSpread1.Sheets[0].ColumnHeader.DefaultStyle.Font.Size = 8;
            this.fpSpread1.Sheets[0].RowHeader.DefaultStyle.Font.Name = "Verdana";
            this.fpSpread1.Sheets[0].RowHeader.DefaultStyle.Font.Size = 8;
            this.fpSpread1.Sheets[0].DefaultStyle.Font.Name = "Verdana";
            this.fpSpread1.Sheets[0].DefaultStyle.Font.Size = 8;
            this.fpSpread1.Sheets[0].ColumnCount = 42;
            // Removing all 42 columns and adding them back rebuilds the grid from fresh columns,
            // so formatting from an earlier build does not carry over.
            this.fpSpread1.Sheets[0].RemoveColumns(0, 42);
            this.fpSpread1.Sheets[0].ColumnCount = 42;
            for (int i = 0; i < 42; i++)
            {
                this.fpSpread1.Sheets[0].Columns[i].HorizontalAlign = HorizontalAlign.Center; //数据内容居中。
                this.fpSpread1.Sheets[0].Columns[i].VerticalAlign = VerticalAlign.Middle; //数据内容垂直居中。
            }
            // The title and captions live in sheet rows 0 and 1, not in the column header. That is
            // why data starts at offset 2.
            this.fpSpread1.Sheets[0].ColumnHeader.RowCount = 1;
            this.fpSpread1.Sheets[0].Cells[0, 0].ColumnSpan = 42;
            this.fpSpread1.Sheets[0].Cells[0, 0].Text = "" + "单井射孔成本报表";
            this.fpSpread1.Sheets[0].Cells[0, 0].Font.Name = "Arial";
            this.fpSpread1.Sheets[0].Cells[0, 0].Font.Size = 16;
            this.fpSpread1.Sheets[0].Cells[0, 0].Font.Bold = true;
            this.fpSpread1.Sheets[0].Rows[0].Height = 40;
            this.fpSpread1.Sheets[0].Rows[1].Height = 30;

            // Caption positions must match the column indexes BindData writes to. Moving a caption
            // without moving its field mapping puts values under the wrong heading.
            this.fpSpread1.Sheets[0].Cells[1, 0].Text = "序号";
            this.fpSpread1.Sheets[0].Cells[1, 1].Text = "施工方式";
            this.fpSpread1.Sheets[0].Cells[1, 2].Text = "类型";
            this.fpSpread1.Sheets[0].Cells[1, 3].Text = "计数";
            this.fpSpread1.Sheets[0].Cells[1, 4].Text = "项目";
            this.fpSpread1.Sheets[0].Cells[1, 5].Text = "弹型";
            this.fpSpread1.Sheets[0].Cells[1, 6].Text = "枪型";
            this.fpSpread1.Sheets[0].Cells[1, 7].Text = "张三枪型";
            this.fpSpread1.Sheets[0].Cells[1, 8].Text = "复合类型";
            this.fpSpread1.Sheets[0].Cells[1, 9].Text = "井号";
            this.fpSpread1.Sheets[0].Cells[1, 10].Text = "结算类型";
            this.fpSpread1.Sheets[0].Cells[1, 11].Text = "单井收入";
            this.fpSpread1.Sheets[0].Cells[1, 12].Text = "射开厚度";
            this.fpSpread1.Sheets[0].Cells[1, 13].Text = "弹数(发)";
            this.fpSpread1.Sheets[0].Cells[1, 14].Text = "弹单价(元)";
            this.fpSpread1.Sheets[0].Cells[1, 15].Text = "弹金额";
            this.fpSpread1.Sheets[0].Cells[1, 16].Text = "弹金额(数值)";
            this.fpSpread1.Sheets[0].Cells[1, 17].Text = "枪长(米)";
            this.fpSpread1.Sheets[0].Cells[1, 18].Text = "枪单价(元/米)";
            this.fpSpread1.Sheets[0].Cells[1, 19].Text = "枪长2(米)";
            this.fpSpread1.Sheets[0].Cells[1, 20].Text = "枪单价2(元/米)";
            this.fpSpread1.Sheets[0].Cells[1, 21].Text = "枪金额";
            this.fpSpread1.Sheets[0].Cells[1, 22].Text = "枪金额(数值)";
            this.fpSpread1.Sheets[0].Cells[1, 23].Text = "夹层枪长";
            this.fpSpread1.Sheets[0].Cells[1, 24].Text = "夹层枪单价(元/米)";
            this.fpSpread1.Sheets[0].Cells[1, 25].Text = "夹层枪金额";
            this.fpSpread1.Sheets[0].Cells[1, 26].Text = "枪、弹合计金额(元)";
            this.fpSpread1.Sheets[0].Cells[1, 27].Text = "夹层枪金额(数值)";
            this.fpSpread1.Sheets[0].Cells[1, 28].Text = "爆炸器材单井消耗(元)";
            this.fpSpread1.Sheets[0].Cells[1, 29].Text = "一般材料单井消耗(元)";
            this.fpSpread1.Sheets[0].Cells[1, 30].Text = "平摊一般材料";
            this.fpSpread1.Sheets[0].Cells[1, 31].Text = "单井材料成本(元/口)";
            this.fpSpread1.Sheets[0].Cells[1, 32].Text = "固定费用";
            this.fpSpread1.Sheets[0].Cells[1, 33].Text = "折旧费";
            this.fpSpread1.Sheets[0].Cells[1, 34].Text = "其他变动费用";
            this.fpSpread1.Sheets[0].Cells[1, 35].Text = "单井成本";
            this.fpSpread1.Sheets[0].Cells[1, 36].Text = "盈余";
            this.fpSpread1.Sheets[0].Cells[1, 37].Text = "井段底深";
            this.fpSpread1.Sheets[0].Cells[1, 38].Text = "井段顶深";
            this.fpSpread1.Sheets[0].Cells[1, 39].Text = "井段";
            this.fpSpread1.Sheets[0].Cells[1, 40].Text = "井段/射开";
            this.fpSpread1.Sheets[0].Cells[1, 41].Text = "射开厚度";


            // Freezes the title and caption rows so they stay visible while the data scrolls.
            this.fpSpread1.Sheets[0].FrozenRowCount = 2;
        }

        /// <summary>
        /// Reloads the grid rows for the date in txtSHRQ. The grid is resized to exactly the header
        /// rows plus one row per record.
        /// </summary>
        public void BindData()
        {
            string sharq = txtSHRQ.Text.Trim();
            DateTime rq;
            // Both padded and unpadded entries are accepted and written back in padded form. For
            // example, a one-digit month and day become two digits each. Any other text becomes an
            // empty string, so the SQL literal only ever holds a normalized date or nothing.
            if (DateTime.TryParseExact(sharq, new string[] { "yyyy-MM-dd", "yyyy-M-d" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out rq))
                sharq = rq.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            else
                sharq = "";
            string strSql = "select * from tb_djskcb where sjrq=to_date('" + sharq + "','yyyy-mm-dd')  ";
            DataTable dt = new DataTable();
            // Only the first table of the returned DataSet is read.
            dt = CommonDB.Query(strSql).Tables[0];
            // The literal 2 here must stay equal to mTouRowNum. For example, 5 records give 7
            // sheet rows, with data in rows 2 to 6.
            this.fpSpread1.Sheets[0].RowCount = dt.Rows.Count + 2;

            for (int j = 0; j < dt.Rows.Count; j++)
            {
                // Each record field is copied by column name into a fixed grid column as text.
                // DBNull values become empty cells through ToString.
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 0].Text = dt.Rows[j]["ID"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 1].Text = dt.Rows[j]["SGFS"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 2].Text = dt.Rows[j]["LX"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 3].Text = dt.Rows[j]["JS"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 4].Text = dt.Rows[j]["XM"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 5].Text = dt.Rows[j]["DX"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 6].Text = dt.Rows[j]["QX"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 7].Text = dt.Rows[j]["ZYLQX"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 8].Text = dt.Rows[j]["FHLX"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 9].Text = dt.Rows[j]["jh"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 10].Text = dt.Rows[j]["JSLX"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 11].Text = dt.Rows[j]["DJSR"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 12].Text = dt.Rows[j]["SKHD"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 13].Text = dt.Rows[j]["DS"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 14].Text = dt.Rows[j]["DDJ"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 15].Text = dt.Rows[j]["DJE"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 16].Text = dt.Rows[j]["DJESZ"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 17].Text = dt.Rows[j]["QC"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 18].Text = dt.Rows[j]["QDJ"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 19].Text = dt.Rows[j]["QC2"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 20].Text = dt.Rows[j]["QDJ2"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 21].Text = dt.Rows[j]["QJE"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 22].Text = dt.Rows[j]["QJESZ"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 23].Text = dt.Rows[j]["JCQC"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 24].Text = dt.Rows[j]["JCQDJ"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 25].Text = dt.Rows[j]["JCQJE"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 26].Text = dt.Rows[j]["QDHJJE"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 27].Text = dt.Rows[j]["JCQJESZ"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 28].Text = dt.Rows[j]["BZQCDJXH"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 29].Text = dt.Rows[j]["YBCLDJXH"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 30].Text = dt.Rows[j]["PTYBCL"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 31].Text = dt.Rows[j]["DJCLCB"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 32].Text = dt.Rows[j]["GDFY"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 33].Text = dt.Rows[j]["ZJF"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 34].Text = dt.Rows[j]["QTBDFY"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 35].Text = dt.Rows[j]["DJCB"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 36].Text = dt.Rows[j]["YY"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 37].Text = dt.Rows[j]["JDDS"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 38].Text = dt.Rows[j]["JDDS1"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 39].Text = dt.Rows[j]["JD"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 40].Text = dt.Rows[j]["JDSK"].ToString();
                this.fpSpread1.Sheets[0].Cells[j + mTouRowNum, 41].Text = dt.Rows[j]["SKHD2"].ToString();
            }
        }

        #endregion

        #region 打印

        /// <summary>
        /// Only configures printing. It attaches a landscape, A3, all-pages layout with grid and
        /// border to the sheet's PrintInfo, and nothing is printed here.
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            try
            {
                PrintInfo oPrint = new PrintInfo();
                oPrint.Orientation = PrintOrientation.Landscape;// Landscape Portrait横向 ，纵向
                // PaperSize takes hundredths of an inch, so 1169 by 1654 is 11.69 by 16.54 inches.
                System.Drawing.Printing.PaperSize pp = new System.Drawing.Printing.PaperSize("A3", 1169, 1654);
                // A3:1169;1654;A4:827;1169;
                oPrint.PaperSize = pp;
                oPrint.PrintType = PrintType.All;  // All ;CurrentPage;Pages
                oPrint.ShowGrid = true;
                oPrint.ShowBorder = true;
                this.fpSpread1.Sheets[0].PrintInfo = oPrint;
            }
            catch (System.Exception ex)
            {
                this.lblMsg.Text += "\r\n" + ex.Message;
            }
        }
        #endregion

        #region 保存Excel

    #region "导出EXCEL表格数据方法"
    /// <summary>
    /// Clears protection on every sheet, then writes the workbook straight into the HTTP response
    /// under the URL-encoded file name, so a non-ASCII name can travel in the header. A false
    /// return or an exception is appended to lblMsg and not rethrown.
    /// </summary>
    public void SaveExcelFile(string filename)
    {
        try
        {
            foreach (SheetView sv in this.fpSpread1.Sheets)
                sv.Protect = false;

            bool b = this.fpSpread1.SaveExcelToResponse(Server.UrlEncode(filename));

            if (!b)
            {
                this.lblMsg.Text += "\r\n文件保存失败！";
            }
        }
        catch (System.Exception e)
        {
            this.lblMsg.Text += "\r\n" + e.Message;
        }
    }
    #endregion



        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnDCEXCEL_Click(object sender, EventArgs e)
        {
            // The row and column counts set the rectangle that gets the temporary export borders.
            int iRow = this.fpSpread1.Rows.Count;
            int iCol = this.fpSpread1.Columns.Count;
            int borderWidth = 2;
            Border border = new Border();
            border.BorderSizeTop = borderWidth;
            border.BorderSizeRight = borderWidth;
            border.BorderSizeBottom = borderWidth;
            border.BorderSizeLeft = borderWidth;
            border.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
            border.BorderColor = System.Drawing.Color.Black;
            // A 2-pixel solid black border on every used cell makes grid lines appear in the
            // exported file. The borders are cleared after saving, so the on-screen grid goes back
            // to having none.
            fpSpread1.Sheets[0].Cells[0,0,iRow-1,iCol-1].Border = border;  
            try
            {
                // The name is the report caption followed by the raw date box text, plus ".xls".
                // Unlike in BindData, the date text here is not normalized.
                SaveExcelFile("单井射孔成本" + txtSHRQ.Text.Trim() + ".xls");
                fpSpread1.Sheets[0].Cells[0,0,iRow-1,iCol-1].ResetBorder(); //重置四个方向的边框属性，即设置为无边框
            }
            catch (System.Exception ex)
            {
                this.lblMsg.Text += "\r\n" + ex.Message;
            }
        }

        #endregion

    }
}
