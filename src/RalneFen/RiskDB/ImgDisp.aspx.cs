/*
 * Shows a static map image for one well. It reads the well id, zoom and map type from the query
 * string and builds marker and path parameters from the well and its risk block in the Oracle
 * database. It then downloads the rendered map from the configured MapServer into the tempImg
 * folder and points Image1 at the saved file. Each request saves a new file named from the current
 * tick count.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Net;

namespace RalneFen.RiskDB
{
    public class ImgDisp : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected System.Web.UI.WebControls.Image Image1;

        protected void Page_Load(object sender, EventArgs e)
        {
            string id = Request.QueryString["id"];
            string scale = Request.QueryString["scale"];
            string map_type = Request.QueryString["map_type"];
            string strJh = Request.QueryString["jh"];

            if (string.IsNullOrEmpty(scale))
            {
                // Used as the zoom value of the map request.
                scale = "12";
            }
            if (string.IsNullOrEmpty(id))
            {
                // Without an id no map is fetched and no image URL is assigned.
                return;
            }
            string strLoc = GetOverlayer(id,strJh);
            WebClient webClient = new WebClient();
           
            string fileName = DateTime.Now.Ticks.ToString() + ".jpg";

            string savePath = Server.MapPath("~/tempImg/")+fileName;

            webClient.DownloadFile(System.Configuration.ConfigurationManager.AppSettings["MapServer"] + "/maps/api/staticmap?&size=400x380&sensor=false&language=zh-CN&zoom=" + scale + "&maptype=" + map_type + strLoc, savePath);
          
            Image1.ImageUrl = "../tempImg/" + fileName;

           
        }

        /// <summary>
        /// Returns text to append to the map URL: a marker labelled with strJh at the well's
        /// lat,lng from the first tb_wellinfo row. When the well has a block_id with a stored
        /// outline, it also adds a filled, closed path.
        /// </summary>
        private string GetOverlayer(string strId,string strJh)
        {
            
            string sqlText = "select name,lng,lat,rank,block_id from tb_wellinfo where id=:id";

            DataTable dtWell = Maticsoft.DBUtility.DbHelperOra.Query(sqlText, new OracleParameter(":id", strId)).Tables[0];

            DataRow drWell = dtWell.Rows[0];

            //设置标记
            string strLoc = "&markers=icon:http://chart.apis.google.com/chart?chst=d_bubble_text_small%26chld=bb%257C" + strJh + "%257CFFFF88%257C000000|" + drWell["lat"].ToString() + "," + drWell["lng"].ToString();

            string strBlockId = drWell["block_id"].ToString();

            string strRank =drWell["rank"].ToString();

            if (!string.IsNullOrEmpty(strBlockId))
            {
                sqlText = "select data,type from tb_riskblockinfo where id=:id";

                dtWell = Maticsoft.DBUtility.DbHelperOra.Query(sqlText, new OracleParameter(":id", strBlockId)).Tables[0];
                if (dtWell.Rows.Count > 0)
                    drWell = dtWell.Rows[0];
                else
                    return strLoc;

                string[] sDataArray = drWell["data"].ToString().Split(',');

                //设置路径

                string strColor = "red";

                // Rank 2 fills orange, rank 3 yellow, and any other rank red.
                if (strRank == "2")
                {
                    strColor = "orange";
                }
                else if (strRank== "3")
                {
                    strColor = "yellow";
                }
                strLoc += "&path=weight:3|fillcolor:" +strColor+ "|";

                // Reversing flips both the order of the points and the order of the two values
                // within each pair.
                Array.Reverse(sDataArray);//顺序可能不是闭合的

                // Values are joined in pairs; data 1,2,3,4 reversed to 4,3,2,1 gives 4,3|2,1|.
                for (int i = 0; i < sDataArray.Length; i++)
                {
                    var chSep = ',';

                    if (i % 2 == 1)
                    {
                        chSep = '|';
                    }

                    strLoc += sDataArray[i] + chSep;
                }

                //闭合路径
                strLoc += sDataArray[0] + "," + sDataArray[1];
            }
            return strLoc;
        }
    }
}
