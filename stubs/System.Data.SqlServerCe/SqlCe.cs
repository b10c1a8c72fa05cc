// Stand-in for SQL Server Compact (System.Data.SqlServerCe), which does not run here.
// Only the members the project calls, over a SQLite file through Mono.Data.Sqlite:
// the file named by "Data Source" is opened as it stands (it must exist, as an .sdf must);
// the T-SQL that SQLite cannot run (ISNULL) is translated, and integer identity values
// come back as Int32, as from an int column.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection
    {
        internal readonly SqliteConnection Inner;

        public SqlCeConnection(string connectionString)
        {
            DbConnectionStringBuilder given = new DbConnectionStringBuilder();
            given.ConnectionString = connectionString;
            // SQLite opens the file natively, past Mono's path mapping: Windows separators are mapped here.
            string file = ((string)given["Data Source"]).Replace('\\', IO.Path.DirectorySeparatorChar);
            Inner = new SqliteConnection("Data Source=" + file + ";Version=3;FailIfMissing=True");
        }

        public void Open() { Inner.Open(); }

        public void Close() { Inner.Close(); }
    }

    public class SqlCeParameterCollection
    {
        readonly SqliteCommand command;

        internal SqlCeParameterCollection(SqliteCommand command) { this.command = command; }

        public void AddWithValue(string parameterName, object value)
        {
            command.Parameters.AddWithValue(parameterName, value);
        }
    }

    public class SqlCeCommand
    {
        readonly SqliteCommand inner;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            inner = new SqliteCommand(commandText.Replace("ISNULL(", "IFNULL("), connection.Inner);
            Parameters = new SqlCeParameterCollection(inner);
        }

        public SqlCeParameterCollection Parameters { get; private set; }

        public SqlCeDataReader ExecuteReader() { return new SqlCeDataReader(inner.ExecuteReader()); }

        public int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
    }

    public class SqlCeDataReader
    {
        readonly SqliteDataReader inner;

        internal SqlCeDataReader(SqliteDataReader inner) { this.inner = inner; }

        public bool Read() { return inner.Read(); }

        public void Close() { inner.Close(); }

        public object this[string name]
        {
            get
            {
                object value = inner[name];
                if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                    return (int)(long)value;
                return value;
            }
        }
    }
}
