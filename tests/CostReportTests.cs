/*
 * Checks the single-well cost report against two cost sheets written straight into tb_djskcb for
 * one fixed day. Report resets and inserts those rows, logs in and submits a date. Each test then
 * reads the result from either the spread control's form fields or the Excel file returned by the
 * export button. Row picks the same eight columns from either source, so both are compared with
 * the one Saved table. Rows are sorted by id because the tests do not rely on the report's row
 * order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Tests
{
    /// <summary>D4: the single-well cost report by date (FYCS/TB_DJSKCBDReport), its Excel export.</summary>
    public class CostReportTests
    {
        const string Page = "/FYCS/TB_DJSKCBDReport.aspx?mnu_id=304";
        /// <summary>
        /// The two sheets are stored on this day; the other dates and formats in the theory are
        /// tried against it.
        /// </summary>
        static readonly DateTime Day = new DateTime(2031, 7, 1);

        /// <summary>Saves two cost sheets (ids 960701, 960702) on Day and runs the report for the given date text.</summary>
        static Browser Report(string date)
        {
            // Deleting both ids first means every run starts from exactly these two rows, whatever
            // an earlier run left.
            Db.Scalar("delete from tb_djskcb where id in (960701, 960702)");
            Db.Scalar("insert into tb_djskcb (id, jh, sjrq, sgfs, djsr, djcb, yy, skhd2, jcqje, jcqjesz) values (960701, 'T6-1', @p0, '电缆输送', 52000.5, 41000, 11000.5, 12, 300, 450),"
                + " (960702, 'T6-2', @p0, '油管输送', 61000, 50000, 11000, 8, 0, 0)", Day);
            var b = Browser.LogIn();
            b.Open(Page);
            b.Submit("btnTJ", new Dictionary<string, string> { { "txtSHRQ", date } });
            return b;
        }

        /// <summary>
        /// Takes the cells at columns 0, 1, 9, 11, 27, 35, 36 and 41 in that order, matching the
        /// positions in each Saved row; for the first sheet these hold 960701, 电缆输送, T6-1, 52000.5,
        /// 450, 41000, 11000.5 and 12.
        /// </summary>
        static string[] Row(Func<int, string> cell) { return new[] { cell(0), cell(1), cell(9), cell(11), cell(27), cell(35), cell(36), cell(41) }; }

        static readonly string[][] Saved =
        {
            new[] { "960701", "电缆输送", "T6-1", "52000.5", "450", "41000", "11000.5", "12" },
            new[] { "960702", "油管输送", "T6-2", "61000", "0", "50000", "11000", "8" },
        };

        [Fact]
        public void ReportShowsTheSheetsSavedOnTheDateUnderTitleAndCaptions()
        {
            var f = Report("2031-7-1").FormFields();
            Assert.Equal("单井射孔成本报表", f["fpSpread1$r0c0"]);
            Assert.Equal("序号", f["fpSpread1$r1c0"]);
            Assert.Equal("射开厚度", f["fpSpread1$r1c41"]);
            // Only rows 2 and 3 are read; the check for a missing row 4 below confirms that
            // exactly the two saved sheets are listed.
            var rows = new[] { 2, 3 }.Select(r => Row(c => f["fpSpread1$r" + r + "c" + c])).OrderBy(x => x[0]);
            Assert.Equal(Saved, rows.ToArray());
            Assert.DoesNotContain("fpSpread1$r4c0", f.Keys);
        }

        [Fact]
        public async Task ExportReturnsAnXlsHoldingTheReportRows()
        {
            // The zero-padded form of the date also finds the sheets; the theory below shows that
            // slashes do not.
            var b = Report("2031-07-01");
            var f = b.FormFields();
            // Posting the current form back with the export button's name set returns a file
            // instead of a page.
            f["btnDCEXCEL"] = "x";
            var res = b.Send(new HttpRequestMessage(HttpMethod.Post, b.Url) { Content = new FormUrlEncodedContent(f) });
            Assert.Equal("application/vnd.ms-excel", res.Content.Headers.ContentType.MediaType);
            // The header is URL-decoded before checking, and the file name ends with the date as
            // it was entered.
            Assert.EndsWith("2031-07-01.xls", Uri.UnescapeDataString(res.Content.Headers.GetValues("Content-Disposition").First()));
            ISheet s = new HSSFWorkbook(new MemoryStream(await res.Content.ReadAsByteArrayAsync())).GetSheetAt(0);
            // LastRowNum is zero-based, so 3 means title, caption and two data rows.
            Assert.Equal(3, s.LastRowNum);
            Assert.Equal("单井射孔成本报表", s.GetRow(0).GetCell(0).StringCellValue);
            // The title cell is merged over columns A to AP, 42 columns, the same width as the
            // captions up to index 41.
            Assert.Equal("A1:AP1", s.GetMergedRegion(0).FormatAsString());
            Assert.Equal("盈余", s.GetRow(1).GetCell(36).StringCellValue);
            var rows = new[] { 2, 3 }.Select(r => Row(c => s.GetRow(r).GetCell(c).StringCellValue)).OrderBy(x => x[0]);
            Assert.Equal(Saved, rows.ToArray());
        }

        [Theory]
        [InlineData("2031-07-02")]
        [InlineData("2031/07/01")]
        public void DateWithoutSheetsOrNotInTheFormatsShowsOnlyTheHeadingRows(string date)
        {
            // Only the title and caption rows remain: a day with no sheets and a slash-separated
            // date both leave no row 2.
            var f = Report(date).FormFields();
            Assert.Equal("序号", f["fpSpread1$r1c0"]);
            Assert.DoesNotContain("fpSpread1$r2c0", f.Keys);
        }
    }
}
