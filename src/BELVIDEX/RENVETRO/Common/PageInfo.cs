/*
 * Paging settings holder whose page index and page size defaults are set by its initializers.
 */
namespace BELVIDEX.RENVETRO.Common
{
    /// <summary>
    /// 分页信息:页码(从 1 起)、每页行数、总行数
    /// </summary>
    public class PageInfo
    {
        public PageInfo() { }
        /// <summary>
        /// Starts at 1, so the first page is 1, not 0.
        /// </summary>
        public int PageIndex { get; set; } = 1;
        public int PageSize { get; set; } = 10;
        public int RecordCount { get; set; }
    }
}
