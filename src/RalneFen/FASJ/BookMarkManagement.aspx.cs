/*
 * Lists every tb_bookmark1 row in GridView1, ordered by xh. When the grid raises the delete_
 * command, it deletes that row by id and rebinds with the same query, so the grid shows the table
 * as it now is.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace RalneFen.FASJ
{
    public partial class BookMarkManagement : System.Web.UI.Page
    {
        public string fun = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binds only on the first request, so postbacks do not query twice; after a delete,
            // gv_RowCommand rebinds the grid itself.
            if (!IsPostBack)
            {
                string sql = "select * from tb_bookmark1 order by xh";
                DataSet ds = Maticsoft.DBUtility.DbHelperOra.Query(sql);

                DataTable mydt = ds.Tables[0];
                GridView1.DataSource = mydt.DefaultView;
                GridView1.DataBind();
            }
        }

        protected void gv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "delete_")
            {
                // CommandArgument must parse as a long row id; any other text makes long.Parse
                // throw before the delete runs.
                string sql = "delete from tb_bookmark1 where id=" + long.Parse(e.CommandArgument.ToString().Trim());
                Maticsoft.DBUtility.DbHelperOra.ExecuteSql(sql);
                string sql2 = "select * from tb_bookmark1 order by xh";
                DataSet ds = Maticsoft.DBUtility.DbHelperOra.Query(sql2);

                DataTable mydt = ds.Tables[0];
                GridView1.DataSource = mydt.DefaultView;
                GridView1.DataBind();
            }
        }



    }
}
