using System;

namespace BELVIDEX.RENVETRO.OracleDAL
{
    /// <summary>
    /// Model values to and from table columns: an unset number (int.MinValue) or date (1900-1-1)
    /// is stored as NULL, and NULL reads back as unset.
    /// </summary>
    internal static class DbValue
    {
        internal static readonly DateTime NoDate = new DateTime(1900, 1, 1);

        /// <summary>The parameter value of a model value.</summary>
        internal static object Of(object v)
        {
            bool unset = (v is int && (int)v == int.MinValue) || (v is decimal && (decimal)v == int.MinValue)
                || (v is DateTime && (DateTime)v == NoDate);
            return unset || v == null ? DBNull.Value : v;
        }

        internal static int ToInt(object o) { return o == DBNull.Value ? int.MinValue : Convert.ToInt32(o); }
        internal static decimal ToDecimal(object o) { return o == DBNull.Value ? int.MinValue : Convert.ToDecimal(o); }
        internal static DateTime ToDate(object o) { return o == DBNull.Value ? NoDate : Convert.ToDateTime(o); }
    }
}
