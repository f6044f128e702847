/*
 * Drives the shear-pin calculation page through a logged-in Browser. One test submits fixed
 * inputs, checks each derived figure on the result page, then checks the Word export built from
 * the same figures. The other test blanks one field and checks that the page refuses to calculate.
 * Both tests share Input, and the second copies it before changing anything.
 */
using System.Collections.Generic;
using Xunit;

namespace Tests
{
    /// <summary>The shear-pin calculation page XDJS/EYS_XDJS.</summary>
    public class CalculationTests
    {
        /// <summary>
        /// EmptyFieldIsRefused copies this dictionary before overriding a field, so the values stay
        /// the ones the worked figures in the first test assume.
        /// </summary>
        static readonly Dictionary<string, string> Input = new Dictionary<string, string>
        {
            { "txt_JH", "T11井" }, { "txt_WJYMD", "1.2" }, { "txt_JS", "3000" }, { "txt_AQYL", "8" }, { "txt_WD", "80" }
        };

        [Fact]
        public void ComputesShearPinsAndExportsThem()
        {
            // Seeded tb_eys_jqxzwd: wd 80 -> jdz (80-20)*0.15 = 9.00. Pmin = round(3.09*0.955*0.91, 2) = 2.69,
            // Pmax = round(3.09*1.045*0.91, 2) = 2.94, P1 = 3000*1.2*0.0098 = 35.28, N = ceil((35.28+8)/2.69 = 16.09) = 17,
            // Px = 17*2.69-35.28 = 10.45, Ps = 17*2.94-35.28 = 14.7, Po = round((10.45+14.7)/2, 2) = 12.58.
            var b = Browser.LogIn();
            b.Open("/XDJS/EYS_XDJS.aspx?mnu_id=701");
            // Before any calculation the export button is not on the page; btn_Word is clicked
            // below only after a successful calculation.
            Assert.DoesNotContain("btn_Word", b.Html);
            b.Submit("btn", Input);
            foreach (var s in new[] { "降低百分数:9.00%", "最小压力值:2.69MPa", "最大压力值:2.94MPa", "静压力:35.28MPa", "剪销数:17个",
                "最小起爆压力:10.45MPa", "最大起爆压力:14.7MPa", "计算压力:12.58MPa", "井号:T11井" })
                Assert.Contains(s, b.Html);
            b.Submit("btn_Word");
            foreach (var s in new[] { "井号:T11井", "P1 = pgh = 35.28", "Δ = 9%", "Pmax= τ×(1+4.5%)×(1-Δ%)= 2.94", "Pmin=τ×(1-4.5%)×(1-Δ%)= 2.69",
                "N = 17,", "Ps = (N*Pmax)-P1 = 14.7", "Px = (N*Pmin)-P1 = 10.45", "Po = (Ps+Px)/2 = 12.58", "XDJS/quxian.jpg" })
                Assert.Contains(s, b.Html);
        }

        [Fact]
        public void EmptyFieldIsRefused()
        {
            var b = Browser.LogIn();
            b.Open("/XDJS/EYS_XDJS.aspx");
            // A single space is submitted rather than an empty string, so the page must treat
            // whitespace-only input as empty.
            var input = new Dictionary<string, string>(Input) { ["txt_WJYMD"] = " " };
            b.Submit("btn", input);
            Assert.Contains("完井液密度不能为空！", b.Html);
            // With the pin-count label absent, no result was rendered after the refusal.
            Assert.DoesNotContain("剪销数", b.Html);
        }
    }
}
