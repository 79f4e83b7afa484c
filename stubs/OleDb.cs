// Stand-in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which Mono does not have: the
// System.Data.OleDb types that the program uses, handing on to SQLite through Mono.Data.Sqlite.
// The Data Source is a Windows path mapped as in Drives.cs; a missing file is refused, as Jet
// refuses it. The password in the connection string is not used: SQLite keeps none.
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
        public static readonly Guid Columns = new Guid("c8b52214-5cf3-11ce-ade5-00aa0044773d");
    }

    public sealed class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection inner;

        public OleDbConnection(string connectionString)
        {
            inner = new SqliteConnection("Data Source=" + DataSource(connectionString) + ";FailIfMissing=True");
        }

        /// <summary>The mapped file path of a Jet connection string's Data Source.</summary>
        internal static string DataSource(string connectionString)
        {
            return WindowsPath.Map((string)new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"]);
        }

        public void Open() { inner.Open(); }
        public void Close() { inner.Close(); }
        public void Dispose() { inner.Dispose(); }
        public OleDbCommand CreateCommand() { return new OleDbCommand(inner.CreateCommand()); }

        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            return inner.GetSchema(schema == OleDbSchemaGuid.Tables ? "Tables" : "Columns", Array.ConvertAll(restrictions, r => r as string));
        }
    }

    public sealed class OleDbCommand : IDisposable
    {
        readonly SqliteCommand inner;
        public OleDbParameterCollection Parameters { get; }

        internal OleDbCommand(SqliteCommand command)
        {
            inner = command;
            Parameters = new OleDbParameterCollection(command.Parameters);
        }

        /// <summary>Jet SQL that SQLite does not take is rewritten here, and only here.</summary>
        public string CommandText
        {
            get { return inner.CommandText; }
            set
            {
                if (Regex.IsMatch(value, @"^\s*ALTER\s+(TABLE\s+.*\s+ALTER\s+COLUMN|DATABASE\s+PASSWORD)\s", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                    value = "SELECT 0";  // column widths and a password: SQLite keeps neither
                value = Regex.Replace(value, @"#(\d{2})-(\d{2})-(\d{4})#", "'$3-$1-$2'");
                inner.CommandText = Regex.Replace(value, @"\s*WITH\s+PRIMARY\s+DISALLOW\s+NULL", "", RegexOptions.IgnoreCase);
            }
        }

        public OleDbDataReader ExecuteReader() { return new OleDbDataReader(inner.ExecuteReader()); }
        public object ExecuteScalar() { return inner.ExecuteScalar(); }
        public int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
        public void Dispose() { inner.Dispose(); }
    }

    /// <summary>Jet binds ? parameters by position, so the names are not passed on.</summary>
    public sealed class OleDbParameterCollection
    {
        readonly SqliteParameterCollection inner;
        internal OleDbParameterCollection(SqliteParameterCollection parameters) { inner = parameters; }
        public void AddWithValue(string parameterName, object value) { inner.Add(new SqliteParameter { Value = value }); }
        public void Clear() { inner.Clear(); }
    }

    public sealed class OleDbDataReader
    {
        readonly SqliteDataReader inner;
        internal OleDbDataReader(SqliteDataReader reader) { inner = reader; }
        public bool Read() { return inner.Read(); }
        public object this[string name] { get { return inner[name]; } }
        public object this[int ordinal] { get { return inner[ordinal]; } }
        public void Close() { inner.Close(); }
    }

    public sealed class OleDbTransaction { }

    public sealed class OleDbDataAdapter
    {
        internal readonly SqliteDataAdapter inner;
        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection) { inner = new SqliteDataAdapter(selectCommandText, connection.inner); }
    }

    public sealed class OleDbCommandBuilder
    {
        public OleDbCommandBuilder(OleDbDataAdapter adapter) { new SqliteCommandBuilder(adapter.inner); }
    }
}
