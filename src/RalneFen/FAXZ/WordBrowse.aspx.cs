/*
 * Fills, signs, stores and hands out Word scheme documents that are kept as BLOBs in the Oracle
 * table tb_fa. Page_Load picks one action from the op query value: saving an uploaded document,
 * stamping review signatures onto a stored document (browseSh), preparing a signed copy of a
 * template file (browseFromLFS) or exporting the stored BLOB (downloadDoc). With no op the page
 * renders normally, and btnSubmit_Click can then store a file that browseFromLFS left under
 * ~/tempDoc. Documents are edited through Aspose.Words bookmarks and a DocumentBuilder, read from
 * the database by ReadBlob and written back with parameterized insert or update commands.
 * genWordDoc and FillTable fill bookmarks from the tb_bookmark1 mappings and derive pressure
 * values, and GetBfl and GetFJ are static page methods that look up reference values for the
 * client.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using BELVIDEX.RENVETRO.Web; 

using BELVIDEX.RENVETRO.BLL;
using BELVIDEX.RENVETRO.Common;
using com.flajaxian;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using Aspose.Words;
using Maticsoft.DBUtility;
using System.Text.RegularExpressions;

namespace RalneFen.FAXZ
{
    public partial class WordBrowse : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the document that browseSh loads from tb_fa and stamps before saving it; ASP.NET
        /// builds a new page object per request, so this is not shared between requests, and
        /// genWordDoc's parameter of the same name hides it inside that method.
        /// </summary>
        Aspose.Words.Document tempDocument = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            string wd = Request.QueryString["wd"];
            string op = Request.QueryString["op"];
            // Without op nothing is dispatched, so the page renders as usual and postback handlers
            // such as btnSubmit_Click still run after Page_Load.
            if (op == null)
                return;

            switch (op)
            {
                case "saveWordDoc":
                    // The status text (a success message, a no-file message or an exception
                    // message) is HTML-encoded before it is written back as the response body.
                    Response.Write(HttpUtility.HtmlEncode(insertNewSchemeToOracle()));
                    break;
                case "browsefromDB":
                    browseFromDB();
                    break;
                case "browseFromLFS":
                    browseFromLFS();
                    break;
                case "download":
                    downloadDoc();
                    break;
                case "sh":
                    browseSh();
                    break;
                case "getBFL":
                    GetBfl(wd);
                    break;

                // An unrecognised op value does nothing, so the page simply renders.
                default:
                    break;
            }
        }

        #region   webmethod
        /// <summary>
        /// Rounds the given temperature up to a whole number and returns the tem_value stored for
        /// that temperature in tb_temperature; for example "37.2" becomes 38 and the row with tem =
        /// 38 is read.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string GetBfl(string wd)
        {
            wd = Math.Ceiling(Convert.ToDouble(wd)).ToString();
            string strSql = "select tem_value from tb_temperature where tem= " + wd;
            // Only the first column of the first row is used; if no row matches the temperature,
            // Rows[0] throws.
            float bfl = Convert.ToSingle(OracleHelper.Query(strSql).Tables[0].Rows[0][0]);
            return bfl.ToString();
        }

        /// <summary>
        /// Returns a short pressure-class code taken from the template name, replaced by a longer
        /// label when the template URL ends in one of four known file names, or "" when neither
        /// matches.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string GetFJ(string tmp_id)
        {
            string fs = "";
            string tmp_mc = "";
            //取得模板的名称
            string strSql = "select * from tb_template_menu where tmp_id =" + Convert.ToInt32(tmp_id);
            tmp_mc = OracleHelper.Query(strSql).Tables[0].Rows[0]["TMP_MC"].ToString();
            // Only template names containing one of the pressure levels 2 to 6 produce a code from
            // the name.
            if (tmp_mc.IndexOf("压力2级") != -1 || tmp_mc.IndexOf("压力3级") != -1 || tmp_mc.IndexOf("压力4级") != -1 || tmp_mc.IndexOf("压力5级") != -1 || tmp_mc.IndexOf("压力6级") != -1)
            {
                // The pattern removes every character except digits, braces and hyphens, so a name
                // like "压力3级射孔" yields "3", while "压力3级30-60" yields "330-60" because all digits
                // are kept together.
                fs = System.Text.RegularExpressions.Regex.Replace(tmp_mc, @"[^\d{2}-]*", "");
            }
            //压力射孔射孔+压力压后开孔 是压力等级 如 
            //压力+压力开孔30-60 .doc
            //压力+压力开孔60-120.doc
            //压力+压力开孔（60-120)+（30-60）.doc
            //压力+压力开孔（30+60)+（30-60）+（30-60）.doc
            string TmpUrl = OracleHelper.Query(strSql).Tables[0].Rows[0]["TMP_URL"].ToString();
            // These checks override any code from the name; the four endings cannot match the same
            // URL, because each pattern begins right after "开孔", so at most one branch applies.
            if (!string.IsNullOrEmpty(TmpUrl))
            {
                if (TmpUrl.IndexOf("压力+压力开孔") != -1 && TmpUrl.IndexOf("开孔（30-60）.doc") != -1)
                {
                    fs = "压力+压力开孔30-60";
                }
                else if (TmpUrl.IndexOf("压力+压力开孔") != -1 && TmpUrl.IndexOf("开孔（60-120）.doc") != -1)
                {
                    fs = "压力+压力开孔60-120";
                }
                else if (TmpUrl.IndexOf("压力+压力开孔") != -1 && TmpUrl.IndexOf("开孔（60-120）+（30-60）.doc") != -1)
                {
                    fs = "压力+压力开孔（60-120）+（30-60）";
                }
                else if (TmpUrl.IndexOf("压力+压力开孔") != -1 && TmpUrl.IndexOf("开孔（30+60）+（30-60）+（30-60）.doc") != -1)
                {
                    fs = "压力+压力开孔（30+60）+（30-60）+（30-60）";
                }
            }
            return fs;
        }
        #endregion
        #region   方法
        /// <summary>
        /// Loads the stored document for the tb_fa row given by the id query value, inserts
        /// signature images and review dates at fixed bookmarks according to step and csfs, saves
        /// the result under ../DOC and redirects back to this page with that file's path.
        /// </summary>
        private void browseSh()
        {
            // The id query value is required; if it is missing, Trim throws, and a value that is
            // not an integer makes Convert.ToInt32 throw.
            string jingid = Request.QueryString["id"].Trim();
            string step = Request.QueryString["step"];
            string csfs = Request.QueryString["csfs"];

            #region 查询设计方案
            //查询设计方案
            string jingidSql = "select jing_id,tmp_id from tb_fa where id=" + Convert.ToInt32(jingid);
            DataTable dtJingId = OracleHelper.Query(jingidSql).Tables[0];
            string strJingId = dtJingId.Rows[0]["JING_ID"].ToString().Trim();
            string strTemplateId = dtJingId.Rows[0]["TMP_ID"].ToString().Trim();

            //从数据库中读取Word模板
            MemoryStream stream = ReadBlob(Convert.ToInt32(jingid), "id", "word_doc", "tb_fa");
            tempDocument = new Aspose.Words.Document(stream);
            DocumentBuilder sh = new DocumentBuilder(tempDocument);

            string strbookmark = "";
            // Signature images are looked up in this folder by file name, either the current
            // user's name or a fixed reviewer name, with a .jpg or .png extension.
            string lujiangFilePath = Server.MapPath(@"~/DesignSchemeTempalte/签名/");
            string pic = "";

            //审核日期信息
            if (step == "first")
            {
                strbookmark = "first";
                sh.MoveToBookmark(strbookmark);
                pic = lujiangFilePath + BELVIDEX.RENVETRO.Web.Globals.CurrentUserInfo.USE_NAME;
                // A .jpg is preferred when it exists; otherwise the .png name is used without
                // checking that it exists.
                if (File.Exists(pic + ".jpg"))
                {
                    pic += ".jpg";
                }
                else
                {
                    pic += ".png";
                }
                sh.InsertImage(pic);
            }
            else if (step == "second")
            {
                // Any exception while setting the first-review date is swallowed, so the signature
                // steps below still run when the document has no such bookmark.
                try
                {
                    Bookmark bmkShDate = tempDocument.Range.Bookmarks["初审日期"];
                    // The date is written as year, 年, month, 月, day, 日, without zero padding of
                    // month or day.
                    bmkShDate.Text = DateTime.Now.Year.ToString() + "年" + DateTime.Now.Month.ToString() + "月" + DateTime.Now.Day.ToString() + "日";
                }
                catch (Exception ex)
                {
                }
                strbookmark = "second";
                sh.MoveToBookmark(strbookmark);
                pic = lujiangFilePath + BELVIDEX.RENVETRO.Web.Globals.CurrentUserInfo.USE_NAME;
                if (File.Exists(pic + ".jpg"))
                {
                    pic += ".jpg";
                }
                else
                {
                    pic += ".png";
                }
                sh.InsertImage(pic);

                // For step second, csfs must be present, because Contains on a missing value
                // throws; when it mentions 电缆, the two fixed reviewers' signatures are also
                // stamped at the third and fourth bookmarks.
                if (csfs.Contains("电缆"))
                {
                    strbookmark = "third";
                    sh.MoveToBookmark(strbookmark);
                    pic = lujiangFilePath + "审核人甲";
                    if (File.Exists(pic + ".jpg"))
                    {
                        pic += ".jpg";
                    }
                    else
                    {
                        pic += ".png";
                    }
                    sh.InsertImage(pic);

                    strbookmark = "fourth";
                    sh.MoveToBookmark(strbookmark);
                    pic = lujiangFilePath + "审核人乙";
                    if (File.Exists(pic + ".jpg"))
                    {
                        pic += ".jpg";
                    }
                    else
                    {
                        pic += ".png";
                    }
                    sh.InsertImage(pic);
                }
            }
            else if (step == "third")
            {
                // Both the re-review date and the approval date are set inside one try block, so
                // if the first bookmark is missing, the second date is skipped as well.
                try
                {
                    Bookmark bmkShDate = tempDocument.Range.Bookmarks["复审日期"];
                    bmkShDate.Text = DateTime.Now.Year.ToString() + "年" + DateTime.Now.Month.ToString() + "月" + DateTime.Now.Day.ToString() + "日";
                    bmkShDate = tempDocument.Range.Bookmarks["审批日期"];
                    bmkShDate.Text = DateTime.Now.Year.ToString() + "年" + DateTime.Now.Month.ToString() + "月" + DateTime.Now.Day.ToString() + "日";
                }
                catch (Exception ex)
                {
                }
                strbookmark = "third";
                sh.MoveToBookmark(strbookmark);
                pic = lujiangFilePath + BELVIDEX.RENVETRO.Web.Globals.CurrentUserInfo.USE_NAME;
                if (File.Exists(pic + ".jpg"))
                {
                    pic += ".jpg";
                }
                else
                {
                    pic += ".png";
                }
                sh.InsertImage(pic);

                // For step third, 油管 is checked before 作业, so a csfs containing both puts reviewer
                // 乙's signature at the fourth bookmark.
                if (csfs.Contains("油管"))
                {
                    strbookmark = "fourth";
                    sh.MoveToBookmark(strbookmark);
                    pic = lujiangFilePath + "审核人乙";
                    if (File.Exists(pic + ".jpg"))
                    {
                        pic += ".jpg";
                    }
                    else
                    {
                        pic += ".png";
                    }
                    sh.InsertImage(pic);
                }
                else if (csfs.Contains("作业"))
                {
                    strbookmark = "fourth";
                    sh.MoveToBookmark(strbookmark);
                    pic = lujiangFilePath + "审核人甲";
                    if (File.Exists(pic + ".jpg"))
                    {
                        pic += ".jpg";
                    }
                    else
                    {
                        pic += ".png";
                    }
                    sh.InsertImage(pic);
                }
            }
            
            string savepath = Server.MapPath("../DOC");
            // The file name joins JING_ID and TMP_ID with no separator; for example, JING_ID 12
            // and TMP_ID 3 give "123.doc". With any other step value the document is saved
            // unchanged.
            savepath = System.IO.Path.Combine(savepath, strJingId + strTemplateId + ".doc");
            tempDocument.Save(savepath);
            // The redirect passes the JING_ID as id and the saved file's relative path as path, so
            // the page reloads and shows the stamped copy.
            Response.Redirect("WordBrowse.aspx?tempalteid=" + strTemplateId + "&id=" + strJingId + "&path=" + Server.UrlEncode("Doc/" + strJingId + strTemplateId + ".doc"));
            #endregion
           
        }

        /// <summary>
        /// Exports the stored BLOB for the tb_fa row given by the id query value: it reloads the
        /// BLOB with Aspose, saves it under ../DOC with the same JING_ID plus TMP_ID name as
        /// browseSh, and redirects the browser to that file.
        /// </summary>
        private void downloadDoc()
        {
            //查询设计方案
            string jingid = Request.QueryString["id"].Trim();
            string jingidSql = "select jing_id,tmp_id from tb_fa where id=" + Convert.ToInt32(jingid);
            DataTable dtJingId = OracleHelper.Query(jingidSql).Tables[0];
            string strJingId = dtJingId.Rows[0]["JING_ID"].ToString().Trim();
            string strTemplateId = dtJingId.Rows[0]["TMP_ID"].ToString().Trim();

            //从数据库中读取Word模板
            MemoryStream stream = ReadBlob(Convert.ToInt32(jingid), "id", "word_doc", "tb_fa");
            Aspose.Words.Document doc = new Aspose.Words.Document(stream);

            string savepath = Server.MapPath("../DOC");
            savepath = System.IO.Path.Combine(savepath, strJingId + strTemplateId + ".doc");
            doc.Save(savepath);
            Response.Redirect("../Doc/" + strJingId + strTemplateId + ".doc");
        }

        private void browseFromDB()
        {
        }

        private void browseFromFtp()
        {
            string tempalteid = Request.QueryString["tempalteid"];
            string id = Request.QueryString["id"];
            string path=FtpWeb.path+id+'_'+tempalteid +".doc";
            Response.Redirect("WordBrowse.aspx?tempalteid=" + tempalteid + "&id=" + id +"&path="+Server.UrlEncode(path));
        }

        /// <summary>
        /// Opens the template file registered for tempalteid, inserts the current user's signature
        /// at the first bookmark, saves a copy under ~/tempDoc with a random name, and redirects
        /// with that name so that btnSubmit_Click can later store it.
        /// </summary>
        private void browseFromLFS()
        {
            string tempalteid = Request.QueryString["tempalteid"];
            string id = Request.QueryString["id"];
            string data = Request.QueryString["data"];
            string cs = Request.QueryString["cs"];

            // tempalteid must parse as an integer, and the template must exist in
            // tb_template_menu, or Rows[0] throws.
            string strSql = "select tmp_url from tb_template_menu where tmp_id =" + Convert.ToInt32(tempalteid);
            string strUrl = OracleHelper.Query(strSql).Tables[0].Rows[0][0].ToString();
            // TMP_URL is treated as a path relative to the site root.
            string localPath = Server.MapPath("~/" + strUrl);
            Aspose.Words.Document doc = new Aspose.Words.Document(localPath);
            DocumentBuilder sh = new DocumentBuilder(doc);
            //保存当前用户的图片
            string strbookmark = "";
            string lujiangFilePath = Server.MapPath("~/DesignSchemeTempalte/签名/");
            strbookmark = "first";
            sh.MoveToBookmark(strbookmark);
            string pic = lujiangFilePath + BELVIDEX.RENVETRO.Web.Globals.CurrentUserInfo.USE_NAME;
            if (File.Exists(pic + ".jpg"))
            { pic += ".jpg"; }
            else { pic += ".png"; }
            sh.InsertImage(pic);
            // The "N" format gives 32 hex digits with no hyphens, so each call writes its own
            // file.
            localPath = Guid.NewGuid().ToString("N") + ".doc";
            doc.Save(Server.MapPath("~/tempDoc/") + localPath);
            // The client-supplied data value is passed on unchanged in meaning, escaped with the
            // JScript escape function, through the bookMarkAndData cookie that the redirected page
            // can read.
            Response.Cookies["bookMarkAndData"].Value = Microsoft.JScript.GlobalObject.escape(data);
            localPath = localPath.Replace('\\', '/');
            // The name parameter carries only the file name; btnSubmit_Click resolves it again
            // inside ~/tempDoc.
            Response.Redirect("WordBrowse.aspx?tempalteid=" + tempalteid + "&id=" + id + "&name=" + Server.UrlEncode(localPath)+"&cs="+cs);
        }

        /// <summary>

        /// 生成新的定射孔设计Word文档

        /// </summary>

        /// <param name="strJingId">当前设计的井号</param>

        /// <param name="strTemplateId">Word模板的地址</param>

        /// <param name="tempDocument">生成的Word文档地址</param>

        public string genWordDoc(string strJingId, string strTemplateId, Aspose.Words.Document tempDocument)
        {
            // Fills every bookmark listed in tb_bookmark1 for the given well id, fills default
            // dates, embeds the user's signature, derives the pressure and fitting-size bookmarks
            // from values already written into the document, and returns the file name of the copy
            // saved under ~/tempDoc.
            DocumentBuilder sh = new DocumentBuilder(tempDocument);
            string strSql = "select * from tb_bookmark1 ";
            DataTable dtBookmark = OracleHelper.Query(strSql).Tables[0];
            // FillTable writes each bookmark's value into this added VALUE column before the loop
            // below copies it into the document.
            DataColumn colValue = new DataColumn("VALUE", System.Type.GetType("System.String"));
            dtBookmark.Columns.Add(colValue);
            FillTable(dtBookmark, strJingId);
            foreach (DataRow dr in dtBookmark.Rows)
            {

                // Every NAME in tb_bookmark1 must exist as a bookmark in the template; a missing
                // one gives null here, and setting Text on it throws.
                tempDocument.Range.Bookmarks[dr["NAME"].ToString()].Text = dr["Value"].ToString().Trim();

            }

            // When a review date is still blank after filling, a spaced placeholder is written so
            // it can be filled in by hand.
            if (tempDocument.Range.Bookmarks["审核日期1"].Text.Trim().Length < 1)
            {
                tempDocument.Range.Bookmarks["审核日期1"].Text = "    年   月    日";
            }
            if (tempDocument.Range.Bookmarks["审核日期2"].Text.Trim().Length < 1)
            {
                tempDocument.Range.Bookmarks["审核日期2"].Text = "    年   月    日";
            }
            // A blank design date becomes today; otherwise the filled text is parsed and rewritten
            // in the same year, month, day format, and 设计日期1 always mirrors 设计日期.
            if (tempDocument.Range.Bookmarks["设计日期"].Text.Trim().Length < 1)
            {
                tempDocument.Range.Bookmarks["设计日期"].Text = DateTime.Now.Year.ToString() + "年" + DateTime.Now.Month.ToString() + "月" + DateTime.Now.Day.ToString() + "日";
                tempDocument.Range.Bookmarks["设计日期1"].Text = DateTime.Now.Year.ToString() + "年" + DateTime.Now.Month.ToString() + "月" + DateTime.Now.Day.ToString() + "日";
            }
            else
            {
                //计算设计日期
                DateTime sjrq = DateTime.Parse(tempDocument.Range.Bookmarks["设计日期"].Text.Trim());
                // DateTime.Parse uses the server's culture, and text it cannot read throws a
                // FormatException.
                tempDocument.Range.Bookmarks["设计日期"].Text = sjrq.Year.ToString() + "年" + sjrq.Month.ToString() + "月" + sjrq.Day.ToString() + "日";
                tempDocument.Range.Bookmarks["设计日期1"].Text = sjrq.Year.ToString() + "年" + sjrq.Month.ToString() + "月" + sjrq.Day.ToString() + "日";
            }
            //签名图片要存放到word文档中，不然下载后图片将不显示
            HttpCookie ck = Request.Cookies["user"];
            // The user cookie must exist; its decoded value with "name=" removed is the user name,
            // which also names the signature file.
            string tmp_user = Server.UrlDecode(ck.Value).Replace("name=", "");
            Aspose.Words.Drawing.Shape imgSh = new Aspose.Words.Drawing.Shape(tempDocument, Aspose.Words.Drawing.ShapeType.Image);

            string sign_img_name = tmp_user;
            // Unlike browseSh, the signature here is read only as a .png from ~/Files/autograph
            // and is embedded as a node sized 350 wide by 32 high.
            imgSh.ImageData.SetImage(Server.MapPath(@"~/Files/autograph/" + sign_img_name + ".png"));
            imgSh.Width = 350;
            imgSh.Height = 32;
            imgSh.HorizontalAlignment = Aspose.Words.Drawing.HorizontalAlignment.Right;
            sh.MoveToBookmark("pic");
            sh.InsertNode(imgSh);

            //根据井口地面到射孔井段中部之间的垂直深度和防快开头的长度来计算定位短节长度
            if (tempDocument.Range.Bookmarks["垂直深度"] != null)
                tempDocument.Range.Bookmarks["垂直深度"].Text = tempDocument.Range.Bookmarks["射孔井段2"].Text;
            // The positioning sub length is 射孔井段2 minus 炮头长度, so 2000 and 1.5 give 1998.5; both
            // texts must parse as numbers.
            if (tempDocument.Range.Bookmarks["定位短节"] != null && tempDocument.Range.Bookmarks["炮头长度"] != null)
                tempDocument.Range.Bookmarks["定位短节"].Text = (Convert.ToSingle(tempDocument.Range.Bookmarks["射孔井段2"].Text) - Convert.ToSingle(tempDocument.Range.Bookmarks["炮头长度"].Text)).ToString();

            //计算静液柱压力,计算温度
            if (tempDocument.Range.Bookmarks["ρ"] != null && tempDocument.Range.Bookmarks["静液柱压力"] != null && tempDocument.Range.Bookmarks["温度"] != null)
            {
                // This block runs only if the ρ, 静液柱压力 and 温度 bookmarks all exist; H is the 射孔井段2
                // depth and must parse as a number.
                float H = Convert.ToSingle(tempDocument.Range.Bookmarks["射孔井段2"].Text.Trim());
                tempDocument.Range.Bookmarks["ρ"].Text = tempDocument.Range.Bookmarks["完井液密度"].Text;
                float roh = Convert.ToSingle(tempDocument.Range.Bookmarks["完井液密度"].Text.Trim());
                // Hydrostatic pressure is density times depth times 0.0098; for example, a density
                // of 1.2 and a depth of 2000 give 23.52.
                double p = roh * H * 0.0098;
                tempDocument.Range.Bookmarks["静液柱压力"].Text = String.Format("{0:0.00}", p);

                // Temperature is 0.035 per unit of depth plus 1, truncated toward zero, so 2000
                // gives 71; this is then the key for the tb_temperature lookup.
                int wd = (int)(H * 0.035 + 1);
                tempDocument.Range.Bookmarks["温度"].Text = wd.ToString();

                strSql = "select tem_value from tb_temperature where tem= " + wd.ToString();
                float bfl = Convert.ToSingle(OracleHelper.Query(strSql).Tables[0].Rows[0][0]);
                tempDocument.Range.Bookmarks["百分率"].Text = bfl.ToString();

                float Sy = Convert.ToSingle(tempDocument.Range.Bookmarks["剪切值"].Text.Trim());
                // With a 剪切值 of 20 and a bfl of 10, Pmax = 20 × 1.045 × 0.9 = 18.81 and Pmin = 20
                // × 0.955 × 0.9 = 17.19.
                double Pmax = Sy * 1.045 * (1 - bfl / 100f);
                tempDocument.Range.Bookmarks["Pmax"].Text = String.Format("{0:0.00}", Pmax);

                double Pmin = Sy * 0.955 * (1 - bfl / 100f);
                tempDocument.Range.Bookmarks["Pmin"].Text = String.Format("{0:0.00}", Pmin);

                float Psf = Convert.ToSingle(tempDocument.Range.Bookmarks["安全压力"].Text.Trim());

                // Continuing the example with a 安全压力 of 5, n = (23.52 + 5) / 17.19, which is about
                // 1.66.
                double n = (p + Psf) / Pmin;
                tempDocument.Range.Bookmarks["n"].Text = String.Format("{0:0.00}", n);
                // Adding 1 and truncating gives floor(n) + 1 for positive n, so 1.66 gives 2, and
                // an exact 2.0 gives 3.
                int m = (int)(n + 1);
                tempDocument.Range.Bookmarks["m"].Text = m.ToString();
                // With m = 2, Ps = 2 × 18.81 − 23.52 = 14.10 and Px = 2 × 17.19 − 23.52 = 10.86,
                // both written with two decimals.
                double ps = m * Pmax - p;
                double px = m * Pmin - p;
                tempDocument.Range.Bookmarks["Ps"].Text = String.Format("{0:0.00}", ps);
                tempDocument.Range.Bookmarks["Px"].Text = String.Format("{0:0.00}", px);
            }


            //起爆装置接头、枪尾、筛管、油管接箍、油管短节等
            //枪规格型号      100mm 73mm 102mm
            //查询枪规格，直接取数字放入替换产品或者型号
            string gq_gg = "102";
            // All numeric characters of the gun type are kept wherever they appear, so "102枪"
            // gives "102", and "102" is used only when the bookmark text is empty.
            string strgq = tempDocument.Range.Bookmarks["枪型"].Text;
            if (!string.IsNullOrEmpty(strgq))
            {
                gq_gg = "";
                for (int i = 0; i < strgq.Length; i++)
                {
                    if (char.IsNumber(strgq[i]))//如果是数字 
                        gq_gg += strgq[i];
                }
            }
            //油管壁厚 8mm 9.49 7mm
            //取外径，并取其整数 如 88.9 取89放入替换产品或者型号
            string youg_gg = "73";
            // The tubing size is read as digits and dots up to the first '*', so "88.9*6.45"
            // yields "88.9"; other characters before the '*' are skipped.
            string stryouguan = tempDocument.Range.Bookmarks["油管规格"].Text;
            if (!string.IsNullOrEmpty(stryouguan))
            {
                youg_gg = "";
                for (int i = 0; i < stryouguan.Length; i++)
                {
                    if (char.IsNumber(stryouguan[i]) || stryouguan[i] == '.')//如果是数字或小数点
                        youg_gg += stryouguan[i];
                    else
                    {
                        if (stryouguan[i] == '*')
                            break;
                    }
                }
                // Adding 0.5 and truncating rounds to the nearest whole number, so 88.9 becomes
                // 89; this parse uses the invariant culture, so the dot is always the decimal
                // separator.
                youg_gg = string.Format("{0:0}", (int)(Convert.ToSingle(youg_gg, System.Globalization.CultureInfo.InvariantCulture) + 0.5));
            }

            // The gun-based number goes into the firing-head joint and gun tail, and the
            // tubing-based number goes into the screen pipe, coupling and pup joint bookmarks.
            tempDocument.Range.Bookmarks["起爆装置接头"].Text = gq_gg;
            tempDocument.Range.Bookmarks["枪尾"].Text = gq_gg;
            tempDocument.Range.Bookmarks["筛管"].Text = youg_gg;
            tempDocument.Range.Bookmarks["油管接箍"].Text = youg_gg;
            tempDocument.Range.Bookmarks["油管短节"].Text = youg_gg;

            //保存为临时文件用于打印
            string strTempPath = Server.MapPath("~/tempDoc/") + System.DateTime.Now.ToString("MM_dd_hh_mm_ss") + ".doc";
            tempDocument.Save(strTempPath, Aspose.Words.SaveFormat.Word97);
            FileInfo fi = new FileInfo(strTempPath);
            // Only the file name is returned; callers must prefix ~/tempDoc themselves.
            return fi.Name;
        }

        /// <summary>
        /// Computes the VALUE of each bookmark row for one primary-key value, either by reading a
        /// single column directly or by substituting looked-up values into a formula from
        /// tb_formula and running it through CodeDriver, then accepts the row changes.
        /// </summary>
        private void FillTable(DataTable dt, string pkValue)
        {
            // Single quotes are doubled so the key can sit inside a quoted SQL literal, for
            // example a'b becomes a''b; a null key becomes an empty string.
            string safePk = (pkValue ?? "").Replace("'", "''");
            foreach (DataRow dr in dt.Rows)
            {

                string formula = dr["FORMULA"].ToString();
                // A blank FORMULA means the row names its own table, column and key column for a
                // direct lookup.
                if (string.IsNullOrEmpty(formula.Trim()))
                {
                    string bkname = dr["NAME"].ToString();
                    string text = dr["TEXT"].ToString();
                    string tablename = dr["TABLENAME"].ToString();
                    string fieldname = dr["FIELDNAME"].ToString();
                    string pkfield = dr["PKFIELD"].ToString();
                    string selectCmd = "select " + fieldname + " from " + tablename + " where " + pkfield + "='" + safePk + "' ";
                    DataTable dtdata = OracleHelper.Query(selectCmd).Tables[0];
                    // No matching row leaves a single space, while a database NULL gives an empty
                    // string; genWordDoc trims both to empty.
                    string value = " ";
                    if (dtdata.Rows.Count > 0)
                        value = Convert.IsDBNull(dtdata.Rows[0][0]) ? "" : dtdata.Rows[0][0].ToString();
                    dr["VALUE"] = value;
                }
                else
                {
                    //公式
                    DataTable dtFormula = OracleHelper.Query("select * from tb_formula where name='" + formula + "' ").Tables[0];
                    // The formula must exist in tb_formula, or Rows[0] throws.
                    string pktablename = dtFormula.Rows[0]["PKTABLENAME"].ToString();
                    string pkfieldname = dtFormula.Rows[0]["PKFIELDNAME"].ToString();
                    // VALUE holds the formula's code text, in which each variable's BKNAME appears
                    // as a placeholder.
                    string value = dtFormula.Rows[0]["VALUE"].ToString();

                    //公式变量
                    DataTable dtFormulaVar = OracleHelper.Query("select * from tb_formula_var where name ='" + formula + "' ").Tables[0];
                    foreach (DataRow dr1 in dtFormulaVar.Rows)
                    {
                        string strBkName = dr1["BKNAME"].ToString();
                        string strTableName = dr1["TABLENAME"].ToString();
                        string strFieldName = dr1["FIELDNAME"].ToString();
                        string pkfieldName = dr1["PKFIELDNAME"].ToString();

                        // Each variable's column is read for the same key; a variable with no
                        // matching row makes Rows[0] throw, and the exception leaves FillTable.
                        string strValue = OracleHelper.Query(" select " + strFieldName + " from " + strTableName + " where " + pkfieldName + "='" + safePk + "' ").Tables[0].Rows[0][0].ToString();
                        //把公式变量替换成对应的值
                        value = value.Replace(strBkName, CodeDriver.Literal(strValue));
                    }
                    CodeDriver cd = new CodeDriver();
                    //动态编译并执行code方法返回结果
                    bool hasError;
                    // The string returned by running the substituted code becomes the bookmark
                    // value, whatever hasError reports.
                    string result = cd.ComplileAndRun(value, out hasError);
                    dr["VALUE"] = result;
                }

            }
            // AcceptChanges marks the edited rows as unchanged; the table is only read in memory
            // afterwards, and nothing is written to the database.
            dt.AcceptChanges();

        }

        /// <summary>
        /// Stores the uploaded file whose form key is editfile as the tb_fa BLOB for the id query
        /// value, replacing earlier rows for that well with one row whose shenhe is 2, and returns
        /// a status message.
        /// </summary>
        public string insertNewSchemeToFtp()
        {
            FtpWeb ftp = new FtpWeb();
            try
            {
                string tempalteid = Request.QueryString["tempalteid"];
                string id = Request.QueryString["id"];
                string path = Server.MapPath("~/FileUpLoad/");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                HttpFileCollection files = Request.Files;
                // With no uploaded files, GetKey(0) throws; the catch below then returns the
                // exception message as the status.
                string tag = files.GetKey(0).ToLower();
                int i = 0;
                // The keys are scanned in order until one equals editfile or the last file is
                // reached; only the first key is lower-cased.
                while (i < files.Count - 1 && "editfile" != tag)
                {
                    i++;
                    tag = files.GetKey(i).ToString();
                }
                if ("editfile" == tag)
                {
                    HttpPostedFile file = files[i];
                    string fileName = "";
                    // A file of one byte or less is not stored, but the success message is still
                    // returned.
                    if (file.ContentLength > 1)
                    {
                        byte[] bytes = new byte[file.ContentLength];
                        file.InputStream.Read(bytes, 0, file.ContentLength);
                        string selectCmd = "select * from  tb_fa  where JING_ID=" + Convert.ToInt32(id);
                        DataTable dt = OracleHelper.Query(selectCmd).Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            // Every existing row for this jing_id is deleted before the insert,
                            // whatever its tmp_id.
                            selectCmd = " delete from tb_fa where jing_id= " + Convert.ToInt32(id);
                            OracleHelper.ExecuteSql(selectCmd);
                        }
                        selectCmd = "insert into tb_fa(jing_id,tmp_id,sjr,sjrq,word_doc,sjr_code,shenhe) values (:jing_id,:tmp_id,:sjr,:sjrq,:word_doc,:sjr_code,:shenhe )";
                        OracleParameter p_jing_id = new OracleParameter(":jing_id", OracleType.Number);
                        OracleParameter p_tmp_id = new OracleParameter(":tmp_id", OracleType.Number);
                        OracleParameter p_sjr = new OracleParameter(":sjr", OracleType.VarChar);
                        OracleParameter p_sjrq = new OracleParameter(":sjrq", OracleType.DateTime);
                        OracleParameter p_word_doc = new OracleParameter(":word_doc", OracleType.Blob);
                        OracleParameter p_sjr_code = new OracleParameter(":sjr_code", OracleType.VarChar);
                        OracleParameter p_shenhe = new OracleParameter(":shenhe", OracleType.Number);

                        HttpCookie ck = Request.Cookies["user"];
                        p_jing_id.Value = Convert.ToInt32(id);
                        p_tmp_id.Value = Convert.ToInt32(tempalteid);
                        p_sjr.Value = Server.UrlDecode(ck.Value).Replace("name=", ""); ;
                        p_sjrq.Value = System.DateTime.Now;
                        p_word_doc.Value = bytes;
                        p_sjr_code.Value = Globals.CurrentUserInfo.USE_CODE;
                        p_shenhe.Value = 2;      //设置为审核10及0中间状态
                        OracleParameter[] para = new OracleParameter[7] { p_jing_id, p_tmp_id,p_sjr,p_sjrq,p_word_doc,p_sjr_code,p_shenhe};
                        OracleHelper.ExecuteNonQuery(CommandType.Text, selectCmd, para);
                    }
                    return "操作成功！";
                }
                else
                {
                    return "尚未找到操作的文件！";
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Handles the saveWordDoc action: finds the editfile upload and either replaces only the
        /// stored BLOB (audit=1 on an existing well) or writes a fresh tb_fa row with shenhe 0,
        /// returning a status message that Page_Load encodes.
        /// </summary>
        public string insertNewSchemeToOracle()
        {
            try
            {
                HttpFileCollection files = Request.Files;
                HttpPostedFile file;
                string tag = files.GetKey(0).ToLower();
                int i = 0;
                while (i < files.Count - 1 && "editfile" != tag)
                {
                    i++;
                    tag = files.GetKey(i).ToString();
                }
                if ("editfile" == tag)
                {
                    file = files[i];
                    string tempalteid = Request.QueryString["tempalteid"];
                    string id = Request.QueryString["id"];
                    if (file.ContentLength > 1)
                    {
                        byte[] bytes = new byte[file.ContentLength];
                        file.InputStream.Read(bytes, 0, file.ContentLength);

                        string selectCmd = "select * from  tb_fa  where JING_ID=" + Convert.ToInt32(id);
                        DataTable dt = OracleHelper.Query(selectCmd).Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            // In audit mode only word_doc changes; the designer, date, template
                            // and shenhe columns of the existing rows are kept.
                            if (Request.QueryString["audit"] == "1")
                            {
                                selectCmd = "update tb_fa set word_doc =:word_doc  where JING_ID=" + Convert.ToInt32(id);
                                OracleParameter p_word_doc = new OracleParameter(":word_doc", OracleType.Blob);
                                p_word_doc.Value = bytes;
                                OracleParameter[] para = new OracleParameter[1] { p_word_doc };
                                OracleHelper.ExecuteNonQuery(CommandType.Text, selectCmd, para);
                            }
                            else
                            {
                                // Outside audit mode, existing rows for the well are deleted and
                                // one new row is inserted, so the designer and date become those
                                // of the current request.
                                selectCmd = " delete from tb_fa where jing_id= " + Convert.ToInt32(id);
                                OracleHelper.ExecuteSql(selectCmd);
                                selectCmd = "insert into tb_fa(jing_id,tmp_id,sjr,sjrq,word_doc,sjr_code,shenhe) values (:jing_id,:tmp_id,:sjr,:sjrq,:word_doc,:sjr_code ,:shenhe)";
                                OracleParameter p_jing_id = new OracleParameter(":jing_id", OracleType.Number);
                                OracleParameter p_tmp_id = new OracleParameter(":tmp_id", OracleType.Number);
                                OracleParameter p_sjr = new OracleParameter(":sjr", OracleType.VarChar);
                                OracleParameter p_sjrq = new OracleParameter(":sjrq", OracleType.DateTime);
                                OracleParameter p_word_doc = new OracleParameter(":word_doc", OracleType.Blob);
                                OracleParameter p_sjr_code = new OracleParameter(":sjr_code", OracleType.VarChar);
                                OracleParameter p_shenhe = new OracleParameter(":shenhe", OracleType.Number);

                                HttpCookie ck = Request.Cookies["user"];
                                p_jing_id.Value = Convert.ToInt32(id);
                                p_tmp_id.Value = Convert.ToInt32(tempalteid);
                                p_sjr.Value = Server.UrlDecode(ck.Value).Replace("name=", ""); ;
                                p_sjrq.Value = System.DateTime.Now;
                                p_word_doc.Value = bytes;
                                p_sjr_code.Value = Globals.CurrentUserInfo.USE_CODE;
                                p_shenhe.Value = 0;   //设置为不能修改数据非审核状态
                                OracleParameter[] para = new OracleParameter[7] { p_jing_id, p_tmp_id,p_sjr,p_sjrq,p_word_doc,p_sjr_code,p_shenhe};
                                OracleHelper.ExecuteNonQuery(CommandType.Text, selectCmd, para);
                            }

                        }
                        else
                        {
                            // With no existing row, the same insert runs directly, with shenhe 0.
                            selectCmd = "insert into tb_fa(jing_id,tmp_id,sjr,sjrq,word_doc,sjr_code,shenhe) values (:jing_id,:tmp_id,:sjr,:sjrq,:word_doc,:sjr_code ,:shenhe)";
                            OracleParameter p_jing_id = new OracleParameter(":jing_id", OracleType.Number);
                            OracleParameter p_tmp_id = new OracleParameter(":tmp_id", OracleType.Number);
                            OracleParameter p_sjr = new OracleParameter(":sjr", OracleType.VarChar);
                            OracleParameter p_sjrq = new OracleParameter(":sjrq", OracleType.DateTime);
                            OracleParameter p_word_doc = new OracleParameter(":word_doc", OracleType.Blob);
                            OracleParameter p_sjr_code = new OracleParameter(":sjr_code", OracleType.VarChar);
                            OracleParameter p_shenhe = new OracleParameter(":shenhe", OracleType.Number);

                            HttpCookie ck = Request.Cookies["user"];
                            p_jing_id.Value = Convert.ToInt32(id);
                            p_tmp_id.Value = Convert.ToInt32(tempalteid);
                            p_sjr.Value = Server.UrlDecode(ck.Value).Replace("name=", ""); ;
                            p_sjrq.Value = System.DateTime.Now;
                            p_word_doc.Value = bytes;
                            p_sjr_code.Value = Globals.CurrentUserInfo.USE_CODE;
                            p_shenhe.Value = 0;   //设置为不能修改数据非审核状态
                            OracleParameter[] para = new OracleParameter[7] { p_jing_id, p_tmp_id,p_sjr,p_sjrq,p_word_doc,p_sjr_code,p_shenhe};
                            OracleHelper.ExecuteNonQuery(CommandType.Text, selectCmd, para);
                        }
                    }
                    return "操作成功！";
                }
                else
                {
                    return "尚未找到操作的文件！";
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Stores the file that browseFromLFS left in ~/tempDoc, named by the name query value, as
        /// the tb_fa BLOB for id and tempalteid, with shenhe 2; without name nothing happens.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string tempalteid = Request.QueryString["tempalteid"];
            string id = Request.QueryString["id"];
            string name = Request.QueryString["name"];
            if (name != null)
            {
                // The name is combined with the tempDoc folder and normalised; a name whose full
                // path falls outside that folder, such as one beginning with "..\\", makes the
                // handler return without reading or writing anything.
                string tempDocDir = Path.GetFullPath(Server.MapPath("~/") + "tempDoc\\");
                name = Path.GetFullPath(Path.Combine(tempDocDir, name));
                if (!name.StartsWith(tempDocDir, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
                byte[] bytes = File.ReadAllBytes(name);

                // The existence check matches both jing_id and tmp_id, but the delete below
                // removes all rows for the jing_id.
                string selectCmd = "select * from  tb_fa  where JING_ID=" + Convert.ToInt32(id) + " and tmp_id= " + Convert.ToInt32(tempalteid);
                DataTable dt = OracleHelper.Query(selectCmd).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    selectCmd = " delete from tb_fa where jing_id= " + Convert.ToInt32(id);
                    OracleHelper.ExecuteSql(selectCmd);
                }
                selectCmd = "insert into tb_fa(jing_id,tmp_id,sjr,sjrq,word_doc,sjr_code,shenhe) values (:jing_id,:tmp_id,:sjr,:sjrq,:word_doc,:sjr_code,:shenhe )";
                OracleParameter p_jing_id = new OracleParameter(":jing_id", OracleType.Number);
                OracleParameter p_tmp_id = new OracleParameter(":tmp_id", OracleType.Number);
                OracleParameter p_sjr = new OracleParameter(":sjr", OracleType.VarChar);
                OracleParameter p_sjrq = new OracleParameter(":sjrq", OracleType.DateTime);
                OracleParameter p_word_doc = new OracleParameter(":word_doc", OracleType.Blob);
                OracleParameter p_sjr_code = new OracleParameter(":sjr_code", OracleType.VarChar);
                OracleParameter p_shenhe = new OracleParameter(":shenhe", OracleType.Number);

                HttpCookie ck = Request.Cookies["user"];
                p_jing_id.Value = Convert.ToInt32(id);
                p_tmp_id.Value = Convert.ToInt32(tempalteid);
                p_sjr.Value = Server.UrlDecode(ck.Value).Replace("name=", ""); ;
                p_sjrq.Value = System.DateTime.Now;
                p_word_doc.Value = bytes;
                p_sjr_code.Value = Globals.CurrentUserInfo.USE_CODE;
                p_shenhe.Value = 2;      //设置为审核10及0中间状态
                OracleParameter[] para = new OracleParameter[7] { p_jing_id, p_tmp_id,p_sjr,p_sjrq,p_word_doc,p_sjr_code,p_shenhe};
                OracleHelper.ExecuteNonQuery(CommandType.Text, selectCmd, para);
            }


        }

        /// <summary>
        /// Reads one BLOB column value into a new MemoryStream, selecting the row where the named
        /// key column equals idData; the table and column names are placed into the SQL text as
        /// given.
        /// </summary>
        public MemoryStream ReadBlob(int idData, string id, string blob, string tableName)
        {
            string ConnectionString = ConfigurationManager.AppSettings["ConnectionString"];
            using (OracleConnection connection = new OracleConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                    OracleCommand oraCommand = connection.CreateCommand();
                    OracleTransaction tr = oraCommand.Connection.BeginTransaction();
                    oraCommand.Transaction = tr;
                    // For example, (5, "id", "word_doc", "tb_fa") builds "select word_doc from
                    // tb_fa where id = 5".
                    string strSql = "select " + blob + " from " + tableName + " where " + id + " = " + idData;
                    oraCommand.CommandText = strSql;
                    OracleDataReader odr = oraCommand.ExecuteReader();
                    odr.Read();
                    OracleLob ol = odr.GetOracleLob(0);
                    odr.Close();
                    MemoryStream ms = new MemoryStream();
                    // The LOB is copied in 1 MiB chunks until Read returns 0, so the stream holds
                    // the whole value however large it is.
                    int bufferSize = 1024 * 1024;
                    byte[] outByte = new byte[bufferSize];
                    int readSize = 0;
                    while ((readSize = ol.Read(outByte, 0, bufferSize)) > 0)
                    {
                        ms.Write(outByte, 0, readSize);
                    }
                    ol.Clone();
                    oraCommand.Parameters.Clear();
                    // The transaction begun above is committed once the copy is complete; any
                    // failure is rethrown to the caller.
                    tr.Commit();
                    return ms;

                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // The connection is closed in both the success and the failure paths before
                    // the stream is returned or the exception leaves.
                    connection.Close();
                }
            }
        }
        #endregion

        protected void save_Click(object sender, EventArgs e)
        {
            string tempalteid = this.Context.Request.QueryString["tempalteid"].ToString();
            string id = this.Context.Request.QueryString["id"].ToString();


        }
    }
}
