// Stand-in for ADOX (Microsoft ADO Ext. for DDL and Security), a COM library that Mono cannot
// load: Catalog.Create makes an empty database file at the connection string's Data Source.
using System.Data.OleDb;
using Mono.Data.Sqlite;

namespace ADOX
{
    public class Catalog
    {
        public void Create(string connectionString)
        {
            string file = OleDbConnection.DataSource(connectionString);
            if (new System.IO.FileInfo(file).Exists)
                throw new System.IO.IOException("Database already exists: " + file);
            SqliteConnection.CreateFile(file);
        }
    }
}
