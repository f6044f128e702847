/*
 * Lists records from table as03 in a paged grid with a case-insensitive search on jh, and lets the
 * user pick a scheme per row and open FACX.aspx for that row. The search filter lives in
 * ViewState, so paging keeps applying it. GridViewTable_Load rebinds after every page change or
 * search. RowDataBound fills each row's scheme drop-down from the names in tb_sjfa, cached once
 * per request in DtDropList.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Maticsoft.DBUtility;//Please add references


namespace RalneFen.FAXZ
{
    public partial class  FAXZ:System.Web.UI.Page
    {
       

        protected void Page_Load(object sender, EventArgs e)
        {
           
            if (!IsPostBack)
            { 
                 btnFirst.Text = "最首页";
                btnPrev.Text = "前一页";
                btnNext.Text="下一页";
                btnLast.Text = "最后页";
                // An empty filter means all rows are loaded. It must be set before
                // GridViewTable_Load, which reads it.
                ViewState["Filter"] = "";
                GridViewTable_Load();
            }
        }


        #region load

        private DataTable dtDropList = null;
        private DataTable DtDropList
        {
            // 如果字段值为空。
            get
            {
                if (dtDropList == null)
                {
                    // Queried at most once per request and shared by every row's drop-down.
                    dtDropList = OracleHelper.Query("select name from tb_sjfa").Tables[0];
                }
                return dtDropList;
            }
            set { dtDropList = value; }
        }
        
        /// <summary>
        ///gridview加载数据
        /// </summary>
        protected void GridViewTable_Load()
        {

            
            DataTable dtQuery = new DataTable();

            
            string filter = ViewState["Filter"].ToString();
            // Example: a search for 'ab' stores '%AB%', so upper(jh) like '%AB%' matches any jh
            // containing ab in any case. The filter is passed as a bind parameter.
            dtQuery = filter.Length == 0 ? OracleHelper.Query("select jh,xh,qyrq from as03").Tables[0]
                : DbHelperOra.Query("select jh,xh,qyrq from as03 where upper(jh) like :jh", new System.Data.OracleClient.OracleParameter(":jh", filter)).Tables[0];
            
                      this.GridViewTable.DataSource = dtQuery.DefaultView;
            this.GridViewTable.DataBind();

            this.ViewState["rowCount"] = dtQuery.Rows.Count;
            GridViewTable.DataKeyNames = new String[]{"jh"};
            // PageIndex is zero-based, so the first page shows 1. PageCount is read after
            // DataBind, so it reflects the new data.
            lblCurrentIndex.Text = "第<font color='red'>" + (GridViewTable.PageIndex + 1) + " </font>页";
            lblPageCount.Text = "总共 <font color='red'>" + GridViewTable.PageCount + " </font>页";
        }
        #endregion

         #region button

        protected void ddlFaName_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        // 单击链接按钮操作
        protected void lb_Click(object sender, EventArgs e)
        {
            LinkButton lb = sender as LinkButton; 
            //LinkButton按钮的行（GridViewRow）
            GridViewRow rowitem = (GridViewRow)lb.NamingContainer; 

            DropDownList faName = rowitem.FindControl("faName") as DropDownList;
            string fa = faName.Text;
            
            // The first cell holds jh. The chosen scheme text and jh are both placed in the
            // FACX.aspx query string.
            string jh= rowitem.Cells[0].Text;

            Response.Redirect("FACX.aspx?jh="+jh+"&fa="+fa);
          


        }

           

        // 翻页
        protected void GridViewTable_PageIndexChanging(Object sender, GridViewPageEventArgs e)
        {
         
            // Setting the new index alone shows nothing new, so the data is rebound for that page.
            this.GridViewTable.PageIndex = e.NewPageIndex;
            GridViewTable_Load();
        }

        // 翻页操作
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            string arg = ((LinkButton)sender).CommandArgument.ToString();
            // CommandArgument values are '0' for the first page, 'prev', 'next' and 'last'; any
            // other value only rebinds. Example: with 5 pages, 'last' sets index 4, and 'prev' at
            // index 0 stays at 0.
            switch (arg)
            {
                case "next":
                    this.GridViewTable.PageIndex = this.GridViewTable.PageIndex + 1; ;
                    break;
                case "prev":
                    if (this.GridViewTable.PageIndex > 0)
                        this.GridViewTable.PageIndex = this.GridViewTable.PageIndex - 1;
                    break;
                case "last":
                    this.GridViewTable.PageIndex = this.GridViewTable.PageCount - 1;
                    break;
                case "0":
                    this.GridViewTable.PageIndex = 0;
                    break;
            }
            GridViewTable_Load();
        }

        // 查询操作
        protected void ButtonSeach_Click(object sender, EventArgs e)
        {
            if (TextBoxTABLE_CODE_S.Text.Length == 0)
                ViewState["Filter"] = "";
            else
                ViewState["Filter"] = "%" + TextBoxTABLE_CODE_S.Text.ToUpper() + "%";
            GridViewTable_Load();
        }

        #region 添加绑定数据到下拉菜单控件
       

        //添加数据
        protected void GridViewTable_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only data rows hold the faName drop-down. The blank item at index 0 stands for no
            // scheme chosen.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
              
                //查询题名下DropDownList控件
                DropDownList ddlTbName = e.Row.FindControl("faName") as DropDownList;
                ddlTbName.DataSource = DtDropList;

                ddlTbName.DataTextField = "name";

                ddlTbName.DataBind();
                // 添加一个空项

                ddlTbName.Items.Insert(0, new ListItem(" "));
            }
        }

       
        #endregion
       

        #endregion
    }
}
