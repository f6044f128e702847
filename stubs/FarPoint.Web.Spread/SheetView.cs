// Stand-in for FarPoint.Web.Spread (GrapeCity's paid spreadsheet web control): the sheet model. Only the members that
// FAXZ/ExcelBrowse and FYCS/TB_DJSKCBDReport use; styles, borders, print settings and cell types are kept as values.
// Cells, rows and columns are stored sparsely, so they can be set before RowCount/ColumnCount reach them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FarPoint.Web.Spread
{
    public class SheetViewCollection : IEnumerable
    {
        internal readonly List<SheetView> List = new List<SheetView>();
        public SheetView this[int index] { get { return List[index]; } }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    public class SheetView
    {
        internal string Name = "Sheet1";
        internal int PageIndex;

        public SheetView()
        {
            Cells = new CellCollection(this);
            Rows = new RowCollection(this);
            Columns = new ColumnCollection(this);
            DefaultStyle = new StyleInfo();
            ColumnHeader = new HeaderInfo();
            RowHeader = new HeaderInfo();
            RowCount = 3;
            ColumnCount = 3;
        }

        public CellCollection Cells { get; private set; }
        public RowCollection Rows { get; private set; }
        public ColumnCollection Columns { get; private set; }
        public StyleInfo DefaultStyle { get; private set; }
        public HeaderInfo ColumnHeader { get; private set; }
        public HeaderInfo RowHeader { get; private set; }
        public int RowCount { get; set; }
        public int ColumnCount { get; set; }
        /// <summary>Rows shown on one page; 0 shows all rows.</summary>
        public int PageSize { get; set; }
        public int FrozenRowCount { get; set; }
        /// <summary>A protected sheet renders its cells as read-only text.</summary>
        public bool Protect { get; set; }
        public PrintInfo PrintInfo { get; set; }

        /// <summary>Drops the columns and their cells; the columns to the right move left.</summary>
        public void RemoveColumns(int column, int count)
        {
            var cells = new Dictionary<long, Cell>();
            foreach (KeyValuePair<long, Cell> p in Cells.Map)
            {
                int r = CellCollection.RowOf(p.Key), c = CellCollection.ColumnOf(p.Key);
                if (c < column) cells[p.Key] = p.Value;
                else if (c >= column + count) cells[CellCollection.Key(r, c - count)] = p.Value;
            }
            Cells.Map = cells;
            var cols = new Dictionary<int, Column>();
            foreach (KeyValuePair<int, Column> p in Columns.Map)
                if (p.Key < column) cols[p.Key] = p.Value;
                else if (p.Key >= column + count) cols[p.Key - count] = p.Value;
            Columns.Map = cols;
            ColumnCount = Math.Max(0, ColumnCount - count);
        }

        // View state: a few object arrays of ints and strings, only for the cells, rows and columns that were touched.
        internal object[] Save()
        {
            var cells = new ArrayList();
            foreach (KeyValuePair<long, Cell> p in Cells.Map)
                cells.Add(p.Value.Save(CellCollection.RowOf(p.Key), CellCollection.ColumnOf(p.Key)));
            var rows = new ArrayList();
            foreach (KeyValuePair<int, Row> p in Rows.Map) { rows.Add(p.Key); rows.Add(p.Value.Height); }
            var cols = new ArrayList();
            foreach (KeyValuePair<int, Column> p in Columns.Map)
            { cols.Add(p.Key); cols.Add((int)p.Value.HorizontalAlign); cols.Add((int)p.Value.VerticalAlign); }
            return new object[] { Name, RowCount, ColumnCount, PageSize, PageIndex, FrozenRowCount, Protect,
                DefaultStyle.Save(), ColumnHeader.DefaultStyle.Save(), ColumnHeader.RowCount, RowHeader.DefaultStyle.Save(),
                RowHeader.RowCount, cells.ToArray(), rows.ToArray(), cols.ToArray() };
        }

        internal static SheetView Load(object[] s)
        {
            var sv = new SheetView();
            sv.Name = (string)s[0]; sv.RowCount = (int)s[1]; sv.ColumnCount = (int)s[2]; sv.PageSize = (int)s[3];
            sv.PageIndex = (int)s[4]; sv.FrozenRowCount = (int)s[5]; sv.Protect = (bool)s[6];
            sv.DefaultStyle.Load((string)s[7]); sv.ColumnHeader.DefaultStyle.Load((string)s[8]);
            sv.ColumnHeader.RowCount = (int)s[9]; sv.RowHeader.DefaultStyle.Load((string)s[10]); sv.RowHeader.RowCount = (int)s[11];
            foreach (object[] c in (object[])s[12]) sv.Cells[(int)c[0], (int)c[1]].Load(c);
            object[] rows = (object[])s[13];
            for (int i = 0; i < rows.Length; i += 2) sv.Rows[(int)rows[i]].Height = (int)rows[i + 1];
            object[] cols = (object[])s[14];
            for (int i = 0; i < cols.Length; i += 3)
            {
                sv.Columns[(int)cols[i]].HorizontalAlign = (HorizontalAlign)(int)cols[i + 1];
                sv.Columns[(int)cols[i]].VerticalAlign = (VerticalAlign)(int)cols[i + 2];
            }
            return sv;
        }
    }

    public class HeaderInfo
    {
        public HeaderInfo() { DefaultStyle = new StyleInfo(); RowCount = 1; }
        public StyleInfo DefaultStyle { get; private set; }
        public int RowCount { get; set; }
    }

    /// <summary>
    /// Only the font is kept; Spread's StyleInfo also carries colours and alignment.
    /// </summary>
    public class StyleInfo
    {
        readonly Style style = new Style();
        public FontInfo Font { get { return style.Font; } }

        internal string Save()
        {
            FontInfo f = Font;
            return f.Name + "|" + f.Size.ToString(CultureInfo.InvariantCulture) + "|" + (f.Bold ? "1" : "") + "|" + (f.Italic ? "1" : "");
        }

        internal void Load(string s)
        {
            string[] p = s.Split('|');
            if (p[0].Length > 0) Font.Name = p[0];
            if (p[1].Length > 0) Font.Size = FontUnit.Parse(p[1], CultureInfo.InvariantCulture);
            Font.Bold = p[2] == "1";
            Font.Italic = p[3] == "1";
        }

        internal string Css()
        {
            FontInfo f = Font;
            return (f.Name.Length > 0 ? "font-family:" + f.Name + ";" : "")
                + (f.Size.IsEmpty ? "" : "font-size:" + f.Size.ToString(CultureInfo.InvariantCulture) + ";")
                + (f.Bold ? "font-weight:bold;" : "") + (f.Italic ? "font-style:italic;" : "");
        }
    }

    public class CellCollection
    {
        readonly SheetView sheet;
        internal Dictionary<long, Cell> Map = new Dictionary<long, Cell>();
        internal CellCollection(SheetView sheet) { this.sheet = sheet; }

        internal static long Key(int row, int column) { return ((long)row << 20) | (uint)column; }
        internal static int RowOf(long key) { return (int)(key >> 20); }
        internal static int ColumnOf(long key) { return (int)(key & 0xFFFFF); }

        public Cell this[int row, int column]
        {
            get
            {
                if (row < 0 || column < 0 || column > 0xFFFFF) throw new ArgumentOutOfRangeException(row < 0 ? "row" : "column");
                Cell c;
                if (!Map.TryGetValue(Key(row, column), out c)) Map[Key(row, column)] = c = new Cell(null, 0, 0, 0, 0);
                return c;
            }
        }

        /// <summary>A range of cells: setting a value sets it on each cell of the range.</summary>
        public Cell this[int row, int column, int row2, int column2]
        {
            get { return new Cell(sheet, row, column, row2, column2); }
        }

        internal Cell Find(int row, int column)
        {
            Cell c;
            return Map.TryGetValue(Key(row, column), out c) ? c : null;
        }
    }

    public class Cell
    {
        readonly SheetView range;
        readonly int row, column, row2, column2;
        string text;
        int rowSpan = 1, columnSpan = 1;
        BaseCellType cellType;
        Border border;
        StyleInfo style;

        internal Cell(SheetView range, int row, int column, int row2, int column2)
        {
            this.range = range; this.row = row; this.column = column; this.row2 = row2; this.column2 = column2;
        }

        Cell First { get { return range == null ? this : range.Cells[row, column]; } }

        void Each(Action<Cell> set)
        {
            if (range == null) { set(this); return; }
            for (int r = row; r <= row2; r++)
                for (int c = column; c <= column2; c++) set(range.Cells[r, c]);
        }

        public string Text { get { return First.text ?? ""; } set { Each(x => x.text = value); } }
        public int RowSpan { get { return First.rowSpan; } set { Each(x => x.rowSpan = value); } }
        public int ColumnSpan { get { return First.columnSpan; } set { Each(x => x.columnSpan = value); } }
        public BaseCellType CellType { get { return First.cellType; } set { Each(x => x.cellType = value); } }
        public Border Border { get { return First.border; } set { Each(x => x.border = value); } }
        public FontInfo Font { get { Cell f = First; return (f.style ?? (f.style = new StyleInfo())).Font; } }
        internal StyleInfo Style { get { return style; } }

        public void ResetBorder() { Each(x => x.border = null); }

        internal object[] Save(int r, int c)
        {
            return new object[] { r, c, text, rowSpan, columnSpan, cellType == null ? null : cellType.Save(),
                border == null ? null : border.Save(), style == null ? null : style.Save() };
        }

        internal void Load(object[] s)
        {
            text = (string)s[2]; rowSpan = (int)s[3]; columnSpan = (int)s[4];
            if (s[5] != null) cellType = BaseCellType.Load((object[])s[5]);
            if (s[6] != null) border = Border.Load((object[])s[6]);
            if (s[7] != null) { style = new StyleInfo(); style.Load((string)s[7]); }
        }

        internal string Css()
        {
            return (style == null ? "" : style.Css()) + (border == null ? "" : border.Css());
        }
    }

    public class RowCollection
    {
        readonly SheetView sheet;
        internal Dictionary<int, Row> Map = new Dictionary<int, Row>();
        internal RowCollection(SheetView sheet) { this.sheet = sheet; }
        public int Count { get { return sheet.RowCount; } }
        public Row this[int index]
        {
            get { Row r; if (!Map.TryGetValue(index, out r)) Map[index] = r = new Row(); return r; }
        }
    }

    public class Row
    {
        /// <summary>Height in pixels; 0 leaves it to the browser.</summary>
        public int Height { get; set; }
    }

    public class ColumnCollection
    {
        readonly SheetView sheet;
        internal Dictionary<int, Column> Map = new Dictionary<int, Column>();
        internal ColumnCollection(SheetView sheet) { this.sheet = sheet; }
        public int Count { get { return sheet.ColumnCount; } set { sheet.ColumnCount = value; } }
        public Column this[int index]
        {
            get { Column c; if (!Map.TryGetValue(index, out c)) Map[index] = c = new Column(); return c; }
        }
        internal Column Find(int index) { Column c; return Map.TryGetValue(index, out c) ? c : null; }
    }

    /// <summary>
    /// Only alignment is kept; Spread's Column also has a width and visibility.
    /// </summary>
    public class Column
    {
        public HorizontalAlign HorizontalAlign { get; set; }
        public VerticalAlign VerticalAlign { get; set; }

        internal string Css()
        {
            return (HorizontalAlign == HorizontalAlign.NotSet ? "" : "text-align:" + HorizontalAlign.ToString().ToLowerInvariant() + ";")
                + (VerticalAlign == VerticalAlign.NotSet ? "" : "vertical-align:" + VerticalAlign.ToString().ToLowerInvariant() + ";");
        }
    }

    public class Border
    {
        public Color BorderColor { get; set; }
        public int BorderSizeTop { get; set; }
        public int BorderSizeLeft { get; set; }
        public int BorderSizeRight { get; set; }
        public int BorderSizeBottom { get; set; }
        public BorderStyle BorderStyle { get; set; }

        internal object[] Save()
        {
            return new object[] { BorderColor.ToArgb(), BorderSizeTop, BorderSizeLeft, BorderSizeRight, BorderSizeBottom, (int)BorderStyle };
        }

        internal static Border Load(object[] s)
        {
            return new Border { BorderColor = Color.FromArgb((int)s[0]), BorderSizeTop = (int)s[1], BorderSizeLeft = (int)s[2],
                BorderSizeRight = (int)s[3], BorderSizeBottom = (int)s[4], BorderStyle = (BorderStyle)(int)s[5] };
        }

        internal string Css()
        {
            string line = "px " + (BorderStyle == BorderStyle.NotSet ? "solid" : BorderStyle.ToString().ToLowerInvariant())
                + " " + ColorTranslator.ToHtml(Color.FromArgb(BorderColor.ToArgb())) + ";";
            return "border-top:" + BorderSizeTop + line + "border-left:" + BorderSizeLeft + line
                + "border-right:" + BorderSizeRight + line + "border-bottom:" + BorderSizeBottom + line;
        }
    }

    public enum PrintOrientation { Portrait, Landscape }

    public enum PrintType { All }

    public class PrintInfo
    {
        public PrintOrientation Orientation { get; set; }
        public PaperSize PaperSize { get; set; }
        public PrintType PrintType { get; set; }
        public bool ShowBorder { get; set; }
        public bool ShowGrid { get; set; }
    }

    /// <summary>How a cell is shown and edited; a cell without one is a text box.</summary>
    public abstract class BaseCellType
    {
        internal abstract void Render(HtmlTextWriter w, string name, string text, bool editable);
        internal abstract object[] Save();

        internal static BaseCellType Load(object[] s)
        {
            if ((string)s[0] == "img") return new ImageCellType((string)s[1]);
            return new ComboBoxCellType { Items = ((string)s[1]).Split('\n'), ShowButton = (bool)s[2] };
        }
    }

    public class ComboBoxCellType : BaseCellType
    {
        public string[] Items { get; set; }
        public bool ShowButton { get; set; }

        internal override void Render(HtmlTextWriter w, string name, string text, bool editable)
        {
            if (!editable) { w.WriteEncodedText(text); return; }
            w.Write("<select name=\"" + name + "\">");
            bool found = false;
            foreach (string item in Items ?? new string[0])
            {
                bool selected = !found && item == text;
                found |= selected;
                w.Write("<option" + (selected ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(item) + "</option>");
            }
            if (!found && text.Length > 0) w.Write("<option selected=\"selected\">" + HttpUtility.HtmlEncode(text) + "</option>");
            w.Write("</select>");
        }

        internal override object[] Save() { return new object[] { "cbo", string.Join("\n", Items ?? new string[0]), ShowButton }; }
    }

    public class ImageCellType : BaseCellType
    {
        readonly string imageUrl;
        public ImageCellType(string imageUrl) { this.imageUrl = imageUrl; }

        internal override void Render(HtmlTextWriter w, string name, string text, bool editable)
        {
            w.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(imageUrl) + "\" alt=\"\" style=\"max-width:100%\" />");
        }

        internal override object[] Save() { return new object[] { "img", imageUrl }; }
    }

    public class SpreadCommandEventArgs : EventArgs
    {
        public SpreadCommandEventArgs(object commandArgument) { CommandArgument = commandArgument; }
        /// <summary>For CellClick, a <see cref="Point"/> with X = row and Y = column.</summary>
        public object CommandArgument { get; private set; }
    }
}
