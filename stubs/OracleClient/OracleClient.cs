// Stand-in for System.Data.OracleClient: no Oracle server can be had here, so these types hand the
// project's Oracle SQL on to PostgreSQL through Npgsql. The SQL passes through; only what PostgreSQL
// cannot take is rewritten (sysdate, seq.nextval/currval, DELETE without FROM, quoted upper-case
// identifiers, :name binds), and an empty literal '' outside a || concatenation becomes NULL, as it is
// in Oracle. Column names come back upper-case, as Oracle gives them.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.OracleClient
{
    // The first value is that of a parameter given no type, which must not be Blob.
    public enum OracleType { Number, VarChar, DateTime, Blob }

    public sealed class OracleConnection : IDisposable
    {
        internal readonly NpgsqlConnection Inner;
        public OracleConnection(string connectionString) { Inner = new NpgsqlConnection(connectionString); }
        public ConnectionState State { get { return Inner.State; } }
        public void Open() { Inner.Open(); }
        public void Close() { Inner.Close(); }
        public void Dispose() { Inner.Dispose(); }
        public OracleCommand CreateCommand() { return new OracleCommand(null, this); }
        public OracleTransaction BeginTransaction() { return new OracleTransaction(Inner.BeginTransaction()); }
    }

    public sealed class OracleTransaction : IDisposable
    {
        internal readonly NpgsqlTransaction Inner;
        internal OracleTransaction(NpgsqlTransaction inner) { Inner = inner; }
        public void Commit() { Inner.Commit(); }
        public void Rollback() { Inner.Rollback(); }
        public void Dispose() { Inner.Dispose(); }
    }

    public sealed class OracleParameter
    {
        public OracleParameter(string name, object value) { ParameterName = name; Value = value; }
        public OracleParameter(string name, OracleType type) { ParameterName = name; OracleType = type; }
        public OracleParameter(string name, OracleType type, int size) : this(name, type) { Size = size; }
        public string ParameterName { get; set; }
        public OracleType OracleType { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }

        internal NpgsqlParameter ToNpgsql()
        {
            var p = new NpgsqlParameter { ParameterName = OracleCommand.BindName(ParameterName) };
            object v = Value ?? DBNull.Value;
            if (v is string && ((string)v).Length == 0) v = DBNull.Value;   // Oracle stores '' as NULL
            if (v is string || v is DBNull)
                p.NpgsqlDbType = OracleType == OracleType.Blob ? NpgsqlDbType.Bytea : NpgsqlDbType.Unknown; // typed by the SQL, as Oracle converts
            p.Value = v;
            return p;
        }
    }

    public sealed class OracleParameterCollection : List<OracleParameter> { }

    public sealed class OracleCommand : IDisposable
    {
        public OracleCommand() : this(null, null) { }
        public OracleCommand(string commandText, OracleConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
            Parameters = new OracleParameterCollection();
            CommandType = CommandType.Text;
        }
        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public OracleConnection Connection { get; set; }
        public OracleTransaction Transaction { get; set; }
        public OracleParameterCollection Parameters { get; private set; }

        internal NpgsqlCommand Build()
        {
            var cmd = new NpgsqlCommand(Rewrite(CommandText), Connection.Inner, Transaction == null ? null : Transaction.Inner);
            foreach (OracleParameter p in Parameters) cmd.Parameters.Add(p.ToNpgsql());
            return cmd;
        }
        public int ExecuteNonQuery() { using (var c = Build()) return c.ExecuteNonQuery(); }
        public object ExecuteScalar() { using (var c = Build()) return c.ExecuteScalar(); }
        public OracleDataReader ExecuteReader() { return new OracleDataReader(Build().ExecuteReader()); }
        public void Dispose() { }

        internal static string BindName(string name)
        {
            return "p_" + (name ?? "").TrimStart(':', '@').ToLowerInvariant();
        }

        static readonly Regex Token = new Regex(
            "'(?:[^']|'')*'|\"([^\"]*)\"|::|:([A-Za-z_][A-Za-z0-9_]*)|\\b([A-Za-z_][A-Za-z0-9_$#]*)\\.(nextval|currval)\\b|\\bsysdate\\b",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);
        static readonly Regex DeleteNoFrom = new Regex(@"^\s*delete\s+(?!from\b)", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>Rewrites the Oracle forms that PostgreSQL does not take; string literals stay as they are.</summary>
        public static string Rewrite(string sql)
        {
            if (string.IsNullOrEmpty(sql)) return sql;
            // The real OracleCommand sends CommandText to Oracle unchanged. Here, for example,
            // DELETE t WHERE id=:id first gains FROM, and then :id becomes @p_id, the same name
            // BindName gives the parameter.
            sql = DeleteNoFrom.Replace(sql, "DELETE FROM ", 1);
            return Token.Replace(sql, m =>
            {
                string s = m.Value;
                // An empty literal next to a || stays a string, so 'a'||'' still concatenates;
                // anywhere else it becomes NULL.
                if (s == "''" && !Regex.IsMatch(sql.Substring(0, m.Index), @"\|\|\s*$") && !Regex.IsMatch(sql.Substring(m.Index + 2), @"^\s*\|\|"))
                    return "NULL";   // Oracle's '' is NULL
                // Other literals and the :: cast pass through untouched, so text inside quotes and
                // x::int are never taken for binds.
                if (s[0] == '\'' || s == "::") return s;
                // A quoted all-upper-case name such as "NAME" becomes "name"; a quoted name with
                // any lower-case letter keeps its case.
                if (m.Groups[1].Success) return m.Groups[1].Value == m.Groups[1].Value.ToUpperInvariant() ? "\"" + m.Groups[1].Value.ToLowerInvariant() + "\"" : s;
                if (m.Groups[2].Success) return "@" + BindName(m.Groups[2].Value);
                // SEQ_A.NEXTVAL becomes nextval('seq_a'), and the sysdate case below becomes
                // LOCALTIMESTAMP(0).
                if (m.Groups[3].Success) return m.Groups[4].Value.ToLowerInvariant() + "('" + m.Groups[3].Value.ToLowerInvariant() + "')";
                return "LOCALTIMESTAMP(0)";
            });
        }
    }

    public sealed class OracleDataReader : IDisposable
    {
        readonly NpgsqlDataReader inner;
        internal OracleDataReader(NpgsqlDataReader inner) { this.inner = inner; }
        public bool Read() { return inner.Read(); }
        public OracleLob GetOracleLob(int i) { return new OracleLob(inner.IsDBNull(i) ? new byte[0] : inner.GetFieldValue<byte[]>(i)); }
        public void Close() { inner.Close(); }
        public void Dispose() { inner.Dispose(); }
    }

    /// <summary>A BLOB value read into memory.</summary>
    public sealed class OracleLob : MemoryStream
    {
        internal OracleLob(byte[] data) : base(data, false) { }
        public object Clone() { return new OracleLob(ToArray()); }
    }

    public sealed class OracleDataAdapter
    {
        readonly OracleCommand command;
        public OracleDataAdapter(OracleCommand command) { this.command = command; }

        public int Fill(DataSet ds, string tableName)
        {
            var table = ds.Tables.Contains(tableName) ? ds.Tables[tableName] : ds.Tables.Add(tableName);
            int n;
            using (var c = command.Build())
            using (var da = new NpgsqlDataAdapter(c))
                n = da.Fill(table);
            foreach (DataColumn col in table.Columns)
                col.ColumnName = col.ColumnName.ToUpperInvariant();
            return n;
        }
    }
}
