/*
 * Fills two static lookups on a request that is not a postback. One maps Chinese field captions to
 * short column codes. The other marks which of the same captions are dictionary-type fields.
 * Because both dictionaries are static, every request in the application domain shares them. The
 * Count check inside each lock fills them only once, since adding the same keys a second time
 * would throw.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RalneFen.RiskDB
{
    public class FXGJ : System.Web.UI.Page
    {
        /// <summary>
        /// Maps each caption to a column code. Both 地层压力Mpa and 地层压力 map to dcyl, so no caption can
        /// be looked up uniquely from a code.
        /// </summary>
        private static Dictionary<string, string> dic_col_par = new Dictionary<string, string>();
        /// <summary>
        /// Keyed by the same fifteen captions as dic_col_par, so the two lists have to be changed
        /// together.
        /// </summary>
        private static Dictionary<string, bool> dic_type_par = new Dictionary<string, bool>();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Locking around both the emptiness check and the Adds stops two first requests
                // from filling the dictionary at the same time.
                lock (dic_col_par)
                if (dic_col_par.Count == 0)
                {
                    dic_col_par.Add("厂别", "cb");
                    dic_col_par.Add("井号", "jh");
                    dic_col_par.Add("区块", "qk");
                    dic_col_par.Add("传输方式", "csfs");
                    dic_col_par.Add("溢流", "yl");
                    dic_col_par.Add("井涌", "jy");
                    dic_col_par.Add("井喷", "jp");
                    dic_col_par.Add("油底", "yd");
                    dic_col_par.Add("油顶", "ydg");
                    dic_col_par.Add("地层压力Mpa", "dcyl");
                    dic_col_par.Add("地层压力", "dcyl");
                    dic_col_par.Add("层位", "cw");
                    dic_col_par.Add("有效厚度", "yxhd");
                    dic_col_par.Add("有效渗透率", "yxstl");
                    dic_col_par.Add("完井液密度", "wjymd");
                }

                // Uses the same lock-then-check pattern as above, on its own dictionary object, so
                // each lookup is filled independently.
                lock (dic_type_par)
                if (dic_type_par.Count == 0)
                {
                    // Add true if the field are dictionary type, otherwise add false
                    dic_type_par.Add("厂别", true);
                    dic_type_par.Add("井号", true);
                    dic_type_par.Add("区块", true);
                    dic_type_par.Add("传输方式", true);
                    dic_type_par.Add("溢流", false);
                    dic_type_par.Add("井涌", false);
                    dic_type_par.Add("井喷", false);
                    dic_type_par.Add("油底", false);
                    dic_type_par.Add("油顶", false);
                    dic_type_par.Add("地层压力Mpa", false);
                    dic_type_par.Add("地层压力", false);
                    dic_type_par.Add("层位", true);
                    dic_type_par.Add("有效厚度", false);
                    dic_type_par.Add("有效渗透率", false);
                    dic_type_par.Add("完井液密度", false);
                }
               
            }
        }
    }
}
