/*
 * Runs a query against a provider picked by id: the provider record's type chooses the ADO.NET
 * connection class, and the query goes through the matching data adapter into a new DataSet.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;
using WebiDEAL.Models;

namespace CommonClass
{
    /// <summary>
    /// Runs a query on a provider of XML_Providers.xml, on the connection its ProviderType names (SQL, Oracle, Excel).
    /// </summary>
    public class ClsSqlQuerys
    {
        public DbConnection FunPubGetConnection(int ParamIntProviderId)
        {
            ClsProviderModel ObjProvider = new ClsProviderModel().FunPubSelectProviders(ParamIntProviderId.ToString());
            // The type is compared in upper case, so "oracle" matches ORACLE; any type other than
            // ORACLE or EXCEL, "SQL" included, gets a SqlConnection.
            switch (ObjProvider.PropPubStrProviderType.ToUpper())
            {
                case "ORACLE":
                    return new OracleConnection(ObjProvider.PropPubStrConnectionString);
                case "EXCEL":
                    return new OleDbConnection(ObjProvider.PropPubStrConnectionString);
                default:
                    return new SqlConnection(ObjProvider.PropPubStrConnectionString);
            }
        }

        public DataSet FunPubStaReturnDataSet(int ParamIntProviderId, string ParamStrQuery)
        {
            DataSet DsResult = new DataSet();
            using (DbConnection Conn = FunPubGetConnection(ParamIntProviderId))
            {
                DbCommand Cmd = Conn.CreateCommand();
                Cmd.CommandText = ParamStrQuery;
                // The adapter is chosen from the connection's runtime type so it matches the
                // command that connection created.
                DbDataAdapter Adapter = Conn is OracleConnection ? (DbDataAdapter)new OracleDataAdapter() : Conn is OleDbConnection ? (DbDataAdapter)new OleDbDataAdapter() : new SqlDataAdapter();
                Adapter.SelectCommand = Cmd;
                // Fill opens the closed connection itself and closes it afterwards, and the using
                // block then disposes it.
                Adapter.Fill(DsResult);
            }
            return DsResult;
        }
    }
}
