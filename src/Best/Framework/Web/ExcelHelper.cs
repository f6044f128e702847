/*
 * Reads every worksheet of an .xls or .xlsx file into one DataSet through Aspose.Cells, after
 * checking that the path is given, the file exists and the extension is supported.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace Best.Framework.Web
{
	/// <summary>
	/// Excel辅助类 
	/// </summary>
	public class ExcelHelper
	{
		//支持的文件格式
		private static readonly List<string> _fileExtList = new List<string>() { ".xls", ".xlsx" };

		/// <summary>
		/// 读取Excel文件，并将内容转为DataSet
		/// </summary>
		/// <param name="excelFilePath">Excel文件路径</param>
		/// <param name="firstDataRowIndex">数据开始行索引</param>
		/// <returns></returns>
		public static DataSet ReadExcelToDataset(string excelFilePath,
						  int firstDataRowIndex = 0)
		{
			if (string.IsNullOrEmpty(excelFilePath))
			{
				throw new ArgumentNullException("参数 excelFilePath 不能为空");
			}
			if (!File.Exists(excelFilePath))
			{
				throw new ArgumentException("文件不存在，请确认路径是否正确");
			}
			string fileExt = Path.GetExtension(excelFilePath);
			// List.Contains compares exactly, so an upper-case extension such as .XLSX is
			// rejected.
			if (!_fileExtList.Contains(fileExt))
			{
				throw new ArgumentException("不支持该文件格式");
			}

			DataSet dataSet = new DataSet();
			Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
			workbook.Open(excelFilePath);
			foreach (Aspose.Cells.Worksheet sheet in workbook.Worksheets)
			{
				// Rows run from firstDataRowIndex through MaxDataRow, so a start of 2 with a last
				// row of 10 gives 9 rows; the last argument makes the first of these rows the
				// column names.
				DataTable table = sheet.Cells.ExportDataTable(firstDataRowIndex,
					0, sheet.Cells.MaxDataRow - firstDataRowIndex + 1, sheet.Cells.MaxDataColumn + 1, true);
				// Sheets that yield no rows are left out, so the DataSet can hold fewer tables
				// than the workbook has sheets, or none at all.
				if (table == null || table.Rows.Count <= 0) { continue; }
				dataSet.Tables.Add(table);
			}
			return dataSet;
		}
	}
}
