/*
 * Handles HTTP requests by dispatching on the op query value to operations on risk areas and wells
 * stored in Oracle. Areas are kept in tb_riskblockinfo as comma-separated coordinate strings with
 * a rank. The "identification" op rebuilds each polygon and, in one transaction, gives every well
 * in tb_wellinfo the id and rank of the first area containing it, or -1 and 0 when none does.
 * Other ops save an area from posted JSON, return all areas as JSON, delete or update an area, or
 * report a well's risk. Any other op returns a JSON tree of a table's columns and their risks.
 */
using System;
using System.Web;
using Maticsoft.DBUtility;
using System.Data;
using System.Data.OracleClient;
using BELVIDEX.RENVETRO.Common;
using System.Collections.Generic;
using Newtonsoft;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using Newtonsoft.Json;

namespace RalneFen.RiskDB
{
    /// <summary>
    /// Summary description for Handler
    /// </summary>
    public class Handler : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {

            try
            {
                 //保存区域风险等级
                if (context.Request.QueryString["op"] == "SaveRiskBlockInfo")
                {
                    SaveRiskBlockInfo(context);
                    context.Response.Write("保存失败！");//保存成功时SaveRiskBlockInfo已写出新id并结束应答
                }
                else if (context.Request.QueryString["op"] == "queryrisk")
                {
                    queryRisk(context);
                }
                else if (context.Request.QueryString["op"] == "identification")
                {
                    // getRank writes nothing to the response, so this op returns an empty body on
                    // success.
                    getRank();
                }
                //返回区域风险等级及位置的json数据
                else if (context.Request.QueryString["op"] == "getall")
                {
                    ReturnAll(context);
                }
                else if (context.Request.QueryString["op"] == "delete")
                {
                    // A missing id is sent as DBNull; id = NULL matches no row, so the failure
                    // text is returned.
                    string id = context.Request.Form["id"];

                    string sqlstring = "delete from tb_riskblockinfo where id =:id";

                    // Success is reported only when exactly one row was affected.
                    if (DbHelperOra.ExecuteSql(sqlstring, new OracleParameter(":id", (object)id ?? DBNull.Value)) == 1)
                    {
                        context.Response.Write("删除成功！");
                    }
                    else
                    {
                        context.Response.Write("删除失败！");
                    }
                }
                else if (context.Request.QueryString["op"] == "update")
                {
                    string id = context.Request.Form["id"];
                    string fx = context.Request.Form["fx"];
                    string des = context.Request.Form["des"];
                    string sqlstring = "update  tb_riskblockinfo set rank=:fx,des=:des where id =:id";

                    // Missing form fields are bound as NULL, so rank and des are set to NULL for
                    // that row.
                    if (DbHelperOra.ExecuteSql(sqlstring,
                        new OracleParameter(":fx", (object)fx ?? DBNull.Value),
                        new OracleParameter(":des", (object)des ?? DBNull.Value),
                        new OracleParameter(":id", (object)id ?? DBNull.Value)) == 1)
                    {
                        context.Response.Write("修改成功！");
                    }
                    else
                    {
                        context.Response.Write("修改失败！");
                    }
                }
                else
                {
                    //仅测试方法
                    ReturnRiskDBInfo(context);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void queryRisk(HttpContext context)
        {
            // The posted name field is used as the well key for both lookups.
            string jh = context.Request.Form["name"];
            string sqlstring = "select * from  tb_exception_info where jh=:jh";
            DataTable dt = DbHelperOra.Query(sqlstring, new OracleParameter(":jh", (object)jh ?? DBNull.Value)).Tables[0];
            // A match in tb_exception_info is reported first, and the rank lookup is skipped.
            if (dt.Rows.Count > 0)
            {
                context.Response.Write("这口井存在于历史风险数据库中，请注意！");
                context.Response.End();
            }
            else
            {
                sqlstring ="select rank from  tb_wellinfo where name=:jh";
                dt = DbHelperOra.Query(sqlstring, new OracleParameter(":jh", (object)jh ?? DBNull.Value)).Tables[0];
                string alarmTitle = "";
                // Only the first matching well row is used; e.g. rank "2" gives the second-level
                // warning, while a value other than 1, 2, 3, -1 or 0 writes an empty string.
                if (dt.Rows.Count > 0)
                {
                    
                    if (dt.Rows[0][0].ToString() == "1")
                    {
                        alarmTitle = "这口井为一级风险井，请注意";
                    }
                    else if (dt.Rows[0][0].ToString() == "2")
                    {
                        alarmTitle = "这口井为二级风险井，请注意";
                    }
                    else if (dt.Rows[0][0].ToString() == "3")
                    {
                        alarmTitle = "这口井为三级风险井，请注意";
                    }
                    else if (dt.Rows[0][0].ToString() == "-1")
                    {
                        alarmTitle = "风险级别尚未检测";
                    }else  if (dt.Rows[0][0].ToString() == "0")
                    {
                        alarmTitle = "这口井没有风险";
                    }
                    
                    context.Response.Write(alarmTitle);
                    context.Response.End();
                }
                else
                {
                    context.Response.Write("未检测到风险信息");
                    context.Response.End();
                }
               
                
            }
        }
        private void ReturnAll(HttpContext context)
        {
            string sqlstring = "select ID,DATA,RANK,TYPE,DES from tb_riskblockinfo";
            DataTable dt = DbHelperOra.Query(sqlstring).Tables[0];
            String jsonstr = JsonHelper.ToJson(dt);
            context.Response.ContentType = "text/json";
            context.Response.Write(jsonstr);
            context.Response.End();
        }

        //仅用于测试RiskDBInfo.js中的方法
        private void ReturnRiskDBInfo(HttpContext context)
        {
            String sqlstring = string.Empty;
            string jsonstr = string.Empty;


            // The name is compared exactly with user_tab_columns, which stores unquoted Oracle
            // names in upper case.
            string tablename = context.Request.QueryString["name"];

            // pre_scale joins precision and scale, e.g. "(10,2)"; it is sent only for NUMBER
            // columns.
            sqlstring = "select table_name,column_name, to_char( data_type) type,  '('||data_precision ||','||data_scale||')' pre_scale from user_tab_columns where table_name=:tname";
            DataTable dt = DbHelperOra.Query(sqlstring, new OracleParameter(":tname", (object)tablename ?? DBNull.Value)).Tables[0];      

            StringBuilder sb = new StringBuilder("{\"rows\":[");
            // These templates build tree-grid rows: one top-level entry per column, and child
            // entries whose _parentId points to a column entry; doubled braces are literal braces
            // in AppendFormat.
            string strStart = "{{\"id\": {0},\"Name\": \"{1}\", \"Type\": \"{2}\",\"Precision\": \"{3}\", \"Start\": \"{4}\",\"End\": \"{5}\",\"Level\": \"{6}\",\"Describe\": \"{7}\"}},";

            string strChild = "{{\"id\": {0},\"Name\": \"{1}\", \"Type\": \"{2}\",\"Precision\": \"{3}\", \"Start\": \"{4}\",\"End\": \"{5}\",\"Level\": \"{6}\",\"Describe\": \"{7}\",\"_parentId\": {8}}},";

            if (dt != null && dt.Rows.Count > 0)
            {
                int tid = 0;string prestr = "";
                
                foreach (DataRow dr in dt.AsEnumerable())
                {
                    prestr = "";
                    if (dr["type"].ToString() == "NUMBER")
                        prestr = dr["pre_scale"].ToString();

                    // Column entries are numbered from 1 in query order.
                    sb.AppendFormat(strStart, (++tid).ToString(), dr["column_name"].ToString(), dr["type"].ToString(), prestr, " ", " ", " ", " ");


                }

            }
            //查询边坡的风险


            sqlstring = "select * from risk_table where tname=:tname ";
            DataTable dtRisk = DbHelperOra.Query(sqlstring, new OracleParameter(":tname", (object)tablename ?? DBNull.Value)).Tables[0];
            if (dtRisk != null && dtRisk.Rows.Count > 0)
            {
                // tid restarts at 1 and moves once per column in the same order, so it equals that
                // column's entry id; child ids start at 1000 and don't collide with column ids
                // while the table has fewer than 1000 columns.
                int tid = 1;
                int startInt=1000;
                //先查出当前表的字段
                foreach (DataRow dr in dt.AsEnumerable())
                {
                    string cname = dr["column_name"].ToString().ToUpper();
                    //查出字段的风险
                    foreach (DataRow dr2 in dtRisk.AsEnumerable())
                    {
                        // Column names are compared in upper case, so the match ignores case.
                        if (dr2["CNAME"].ToString().ToUpper() == cname)
                            sb.AppendFormat(strChild, (startInt++).ToString(), dr2["DESCRIBE"].ToString(), "", "", dr2["VSTART"].ToString(), dr2["VEND"].ToString(), dr2["NLEVEL"].ToString(), "", (tid).ToString());

                    }
                    tid++;
                }
            }


            
            // This drops the trailing comma left by the last template; when nothing was appended,
            // the last character is '[' and stays.
            if (sb[sb.Length - 1] == ',')
            {
                sb = sb.Remove(sb.Length - 1, 1);
            }

            sb.Append("]}");
            jsonstr = sb.ToString();
            context.Response.ContentType = "text/json";

            context.Response.Write(jsonstr);
        }

        //风险矩阵分析
        private void getRank()
        {
            try
            {

                //采用区域划分法确定风险等级，例如region[0]根据rank[1]划分风险等级
                List<GraphicsPath> region = new List<GraphicsPath>();//Mono的libgdiplus对大区域Region.IsVisible会中止进程，改用路径判断
                // region, rank and block_id are parallel lists: index k holds the path, rank and
                // id of one area row.
                List<int> rank = new List<int>();
                List<int> block_id = new List<int>();

                //查询tb_RiskBlockInfo表中type为polygon（区域）的数据，type为circle（圆形区域）的数据
                string sqlstring = "select id, data,rank,type from tb_riskblockinfo";
                DataTable dt = DbHelperOra.Query(sqlstring).Tables[0];

                //生成需要区域划分的集合
                foreach (DataRow dr in dt.Rows)
                {

                    GraphicsPath gp = new GraphicsPath();//区域集合
                    Region r = new Region();//每个区域
                    gp.Reset();
                    string[] point;//数据区域的每个点

                    string data = dr["data"].ToString();
                    // Polygon data is a flat list of lng,lat pairs.
                    if (dr["type"].ToString() == "polygon")
                    {
                        //此处也可以存成uqery类型的数组
                        point = data.Split(',');

                        List<Point> pts = new List<Point>();

                        //转成Point
                        for (int j = 0; j < point.Length - 1; j += 2)
                        {
                            // Coordinates are scaled by 100000 and truncated, e.g. 116.5 becomes
                            // 11650000; j stops before a trailing unpaired value.
                            Point pt = new Point((int)(Convert.ToSingle(point[j]) * 100000), (int)(Convert.ToSingle(point[j + 1]) * 100000));
                            pts.Add(pt);
                        }

                        // Other types leave the path empty, so they keep an index in the lists but
                        // contain no point.
                        gp.AddPolygon(pts.ToArray());
                    }
                    else if (dr["type"].ToString() == "circle")//圆形
                    {

                    }
                    else if (dr["type"].ToString() == "poly")//线型生成区域，使用线的函数
                    {

                    }

                    r.MakeEmpty();
                    r.Union(gp);
                    r.Dispose();
                    region.Add(gp);
                    // rank and id must parse as integers, or the exception is rethrown and no well
                    // is updated.
                    rank.Add(Convert.ToInt32(dr["rank"].ToString()));
                    block_id.Add(Convert.ToInt32(dr["id"].ToString()));
                }

                //取出每一口井计算区域分析风险等级


                sqlstring = "select id,name, lng,lat,rank from tb_wellinfo";

                ArrayList sqllist = new ArrayList();//生成一个批量操作的数组
                DataTable dtWell = DbHelperOra.Query(sqlstring).Tables[0];
                foreach (DataRow d in dtWell.Rows)
                {
                    //tb_wellinfo中经 纬 度值异常，且范围太大，故扩大某个倍数
                    Point p = new Point((int)(Convert.ToSingle(d["lng"]) * 100000), (int)(Convert.ToSingle(d["lat"]) * 100000));
                    int count;
                    // Areas are tested in query order, and the first area containing the well
                    // decides its rank.
                    for (count = 0; count < region.Count; ++count)
                    {
                        if (region[count].IsVisible(p))
                        {
                            sqlstring = "update tb_wellinfo set block_id= " + block_id[count].ToString() + ", rank =" + rank[count].ToString() + " where id= " + d["id"].ToString();
                            sqllist.Add(sqlstring);
                            break;
                        }
                    }
                    // count equals region.Count only when the loop ended without a break, i.e. no
                    // area contains the well.
                    if (count == region.Count)
                    {
                        sqlstring = "update tb_wellinfo set block_id= -1, rank =0 where id= " + d["id"].ToString();
                        sqllist.Add(sqlstring);
                    }
                }

                // Every well's update runs in one transaction, and the paths are disposed
                // afterwards.
                DbHelperOra.ExecuteSqlTran(sqllist);
                foreach (GraphicsPath g in region) g.Dispose();
            }
            catch (Exception e)
            {
                throw;
            }
        }


      

        //保存划分的区域风险等级
        private void SaveRiskBlockInfo(HttpContext context)
        {

            string data = string.Empty;

            data = context.Request.Form["data"];


            ArrayList sqllist = new ArrayList();
            // The posted data must be a JSON array; only its first element is saved as an area.
            JavaScriptArray rows = (JavaScriptArray)JavaScriptConvert.DeserializeObject(data);
            if (rows.Count > 0)
            {
                JavaScriptObject block = (JavaScriptObject)rows[0];
                string type = block["type"].ToString();
                string rank = block["rank"].ToString();
                string desc = block["desc"].ToString();
                string des = "";
                // Only polygon data is converted, so other types store an empty data string.
                if (type == "polygon")
                {
                    JavaScriptArray dataarr = (JavaScriptArray)block["data"];
                    //转换polygon类型的json数据
                    des = analyze_polygon(dataarr);
                }
                //其他类型处理


                //参数化sql语句
                string sqlstring = "insert into tb_RiskBlockInfo(data,rank,type,des) values(:data,:rank,:type,:des)";

                if (DbHelperOra.ExecuteSql(sqlstring,
                    new OracleParameter(":data", des),
                    new OracleParameter(":rank", rank),
                    new OracleParameter(":type", type),
                    new OracleParameter(":des", desc)) == 1)
                {
                    //返回当前插入的id
                    int newId = DbHelperOra.GetMaxID("id", "tb_RiskBlockInfo") - 1;
                    context.Response.Write(newId);
                    context.Response.End();
                }
            }
          
        }

        //json转义polygon
        private string analyze_polygon(JavaScriptArray jArrData)
        {
            string tmpdata = "";
            for (int i = 0; i < jArrData.Count; i++)
            {
                // Each point must be a dictionary with lng and lat keys; e.g. points (1,2) and
                // (3,4) give "1,2,3,4", the pair format that getRank splits.
                Dictionary<string, object> point = (Dictionary<string, object>)jArrData[i];
                object lng = point["lng"];
                object lat = point["lat"];

                tmpdata = tmpdata + lng.ToString() + "," + lat + ",";


            }
            //去掉最后的逗号
            if (tmpdata.Length > 1)
            {
                // The length check lets an empty array return "".
                tmpdata = tmpdata.Remove(tmpdata.Length - 1);
            }

            return tmpdata;
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET use a new handler instance for each request.
                return false;
            }
        }
    }
}
