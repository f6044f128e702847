// Stand-in for Aspose.Cells (paid library): reads .xls and .xlsx workbooks through NPOI and
// exports a block of a sheet to a DataTable, with the members Best.Framework.Web.ExcelHelper calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;

namespace Aspose.Cells
{
    public class Workbook
    {
        private readonly WorksheetCollection _worksheets = new WorksheetCollection();

        public WorksheetCollection Worksheets { get { return _worksheets; } }

        /// <summary>Opens an .xls (HSSF) or .xlsx (XSSF) file; NPOI tells the format from the content.</summary>
        public void Open(string fileName)
        {
            IWorkbook book;
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                book = WorkbookFactory.Create(stream);
            }
            _worksheets.Items.Clear();
            for (int i = 0; i < book.NumberOfSheets; i++)
            {
                _worksheets.Items.Add(new Worksheet(book.GetSheetAt(i)));
            }
        }
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        internal readonly List<Worksheet> Items = new List<Worksheet>();

        public IEnumerator<Worksheet> GetEnumerator() { return Items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class Worksheet
    {
        private readonly Cells _cells;

        internal Worksheet(ISheet sheet) { _cells = new Cells(sheet); }

        public Cells Cells { get { return _cells; } }
    }

    public class Cells
    {
        private readonly ISheet _sheet;
        private readonly int _maxRow = -1;
        private readonly int _maxColumn = -1;

        internal Cells(ISheet sheet)
        {
            _sheet = sheet;
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null) { continue; }
                for (int c = Math.Max((int)row.FirstCellNum, 0); c < row.LastCellNum; c++)
                {
                    if (ValueOf(row.GetCell(c)) == null) { continue; }
                    _maxRow = r;
                    _maxColumn = Math.Max(_maxColumn, c);
                }
            }
        }

        /// <summary>Zero-based index of the last row holding data; -1 on an empty sheet.</summary>
        public int MaxDataRow { get { return _maxRow; } }

        /// <summary>Zero-based index of the last column holding data; -1 on an empty sheet.</summary>
        public int MaxDataColumn { get { return _maxColumn; } }

        /// <summary>
        /// Exports totalRows rows by totalColumns columns from (firstRow, firstColumn). With
        /// exportColumnName the first of those rows gives the column names and the rest are data.
        /// A column whose values are all of one type gets that type (double, string, DateTime, bool).
        /// </summary>
        public DataTable ExportDataTable(int firstRow, int firstColumn, int totalRows, int totalColumns, bool exportColumnName)
        {
            DataTable table = new DataTable(_sheet.SheetName);
            int dataRow = exportColumnName ? firstRow + 1 : firstRow;
            int rowCount = Math.Max(0, firstRow + totalRows - dataRow);
            int columnCount = Math.Max(0, totalColumns);
            object[][] values = new object[rowCount][];
            for (int r = 0; r < rowCount; r++)
            {
                values[r] = new object[columnCount];
                IRow row = _sheet.GetRow(dataRow + r);
                for (int c = 0; c < columnCount; c++)
                {
                    values[r][c] = row == null ? null : ValueOf(row.GetCell(firstColumn + c));
                }
            }
            IRow header = _sheet.GetRow(firstRow);
            for (int c = 0; c < columnCount; c++)
            {
                object name = exportColumnName && header != null ? ValueOf(header.GetCell(firstColumn + c)) : null;
                string columnName = name == null ? "" : name.ToString();
                if (columnName.Length == 0 || table.Columns.Contains(columnName))
                {
                    columnName = "Column" + (c + 1);
                }
                Type type = null;
                for (int r = 0; r < rowCount; r++)
                {
                    object v = values[r][c];
                    if (v == null) { continue; }
                    type = type == null || type == v.GetType() ? v.GetType() : typeof(object);
                }
                table.Columns.Add(columnName, type ?? typeof(string));
            }
            foreach (object[] rowValues in values)
            {
                DataRow dr = table.NewRow();
                for (int c = 0; c < columnCount; c++)
                {
                    dr[c] = rowValues[c] ?? DBNull.Value;
                }
                table.Rows.Add(dr);
            }
            return table;
        }

        /// <summary>A cell's value: double, string, DateTime (date-formatted number), bool, or null when blank.</summary>
        private static object ValueOf(ICell cell)
        {
            if (cell == null) { return null; }
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(cell)) { return cell.DateCellValue; }
                    return cell.NumericCellValue;
                case CellType.String:
                    string s = cell.StringCellValue;
                    return string.IsNullOrEmpty(s) ? null : s;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                default:
                    return null;
            }
        }
    }
}
