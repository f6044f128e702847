// Stand-in for Microsoft.JScript (the .NET Framework's JScript runtime, which Mono does not ship):
// only GlobalObject.escape, with JavaScript's escape() rules.
using System;
using System.Text;

namespace Microsoft.JScript
{
    public class GlobalObject
    {
        private const string Kept = "@*_+-./";

        /// <summary>
        /// JavaScript escape(): ASCII letters, digits and @*_+-./ stay; other characters below 256
        /// become %XX, the rest %uXXXX (hex upper-case). A null argument escapes "undefined".
        /// </summary>
        public static string escape(object @string)
        {
            string s = @string == null ? "undefined" : Convert.ToString(@string, System.Globalization.CultureInfo.InvariantCulture);
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char ch in s)
            {
                if ((ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9') || Kept.IndexOf(ch) >= 0)
                {
                    sb.Append(ch);
                }
                else if (ch < 256)
                {
                    sb.Append('%').Append(((int)ch).ToString("X2"));
                }
                else
                {
                    sb.Append("%u").Append(((int)ch).ToString("X4"));
                }
            }
            return sb.ToString();
        }
    }
}
