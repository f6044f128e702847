/*
 * Calculates the shear-pin count and wellhead pressures for a pressure-actuated firing device from
 * well number, fluid density, depth, safety pressure and temperature, and can export the working
 * as a document Word opens. JiSuan and Download each re-read and check the five text boxes, look
 * up the strength reduction for the entered temperature in tb_eys_jqxzwd, and run the same
 * arithmetic. JiSuan writes the results into div_Content. Download writes an HTML file in the
 * page's folder and streams it back. btn_Word appears only after a calculation leaves lbl_err
 * empty.
 */
using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Common;
using Maticsoft.DBUtility;
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OracleClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace RalneFen.XDJS
{
    public partial class EYS_XDJS : System.Web.UI.Page
    {
        /// <summary>
        /// Raw input strings, converted to numbers only where the arithmetic uses them. A new page
        /// object handles each postback, so they hold values for the current request only.
        /// </summary>
        private string JH;
        private string WJYMD;
        private string JS;
        private string AQYL;
        private string WD;

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 计算事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_Click(object sender, EventArgs e)
        {
            try
            {
                JiSuan();
                // JiSuan reports problems through lbl_err instead of throwing, so an empty label
                // is the success test here.
                btn_Word.Visible = lbl_err.Text == "";//计算成功后再导出word
            }
            catch (Exception ex)
            {
                lbl_err.Text = ex.Message;
            }
        }

        /// <summary>
        /// 生成Word事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_Word_Click(object sender, EventArgs e)
        {
            try
            {
                Download();
            }
            catch (Exception ex)
            {
                lbl_err.Text = ex.Message;
            }
        }

        /// <summary>
        /// 计算
        /// </summary>
        public void JiSuan()
        {
            try
            {
                // Cleared first so that an empty label afterwards means the calculation finished.
                this.lbl_err.Text = "";
                //判断输入是否符合标准;
                if (!string.IsNullOrEmpty(txt_JH.Text.Trim()))
                {
                    this.JH = txt_JH.Text.Trim();
                }
                else
                {
                    lbl_err.Text = "井号不能为空！";
                    return;
                }
                if (!string.IsNullOrEmpty(txt_WJYMD.Text.Trim()))
                {
                    this.WJYMD = txt_WJYMD.Text.Trim();
                }
                else
                {
                    lbl_err.Text = "完井液密度不能为空！";
                    return;
                }
                if (!string.IsNullOrEmpty(txt_JS.Text.Trim()))
                {
                    this.JS = txt_JS.Text.Trim();
                }
                else
                {
                    lbl_err.Text = "井深不能为空";
                    return;
                }
                if (!string.IsNullOrEmpty(txt_AQYL.Text.Trim()))
                {
                    this.AQYL = txt_AQYL.Text.Trim();
                }
                else
                {
                    lbl_err.Text = "安全压力不能为空";
                    return;
                }
                if (!string.IsNullOrEmpty(txt_WD.Text.Trim()))
                {
                    this.WD = txt_WD.Text.Trim();
                }
                else
                {
                    lbl_err.Text = "温度不能为空";
                    return;
                }
                //工具条件，获取剪切值参数并计算下压力区间数据；
                string ssql = "select JDZ from tb_eys_jqxzwd where wd=:WD";
                // The temperature text is bound as typed, so it must equal a stored wd value. With
                // no matching row, Rows[0] throws and the message lands in lbl_err.
                DataSet ds = DbHelperOra.Query(ssql, new OracleParameter("WD", WD));
                string JDZ = ds.Tables[0].Rows[0]["JDZ"].ToString();
                double data_JDZ = Convert.ToDouble(JDZ);//获取剪切销在当前温度下的剪切值参数；
                // JDZ is a percentage; for example 10 becomes 0.1.
                double jsp = data_JDZ / 100;
                // The constant equals 3.09 × (1 − 4.5%), the lower bound of the room-temperature
                // shear value listed in the report. With JDZ 10 it gives 2.655855.
                double ydjsxzpscz = 2.9509499999999997 * (1 - jsp); //获取剪切随机区间数最小值
                // Math.Round without a mode rounds midpoints to even; here 2.655855 becomes 2.66.
                ydjsxzpscz = Math.Round(ydjsxzpscz, 2); //获取剪切随机区间数最小值
                // Likewise 3.09 × (1 + 4.5%). With JDZ 10 this is 2.906145, rounded to 2.91.
                double ydjsxzpscd = 3.2290499999999995 * (1 - jsp);//获取剪切随机区间数最大值
                ydjsxzpscd = Math.Round(ydjsxzpscd, 2); //获取剪切随机区间数最大值；
                //获取静压力值；
                double jyl = Convert.ToDouble(JS) * Convert.ToDouble(WJYMD) * 0.0098;
                // Hydrostatic pressure from depth in metres and density in g/cm³, with g taken as
                // 0.0098. Depth 3000 and density 1.2 give 35.28 MPa.
                jyl = Math.Round(jyl, 2);
                //获取剪切销数参数；
                double jxs = (jyl + Convert.ToDouble(AQYL)) / ydjsxzpscz;
                // Rounded up so the pins together hold at least the static plus the safety
                // pressure at their weakest strength. With safety 10 MPa, 45.28 / 2.66 ≈ 17.02
                // becomes 18.
                jxs = Math.Ceiling(jxs);
                //根据工具结果，获取井口加压计算值;
                double jkjy2 = jxs * ydjsxzpscd - jyl;
                // Continuing the example, 18 × 2.91 − 35.28 gives 17.10 MPa.
                jkjy2 = Math.Round(jkjy2, 2);//井口加压最大值；
                // And 18 × 2.66 − 35.28 gives 12.60 MPa.
                double jkjy1 = jxs * ydjsxzpscz - jyl;
                jkjy1 = Math.Round(jkjy1, 2);//井口加压最小值；
                // The midpoint of the two, here (12.60 + 17.10) / 2 = 14.85 MPa.
                double jkjysdj = (jkjy1 + jkjy2) / 2; //井口加压计算值；
                jkjysdj = Math.Round(jkjysdj, 2);
                //拼装输出内容；
                string html = "\r\n中间结果:</br></br>\r\n1、剪切强度随温度降低百分数:" + JDZ + "%</br>";
                html += "\r\n2、销钉最小压力值:" + ydjsxzpscz.ToString() + "MPa</br>";
                html += "\r\n3、销钉最大压力值:" + ydjsxzpscd.ToString() + "MPa</br>";
                html += "\r\n4、起爆器所在位置垂直深度静压力:" + jyl.ToString() + "MPa</br></br></br>";
                html += "\r\n最终结果:</br></br>\r\n1、剪销数:" + jxs.ToString() + "个</br>";
                html += "\r\n2、井口外加最小起爆压力:" + jkjy1.ToString() + "MPa</br>";
                html += "\r\n3、井口外加最大起爆压力:" + jkjy2.ToString() + "MPa</br>";
                html += "\r\n4、井口外加计算压力:" + jkjysdj.ToString() + "MPa</br></br></br>";
                // The well number is the only free user text in this markup, so it alone is
                // HTML-encoded.
                div_Content.InnerHtml = html + "\r\n井号:" + HttpUtility.HtmlEncode(JH) + "</br>" + "计算时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception ex)
            {
                lbl_err.Text = ex.Message;
            }
        }

        /// <summary>
        /// 下载
        /// </summary>
        public void Download()
        {
            //判断输入是否符合标准;
            bool isEmpty = string.IsNullOrEmpty(txt_JH.Text.Trim());
            // Validation repeats JiSuan's because the fields set there are lost between the
            // calculate and export postbacks. A failed check here also stops the export.
            if (isEmpty == false)
            {
                this.JH = txt_JH.Text.Trim();
            }
            else
            {
                lbl_err.Text = "井号不能为空！";
                return;
            }
            isEmpty = string.IsNullOrEmpty(txt_WJYMD.Text.Trim());
            if (isEmpty == false)
            {
                this.WJYMD = txt_WJYMD.Text.Trim();
            }
            else
            {
                lbl_err.Text = "完井液密度不能为空！";
                return;
            }
            isEmpty = string.IsNullOrEmpty(txt_JS.Text.Trim());
            if (isEmpty == false)
            {
                this.JS = txt_JS.Text.Trim();
            }
            else
            {
                lbl_err.Text = "井深不能为空";
                return;
            }
            isEmpty = string.IsNullOrEmpty(txt_AQYL.Text.Trim());
            if (isEmpty == false)
            {
                this.AQYL = txt_AQYL.Text.Trim();
            }
            else
            {
                lbl_err.Text = "安全压力不能为空";
                return;
            }
            isEmpty = string.IsNullOrEmpty(txt_WD.Text.Trim());
            if (isEmpty == false)
            {
                this.WD = txt_WD.Text.Trim();
            }
            else
            {
                lbl_err.Text = "温度不能为空";
                return;
            }
            //工具条件，获取剪切值参数并计算下压力区间数据；
            string ssql = "select JDZ from tb_eys_jqxzwd where wd=:WD";
            // Nothing in this method catches exceptions. A missing row or a non-numeric input
            // propagates to btn_Word_Click, which shows the message.
            DataSet ds = DbHelperOra.Query(ssql, new OracleParameter("WD", WD));
            string JDZ = ds.Tables[0].Rows[0]["JDZ"].ToString();
            double data_JDZ = Convert.ToDouble(JDZ);//获取剪切销在当前温度下的剪切值参数；
            double jsp = data_JDZ / 100;
            double ydjsxzpscz = 2.9509499999999997 * (1 - jsp); //获取剪切随机区间数最小值
            ydjsxzpscz = Math.Round(ydjsxzpscz, 2); //获取剪切随机区间数最小值
            double ydjsxzpscd = 3.2290499999999995 * (1 - jsp);//获取剪切随机区间数最大值
            ydjsxzpscd = Math.Round(ydjsxzpscd, 2); //获取剪切随机区间数最大值；
            //获取静压力值；
            double jyl = Convert.ToDouble(JS) * Convert.ToDouble(WJYMD) * 0.0098;
            jyl = Math.Round(jyl, 2);
            //获取剪切销数参数；
            double jxs_yuan = (jyl + Convert.ToDouble(AQYL)) / ydjsxzpscz;
            // The unrounded quotient stays in jxs_yuan so the report can show n before it is
            // rounded up to N.
            double jxs = jxs_yuan;
            jxs = Math.Ceiling(jxs);
            //根据工具结果，获取井口加压计算值;
            double jkjy2 = jxs * ydjsxzpscd - jyl;
            jkjy2 = Math.Round(jkjy2, 2);//井口加压最大值；
            double jkjy1 = jxs * ydjsxzpscz - jyl;
            jkjy1 = Math.Round(jkjy1, 2);//井口加压最小值；
            double jkjysdj = (jkjy1 + jkjy2) / 2; //井口加压计算值；
            jkjysdj = Math.Round(jkjysdj, 2);
            Random ro = new Random();
            // A timestamp plus a random non-negative int keeps names from clashing. Server.MapPath
            // resolves the bare name against the current page's folder, so the file is written
            // there.
            string filename = DateTime.Now.ToString("yyyyMMddhhmm") + ro.Next() + ".doc";
            string path = Server.MapPath(filename);
            // Opened in append mode with UTF-8 encoding; a fresh name normally means the file
            // starts empty.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(path, true, System.Text.Encoding.UTF8);
            //拼装保存内容；
            string html = "<html xmlns='http://www.w3.org/1999/xhtml'>\r\n<head>\r\n    <title></title>\r\n</head>\r\n<body>\r\n<table style='border:0px;\r\n\tpadding:0;\r\n\tletter-spacing:0;\r\n\tfont-size:12px;\r\n\ttext-align:left;\r\n\tmargin-top:5px;\r\n\tmargin-bottom:5px;\r\n\tborder-collapse:collapse;\r\n\tborder-spacing:0; width:100%; height:100%'>\r\n    <tr>\r\n";
            // The report is HTML saved with a .doc extension. It lists each formula with its
            // values and ends with signature and date lines.
            html += "        <td colspan='4' align='center' style='font-size:14px; font-weight:bold;'>压力起爆装置作业参数计算软件</td>\r\n";
            html += "    </tr>\r\n    <tr>\r\n";
            html += "        <td>起爆装置型号:</td>\r\n";
            html += "        <td>井号:" + HttpUtility.HtmlEncode(JH) + "</td>";
            html += "\r\n        <td colspan='2'>计算时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "</td>\r\n";
            html += "    </tr>\r\n    <tr>\r\n";
            html += "        <td colspan='4'>1. 压力起爆装置所处位置的垂直深度:" + JS + " (米)</td>";
            // jyl is the rounded hydrostatic pressure, called P1 throughout the report.
            html += "\r\n    </tr>\r\n    <tr>\r\n        <td colspan='4'>&nbsp;&nbsp;静液柱压力P1 = pgh = " + jyl + " (MPa)</td>";  //为得到静压力数值
            html += "\r\n    </tr>\r\n    <tr>\r\n        <td colspan='4'>&nbsp;&nbsp;ρ--" + WJYMD + " (g/cm^3)      g--0.0098</td>";
            html += "\r\n    </tr>\r\n    <tr>\r\n        <td colspan='4'>2.压力起爆装置所处位置的温度 t = " + WD + " (°C)</td>";
            html += "\r\n    </tr>\r\n    <tr>\r\n        <td colspan='4'>3.根据温度t查曲线，得剪切销值随温度降低百分率 Δ = " + data_JDZ + "%</td>"; //JDZ,获取剪切销在当前温度下的剪切值参数；
            html += "\r\n    </tr>\r\n    <tr>\r\n        <td colspan='4'><img src='http://localhost:58433/XDJS/quxian.jpg' /></td>\r\n";
            html += "    </tr>\r\n    <tr>\r\n        <td colspan='4'>4. 剪切销在常温下的剪切值  τ = 3.09 ±0.139 (MPa)</td>\r\n";
            html += "    </tr>\r\n    <tr>\r\n        <td colspan='4'>5. 计算单个剪切销在井下的最大及最小剪切值为:</td>\r\n";
            html += "    </tr>\r\n    <tr>\r\n        <td colspan='4'>&nbsp;&nbsp;剪切销的最大剪切值 Pmax= τ×(1+4.5%)×(1-Δ%)= " + ydjsxzpscd + " (MPa)</td>";
            html += "\r\n    </tr>\r\n    <tr>\r\n        <td colspan='4'>&nbsp;&nbsp;剪切销的最小剪切值 Pmin=τ×(1-4.5%)×(1-Δ%)= " + ydjsxzpscz + " (MPa)</td>";
            html += "\r\n    </tr>\r\n    <tr>\r\n        <td colspan='4'>6.安全压力 P安 = " + AQYL + " (MPa)下，剪切销的数量为:</td>";
            // Printed at full double precision, since jxs_yuan is never rounded.
            html += "\r\n    </tr>\r\n    <tr>\r\n        <td colspan='4'>&nbsp;&nbsp;n = (P1+P安)/Pmin = " + jxs_yuan + "</td>";
            html += "\r\n    </tr>\r\n    <tr>\r\n        <td colspan='4'>&nbsp;&nbsp;将n向上取整得 N = " + jxs + ",N为装配剪切销的数量</td>";
            html += "\r\n    </tr>\r\n    <tr>\r\n        <td colspan='4'>7.井口加压最大值 Ps = (N*Pmax)-P1 = " + jkjy2 + " (MPa)</td>";
            html += "\r\n    </tr>\r\n    <tr>\r\n        <td colspan='4'>8.井口加压最小值 Px = (N*Pmin)-P1 = " + jkjy1 + " (MPa)</td>";
            html += "\r\n    </tr>\r\n    <tr>\r\n        <td colspan='4'>9.井口加压计算压力 Po = (Ps+Px)/2 = " + jkjysdj + " (MPa)</td>";
            html += "\r\n    </tr>\r\n    <tr>\r\n";
            html += "        <td>工程师签名:</td>\r\n";
            html += "        <td></td>\r\n";
            html += "        <td>甲方负责人:</td>\r\n";
            html += "        <td></td>\r\n";
            html += "    </tr>\r\n    <tr>\r\n";
            html += "        <td></td>\r\n";
            html += "        <td>年    月    日</td>\r\n";
            html += "        <td></td>\r\n";
            html += "        <td>年    月    日</td>\r\n";
            html += "    </tr>\r\n</table>\r\n</body>\r\n</html>\r\n";
            //保存
            sw.Write(html);
            // Closed before WriteFile so the content is on disk when it is streamed.
            sw.Close();
            //下载
            this.Response.Clear();
            // Clears anything already buffered, so the response holds only the file.
            this.Response.Buffer = true;
            this.EnableViewState = false;
            this.Response.Charset = "utf-8";
            // The attachment header makes the browser save the file under its generated,
            // URL-encoded name.
            this.Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(filename, Encoding.UTF8));
            this.Response.ContentType = "application/octet-stream";
            this.Response.WriteFile(path);
            this.Response.Flush();
            this.Response.Close();
            // Response.End stops the rest of page processing, so nothing of the page is rendered
            // after the file.
            this.Response.End();
        }
    }
}
