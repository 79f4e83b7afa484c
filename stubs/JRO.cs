// Stand-in for JRO (Microsoft Jet and Replication Objects), a COM library that Mono cannot load:
// CompactDatabase writes a compacted copy of the source database to the target's Data Source.
using System.Data.OleDb;
using Mono.Data.Sqlite;

namespace JRO
{
    public class JetEngineClass
    {
        public void CompactDatabase(string sourceConnection, string destConnection)
        {
            string to = OleDbConnection.DataSource(destConnection);
            if (new System.IO.FileInfo(to).Exists)
                throw new System.IO.IOException("Database already exists: " + to);
            using (SqliteConnection cn = new OleDbConnection(sourceConnection).inner)
            using (SqliteCommand cmd = cn.CreateCommand())
            {
                cn.Open();
                cmd.CommandText = "VACUUM INTO ?";
                cmd.Parameters.Add(new SqliteParameter { Value = to });
                cmd.ExecuteNonQuery();
            }
        }
    }
}
