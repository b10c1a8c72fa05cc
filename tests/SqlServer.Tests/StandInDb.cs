using System.Data.SqlClient;
using System.IO;
using SqlServerStandIn;

namespace SqlServer.Tests
{
    /// <summary>
    /// The seed-data copy of the BO tests (the settings point at it, see the project file), against the
    /// SQL Server stand-in, started on a free port over a new SQLite file.
    /// </summary>
    public abstract class StandInDb : BridgeToolBO.Tests.SeedData
    {
        protected readonly TdsServer Server;

        protected StandInDb()
        {
            Server = new TdsServer(0, Path.Combine(Root, "staging.db"));
            Server.Start();
        }

        /// <summary>The server name a DB alias or setting gives for the stand-in.</summary>
        protected string ServerName { get { return "127.0.0.1," + Server.Port; } }

        protected string ConnectionString { get { return "Data Source=" + ServerName + ";Initial Catalog=staging;User Id=sa;Password=pw;"; } }

        /// <summary>Seeds rows the way the database's owner would: a batch through SqlClient, values as parameters.</summary>
        protected void Exec(string sql, params SqlParameter[] values)
        {
            using (SqlConnection con = new SqlConnection(ConnectionString))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddRange(values);
                cmd.ExecuteNonQuery();
            }
        }

        public override void Dispose()
        {
            SqlConnection.ClearAllPools();
            Server.Stop();
            base.Dispose();
        }
    }
}
