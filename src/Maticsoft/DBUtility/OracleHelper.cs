using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.OracleClient;

namespace Maticsoft.DBUtility
{
    /// <summary>
    /// Oracle helper on the ConnectionString app setting; the plain SQL calls share DbHelperOra's.
    /// </summary>
    public abstract class OracleHelper
    {
        public static readonly string ConnectionStringLocalTransaction = ConfigurationManager.AppSettings["ConnectionString"];

        /// <summary>Runs a command with its parameters and returns the number of rows it touched.</summary>
        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, params OracleParameter[] commandParameters)
        {
            using (OracleConnection connection = new OracleConnection(ConnectionStringLocalTransaction))
            {
                connection.Open();
                OracleCommand cmd = new OracleCommand(cmdText, connection);
                cmd.CommandType = cmdType;
                if (commandParameters != null)
                    cmd.Parameters.AddRange(commandParameters);
                return cmd.ExecuteNonQuery();
            }
        }

        public static int ExecuteSql(string sql)
        {
            return DbHelperOra.ExecuteSql(sql);
        }

        public static void ExecuteSqlTran(ArrayList sqlList)
        {
            DbHelperOra.ExecuteSqlTran(sqlList);
        }

        public static DataSet Query(string sql)
        {
            return DbHelperOra.Query(sql);
        }
    }
}
