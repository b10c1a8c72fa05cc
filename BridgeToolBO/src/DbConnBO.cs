/*
 * Holds one database connection's settings as plain strings: each property reads and writes its
 * own backing field with no checks or conversion, and the constructor sets all nine to empty. No
 * connection is opened here; the class only carries values between whoever fills it and whoever
 * reads it.
 */
using System.Windows.Forms;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

namespace BridgeTool.BO
{
    /// <summary>
    /// Connection settings as strings. Every field starts as "" so callers never see null after
    /// construction.
    /// </summary>
    public class DbConnBO
    {
        /// <summary>
        /// PortNo stays a string, and an empty value means it was not set.
        /// </summary>
        string name, dbType,serverName,serviceName,portNo,sid,dbName,userId,password;

        /// <summary>
        /// Setters store the value as given, null included, so the empty default lasts only until a
        /// caller assigns something else.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string DbType
        {
            get { return dbType; }
            set { dbType = value; }
        }
        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }
        public string PortNo
        {
            get { return portNo; }
            set { portNo = value; }
        }
        public string Sid
        {
            get { return sid; }
            set { sid = value; }
        }
        public string ServiceName
        {
            get { return serviceName; }
            set { serviceName = value; }
        }
        public string DbName
        {
            get { return dbName; }
            set { dbName = value; }
        }
        public string UserID
        {
            get { return userId; }
            set { userId = value; }
        }
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        /// <summary>
        /// Defaults are assigned through the properties rather than the fields, so any logic later
        /// put in a setter also runs for them.
        /// </summary>
        public DbConnBO()
        {
            Name = "";
            DbType = "";
            ServerName = "";
            ServiceName = "";
            PortNo = "";
            Sid = "";
            DbName = "";
            UserID = "";
            Password = "";
        }
    }
}
