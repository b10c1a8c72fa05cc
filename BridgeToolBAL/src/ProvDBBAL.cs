/*
 * Gives callers access to database connection aliases and a connection test. Alias listing, saving
 * and deleting are passed to DBConnection, and the database types come from MasterList's "DbType"
 * list. When a save or delete fails, the DBConnection's error text is copied into errorStr.
 * TestConnection opens and closes an Oracle or SQL Server connection built from a raw connection
 * string.
 */
using System;
using System.Collections.Generic;
using BridgeTool.BO;
using System.Data.OracleClient;
using System.Data.SqlClient;

namespace BridgeTool.BAL
{
    public class ProvDBBAL
    {
        /// <summary>
        /// Get All Alias
        /// </summary>
        /// <returns>List String</returns>
        public List<string> GetAliasNames()
        {
            DBConnection conn = new DBConnection();
            return conn.GetAliasNames();
        }
        public List<DbConnBO> GetAlias()
        {
            DBConnection conn = new DBConnection();
            return conn.GetAlias();
        }
        /// <summary>
        /// To Get TypeList
        /// </summary>
        /// <returns>List String</returns>
        public List<string> GetDbTypes()
        {
            MasterList liststr = new MasterList();
            return liststr.GetList("DbType");
        }
        /// <summary>
        /// To SAve Alias
        /// </summary>
        /// <param name="hst">Alias details</param>
        /// <param name="mode">Mode</param>
        /// <returns>Boolean</returns>
        public bool SaveAlias(DbConnBO hst, string mode)
        {
            DBConnection conn = new DBConnection();
            // Only the exact mode "Add" inserts; any other mode, including null, edits an existing
            // alias.
            if (mode == "Add")
            {
                if (!conn.SaveAlias(hst))
                {
                    errorStr = conn.errorStr;
                    return false;
                }
            }
            else if (!conn.EditAlias(hst))
            {
                errorStr = conn.errorStr;
                return false;
            }
            return true;
        }
        /// <summary>
        /// To Delete the Alias
        /// </summary>
        /// <param name="aliasName">Alais Name</param>
        /// <returns>Boolean</returns>
        public bool DeleteAlias(string aliasName)
        {
            DBConnection conn = new DBConnection();
            if (!conn.DeleteAlias(aliasName))
            {
                errorStr = conn.errorStr;
                return false;
            }
            return true;
        }
        /// <summary>
        /// To Test The Connection
        /// </summary>
        /// <param name="dbType">Db Type</param>
        /// <param name="connStr">Coonection String</param>
        /// <returns>Boolean</returns>
        public bool TestConnection(string dbType, string connStr)
        {

            // Type names must match exactly; any other value returns false without setting
            // errorStr.
            if (dbType == "Oracle")
            {
                // The outer catch covers failures raised while the connection object is built from
                // connStr, such as a malformed string; the inner one covers a failed Open.
                try
                {
                using (OracleConnection oracleConn = new OracleConnection(connStr))
                {
                    try
                    {
                        oracleConn.Open();
                        oracleConn.Close();
                        return true;
                    }
                    catch (Exception exp)
                    {
                        errorStr = exp.Message;
                        return false;
                    }
                }
                }
                catch (Exception exp)
                {
                    errorStr = exp.Message;
                    return false;
                }
            }
            else if (dbType == "SQL Server")
            {
                try
                {
                using(SqlConnection sqlConn = new SqlConnection(connStr))
                {
                    // Success is reported only after Open returns; the using block disposes the
                    // connection on every path.
                    sqlConn.Open();
                    sqlConn.Close();
                    return true;
                }
                }
                catch (Exception exp)
                {
                    errorStr = exp.Message;
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Error String
        /// </summary>
        public string errorStr = "";
    }
}
