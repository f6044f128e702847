/*
 * Static helpers that run SQL on the Oracle connection string read once from the ConnectionString
 * app setting. Each call opens its own connection in a using block, and PrepareCommand opens it
 * and binds the parameters. GetSingle turns NULL and DBNull into null, and Exists, GetMaxID and
 * the count in ExecutePageQuery build on it. ExecutePageQuery then runs Query with a row-limiting
 * clause added.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.OracleClient;

namespace Maticsoft.DBUtility
{
    /// <summary>
    /// Data access helper for Oracle: runs SQL on the connection named by the ConnectionString app setting.
    /// </summary>
    public abstract class DbHelperOra
    {
        public static string connectionString = ConfigurationManager.AppSettings["ConnectionString"];

        /// <summary>Max of a field plus one.</summary>
        public static int GetMaxID(string FieldName, string TableName)
        {
            // An empty table gives max NULL, so GetSingle returns null and the result is 1; with a
            // largest value of 41 the result is 42.
            object obj = GetSingle("select max(" + FieldName + ")+1 from " + TableName);
            return obj == null ? 1 : int.Parse(obj.ToString());
        }

        /// <summary>" where " and the condition, or nothing when the condition is empty.</summary>
        public static string Where(string strWhere)
        {
            // A null strWhere throws on Trim; blank or whitespace input yields an empty string.
            return strWhere.Trim() == "" ? "" : " where " + strWhere;
        }

        public static bool Exists(string strSql, params OracleParameter[] cmdParms)
        {
            object obj = GetSingle(strSql, cmdParms);
            // True when the first value of the first row is non-null and non-zero, such as a count
            // above zero.
            return obj != null && Convert.ToInt32(obj) != 0;
        }

        /// <summary>Runs a statement and returns the number of rows it touched.</summary>
        public static int ExecuteSql(string SQLString, params OracleParameter[] cmdParms)
        {
            using (OracleConnection connection = new OracleConnection(connectionString))
            {
                OracleCommand cmd = new OracleCommand();
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Runs the statements of the list in one transaction.</summary>
        public static void ExecuteSqlTran(ArrayList SQLStringList)
        {
            using (OracleConnection conn = new OracleConnection(connectionString))
            {
                conn.Open();
                OracleTransaction tx = conn.BeginTransaction();
                OracleCommand cmd = new OracleCommand(null, conn);
                cmd.Transaction = tx;
                try
                {
                    foreach (object sql in SQLStringList)
                    {
                        string strsql = sql.ToString();
                        // Entries whose trimmed length is 0 or 1 are skipped, so blank list items
                        // never run.
                        if (strsql.Trim().Length > 1)
                        {
                            cmd.CommandText = strsql;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    tx.Commit();
                }
                catch (Exception)
                {
                    // Any failure rolls back every statement already run from the list, then
                    // rethrows the original exception.
                    tx.Rollback();
                    throw;
                }
            }
        }

        /// <summary>First column of the first row, or null.</summary>
        public static object GetSingle(string SQLString, params OracleParameter[] cmdParms)
        {
            using (OracleConnection connection = new OracleConnection(connectionString))
            {
                OracleCommand cmd = new OracleCommand();
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                object obj = cmd.ExecuteScalar();
                // An empty result and a NULL value both come back as null.
                return (Object.Equals(obj, null) || Object.Equals(obj, DBNull.Value)) ? null : obj;
            }
        }

        public static DataSet Query(string SQLString, params OracleParameter[] cmdParms)
        {
            using (OracleConnection connection = new OracleConnection(connectionString))
            {
                OracleCommand cmd = new OracleCommand();
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                DataSet ds = new DataSet();
                // The filled table is named "ds"; callers read it as Tables[0].
                new OracleDataAdapter(cmd).Fill(ds, "ds");
                return ds;
            }
        }

        /// <summary>One page (from 1) of the rows of a query (with its bind parameters), and the count of all its rows.</summary>
        public static DataTable ExecutePageQuery(string sql, int pageSize, int pageIndex, out int recordCount, params OracleParameter[] cmdParms)
        {
            // The count wraps the whole query, ORDER BY included, and binds the same parameters as
            // the page query.
            recordCount = Convert.ToInt32(GetSingle("select count(*) from (" + sql + ") t", cmdParms));
            ArrayList parms = new ArrayList(cmdParms ?? new OracleParameter[0]);
            // A pageIndex below 1 counts as page 1. Example: pageIndex 3 with pageSize 20 gives
            // offset 40, so rows 41 to 60 come back.
            parms.Add(new OracleParameter(":page_offset", (Math.Max(pageIndex, 1) - 1) * pageSize));
            parms.Add(new OracleParameter(":page_size", pageSize));
            // The caller's query must end with its ORDER BY so that OFFSET and FETCH give stable
            // pages.
            return Query(sql + " OFFSET :page_offset ROWS FETCH NEXT :page_size ROWS ONLY",
                (OracleParameter[])parms.ToArray(typeof(OracleParameter))).Tables[0];
        }

        private static void PrepareCommand(OracleCommand cmd, OracleConnection conn, OracleTransaction trans, string cmdText, OracleParameter[] cmdParms)
        {
            // An already open connection is reused; otherwise it is opened here, so callers need
            // not open it first.
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if (trans != null)
                cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            if (cmdParms != null)
            {
                foreach (OracleParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }
    }
}
