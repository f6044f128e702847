/*
 * Lists well scheme designs one pager page at a time, filtered by well name, designer and date
 * range. First load, the query button, page changes and deletes all end in SearchData. SearchData
 * asks SkgysjbBLL for one page plus the total count and binds them to the grid and the pager.
 * Users whose JSE_ID is not 1 see only their own designs: the designer box is read-only, and every
 * query replaces the posted designer with their user name.
 */
using BELVIDEX.RENVETRO.BLL;
using Maticsoft.DBUtility;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.Web;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace RalneFen.FASJ
{
    public partial class WellSchemeManage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                BDMenuBLL bll = new BDMenuBLL();
                // The breadcrumb comes from the mnu_id menu entry. Any failure is ignored so the
                // list still loads.
                this.lblPath.Text = bll.GetTitlePath(Request["mnu_id"]);
            }
            catch (Exception)
            { }
            if (!Page.IsPostBack)
            {
                if (Globals.CurrentUserInfo.JSE_ID != 1)
                {
                    txtSJR.Text = Globals.CurrentUserInfo.USE_NAME;
                    txtSJR.ReadOnly = true;
                }
                // The default range runs from two months back to one day ahead.
                this.txtDateStart.Text = System.DateTime.Now.AddMonths(-2).ToString("yyyy-MM-dd");
                this.txtDateEnd.Text = System.DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
                SearchData(txtJH.Text.Trim(), txtSJR.Text.Trim(), txtDateStart.Text, txtDateEnd.Text);
            }
        }

        #region 分页查询
        protected void aspNetPagerSearch_PageChanging(object sender, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            this.aspNetPagerSearch.CurrentPageIndex = e.NewPageIndex;
            // The filters are read from the posted form values. The pager has already moved to the
            // new index, so SearchData fetches that page.
            SearchData(Request.Form["txtJH"].Trim(), Globals.CurrentUserInfo.JSE_ID != 1 ? Globals.CurrentUserInfo.USE_NAME : Request.Form["txtSJR"].Trim(), Request.Form["txtDateStart"], Request.Form["txtDateEnd"]);
        }
        #endregion

        #region 按钮时间
        /// <summary>
        /// 查询
        /// </summary>
        private void SearchData(string jh, string sjr, string dateStart, string dateEnd)
        {
            try
            {
                // The page index and size come from the pager. The out recordCount from the query
                // becomes the pager's total, which fixes how many pages it offers.
                int pageIndex = this.aspNetPagerSearch.CurrentPageIndex;
                int pageSize = this.aspNetPagerSearch.PageSize;
                int recordCount = 0;
                DataTable dt = new DataTable();
                SkgysjbBLL bll = new SkgysjbBLL();
                // DateTime.Parse throws on an unreadable date. That exception, like any other
                // here, is caught below, and the grid and pager stay as they were.
                dt = bll.QueryWellSchemeDesignByUser(jh, sjr, DateTime.Parse(dateStart).ToString("yyyy-MM-dd"), DateTime.Parse(dateEnd).ToString("yyyy-MM-dd"), pageSize, pageIndex, out recordCount);

                this.gv_wellSchemeDesignList.PageSize = pageSize;
                this.gv_wellSchemeDesignList.DataSource = dt;
                this.gv_wellSchemeDesignList.DataBind();
                this.aspNetPagerSearch.RecordCount = recordCount;
                this.aspNetPagerSearch.DataBind();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 查询触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnQuery_Click(object sender, EventArgs e)
        {
            // A new query restarts at page 1, so a narrower filter does not ask for a page past
            // its end.
            this.aspNetPagerSearch.CurrentPageIndex = 1;
            SearchData(Request.Form["txtJH"].Trim(), Globals.CurrentUserInfo.JSE_ID != 1 ? Globals.CurrentUserInfo.USE_NAME : Request.Form["txtSJR"].Trim(), Request.Form["txtDateStart"], Request.Form["txtDateEnd"]);
        }
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            // The clicked button's grid row supplies the well name from cell 0 and the standard
            // name from cell 6.
            GridViewRow row = button.NamingContainer as GridViewRow;
            string jh = row.Cells[0].Text.Trim();
            string biaozhun = row.Cells[6].Text.Trim();
            //获取设计方案id     
            string sql = "select id from skgysjb where trim(jh)='" + jh.Replace("'", "''") + "'";
            // The first skgysjb id whose trimmed jh matches is used. With no match, Rows[0]
            // throws.
            string jingId = OracleHelper.Query(sql).Tables[0].Rows[0][0].ToString();
            //获取设计方案文档模板类型id
            sql = "select tmp_id from tb_template_menu where tmp_mc='" + biaozhun.Replace("'", "''") + "'";
            // The template id is looked up from tb_template_menu by the standard name shown in the
            // row.
            string tmpId = OracleHelper.Query(sql).Tables[0].Rows[0][0].ToString();
            //删除tb_fa
            sql = "delete from tb_fa where jing_id='" + jingId.Replace("'", "''") + "' and tmp_id='" + tmpId.Replace("'", "''") + "'";
            // Only tb_fa rows for this well and this template are deleted.
            OracleHelper.ExecuteSql(sql);
            //查询数据
            this.txtDateStart.Text = System.DateTime.Now.AddMonths(-2).ToString("yyyy-MM-dd");
            // After a delete, the end date is set to today instead of tomorrow before the list is
            // reloaded.
            this.txtDateEnd.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
            SearchData(txtJH.Text.Trim(), Globals.CurrentUserInfo.JSE_ID != 1 ? Globals.CurrentUserInfo.USE_NAME : txtSJR.Text.Trim(), txtDateStart.Text, txtDateEnd.Text);
        }
        #endregion
    }
}
