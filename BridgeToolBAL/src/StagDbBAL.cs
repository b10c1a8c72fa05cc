/*
 * Reads the setup and staging data for one named return from an Oracle or SQL Server database,
 * picked by alias, and turns one vendor's rows into a grid of strings headed by labels. The
 * constructor resolves the connection and looks up the return's id and transaction table, and
 * every later query depends on those two values. The lookup methods list vendors, primary
 * elements, element metadata and distinct dimension values. Each branches on the database type
 * and, apart from the constructor, records failures instead of throwing. CreateDataForVendor fills
 * a shared result set, then calls SetHeaderType and SetDataValueFromDataSet in that order to build
 * HdrArr and DataValue from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Data.OracleClient;
using BridgeTool.BO;

namespace BridgeTool.BAL
{
    /// <summary>
    /// Each instance is bound to one return name and one alias for its lifetime, and all methods
    /// share _formId, _tranTable and _dbType set by the constructor. Public methods report problems
    /// through dbErr or an empty or null result rather than exceptions; the constructor has no
    /// catch, so its database errors reach the caller.
    /// </summary>
    public class StagDbBAL
    {
        string _formName;
        /// <summary>
        /// Return id read from tbl_returns in the constructor; it stays 0 when no row matches, and
        /// every query filtered by returnid then uses 0.
        /// </summary>
        int _formId;
        /// <summary>
        /// Both the connection string and _dbType come from DBConnection for the alias given to the
        /// constructor.
        /// </summary>
        string _dbConnectionString;
        /// <summary>
        /// Only the exact text "Oracle" selects the Oracle client; any other value, null included,
        /// runs the SQL Server code paths.
        /// </summary>
        string _dbType;
        /// <summary>
        /// Name of the transaction table read from tbl_returns; it is concatenated into the data
        /// queries as the table name, so it must be set before those methods run. It stays null
        /// when the lookup finds no row.
        /// </summary>
        string _tranTable;
        /// <summary>
        /// The constructor sets this to true, so the guards at the top of the methods pass for
        /// every constructed instance.
        /// </summary>
        bool _hasDbAlias;
        /// <summary>
        /// Filled by CreateDataForVendor; SetHeaderType and SetDataValueFromDataSet read its first
        /// table, so it must be loaded before either runs.
        /// </summary>
        DataSet _resDs;
        string _dbAlias;
        /// <summary>
        /// One entry per column of the result table, in column order, holding that column's
        /// isprimary value as text; "1" and "0" decide how SetDataValueFromDataSet treats the
        /// column.
        /// </summary>
        public List<string> HdrArr = null;
        /// <summary>
        /// Output grid: row 0 holds column labels, each later row holds one data row; a cell stays
        /// null when its value is rejected.
        /// </summary>
        public string[,] DataValue = null;
        /// <summary>
        /// Text of the latest failure, null until one occurs. CreateDataForVendor and
        /// SetDataValueFromDataSet reset it to empty, and validation appends bracketed messages to
        /// it.
        /// </summary>
        public string dbErr = null;

        /// <summary>
        /// Resolves the alias to a connection and database type, then reads the return's id and
        /// transaction table by return name.
        /// </summary>
        public StagDbBAL(string formName, string aliasName)
        {
            _formName = formName;
            _dbAlias = aliasName;
            DBConnection db = new DBConnection();
            _dbConnectionString = db.GetDbConnectionString(aliasName);
            _dbType = db.GetDbType(aliasName);
            _hasDbAlias = true;
            // Both branches run the same lookup. If several rows share the return name, the loop
            // keeps the values of the last row read; if none match, the id and table stay unset.
            if (_dbType == "Oracle")
            {
                #region Oracle Db block
                using (OracleConnection _con = new OracleConnection(_dbConnectionString))
                {
                    using (OracleCommand _cmd = new OracleCommand())
                    {
                        _cmd.Connection = _con;
                        _cmd.CommandText = "select a.returnid, a.tablename from tbl_returns a where a.returnname=:returnname";
                        // A null form name is sent as an empty string, so the parameter always
                        // carries a value.
                        _cmd.Parameters.Add("returnname", _formName ?? string.Empty);
                        _con.Open();
                        OracleDataReader _dr = _cmd.ExecuteReader();
                        while (_dr.Read())
                        {
                            _formId = _dr.GetInt32(0);
                            // GetString throws when tablename is null, and that exception leaves
                            // the constructor.
                            _tranTable = _dr.GetString(1);
                        }
                        _con.Close();
                    }
                }
                #endregion

            }// end oracle db connections 

            else
            {
                #region Sql Db Block
                using (SqlConnection _con = new SqlConnection(_dbConnectionString))
                {
                    using (SqlCommand _cmd = new SqlCommand())
                    {
                        _cmd.Connection = _con;
                        _cmd.CommandText = "select a.returnid, a.tablename from tbl_returns a where a.returnname=@returnname";
                        _cmd.Parameters.AddWithValue("@returnname", _formName ?? string.Empty);
                        _con.Open();
                        SqlDataReader _dr = _cmd.ExecuteReader();
                        while (_dr.Read())
                        {
                            _formId = _dr.GetInt32(0);
                            _tranTable = _dr.GetString(1);
                        }
                        _con.Close();
                    }
                }
                #endregion

            }

        }//constructor

        /// <summary>
        /// Lists the active vendors for the return as ProviderBO objects tagged "DB", each with its
        /// multiplier. Oracle reads TBL_XTRACTSCHEDULEAPP directly with ISACTIVE=1, and SQL Server
        /// calls SP_GETVENDORS with the return id. Both read the vendor code from column 0 and the
        /// multiplier from column 1.
        /// </summary>
        public List<ProviderBO> GetDbProviders()
        {
            List<ProviderBO> _result = new List<ProviderBO>();
            if (!_hasDbAlias) return _result;
            try
            {
                if (_dbType == "Oracle")
                {
                    using (OracleConnection _con = new OracleConnection(_dbConnectionString))
                    {
                        using (OracleCommand _cmd = new OracleCommand(" SELECT VENDORCODE,MULTIPLIER FROM TBL_XTRACTSCHEDULEAPP WHERE RETURNID=" + _formId + " AND ISACTIVE=1", _con))
                        {
                            _con.Open();
                            OracleDataReader _dr = _cmd.ExecuteReader();
                            while (_dr.Read())
                            {
                                ProviderBO _pr = new ProviderBO();
                                _pr.DataSource = "DB";
                                _pr.Name = _dr[0].ToString();
                                // When the value can't be converted, for example a database null
                                // or non-numeric text, the multiplier falls back to 1, so the
                                // vendor is still listed and its amounts stay unscaled.
                                try
                                {
                                    _pr.Multiplier = Convert.ToDouble(_dr[1]);
                                }
                                catch
                                {
                                    _pr.Multiplier = 1;
                                }
                                _result.Add(_pr);
                            }
                            _dr.Close();
                            _con.Close();
                        }
                    }

                }// end Oracle Db Block
                else
                {
                    #region Sql Db Block
                    using (SqlConnection _con = new SqlConnection(_dbConnectionString))
                    {
                        using (SqlCommand _cmd = new SqlCommand("SP_GETVENDORS", _con))
                        {
                            _con.Open();
                            _cmd.CommandType = CommandType.StoredProcedure;
                            _cmd.Parameters.Add(new SqlParameter("@RETURNID", _formId));
                            SqlDataReader _dr = _cmd.ExecuteReader();
                            while (_dr.Read())
                            {
                                ProviderBO _pr = new ProviderBO();
                                _pr.DataSource = "DB";
                                _pr.Name = _dr[0].ToString();
                                try
                                {
                                    _pr.Multiplier = Convert.ToDouble(_dr[1]);
                                }
                                catch
                                {
                                    _pr.Multiplier = 1;
                                }
                                _result.Add(_pr);
                            }
                            _dr.Close();
                            _con.Close();
                        }
                    }
                    #endregion

                }
            }// end try
            catch (Exception _ex)
            {
                // The error is logged and kept in dbErr, and the list returned holds any vendors
                // read before the failure.
                new ErrorLog().Save(_ex);
                dbErr = _ex.Message;
            }
            return _result;
        }//GetDbProviders

        /// <summary>
        /// Returns every vendor code scheduled for the return, with no active filter, unlike
        /// GetDbProviders, and without the alias guard. A failure closes the connection and returns
        /// whatever was read so far, leaving dbErr unchanged.
        /// </summary>
        public List<string> GetVendorList()
        {
            List<string> _result = new List<string>();
            if (_dbType == "Oracle")
            {
                using (OracleConnection _con = new OracleConnection(_dbConnectionString))
                {
                    using (OracleCommand _cmd = new OracleCommand("select vendorcode from tbl_xtractscheduleapp where returnid= " + _formId, _con))
                    {
                        // Any exception from opening or reading is absorbed here, so callers can't
                        // tell an empty schedule from a failed query.
                        try
                        {
                            _con.Open();
                            OracleDataReader _dr = _cmd.ExecuteReader();

                            while (_dr.Read())
                            {
                                _result.Add(_dr[0].ToString());
                            }
                            _dr.Close();
                            _con.Close();

                        }//end try
                        catch (Exception _ex)
                        {
                            if (_con != null) _con.Close();
                        }//end catch
                    }//end cmd using
                }//end con using
            }//end Oracle block
            else
            {
                using (SqlConnection _con = new SqlConnection(_dbConnectionString))
                {
                    using (SqlCommand _cmd = new SqlCommand("select vendorcode from tbl_xtractscheduleapp where returnid= " + _formId, _con))
                    {

                        try
                        {
                            _con.Open();
                            SqlDataReader _dr = _cmd.ExecuteReader();

                            while (_dr.Read())
                            {
                                _result.Add(_dr[0].ToString());
                            }
                            _dr.Close();
                            _con.Close();

                        }//end try
                        catch (Exception _ex)
                        {
                            if (_con != null) _con.Close();
                        }//end catch
                    }//end cmd using
                }//end con using
            }//end Sql block
            return _result;
        }//GetVendorList

        /// <summary>
        /// Returns element names for a vendor. With filterForVendor, it keeps only the labels of
        /// primary columns that hold at least one non-null value in that vendor's transaction rows.
        /// Otherwise it returns the unfiltered list for the database type.
        /// </summary>
        public List<string> GetPrimaryElementDetails(string vendorCode, bool filterForVendor)
        {
            List<string> _result = new List<string>();
            if (!_hasDbAlias) return _result;
            try
            {
                string _qrs;

                if (_dbType == "Oracle") // Oracle Db block
                {
                    _qrs = "select distinct(lineitem) as XMLTag  from " + _tranTable + " where VENDORCODE=:vendor";
                    OracleDataAdapter _da = new OracleDataAdapter(_qrs, _dbConnectionString);
                    _da.SelectCommand.Parameters.Add("vendor", vendorCode ?? string.Empty);
                    DataSet _ds = new DataSet();
                    _da.Fill(_ds);

                    // When filtering, the distinct line items just read are replaced by the
                    // primary-column query; only the non-filtering branch below uses them.
                    if (filterForVendor) // remove elements where the values are all blank
                    {
                        _ds = new DataSet();
                        _da = new OracleDataAdapter("select label as XMLTag,columnid from tbl_column_xbrl where returnid=:returnid and isPrimary=1", _dbConnectionString);
                        _da.SelectCommand.Parameters.Add("returnid", _formId);
                        _da.Fill(_ds);

                        string _qry = "";
                        // Builds a trimmed select list that keeps the original names: primary
                        // columns C1 and C2 give "LTRIM(RTRIM(C1)) as C1, LTRIM(RTRIM(C2)) as C2",
                        // so the RowFilter below can refer to each column by its id.
                        foreach (DataRow _dr in _ds.Tables[0].Rows)
                        {
                            if (_qry == "") _qry = _qry + "LTRIM(RTRIM(" + _dr["columnid"].ToString() + ")) as " + _dr["columnid"].ToString();
                            else _qry = _qry + ", LTRIM(RTRIM(" + _dr["columnid"].ToString() + ")) as " + _dr["columnid"].ToString();
                        }//end foreach
                        _qrs = "select " + _qry + " from " + _tranTable + " where vendorcode=:vendor";
                        _da = new OracleDataAdapter(_qrs, _dbConnectionString);
                        _da.SelectCommand.Parameters.Add("vendor", vendorCode ?? string.Empty);
                        DataSet _resds = new DataSet();
                        _da.Fill(_resds);

                        // For each primary column, the view counts the vendor's rows where that
                        // column is not null, and any match adds the label from column 0. In
                        // Oracle an empty string counts as null, so a value of only spaces trims
                        // to null and does not count.
                        foreach (DataRow _dr in _ds.Tables[0].Rows)
                        {
                            _resds.Tables[0].DefaultView.RowFilter = _dr["columnid"].ToString() + " is not null";
                            if (_resds.Tables[0].DefaultView.Count > 0)
                            {
                                _result.Add(_dr[0].ToString());
                            }
                        }//end foreach

                    }//end if (filterForVendor)
                    else
                    {
                        // Without filtering, each distinct line item from the transaction table
                        // becomes one entry.
                        foreach (DataRow _dr in _ds.Tables[0].Rows)
                        {
                            _result.Add(_dr[0].ToString());
                        }//end foreach
                    }//end else
                } // end Oracle Db Block
                else
                {
                    #region Sql Db block
                    // The SQL Server path reads labels of primary columns from tbl_column_xbrl,
                    // while the Oracle path, when not filtering, reads distinct line items from the transaction table.
                    // The two lists are therefore not built from the same source.
                    SqlDataAdapter _da = new SqlDataAdapter("select label as XMLTag,columnid from tbl_column_xbrl where returnid=" + _formId + " and isPrimary=1", _dbConnectionString);
                    // Column 0 is the label (aliased XMLTag) and columnid names the matching
                    // column in the transaction table.
                    DataSet _ds = new DataSet();
                    _da.Fill(_ds);
                    // Same steps as the Oracle filtering branch, reusing the primary columns
                    // already read instead of querying them a second time.
                    if (filterForVendor)
                    {
                        string _qry = "";
                        foreach (DataRow _dr in _ds.Tables[0].Rows)
                        {
                            if (_qry == "") _qry = _qry + "LTRIM(RTRIM(" + _dr["columnid"].ToString() + ")) as " + _dr["columnid"].ToString();
                            else _qry = _qry + ", LTRIM(RTRIM(" + _dr["columnid"].ToString() + ")) as " + _dr["columnid"].ToString();
                        }//end foreach
                        _qrs = "select " + _qry + " from " + _tranTable + " where vendorcode=@vendor";
                        _da = new SqlDataAdapter(_qrs, _dbConnectionString);
                        _da.SelectCommand.Parameters.AddWithValue("@vendor", vendorCode ?? string.Empty);
                        DataSet _resds = new DataSet();
                        _da.Fill(_resds);

                        // A label is added when at least one of the vendor's rows has a non-null
                        // value in that column after trimming.
                        foreach (DataRow _dr in _ds.Tables[0].Rows)
                        {
                            _resds.Tables[0].DefaultView.RowFilter = _dr["columnid"].ToString() + " is not null";
                            if (_resds.Tables[0].DefaultView.Count > 0)
                            {
                                _result.Add(_dr[0].ToString());
                            }
                        }//end foreach

                    }//end if (filterForVendor)
                    else
                    {
                        // Without filtering, every primary column configured for the return is
                        // listed, whether or not the vendor has data in it.
                        foreach (DataRow _dr in _ds.Tables[0].Rows)
                        {
                            _result.Add(_dr[0].ToString());
                        }//end foreach
                    }//end else

                    #endregion

                }
            }//end try
            catch (Exception _ex)
            {
                // Entries collected before the failure stay in the returned list, and dbErr
                // explains why it may be short.
                new ErrorLog().Save(_ex);
                dbErr = _ex.Message;
            }//end catch

            return _result;
        }//GetPrimaryElementDetails

        /// <summary>
        /// Returns a DataSet whose single table, "Element", lists the return's configured columns
        /// as TagName, isPrimaryElement, Label, XMLTag and a constant isDefault of 0. It returns
        /// null on failure, so callers must check for null.
        /// </summary>
        public DataSet GetElementDetails(bool getOnlyDims)
        {
            if (!_hasDbAlias) return null;
            try
            {
                string _qrs;
                DataSet _result = new DataSet();
                if (_dbType == "Oracle") // oracle db block
                {

                    // XMLTag comes from tagname here but from label in the SQL Server branch, so
                    // the same element can carry different XMLTag text depending on the database.
                    _qrs = "select tagname as TagName ,isprimary as isPrimaryElement,label as Label, tagname as XMLTag, 0 as isDefault from  tbl_column_xbrl where returnid=" + _formId;
                    // getOnlyDims keeps only rows with isPrimary=0, the columns that the
                    // domain-value and validation methods treat as dimensions.
                    if (getOnlyDims) _qrs = _qrs + " and isPrimary=0";
                    OracleDataAdapter _da = new OracleDataAdapter(_qrs, _dbConnectionString);

                    // The table is created and named before filling, so callers can find it as
                    // "Element" rather than by the adapter's default table name.
                    _result.Tables.Add("Element");
                    _da.Fill(_result.Tables["Element"]);
                }//end oracle db block
                else
                {

                    _qrs = "select tagname as TagName, isprimary as isPrimaryElement, label as Label, label as XMLTag, 0 as isDefault from tbl_column_xbrl where returnid=" + _formId;
                    if (getOnlyDims) _qrs = _qrs + " and isPrimary=0";
                    #region Sql Db block
                    SqlDataAdapter _da = new SqlDataAdapter(_qrs, _dbConnectionString);
                    _result.Tables.Add("Element");
                    _da.Fill(_result.Tables["Element"]);
                    #endregion
                }
                return _result;
            }//end try
            catch (Exception _ex)
            {
                // A failure is logged and returned as null, not as an empty DataSet.
                new ErrorLog().Save(_ex);
                dbErr = _ex.Message;
                return null;
            }//end catch
        }//GetElementDetails

        /// <summary>
        /// For each non-primary column of the return, taken in label order, collects the distinct
        /// non-null, non-empty values the vendor has in the transaction table. Each value becomes a
        /// DomList with the column label as Hdr. It runs one query per dimension column, so its
        /// cost grows with that count.
        /// </summary>
        public List<DomList> GetDomainValues(string providername)
        {
            List<DomList> _result = new List<DomList>();
            if (!_hasDbAlias) return _result;
            try
            {
                string _providername = providername;
                // Both date filters start empty and nothing in this method assigns them, so the
                // query keeps only the vendor and value conditions.
                string _fromdateFilter = string.Empty;
                string _todateFilter = string.Empty;
                if (_dbType == "Oracle")
                {
                    #region Oracle db block
                    OracleDataAdapter _da = new OracleDataAdapter("select columnid, tagname, label from tbl_column_xbrl  where returnid=" + _formId + " and isPrimary=0 order by label", _dbConnectionString);
                    DataSet _ds = new DataSet();
                    _da.Fill(_ds);

                    foreach (DataRow _dr in _ds.Tables[0].Rows)
                    {
                        // The column id from the setup table is placed directly into the select,
                        // so it must be a valid column name in the transaction table, or the fill
                        // throws and ends the method through the catch.
                        string _qry = "select distinct(" + _dr["COLUMNID"].ToString() + ") as val from " + _tranTable + " where VENDORCODE=:vendor";
                        if (_fromdateFilter != string.Empty)
                            _qry = _qry + "' and fromdate>'" + _fromdateFilter + "'";
                        if (_todateFilter != string.Empty)
                            _qry = _qry + "and todate<'" + _todateFilter + "'";

                        // This drops nulls and empty strings and sorts by value. For example, a
                        // column holding B, A, A and a null yields two entries, A then B, both
                        // with that column's label.
                        _qry = _qry + " and  " + _dr["COLUMNID"] + " is not null and " + _dr["COLUMNID"] + " <> '' order by val";
                        _da = new OracleDataAdapter(_qry, _dbConnectionString);
                        _da.SelectCommand.Parameters.Add("vendor", _providername ?? string.Empty);
                        DataSet _resds = new DataSet();
                        _da.Fill(_resds);
                        foreach (DataRow _dr2 in _resds.Tables[0].Rows)
                        {
                            // A value of only spaces passes the SQL filter, so it is skipped here
                            // instead.
                            if (_dr2[0].ToString().Trim() == "") continue;
                            _result.Add(new DomList { Hdr = _dr["label"].ToString(), Val = _dr2[0].ToString() });
                        }
                    }
                    #endregion

                }// end oracle db block
                else // sql db block
                {
                    #region Sql Db block
                    SqlDataAdapter _da = new SqlDataAdapter("select columnid, tagname, label from tbl_column_xbrl  where returnid=" + _formId + " and isPrimary=0 order by label", _dbConnectionString);
                    DataSet _ds = new DataSet();
                    _da.Fill(_ds);

                    foreach (DataRow _dr in _ds.Tables[0].Rows)
                    {
                        string _qry = "select distinct(" + _dr["COLUMNID"].ToString() + ") as val from " + _tranTable + " where VENDORCODE=@vendor";
                        if (_fromdateFilter != string.Empty)
                            _qry = _qry + "' and fromdate>'" + _fromdateFilter + "'";
                        if (_todateFilter != string.Empty)
                            _qry = _qry + "and todate<'" + _todateFilter + "'";

                        _qry = _qry + " and  " + _dr["COLUMNID"] + " is not null and " + _dr["COLUMNID"] + " <> '' order by val";
                        _da = new SqlDataAdapter(_qry, _dbConnectionString);
                        _da.SelectCommand.Parameters.AddWithValue("@vendor", _providername ?? string.Empty);
                        DataSet _resds = new DataSet();
                        _da.Fill(_resds);
                        foreach (DataRow _dr2 in _resds.Tables[0].Rows)
                        {
                            if (_dr2[0].ToString().Trim() == "") continue;
                            _result.Add(new DomList { Hdr = _dr["label"].ToString(), Val = _dr2[0].ToString() });
                        }
                    }
                    #endregion

                }
            }//end try
            catch (Exception _ex)
            {
                // Entries added before the failure remain, so a caller may get values for only
                // some dimension columns.
                new ErrorLog().Save(_ex);
                dbErr = _ex.Message;
            }//end catch
            return _result;
        }//GetDomainValues all or filtered by vendor code

        /// <summary>
        /// Restricts the work to the single non-primary column named by colLabel. Oracle matches it
        /// against tagname and SQL Server against label, so callers must pass the form of the name
        /// their database path expects.
        /// </summary>
        public List<DomList> GetDomainValues(string providername, string colLabel)
        {
            List<DomList> _result = new List<DomList>();
            if (!_hasDbAlias) return _result;
            try
            {
                string _fromdateFilter = string.Empty;
                string _todateFilter = string.Empty;

                if (_dbType == "Oracle")
                {
                    #region Oracle Db block
                    OracleDataAdapter _da = new OracleDataAdapter("select columnid, tagname, label from tbl_column_xbrl  where returnid=" + _formId + " and isPrimary=0 and tagname=:collabel", _dbConnectionString);
                    _da.SelectCommand.Parameters.Add("collabel", colLabel ?? string.Empty);
                    DataSet _ds = new DataSet();
                    _da.Fill(_ds);
                    foreach (DataRow _dr in _ds.Tables[0].Rows)
                    {
                        // This Oracle query has no null filter or ordering. Null values become
                        // empty text and are removed by the blank check below, and the order is
                        // whatever the database returns.
                        string _qry = "select distinct(" + _dr["COLUMNID"].ToString() + ") as val from " + _tranTable + " where VENDORCODE=:vendor";
                        if (_fromdateFilter != string.Empty)
                            _qry = _qry + "' and fromdate>'" + _fromdateFilter + "'";
                        if (_todateFilter != string.Empty)
                            _qry = _qry + "and todate<'" + _todateFilter + "'";

                        _da = new OracleDataAdapter(_qry, _dbConnectionString);
                        _da.SelectCommand.Parameters.Add("vendor", providername ?? string.Empty);
                        DataSet _resds = new DataSet();
                        _da.Fill(_resds);
                        foreach (DataRow _dr2 in _resds.Tables[0].Rows)
                        {
                            // Skips both database nulls and values made only of whitespace.
                            if (_dr2[0].ToString().Trim() == "") continue;
                            _result.Add(new DomList { Hdr = _dr["label"].ToString(), Val = _dr2[0].ToString() });
                        }
                    }
                    #endregion

                }// end oracle db block
                else // sql db block
                {
                    #region Sql db block
                    SqlDataAdapter _da = new SqlDataAdapter("select columnid, tagname, label from tbl_column_xbrl  where returnid=" + _formId + " and isPrimary=0 and label=@collabel", _dbConnectionString);
                    _da.SelectCommand.Parameters.AddWithValue("@collabel", colLabel ?? string.Empty);
                    DataSet _ds = new DataSet();
                    _da.Fill(_ds);
                    foreach (DataRow _dr in _ds.Tables[0].Rows)
                    {
                        string _qry = "select distinct(" + _dr["COLUMNID"].ToString() + ") as val from " + _tranTable + " where VENDORCODE=@vendor";
                        if (_fromdateFilter != string.Empty)
                            _qry = _qry + "' and fromdate>'" + _fromdateFilter + "'";
                        if (_todateFilter != string.Empty)
                            _qry = _qry + "and todate<'" + _todateFilter + "'";

                        // As in the single-argument overload, nulls and empty strings are excluded
                        // and values come back sorted.
                        _qry = _qry + " and  " + _dr["COLUMNID"] + " is not null and " + _dr["COLUMNID"] + " <> '' order by val";
                        _da = new SqlDataAdapter(_qry, _dbConnectionString);
                        _da.SelectCommand.Parameters.AddWithValue("@vendor", providername ?? string.Empty);
                        DataSet _resds = new DataSet();
                        _da.Fill(_resds);
                        foreach (DataRow _dr2 in _resds.Tables[0].Rows)
                        {
                            if (_dr2[0].ToString().Trim() == "") continue;
                            _result.Add(new DomList { Hdr = _dr["label"].ToString(), Val = _dr2[0].ToString() });
                        }
                    }
                    #endregion

                }
            }//end try
            catch (Exception _ex)
            {
                // Failures are logged and stored in dbErr, and any values already collected are
                // returned.
                new ErrorLog().Save(_ex);
                dbErr = _ex.Message;
            }//end catch
            return _result;
        }//GetDomainValues, columns specified

        /// <summary>
        /// For each column of the loaded result set, in order, looks up isprimary in
        /// tbl_column_xbrl and appends it to a fresh HdrArr as text, so HdrArr[i] describes column
        /// i. It needs _resDs to be filled first. On any failure it returns false with dbErr set
        /// and no log entry.
        /// </summary>
        private bool SetHeaderType()
        {
            try
            {
                List<string> _hdrVals = new List<string>();
                foreach (DataColumn _dc in _resDs.Tables[0].Columns)
                {
                    _hdrVals.Add(_dc.ColumnName);
                }
                HdrArr = new List<string>();
                // Builds an IN list from the column names. Columns C1 and C2 give "... in
                // ('C1','C2')": each name gets a trailing comma, and the final one is trimmed
                // before the bracket closes. The lookup is not limited to the current return id.
                string _qrs = "select columnid, isprimary from tbl_column_xbrl where columnid in (";
                foreach (string _hdr in _hdrVals)
                {
                    _qrs = _qrs + "'" + _hdr + "',";
                }
                _qrs = _qrs.Trim(new char[] { ',' });
                _qrs = _qrs + ")";
                DataSet _hdsds = new DataSet();

                if (_dbType == "Oracle")
                {

                    using (OracleDataAdapter _hdaoda = new OracleDataAdapter(_qrs, _dbConnectionString))
                    {
                        _hdaoda.Fill(_hdsds);
                    }
                }
                else
                {
                    #region Sql Db Block

                    using (SqlDataAdapter _hdda = new SqlDataAdapter(_qrs, _dbConnectionString))
                    {
                        _hdda.Fill(_hdsds);
                    }
                    #endregion
                }
                foreach (string _hdr in _hdrVals)
                {
                    // The view is filtered to each column in turn. If a column has no setup row,
                    // DefaultView[0] throws and the catch returns false. With several matching
                    // rows, the first in the view is used.
                    _hdsds.Tables[0].DefaultView.RowFilter = "columnid='" + _hdr + "'";
                    HdrArr.Add(_hdsds.Tables[0].DefaultView[0]["isPrimary"].ToString());
                }
                return true;
            }//end try
            catch (Exception _ex)
            {
                dbErr = _ex.Message;
                return false;
            }//end catch
        }//SetHeadType

        /// <summary>
        /// Builds DataValue from the loaded result set, with labels in row 0 and data in rows 1 to
        /// n. Primary columns are scaled by Multiplier, dimension columns are checked against the
        /// vendor's contexts, and everything else is copied. Each problem appends a message and
        /// processing continues, so the result is false if any message was recorded, while the grid
        /// is kept with the rejected cells left null.
        /// </summary>
        private bool SetDataValueFromDataSet(string vendor, decimal Multiplier, Hashtable hstCols)
        {
            dbErr = "";

            try
            {
                FormDetails _fd = new FormDetails();

                // The form's primary elements are exempt from scaling, and the contexts supply the
                // allowed dimension and domain pairs for this vendor.
                List<string> _primaryElements = _fd.GetStringPrimaryElements(_formName);
                FilterLogBAL _flb = new FilterLogBAL();
                List<ContextListBO> _clb = _flb.GetContexts(_dbAlias, _formName, vendor);

                // One extra row holds the headers: 3 data rows and 4 columns give a 4 x 4 grid.
                DataValue = new string[_resDs.Tables[0].Rows.Count + 1, _resDs.Tables[0].Columns.Count];
                for (int _c = 0; _c < _resDs.Tables[0].Columns.Count; _c++)
                {
                    // hstCols maps a column id to its label. A missing key makes ToString throw,
                    // which ends the method through the outer catch.
                    DataValue[0, _c] = hstCols[_resDs.Tables[0].Columns[_c].ColumnName].ToString();
                }
                for (int _r = 0; _r < _resDs.Tables[0].Rows.Count; _r++)
                {
                    for (int _c = 0; _c < _resDs.Tables[0].Columns.Count; _c++)
                    {
                        // Scaling applies only to a column marked "1" whose label is not in the
                        // primary-element list and whose value is non-empty. For example, "12.5"
                        // with a multiplier of 1000 becomes the decimal 12500.0, stored as
                        // "12500.0".
                        if (HdrArr[_c] == "1" && !_primaryElements.Contains(DataValue[0, _c]) && _resDs.Tables[0].Rows[_r][_c].ToString() != "")
                        {
                            try
                            {
                                DataValue[_r + 1, _c] = (Convert.ToDecimal(_resDs.Tables[0].Rows[_r][_c]) * Convert.ToDecimal(Multiplier)).ToString();
                            }
                            catch
                            {
                                // The cell stays null. The row number in the message is 1-based
                                // and matches the DataValue row of the failed cell.
                                dbErr = dbErr + " [non numeric value " + _resDs.Tables[0].Rows[_r][_c] + " for a monetary element in row " + (_r + 1) + " column " + _resDs.Tables[0].Columns[_c].ColumnName + " reported] ";
                            }
                        }
                        else if (HdrArr[_c] == "0" && _resDs.Tables[0].Rows[_r][_c].ToString() != "")
                        {
                            // A dimension value is kept only if some context has this column's
                            // label as DimensionVal and exactly this text as DomainValue; the
                            // comparison is an ordinal, case-sensitive string match.
                            bool _valid = false;
                            foreach (ContextListBO _ctx in _clb)
                            {
                                if (_ctx.DimensionVal == DataValue[0, _c] && _ctx.DomainValue == _resDs.Tables[0].Rows[_r][_c].ToString())
                                {
                                    DataValue[_r + 1, _c] = _resDs.Tables[0].Rows[_r][_c].ToString();
                                    _valid = true;
                                    break;
                                }
                            }
                            // Without a matching context the cell stays null and a message names
                            // the row and the column label.
                            if (!_valid)
                                dbErr = dbErr + "[Datavalue " + _resDs.Tables[0].Rows[_r][_c] + " in row " + (_r + 1) + " is invalid under column " + DataValue[0, _c] + "]";
                        }
                        else
                        {
                            // Copies empty values, primary elements from the form's list, and any
                            // column whose header value is neither "1" nor "0".
                            DataValue[_r + 1, _c] = _resDs.Tables[0].Rows[_r][_c].ToString();
                        }

                    }
                }
                // Any recorded message makes the result false, even though DataValue is fully
                // sized and holds every accepted cell.
                if (dbErr != "")
                {
                    return false;
                }
                return true;
            }//end try
            catch (Exception _ex)
            {
                dbErr = _ex.Message;
                return false;
            }
        }//SetDataValueFromDataSet

        /// <summary>
        /// Loads one vendor's transaction rows for a reporting period and turns them into
        /// DataValue. It reads all configured columns, works out the date window, queries the data,
        /// drops columns with no data, maps ids to labels, then runs SetHeaderType and
        /// SetDataValueFromDataSet. It returns false either with dbErr set, or with dbErr empty
        /// when no column had data.
        /// </summary>
        public bool CreateDataForVendor(ProviderBO vendor, DateTime todate, bool isOPrRs)
        {
            dbErr = "";
            try
            {
                // The tagname is returned under the alias label, and that text becomes the header
                // in DataValue row 0.
                string _hdrqry = "select columnid, tagname AS label from tbl_column_xbrl where  returnid = " + _formId;

                DataSet _hdds = new DataSet();

                if (_dbType == "Oracle")
                {
                    #region Oracle Db block
                    using (OracleDataAdapter _hdda = new OracleDataAdapter(_hdrqry, _dbConnectionString))
                    {
                        _hdda.Fill(_hdds);
                    }
                    #endregion

                }//end of oracle db block
                else
                {
                    #region Sql Db Block
                    using (SqlDataAdapter _hdda = new SqlDataAdapter(_hdrqry, _dbConnectionString))
                    {
                        _hdda.Fill(_hdds);
                    }
                    #endregion

                }

                // Each column adds "LTRIM(RTRIM(C)) as C ,", so the trimmed values keep their
                // column ids; the final comma is removed when the query is built.
                StringBuilder _strHdrs = new StringBuilder();
                foreach (DataRow _dr in _hdds.Tables[0].Rows)
                {
                    _strHdrs.Append("LTRIM(RTRIM(");
                    _strHdrs.Append(_dr["columnid"].ToString());
                    _strHdrs.Append(")) as ");
                    _strHdrs.Append(_dr["columnid"].ToString());
                    _strHdrs.Append(" ,");

                }

                FormDetails _fd = new FormDetails();
                string _startdate = string.Empty;
                string _todate = string.Empty;
                // With isOPrRs the window is one year: it starts at todate minus one year plus one
                // day and ends on the day after todate, so rows ending on todate are included.
                // Otherwise the start comes from GetPeriodStartDate and must be text that
                // Convert.ToDateTime can parse.
                if (isOPrRs)
                {
                    // The "u" format gives "yyyy-MM-dd HH:mm:ssZ", and splitting on the space
                    // keeps only the date part.
                    _startdate = string.Format("{0:u}", todate.AddYears(-1).AddDays(1)).Split(' ')[0];
                    _todate = string.Format("{0:u}", todate.AddDays(1)).Split(' ')[0];
                }
                else
                {
                    _startdate = _fd.GetPeriodStartDate(todate, _formName);
                    _todate = string.Format("{0:u}", todate.AddDays(1)).Split(' ')[0];
                }
                DateTime _fromDate = Convert.ToDateTime(_startdate);
                DateTime _toDate = Convert.ToDateTime(_todate);

                // The dates are passed as "dd-MMM-yy" strings, not DateTime values, so the
                // database converts them. The month abbreviation follows the current culture.
                _startdate = string.Format("{0:dd-MMM-yy}", _fromDate);
                _todate = string.Format("{0:dd-MMM-yy}", _toDate);

                // One query text serves both providers; only the parameter prefix differs.
                string _prm = _dbType == "Oracle" ? ":" : "@";
                // A row is selected when its fromdate falls in [start, end) and its todate is
                // before end, or when it has no fromdate and its todate falls in [start, end).
                string _dataqry = "select " + _strHdrs.ToString().TrimEnd(',') + " from " + _tranTable
                    + " where  vendorcode=" + _prm + "vendor and ((fromdate >= " + _prm + "startdate and todate < " + _prm + "todate) " +
                    "or  (fromdate is null and todate <" + _prm + "todate and todate >=" + _prm + "startdate ))";



                _resDs = new DataSet();

                if (_dbType == "Oracle")
                {
                    #region Oracle Db Block

                    using (OracleDataAdapter _oda = new OracleDataAdapter(_dataqry, _dbConnectionString))
                    {
                        _oda.SelectCommand.Parameters.Add("vendor", vendor.Name ?? string.Empty);
                        _oda.SelectCommand.Parameters.Add("startdate", _startdate);
                        _oda.SelectCommand.Parameters.Add("todate", _todate);
                        _oda.Fill(_resDs);
                    }
                    #endregion

                }//end Oracle Db block
                else
                {
                    #region Sql Db block

                    using (SqlDataAdapter _da = new SqlDataAdapter(_dataqry, _dbConnectionString))
                    {
                        _da.SelectCommand.Parameters.AddWithValue("@vendor", vendor.Name ?? string.Empty);
                        _da.SelectCommand.Parameters.AddWithValue("@startdate", _startdate);
                        _da.SelectCommand.Parameters.AddWithValue("@todate", _todate);
                        _da.Fill(_resDs);
                    }
                    #endregion

                }

                // Removes every column with no non-null value. If the vendor has no rows in the
                // window, every column is removed and the count check below returns false.
                foreach (DataRow _dr in _hdds.Tables[0].Rows)
                {
                    _resDs.Tables[0].DefaultView.RowFilter = _dr["columnid"] + " is not null";
                    if (_resDs.Tables[0].DefaultView.Count == 0)
                        _resDs.Tables[0].Columns.Remove(_dr["columnid"].ToString());
                }
                // Clears the filter left by the last column so the view no longer carries it.
                _resDs.Tables[0].DefaultView.RowFilter = "";
                Hashtable _hstColMaps = new Hashtable();
                foreach (DataColumn _dc in _resDs.Tables[0].Columns)
                {

                    // Each remaining column is mapped to its label from the first matching setup
                    // row; that label becomes the DataValue header.
                    _hdds.Tables[0].DefaultView.RowFilter = "columnid='" + _dc.ColumnName + "'";
                    _hstColMaps.Add(_dc.ColumnName, _hdds.Tables[0].DefaultView[0]["label"].ToString());
                }
                // This failure path leaves dbErr empty, so callers can tell "no data in the
                // window" from a query or validation error.
                if (_resDs.Tables[0].Columns.Count == 0)
                {
                    return false;
                }
                bool _result = false;
                // SetHeaderType must run first because SetDataValueFromDataSet indexes HdrArr by
                // column position. The double multiplier is converted to decimal for the scaling.
                _result = SetHeaderType();
                if (_result) _result = SetDataValueFromDataSet(vendor.Name, Convert.ToDecimal(vendor.Multiplier), _hstColMaps);
                return _result;
            }//end try
            catch (Exception _ex)
            {
                // Any exception, including an unparsable start date or a failed fill, ends here
                // with its message in dbErr.
                dbErr = _ex.Message;
                return false;
            }//end catch
        }//CreateDataForVendor

    }//class StagDbBAL

    /// <summary>
    /// Plain holder for a vendor: the vendor code in Name, a source tag in DataSource, set to "DB"
    /// by GetDbProviders, and the Multiplier that CreateDataForVendor applies to scaled primary
    /// values.
    /// </summary>
    public class ProviderBO
    {
        string name;
        string dataSource;
        double multiplier;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }

        public double Multiplier
        {
            get { return multiplier; }
            set { multiplier = value; }
        }

    }//class ProviderBO
}//namespace BridgeTool.BAL
