// Stand-in for Webdiyer AspNetPager (Wuqi.Webdiyer.AspNetPager): a pager control that renders
// first/previous/numbered/next/last page links as postbacks and keeps its state in ViewState.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    public class PageChangingEventArgs : EventArgs
    {
        public PageChangingEventArgs(int newPageIndex) { NewPageIndex = newPageIndex; }

        /// <summary>The page (from 1) the user asked for.</summary>
        public int NewPageIndex { get; private set; }
    }

    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        private const int NumericButtonCount = 10;

        /// <summary>Raised first on a page link click; CurrentPageIndex still holds the old page.</summary>
        public event EventHandler<PageChangingEventArgs> PageChanging;

        /// <summary>Raised after CurrentPageIndex has been set to the new page.</summary>
        public event EventHandler PageChanged;

        /// <summary>Current page, from 1; never past PageCount.</summary>
        public int CurrentPageIndex
        {
            get { object v = ViewState["CurrentPageIndex"]; return v == null ? 1 : Math.Min((int)v, PageCount); }
            set { ViewState["CurrentPageIndex"] = Math.Max(1, value); }
        }

        public int PageSize
        {
            get { object v = ViewState["PageSize"]; return v == null ? 10 : (int)v; }
            set { ViewState["PageSize"] = Math.Max(1, value); }
        }

        public int RecordCount
        {
            get { object v = ViewState["RecordCount"]; return v == null ? 0 : (int)v; }
            set { ViewState["RecordCount"] = Math.Max(0, value); }
        }

        /// <summary>Number of pages; at least 1.</summary>
        public int PageCount
        {
            get { return Math.Max(1, (RecordCount + PageSize - 1) / PageSize); }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            int page;
            if (!int.TryParse(eventArgument, out page)) { return; }
            page = Math.Min(Math.Max(page, 1), PageCount);
            EventHandler<PageChangingEventArgs> changing = PageChanging;
            if (changing != null) { changing(this, new PageChangingEventArgs(page)); }
            CurrentPageIndex = page;
            EventHandler changed = PageChanged;
            if (changed != null) { changed(this, EventArgs.Empty); }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int count = PageCount;
            int current = CurrentPageIndex;
            int first = Math.Max(1, current - NumericButtonCount / 2);
            int last = Math.Min(count, first + NumericButtonCount - 1);
            first = Math.Max(1, last - NumericButtonCount + 1);
            RenderLink(writer, "首页", 1, current > 1);
            RenderLink(writer, "上一页", current - 1, current > 1);
            for (int i = first; i <= last; i++)
            {
                RenderLink(writer, i.ToString(), i, i != current);
            }
            RenderLink(writer, "下一页", current + 1, current < count);
            RenderLink(writer, "尾页", count, current < count);
        }

        /// <summary>An enabled link posts back with the page number as event argument; a disabled one is a span.</summary>
        private void RenderLink(HtmlTextWriter writer, string text, int page, bool enabled)
        {
            if (enabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, page.ToString()));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
            }
            else
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
            }
            writer.WriteEncodedText(text);
            writer.RenderEndTag();
            writer.Write(" ");
        }
    }
}
