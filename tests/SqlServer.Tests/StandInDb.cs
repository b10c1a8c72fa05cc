using System;
using System.Data.SqlClient;
using System.IO;
using SqlServerStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SqlServer.Tests
{
    /// <summary>
    /// Runs each test on a fresh copy of the tools' seed data in Work\, where the settings point (see the project
    /// file), against the SQL Server stand-in, started on a free port over a new SQLite file.
    /// </summary>
    public abstract class StandInDb : IDisposable
    {
        protected readonly string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Work");
        protected readonly TdsServer Server;

        protected StandInDb()
        {
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"), Path.Combine(Root, "Data"));
            Server = new TdsServer(0, Path.Combine(Root, "staging.db"));
            Server.Start();
        }

        /// <summary>The server name a DB alias or setting gives for the stand-in.</summary>
        protected string ServerName { get { return "127.0.0.1," + Server.Port; } }

        protected string ConnectionString { get { return "Data Source=" + ServerName + ";Initial Catalog=staging;User Id=sa;Password=pw;"; } }

        /// <summary>Seeds rows the way the database's owner would: a plain batch through SqlClient.</summary>
        protected void Exec(string sql)
        {
            using (SqlConnection con = new SqlConnection(ConnectionString))
            {
                con.Open();
                new SqlCommand(sql, con).ExecuteNonQuery();
            }
        }

        protected static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from)) Copy(d, Path.Combine(to, Path.GetFileName(d)));
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            Server.Stop();
        }
    }
}
