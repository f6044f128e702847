// Stand-in for FarPoint.Web.Spread (GrapeCity's paid spreadsheet web control): the FpSpread control, written from
// what FAXZ/ExcelBrowse and FYCS/TB_DJSKCBDReport call.
// - Renders the active sheet as an HTML <table>: a header row of column letters (while ColumnHeader.RowCount > 0), a
//   row-number column, then RowCount x ColumnCount cells. RowSpan/ColumnSpan merge cells; fonts, column alignment, row
//   heights and borders become inline styles. With PageSize > 0 only the current page's rows are shown, with page links.
// - Posted edits: each cell of the shown rows is rendered as <input name="{UniqueID}$r{row}c{col}"> (a ComboBoxCellType
//   cell as a <select> of the same name). SaveChanges() copies every such field found in Request.Form into that cell's
//   Text on the active sheet; without SaveChanges the posted values are ignored. A Protect-ed sheet renders plain text.
// - Postback events: while CellClick has a handler, double-clicking a cell posts "c{row},{col}" and raises CellClick with
//   CommandArgument = new Point(row, col); a page link posts "p{page}" and calls GotoPage.
// - The sheets are kept across postbacks in view state (small object arrays of what was set, see SheetView.Save).
// - OpenExcel reads a workbook (.xls or .xlsx) through NPOI; SaveExcelToResponse sends the sheets as an .xls (HSSF).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace FarPoint.Web.Spread
{
    public class FpSpread : WebControl, IPostBackEventHandler
    {
        readonly SheetViewCollection sheets = new SheetViewCollection();

        public FpSpread() : base(HtmlTextWriterTag.Div) { sheets.List.Add(new SheetView()); }

        public SheetViewCollection Sheets { get { return sheets; } }
        /// <summary>
        /// Always the first sheet in this stub, unlike the real FpSpread, which returns the sheet
        /// chosen by its ActiveSheetViewIndex. Here, rendering, SaveChanges, GotoPage and the
        /// Cells, Rows and Columns shortcuts all act on sheet 0 even when OpenExcel has loaded
        /// several sheets.
        /// </summary>
        public SheetView ActiveSheetView { get { return sheets[0]; } }
        public CellCollection Cells { get { return ActiveSheetView.Cells; } }
        public RowCollection Rows { get { return ActiveSheetView.Rows; } }
        public ColumnCollection Columns { get { return ActiveSheetView.Columns; } }

        /// <summary>Typing into a cell replaces its text (the text box selects its text on focus).</summary>
        public bool EditModeReplace
        {
            get { object o = ViewState["EditModeReplace"]; return o != null && (bool)o; }
            set { ViewState["EditModeReplace"] = value; }
        }

        public event EventHandler<SpreadCommandEventArgs> CellClick;

        /// <summary>Shows the given zero-based page of the active sheet.</summary>
        public void GotoPage(int page) { ActiveSheetView.PageIndex = Math.Max(0, page); }

        /// <summary>Takes the posted cell fields ({UniqueID}$r{row}c{col}) into the active sheet.</summary>
        public void SaveChanges()
        {
            System.Collections.Specialized.NameValueCollection form = Context.Request.Form;
            string prefix = UniqueID + "$r";
            foreach (string key in form.AllKeys)
            {
                if (key == null || !key.StartsWith(prefix, StringComparison.Ordinal)) continue;
                string[] rc = key.Substring(prefix.Length).Split('c');
                int r, c;
                if (rc.Length == 2 && int.TryParse(rc[0], out r) && int.TryParse(rc[1], out c))
                    ActiveSheetView.Cells[r, c].Text = form[key];
            }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (string.IsNullOrEmpty(eventArgument)) return;
            string[] p = eventArgument.Substring(1).Split(',');
            if (eventArgument[0] == 'p') GotoPage(int.Parse(p[0], CultureInfo.InvariantCulture));
            else if (eventArgument[0] == 'c' && p.Length == 2 && CellClick != null)
                CellClick(this, new SpreadCommandEventArgs(new Point(int.Parse(p[0], CultureInfo.InvariantCulture), int.Parse(p[1], CultureInfo.InvariantCulture))));
        }

        protected override object SaveViewState()
        {
            var state = new object[sheets.List.Count + 1];
            state[0] = base.SaveViewState();
            for (int i = 0; i < sheets.List.Count; i++) state[i + 1] = sheets.List[i].Save();
            return state;
        }

        protected override void LoadViewState(object savedState)
        {
            var state = (object[])savedState;
            base.LoadViewState(state[0]);
            sheets.List.Clear();
            for (int i = 1; i < state.Length; i++) sheets.List.Add(SheetView.Load((object[])state[i]));
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null) Page.ClientScript.GetPostBackEventReference(this, ""); // makes the page write __doPostBack
        }

        protected override void RenderContents(HtmlTextWriter w)
        {
            SheetView sv = ActiveSheetView;
            int first = 0, last = sv.RowCount, pages = 1;
            if (sv.PageSize > 0 && sv.RowCount > sv.PageSize)
            {
                pages = (sv.RowCount + sv.PageSize - 1) / sv.PageSize;
                sv.PageIndex = Math.Min(sv.PageIndex, pages - 1);
                first = sv.PageIndex * sv.PageSize;
                last = Math.Min(sv.RowCount, first + sv.PageSize);
            }
            string rowHeaderCss = StyleAttr(sv.RowHeader.DefaultStyle.Css());
            w.Write("<table cellspacing=\"0\" border=\"1\" style=\"border-collapse:collapse;" + Attr(sv.DefaultStyle.Css()) + "\">");
            if (sv.ColumnHeader.RowCount > 0)
            {
                string css = StyleAttr(sv.ColumnHeader.DefaultStyle.Css());
                w.Write("<tr><th></th>");
                for (int c = 0; c < sv.ColumnCount; c++) w.Write("<th" + css + ">" + ColumnName(c) + "</th>");
                w.Write("</tr>");
            }
            var covered = new bool[Math.Max(0, last - first), sv.ColumnCount];
            for (int r = first; r < last; r++)
            {
                Row row;
                w.Write(sv.Rows.Map.TryGetValue(r, out row) && row.Height > 0 ? "<tr style=\"height:" + row.Height + "px\">" : "<tr>");
                w.Write("<th" + rowHeaderCss + ">" + (r + 1) + "</th>");
                for (int c = 0; c < sv.ColumnCount; c++)
                {
                    if (covered[r - first, c]) continue;
                    Cell cell = sv.Cells.Find(r, c);
                    Column col = sv.Columns.Find(c);
                    int rs = cell == null ? 1 : Math.Max(1, Math.Min(cell.RowSpan, last - r));
                    int cs = cell == null ? 1 : Math.Max(1, Math.Min(cell.ColumnSpan, sv.ColumnCount - c));
                    for (int i = 0; i < rs; i++)
                        for (int j = 0; j < cs; j++) covered[r - first + i, c + j] = true;
                    w.Write("<td" + (rs > 1 ? " rowspan=\"" + rs + "\"" : "") + (cs > 1 ? " colspan=\"" + cs + "\"" : ""));
                    w.Write(StyleAttr((col == null ? "" : col.Css()) + (cell == null ? "" : cell.Css())));
                    if (CellClick != null && Page != null)
                        w.Write(" ondblclick=\"" + Attr(Page.ClientScript.GetPostBackEventReference(this, "c" + r + "," + c)) + "\"");
                    w.Write(">");
                    string name = UniqueID + "$r" + r + "c" + c, text = cell == null ? "" : cell.Text;
                    if (cell != null && cell.CellType != null) cell.CellType.Render(w, name, text, !sv.Protect);
                    else if (sv.Protect) w.WriteEncodedText(text);
                    else
                        w.Write("<input type=\"text\" name=\"" + name + "\" value=\"" + Attr(text) + "\"" + (EditModeReplace ? " onfocus=\"this.select()\"" : "")
                            + " style=\"width:100%;border:0;background:transparent;font:inherit;text-align:inherit\" />");
                    w.Write("</td>");
                }
                w.Write("</tr>");
            }
            w.Write("</table>");
            if (pages > 1)
            {
                w.Write("<div>");
                for (int p = 0; p < pages; p++)
                    w.Write(p == sv.PageIndex || Page == null ? "<b>" + (p + 1) + "</b> "
                        : "<a href=\"" + Attr(Page.ClientScript.GetPostBackClientHyperlink(this, "p" + p)) + "\">" + (p + 1) + "</a> ");
                w.Write("</div>");
            }
        }

        static string Attr(string s) { return HttpUtility.HtmlAttributeEncode(s); }

        static string StyleAttr(string css) { return css.Length == 0 ? "" : " style=\"" + Attr(css) + "\""; }

        static string ColumnName(int c) { return (c >= 26 ? ColumnName(c / 26 - 1) : "") + (char)('A' + c % 26); }

        /// <summary>Replaces the sheets with those of the workbook: cell text as Excel shows it, merged cells, fonts, row heights.</summary>
        public bool OpenExcel(string fileName)
        {
            IWorkbook wb;
            try
            {
                using (FileStream fs = File.OpenRead(fileName)) wb = WorkbookFactory.Create(fs);
            }
            catch (Exception) { return false; }
            var fmt = new DataFormatter(CultureInfo.CurrentCulture);
            IFormulaEvaluator eval = wb.GetCreationHelper().CreateFormulaEvaluator();
            IFont font0 = wb.GetFontAt(0);
            sheets.List.Clear();
            for (int i = 0; i < wb.NumberOfSheets; i++)
            {
                ISheet xs = wb.GetSheetAt(i);
                var sv = new SheetView { Name = xs.SheetName, RowCount = xs.PhysicalNumberOfRows == 0 ? 0 : xs.LastRowNum + 1, ColumnCount = 0 };
                for (int r = 0; r < sv.RowCount; r++)
                {
                    IRow xr = xs.GetRow(r);
                    if (xr == null) continue;
                    sv.Rows[r].Height = (int)Math.Round(xr.HeightInPoints * 4 / 3);
                    sv.ColumnCount = Math.Max(sv.ColumnCount, (int)xr.LastCellNum);
                    foreach (ICell xc in xr.Cells)
                    {
                        string text;
                        try { text = fmt.FormatCellValue(xc, eval); }
                        catch (Exception) { text = fmt.FormatCellValue(xc); }
                        IFont f = wb.GetFontAt(xc.CellStyle.FontIndex);
                        bool plainFont = f.FontName == font0.FontName && f.FontHeightInPoints == font0.FontHeightInPoints && f.IsBold == font0.IsBold;
                        if (text.Length == 0 && plainFont) continue;
                        Cell cell = sv.Cells[r, xc.ColumnIndex];
                        cell.Text = text;
                        if (plainFont) continue;
                        cell.Font.Name = f.FontName;
                        cell.Font.Size = FontUnit.Point((int)Math.Round(f.FontHeightInPoints));
                        cell.Font.Bold = f.IsBold;
                    }
                }
                for (int m = 0; m < xs.NumMergedRegions; m++)
                {
                    CellRangeAddress a = xs.GetMergedRegion(m);
                    Cell cell = sv.Cells[a.FirstRow, a.FirstColumn];
                    cell.RowSpan = a.LastRow - a.FirstRow + 1;
                    cell.ColumnSpan = a.LastColumn - a.FirstColumn + 1;
                }
                sheets.List.Add(sv);
            }
            if (sheets.List.Count == 0) sheets.List.Add(new SheetView());
            return true;
        }

        /// <summary>Sends the sheets to the browser as an .xls attachment and ends the page's own output.</summary>
        public bool SaveExcelToResponse(string fileName)
        {
            byte[] data;
            try { data = ToXls(); }
            catch (Exception) { return false; }
            HttpResponse response = Context.Response;
            response.Clear();
            response.ContentType = "application/vnd.ms-excel";
            response.AddHeader("Content-Disposition", "attachment; filename=" + fileName);
            response.BinaryWrite(data);
            response.Flush();
            response.SuppressContent = true;
            Context.ApplicationInstance.CompleteRequest();
            return true;
        }

        internal byte[] ToXls()
        {
            var wb = new HSSFWorkbook();
            var styles = new Dictionary<string, ICellStyle>();
            foreach (SheetView sv in sheets.List)
            {
                ISheet xs = wb.CreateSheet(sv.Name);
                for (int r = 0; r < sv.RowCount; r++)
                {
                    IRow xr = xs.CreateRow(r);
                    Row row;
                    if (sv.Rows.Map.TryGetValue(r, out row) && row.Height > 0) xr.HeightInPoints = row.Height * 0.75f;
                    for (int c = 0; c < sv.ColumnCount; c++)
                    {
                        Cell cell = sv.Cells.Find(r, c);
                        Column col = sv.Columns.Find(c);
                        if (cell == null && col == null) continue;
                        ICell xc = xr.CreateCell(c);
                        xc.CellStyle = XlsStyle(wb, styles, sv, cell, col);
                        if (cell == null) continue;
                        xc.SetCellValue(cell.Text);
                        int r2 = Math.Min(r + cell.RowSpan, sv.RowCount) - 1, c2 = Math.Min(c + cell.ColumnSpan, sv.ColumnCount) - 1;
                        if (r2 > r || c2 > c) xs.AddMergedRegion(new CellRangeAddress(r, r2, c, c2));
                    }
                }
                if (sv.FrozenRowCount > 0) xs.CreateFreezePane(0, sv.FrozenRowCount);
                if (sv.PrintInfo != null) xs.PrintSetup.Landscape = sv.PrintInfo.Orientation == PrintOrientation.Landscape;
            }
            using (var ms = new MemoryStream())
            {
                wb.Write(ms);
                return ms.ToArray();
            }
        }

        static ICellStyle XlsStyle(IWorkbook wb, Dictionary<string, ICellStyle> cache, SheetView sv, Cell cell, Column col)
        {
            StyleInfo font = cell != null && cell.Style != null ? cell.Style : sv.DefaultStyle;
            Border b = cell == null ? null : cell.Border;
            string key = font.Save() + "/" + (b == null ? "" : b.Css()) + "/" + (col == null ? "" : col.Css());
            ICellStyle st;
            if (cache.TryGetValue(key, out st)) return st;
            st = wb.CreateCellStyle();
            IFont xf = wb.CreateFont();
            if (font.Font.Name.Length > 0) xf.FontName = font.Font.Name;
            if (font.Font.Size.Unit.Type == UnitType.Point) xf.FontHeightInPoints = font.Font.Size.Unit.Value;
            xf.IsBold = font.Font.Bold;
            xf.IsItalic = font.Font.Italic;
            st.SetFont(xf);
            if (b != null)
            {
                st.BorderTop = XlsBorder(b.BorderSizeTop);
                st.BorderLeft = XlsBorder(b.BorderSizeLeft);
                st.BorderRight = XlsBorder(b.BorderSizeRight);
                st.BorderBottom = XlsBorder(b.BorderSizeBottom);
            }
            if (col != null)
            {
                if (col.HorizontalAlign == HorizontalAlign.Left) st.Alignment = HorizontalAlignment.Left;
                else if (col.HorizontalAlign == HorizontalAlign.Center) st.Alignment = HorizontalAlignment.Center;
                else if (col.HorizontalAlign == HorizontalAlign.Right) st.Alignment = HorizontalAlignment.Right;
                if (col.VerticalAlign == VerticalAlign.Top) st.VerticalAlignment = VerticalAlignment.Top;
                else if (col.VerticalAlign == VerticalAlign.Middle) st.VerticalAlignment = VerticalAlignment.Center;
            }
            cache[key] = st;
            return st;
        }

        static NPOI.SS.UserModel.BorderStyle XlsBorder(int size)
        {
            return size <= 0 ? NPOI.SS.UserModel.BorderStyle.None : size == 1 ? NPOI.SS.UserModel.BorderStyle.Thin
                : size == 2 ? NPOI.SS.UserModel.BorderStyle.Medium : NPOI.SS.UserModel.BorderStyle.Thick;
        }
    }
}
