/*
 * Counts, with howmany, how many ways "bing" can be picked as a subsequence of a fixed string when
 * the page loads, and discards the result.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace RalneFen.RiskDB
{
    public partial class test : System.Web.UI.Page
    {
        /// <summary>
        /// Nested IndexOf scans pick a b, then an i, n and g, each at a later position, and add one
        /// for each such choice. For "iinbinbing", the b at 3 gives 3 choices and the b at 6 gives
        /// 1, for a total of 4.
        /// </summary>
        public static int howmany(string s)
        {
            int i, j, k, l;
            long count = 0;
            i = s.IndexOf('b', 0);
            while (-1 != i)
            {
                j = s.IndexOf('i', i);
                while (-1 != j)
                {
                    k = s.IndexOf('n', j);
                    while (-1 != k)
                    {
                        l = s.IndexOf('g', k);
                        while (-1 != l)
                        {
                            count++;
                            l = s.IndexOf('g', l + 1);
                        }
                        k = s.IndexOf('n', k + 1);
                    }
                    j = s.IndexOf('i', j + 1);
                }
                i = s.IndexOf('b', i + 1);
            }
            // The count is returned modulo 26, so 27 choices give 1.
            count %= 26;
            return (int)count;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            howmany("iinbinbing");
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
        }
 
    }
}
