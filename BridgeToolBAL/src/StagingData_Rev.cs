/*
 * Builds the per-vendor intermediate XML for one form, reading from a database alias that is
 * either Oracle or SQL Server. The constructor resolves the alias to a connection string and
 * provider type, looks up the form's return id and transaction table, and loads the vendor codes
 * scheduled for that return. CreateIntermediateXml then handles each vendor in turn. It loads
 * three maps: column-to-dimension, line item, and dimension domain. It reads the vendor's
 * transaction rows for the reporting period, translates them into mapped tags, and asks the user
 * whether to go on when anything is unmapped. It then drops combinations missing from the form's
 * validation XML and writes the result through Intermediate. All methods depend on the fields set
 * by the constructor, and errorStr carries the last failure message back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Data;
using BridgeTool.BO;
namespace BridgeTool.BAL
{
    class StagingData_Rev
    {
        private string _formName;
        /// <summary>
        /// Stays 0, and _tranTable stays null, when tbl_returns has no row for the form name; later
        /// queries then filter on returnid 0.
        /// </summary>
        private int _formId;
        private string _dbConnectionString;
        /// <summary>
        /// Every method branches on this value; only the exact text "Oracle" selects the Oracle
        /// classes, and any other value uses SQL Server.
        /// </summary>
        private string _dbType;
        private string _tranTable;
        private string _dbAlias;
        private string _vendor;
        /// <summary>
        /// Filled once by the constructor and walked by CreateIntermediateXml; it is null when
        /// GetVendorListForForm hits its outer catch.
        /// </summary>
        private List<string> vendor;

        /// <summary>
        /// Set by the methods that fail and never cleared by this class, so after a later success
        /// it can still hold an older message.
        /// </summary>
        public string errorStr = "";

        /// <summary>
        /// Runs three dependent steps in order: resolve the alias, read the form id and table name,
        /// then load vendors for that id. Vendor loading must come last because it needs _formId.
        /// </summary>
        public StagingData_Rev(string formName, string aliasName)
        {
            _formName = formName;
            _dbAlias = aliasName;
            DBConnection dbConn = new DBConnection();
            _dbConnectionString = dbConn.GetDbConnectionString(aliasName);
            _dbType = dbConn.GetDbType(aliasName);

            if (_dbType == "Oracle")
            {
                using (OracleConnection cn = new OracleConnection(_dbConnectionString))
                {
                    using (OracleCommand cmd = new OracleCommand())
                    {
                        try
                        {
                            cmd.Connection = cn;
                            // The Oracle provider marks bind variables with a colon, and the
                            // parameter is added under the bare name.
                            cmd.CommandText = "select a.returnid, a.tablename from tbl_returns a where a.returnname=:returnname";
                            cmd.Parameters.AddWithValue("returnname", (object)_formName ?? DBNull.Value);
                            cn.Open();

                            OracleDataReader read = cmd.ExecuteReader();

                            //Set the form ID and table name
                            while (read.Read())
                            {
                                // When several rows share the return name, each read overwrites
                                // the previous one, so the last row returned wins.
                                _formId = read.GetInt32(0);
                                _tranTable = read.GetString(1);
                            }

                            read.Close();
                            cn.Close();
                        }
                        catch (Exception ex)
                        {
                            // Oracle failures are swallowed here, so the object is still built
                            // with _formId 0 and a null table name. The SQL Server branch below
                            // has no catch, so its exceptions reach the caller.
                            if (cn != null) cn.Close();
                        }
                    }
                }
            }
            else
            {
                using (SqlConnection cn = new SqlConnection(_dbConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cn;
                        cmd.CommandText = "select a.returnid, a.tablename from tbl_returns a where a.returnname=@returnname";
                        cmd.Parameters.AddWithValue("@returnname", (object)_formName ?? DBNull.Value);
                        cn.Open();
                        SqlDataReader read = cmd.ExecuteReader();
                        while (read.Read())
                        {
                            _formId = read.GetInt32(0);
                            _tranTable = read.GetString(1);
                        }

                        read.Close();
                        cn.Close();

                    }
                }
            }
            // Runs for both providers, after the form id lookup has finished or failed.
            vendor = GetVendorListForForm(_formId);
        }
        /// <summary>
        /// Returns the transaction-table columns that carry dimension members for this form. On
        /// failure it returns null and records the message in errorStr and the error log.
        /// </summary>
        public DataSet GetDimensionsElement()
        {
            DataSet DimMapXml = new DataSet();
            try
            {
                // Each row pairs a transaction-table column name (columnid) with the dimension tag
                // (label). CreateIntermediateXml reads them by position: index 0 is the column and
                // index 1 is the dimension.
                string query = "select columnid, tagname AS label from tbl_column_xbrl where  returnid = " + _formId;

                if (_dbType == "Oracle")
                {
                    using (OracleDataAdapter adap = new OracleDataAdapter(query, _dbConnectionString))
                    {
                        adap.Fill(DimMapXml);
                    }
                }
                else
                {
                    using (SqlDataAdapter adap = new SqlDataAdapter(query, _dbConnectionString))
                    {
                        adap.Fill(DimMapXml);
                    }
                }
                return DimMapXml;
            }
            catch (Exception ex)
            {
                // Same failure pattern as the two methods below: keep the message, log the
                // exception, return null instead of throwing.
                errorStr = ex.Message;
                ErrorLog e = new ErrorLog();
                e.Save(ex);
                return null;
            }
        }
        /// <summary>
        /// Delegates to Field for the line-item map of this form and vendor. CreateIntermediateXml
        /// reads its second table (index 1) through the XMLTag and TagName columns.
        /// </summary>
        public DataSet GetPrimaryElement(string vendor)
        {
            DataSet LineItemMapXml = new DataSet();
            try
            {
                Field f = new Field(_formName);
                LineItemMapXml = f.getFieldMapped(_dbAlias, vendor);
                return LineItemMapXml;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                ErrorLog e = new ErrorLog();
                e.Save(ex);
                return null;
            }
        }
        /// <summary>
        /// Delegates to DomMapBAL for the domain map of this form and vendor. It must contain a
        /// table named Element with the columns copied below, and a second table filtered on
        /// Dimension and XMLValue.
        /// </summary>
        public DataSet GetDimensiondomainElement(string vendor)
        {
            DataSet DimensionDomainMapXml = new DataSet();
            try
            {
                DomMapBAL bl = new DomMapBAL();
                DimensionDomainMapXml = bl.GetBaseDomainsForProvider(_formName, _dbAlias, vendor);
                return DimensionDomainMapXml;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                ErrorLog e = new ErrorLog();
                e.Save(ex);
                return null;
            }
        }
        /// <summary>
        /// Returns false at the first vendor that fails, and vendors after it are not processed.
        /// isOPrRs picks a one-year period ending on todate instead of the form's own period start.
        /// The multiplier parameter is not read in this method.
        /// </summary>
        public bool CreateIntermediateXml(DateTime todate, bool isOPrRs, decimal multiplier)
        {
            foreach (string vendor in this.vendor)
            {
                try
                {
                    #region Create Dataset to get the Dimension Element,Primary element and Field Element

                    // Reset for each transaction row; a row is kept only while both flags stay
                    // true.
                    bool IsValid = true, IsElementValid = true;

                    // to get the dimensionelement
                    DataSet DimMapXml = GetDimensionsElement();
                    //to get the primaryelement
                    DataSet LineItemMapXml = GetPrimaryElement(vendor);
                    //to get the dimensionmember
                    DataSet DimensionDomainMapXml = GetDimensiondomainElement(vendor);

                    //Expand Dimension Domain Map Xml, and copy the levels that are "Tagname1:::Tagname2 etc"
                    for (int i = 0; i < DimensionDomainMapXml.Tables["Element"].Rows.Count; i++)
                    {
                        DataRow dr = DimensionDomainMapXml.Tables["Element"].Rows[i];
                        // A source value may list several alternatives joined by ":::"; each
                        // alternative becomes its own row with the same tag, dimension and flags.
                        if (dr["XMLValue"].ToString().Contains(":::"))
                        {
                            string[] domains = Regex.Split(dr["XMLValue"].ToString(), ":::");
                            for (int iCount = 0; iCount < domains.Length; iCount++)
                            {
                                if (iCount == 0)
                                {
                                    //Do not make a copy
                                    dr["XMLValue"] = domains[iCount];
                                }
                                else
                                {
                                    //Copy the xml value and insert rows
                                    DataRow nr = DimensionDomainMapXml.Tables["Element"].NewRow();
                                    nr["TagName"] = dr["TagName"];
                                    nr["XBRLValue"] = dr["XBRLValue"];
                                    nr["XMLValue"] = domains[iCount];
                                    nr["isDefault"] = dr["isDefault"];
                                    nr["Domain_Id"] = dr["Domain_Id"];
                                    nr["Dimension"] = dr["Dimension"];
                                    nr["IsDisabled"] = dr["IsDisabled"];
                                    // Inserting at i pushes the original row to i+1, and the i++
                                    // steps back onto it, so every copy lands before it. For
                                    // example, A:::B:::C becomes rows B, C, then A, and the outer
                                    // loop then moves past A without splitting again.
                                    DimensionDomainMapXml.Tables["Element"].Rows.InsertAt(nr, i);
                                    i++;
                                }
                            }
                        }
                    }
                    // Commits the edits and inserts so the table holds them as plain unchanged
                    // rows.
                    DimensionDomainMapXml.AcceptChanges();

                    int colCount = DimMapXml.Tables[0].Rows.Count - 1;
                    FormDetails f = new FormDetails();


                    #region Get Start Date and End Date

                    string start = string.Empty;
                    string end = string.Empty;

                    //Get the start and end dates of the period
                    if (isOPrRs)
                    {
                        // Covers one year ending on todate. Start is todate minus one year plus
                        // one day. "{0:u}" renders date and time separated by a space, so Split('
                        // ')[0] keeps only the yyyy-MM-dd part.
                        start = string.Format("{0:u}", todate.AddYears(-1).AddDays(1)).Split(' ')[0];
                        // End is the day after todate because the query uses a strict "todate <"
                        // test, which keeps todate itself inside the period.
                        end = string.Format("{0:u}", todate.AddDays(1)).Split(' ')[0];
                    }
                    else
                    {
                        // Otherwise the start comes from FormDetails for this form; the end is
                        // built as in the one-year case.
                        start = f.GetPeriodStartDate(todate, _formName);
                        end = string.Format("{0:u}", todate.AddDays(1)).Split(' ')[0];
                    }
                    //Converting dates to the Oracle date format
                    DateTime endTime = Convert.ToDateTime(start);
                    // endTime holds the parsed start value and startTime the parsed end value; the
                    // lines below write them back to start and end respectively.
                    DateTime startTime = Convert.ToDateTime(end);

                    if (_dbType == "Oracle")
                    {
                        // The Oracle text is a two-digit day, an abbreviated month name from the
                        // current culture, and a two-digit year. SQL Server keeps the yyyy-MM-dd
                        // text.
                        start = string.Format("{0:dd-MMM-yy}", endTime);
                        end = string.Format("{0:dd-MMM-yy}", startTime);
                    }
                    // Prefix for the bind variables in the query text: a colon for Oracle, an at
                    // sign for SQL Server.
                    string p = _dbType == "Oracle" ? ":" : "@";
                    // Selects the vendor's rows that lie inside the period. A row qualifies if its
                    // fromdate and todate both fall inside, or if it has no fromdate and its
                    // todate alone falls in [start, end).
                    string query = "select * from " + _tranTable +
                                                   " where  vendorcode=" + p + "vendorcode and ((fromdate >= " + p + "startdate" +
                                                   " and todate < " + p + "enddate) or  (fromdate is null and todate <" + p + "enddate and todate >=" + p + "startdate ))";
                    #endregion


                    #region Create Staging Rows for the Provider BD 

                    // Raw rows read from the table; the next list holds them after translation to
                    // mapped tags.
                    List<StagingDataRow> StagingDataRows = new List<StagingDataRow>();
                    List<StagingDataRow> finStagingDataRows = new List<StagingDataRow>();
                    // Unmapped line items and domains are gathered without duplicates for the
                    // confirmation dialog.
                    List<string> PrimaryNotMapped = new List<string>();
                    List<string> ElementNotMapped = new List<string>();


                    // The rows are read alike from an Oracle or a SQL Server alias.
                    {
                        //Create Staging Objects;
                        using (IDbConnection cn = _dbType == "Oracle" ? (IDbConnection)new OracleConnection(_dbConnectionString) : new SqlConnection(_dbConnectionString))
                        {
                            // The same read path serves both providers through the IDb interfaces;
                            // only the connection class differs.
                            using (IDbCommand cmd = cn.CreateCommand())
                            {
                                try
                                {
                                    cmd.Connection = cn;
                                    cmd.CommandText = query;
                                    // Binds vendorcode, startdate and enddate in that order. All
                                    // three are passed as strings, the dates included.
                                    foreach (string[] par in new[] { new[] { "vendorcode", vendor }, new[] { "startdate", start }, new[] { "enddate", end } })
                                    {
                                        IDbDataParameter prm = cmd.CreateParameter();
                                        // Oracle parameters are added without the prefix, while
                                        // SQL Server parameters carry the "@".
                                        prm.ParameterName = _dbType == "Oracle" ? par[0] : p + par[0];
                                        prm.Value = (object)par[1] ?? DBNull.Value;
                                        cmd.Parameters.Add(prm);
                                    }
                                    cn.Open();

                                    IDataReader read = cmd.ExecuteReader();

                                    while (read.Read())
                                    {
                                        // Nothing in this read loop sets either flag to false, so
                                        // every row read is added to StagingDataRows.
                                        IsValid = true;
                                        IsElementValid = true;
                                        StagingDataRow dr = new StagingDataRow();

                                        // The direct casts expect Scale as decimal and Unit,
                                        // lineitem and Value as non-null strings. A DBNull or
                                        // another type throws here and ends the method in the
                                        // catch below.
                                        dr.Scale = (decimal)read["Scale"];
                                        dr.Unit = (string)read["Unit"];
                                        // Dates become yyyyMMdd text; a null fromdate formats as
                                        // an empty string.
                                        dr.FromDate = string.Format("{0:yyyyMMdd}", read["fromdate"]);
                                        dr.ToDate = string.Format("{0:yyyyMMdd}", read["todate"]);
                                        dr.PrimaryElement = (string)read["lineitem"];
                                        dr.ActVal = (string)read["Value"];

                                        List<DimensionDomain> l = new List<DimensionDomain>();

                                        // For each column listed in the dimension map, reads the
                                        // row's value from the column of that name. row[0] names
                                        // the column and row[1] gives the dimension.
                                        foreach (DataRow row in DimMapXml.Tables[0].Rows)
                                        {
                                            DimensionDomain dom = new DimensionDomain();
                                            dom.Dimension = row[1].ToString();
                                            // Every mapped column must exist in the transaction
                                            // table, or the indexer throws.
                                            if (read[row[0].ToString()] != DBNull.Value)
                                            {
                                                dom.Domain = (string)read[row[0].ToString()];
                                                dom.Value = (string)read[row[0].ToString()];
                                            }
                                            else
                                            {
                                                // An empty domain marks "no member for this
                                                // dimension"; the translation pass below skips it.
                                                dom.Domain = "";
                                                dom.Value = "";
                                            }
                                            l.Add(dom);
                                        }
                                        dr.Dimdom = l;
                                        if (IsElementValid && IsValid)
                                        {
                                            StagingDataRows.Add(dr);
                                        }
                                    }
                                    read.Close();
                                    cn.Close();

                                }
                                catch (Exception ex)
                                {
                                    // This failure is neither logged nor copied into errorStr; the
                                    // method returns false for the whole run.
                                    Exception e = ex;
                                    if (cn != null) cn.Close();
                                    return false;
                                }
                            }
                        }

                        // Second pass: translates each raw row's line item and domains through the
                        // maps. Rows with anything unmapped are dropped from the final list.
                        foreach (StagingDataRow dr in StagingDataRows)
                        {

                            IsValid = true;
                            IsElementValid = true;

                            StagingDataRow fdr = new StagingDataRow();

                            fdr.Scale = dr.Scale;
                            fdr.Unit = dr.Unit;
                            fdr.FromDate = dr.FromDate;
                            fdr.ToDate = dr.ToDate;
                            fdr.ActVal = dr.ActVal;

                            // DataView filter strings quote values in single quotes, so embedded
                            // quotes are doubled; a value a'b becomes 'a''b'.
                            LineItemMapXml.Tables[1].DefaultView.RowFilter = "XMLTag='" + dr.PrimaryElement.Replace("'", "''") + "'";
                            if (LineItemMapXml.Tables[1].DefaultView.Count > 0)
                            {
                                DataRowView dw = LineItemMapXml.Tables[1].DefaultView[0];
                                // The first matching row supplies the mapped line-item tag when
                                // several match.
                                fdr.PrimaryElement = (string)dw["TagName"];
                            }
                            else
                            {
                                if (!PrimaryNotMapped.Contains(dr.PrimaryElement))
                                {
                                    PrimaryNotMapped.Add(dr.PrimaryElement);
                                }
                                // The row is dropped, but its line item is still listed so the
                                // user can see it in the dialog.
                                IsElementValid = false;
                            }

                            List<DimensionDomain> l = new List<DimensionDomain>();

                            foreach (DimensionDomain d in dr.Dimdom)
                            {
                                // Empty domains are left out, so a row whose dimension columns
                                // were all null ends with an empty Dimdom.
                                // CheckForValidCombinations treats that as a balance data point.
                                if (d.Domain != "")
                                {
                                    DimensionDomainMapXml.Tables[1].DefaultView.RowFilter = "Dimension='" + d.Dimension.Replace("'", "''") + "' and " + "XMLValue='" + d.Domain.Replace("'", "''") + "'";
                                    if (DimensionDomainMapXml.Tables[1].DefaultView.Count > 0)
                                    {
                                        //Secnario case in Cash flow where we have a Dimension as AccounbtOvrideAxis 
                                        //and it multiple domains as Credit and Debit that map ot a same domain in XBRL

                                        DataRowView dw = DimensionDomainMapXml.Tables[1].DefaultView[0];
                                        DimensionDomain nd = new DimensionDomain();
                                        nd.Dimension = d.Dimension;
                                        // Domain becomes the mapped tag while Value keeps the
                                        // source value. Several source values can therefore share
                                        // one tag and stay distinguishable.
                                        nd.Domain = (string)dw["TagName"];
                                        nd.Value = d.Domain;
                                        l.Add(nd);
                                    }
                                    else
                                    {
                                        if (!ElementNotMapped.Contains(d.Domain))
                                        {
                                            ElementNotMapped.Add(d.Domain);
                                        }
                                        // One unmapped non-empty domain is enough to drop the
                                        // whole row.
                                        IsValid = false;
                                    }
                                }
                            }
                            fdr.Dimdom = l;
                            if (IsElementValid && IsValid)
                            {
                                finStagingDataRows.Add(fdr);
                            }

                        }

                        // The dialog opens for every vendor, even when both lists are empty. Only
                        // a Result of "No" stops the run.
                        ErrorMessageBox msg = new ErrorMessageBox();

                        msg.txtMessage.Text = "";
                        msg.txtMessage.Text += "\nDo you want to continue:-\n";
                        msg.txtMessage.Text += "\n\n";
                        msg.txtMessage.Text += "\nPrimary Element Not Mapped:-\n";
                        msg.txtMessage.Text += string.Join("\n", PrimaryNotMapped.ToArray());
                        msg.txtMessage.Text += "\n\n";
                        msg.txtMessage.Text += "\nDomain Not Added:-\n";
                        msg.txtMessage.Text += "\n\n";
                        msg.txtMessage.Text += string.Join("\n", ElementNotMapped.ToArray());
                        msg.ShowDialog();
                        if (msg.Result == "No")
                        {
                            errorStr = "All elements are not mappped for provider DB in alias " + _dbAlias;
                            return false;
                        }

                        // added for checking valid stage rows
                        List<StagingDataRow> validStageRows = GetValidStageRows(_formName);
                        // Removes unmatched rows from finStagingDataRows in place, through ref,
                        // and returns one message per removed row.
                        List<string> invalidStageRows = CheckForValidCombinations(ref finStagingDataRows, validStageRows);

                        # region to check the valid das
                        // Any unmatched combination returns false for the whole run. Nothing is
                        // written for this vendor, and the messages are not copied into errorStr.
                        if (invalidStageRows != null && invalidStageRows.Count > 0)
                        {
                            return false;
                        }
                        #endregion

                        #region Write Intermediate Xml

                        // The output location comes from FolderPath for the "Intermediate" key and
                        // this form name.
                        Intermediate interm = new Intermediate(new FolderPath().getPath("Intermediate", _formName));
                        if (!interm.WriteIntermediateXML(finStagingDataRows))
                        {
                            errorStr = "Error in setting intermediate.xml for provider DB in alias " + _dbAlias;
                            return false;
                        }

                        #endregion
                    }
                    // Moves on to the next vendor; nothing after this point in the loop body runs.
                    continue;

                    #endregion

                   #endregion
                } 
            
                catch (Exception ex)
                {
                     // Any other exception for a vendor, such as a null map DataSet or a missing
                     // table, is logged and ends the run with false.
                     Exception e = ex;
                    errorStr = e.Message;
                    ErrorLog err = new ErrorLog();
                    err.Save(e);
                    return false;                  
                }
            }

            // Reached when every vendor was written, or at once when the vendor list is empty.
            return true;
        }

        #region for Checking the Valid STageRows
        /// <summary>
        /// Keeps a staged row only if some valid row has the same line item, and their dimensions
        /// are either both absent or the same in number with every valid dimension-domain pair
        /// present in the staged row.
        /// </summary>
        private List<string> CheckForValidCombinations(ref List<StagingDataRow> StageData, List<StagingDataRow> validStageRows)
        {
            List<string> InvalidStageRowsInXbrlData = new List<string>();

            // After RemoveAt the next row shifts into slot i, and the i-- makes the loop test that
            // row rather than skip it.
            for (int i = 0; i < StageData.Count; i++)
            {
                StagingDataRow tempStageRow = StageData[i];
                bool isRowValid = false;

                foreach (StagingDataRow row in validStageRows)
                {
                    if (row.PrimaryElement == tempStageRow.PrimaryElement)
                    {
                        bool areDomainsValid = false;

                        // Both sides without dimensions counts as a match on the line item alone.
                        if ((row.Dimdom == null || row.Dimdom.Count == 0) && (tempStageRow.Dimdom == null || tempStageRow.Dimdom.Count == 0))
                        {
                            // meaning a balance data point, so no need to check for other dimensions
                            areDomainsValid = true;
                        }
                        else if (row.Dimdom.Count == tempStageRow.Dimdom.Count)
                        {
                            // checking dimensions and domains
                            areDomainsValid = true;

                            // Order does not matter. Valid {(Axis,X),(Axis2,Y)} matches staged
                            // {(Axis2,Y),(Axis,X)}, but staged {(Axis,X),(Axis2,Z)} fails on the
                            // second pair.
                            foreach (DimensionDomain dm in row.Dimdom)
                            {
                                bool isDmValid = false;
                                foreach (DimensionDomain temp in tempStageRow.Dimdom)
                                {
                                    // For staged rows, Domain is the mapped tag set in
                                    // CreateIntermediateXml, so the validation file must use
                                    // mapped tags too.
                                    if (temp.Dimension == dm.Dimension && temp.Domain == dm.Domain)
                                    {
                                        isDmValid = true;
                                        break;
                                    }
                                }

                                if (!isDmValid)
                                {
                                    areDomainsValid = false;
                                    break;
                                }
                            }
                        }

                        // The first valid row that matches settles the staged row; later
                        // candidates are not checked.
                        if (areDomainsValid)
                        {
                            isRowValid = true;
                            break;
                        }
                    }
                }

                if (!isRowValid)
                {
                    // Builds a message such as "LineItem T with [dimension,domains]  [D , M] ..."
                    // naming every pair of the rejected row.
                    string log = "LineItem " + tempStageRow.PrimaryElement + " with [dimension,domains] ";

                    foreach (DimensionDomain dm in tempStageRow.Dimdom)
                    {
                        log = log + " [" + dm.Dimension + " , " + dm.Domain + "] ";
                    }

                    log += " do not make valid data-point in the taxonomy";
                    InvalidStageRowsInXbrlData.Add(log);
                    StageData.RemoveAt(i);
                    i--;
                }
            }

            return InvalidStageRowsInXbrlData;
        }
        /// <summary>
        /// Reads the allowed line-item and dimension-domain combinations from the form's validation
        /// XML. Each Row element becomes one StagingDataRow. The formname parameter is not used;
        /// _formName decides the file.
        /// </summary>
        public List<StagingDataRow> GetValidStageRows(string formname)
        {
            List<StagingDataRow> validStageRows = new List<StagingDataRow>();
            // The file key is "validation_" plus the lower-cased form name; a missing file or a
            // bad document throws to the caller.
            XDocument document = XDocument.Load(new FolderPath().getPath("validation_" + _formName.ToLower(), _formName));

            foreach (XElement element in document.Root.Elements("Row"))
            {
                StagingDataRow ds = new StagingDataRow();

                foreach (XElement Row in element.Elements())
                {
                    if (Row.Name.LocalName == "Dimension")
                    {
                        DimensionDomain dim = new DimensionDomain();
                        dim.Dimension = Row.Attribute("Name").Value;
                        dim.Domain = Row.Attribute("Domain").Value;
                        // Adds straight to ds.Dimdom, so a newly built StagingDataRow must already
                        // hold a list there.
                        ds.Dimdom.Add(dim);
                    }
                    if (Row.Name.LocalName == "LineItem")
                    {
                        // When a Row has more than one LineItem child, the last Tag read is kept.
                        ds.PrimaryElement = Row.Attribute("Tag").Value;
                    }
                }
                validStageRows.Add(ds);
            }
            return validStageRows;
        }
        #endregion

        #region to get the vendor list of the corresponding formid from the tbl_xtractscheduleapp

        /// <summary>
        /// Returns the vendor codes scheduled for the return id in tbl_xtractscheduleapp, one entry
        /// per row, duplicates included.
        /// </summary>
        public List<string> GetVendorListForForm(int Formid)
        {
            List<string> vendorlit = new List<string>();
            try
            {
                if (_dbType == "Oracle")
                {
                    using (OracleConnection cn = new OracleConnection(_dbConnectionString))
                    {
                        using (OracleCommand cmd = new OracleCommand("select vendorcode from tbl_xtractscheduleapp where returnid=" + Formid, cn))
                        {
                            try
                            {
                                cn.Open();
                                OracleDataReader read = cmd.ExecuteReader();
                                while (read.Read())
                                {
                                    // ToString turns a numeric or null code into text; a DBNull
                                    // becomes an empty string.
                                    vendorlit.Add(read[0].ToString());
                                }
                                read.Close();
                                cn.Close();
                            }
                            catch (Exception ex)
                            {
                                // Read failures are swallowed here, so the caller gets whatever
                                // codes were read before the error, possibly none.
                                Exception e = ex;
                                if (cn != null) cn.Close();
                            }
                        }
                    }
                }
                else
                {

                    using (SqlConnection cn = new SqlConnection(_dbConnectionString))
                    {
                        using (SqlCommand cmd = new SqlCommand("select vendorcode from tbl_xtractscheduleapp where returnid=" + Formid, cn))
                        {
                            try
                            {
                                cn.Open();
                                SqlDataReader read = cmd.ExecuteReader();
                                while (read.Read())
                                {
                                    vendorlit.Add(read[0].ToString());
                                }
                                read.Close();
                                cn.Close();
                            }
                            catch (Exception ex)
                            {
                                Exception e = ex;
                                if (cn != null) cn.Close();
                            }
                        }
                    }
                }

                return vendorlit;
            }

            catch (Exception ex)
            {
                // Reached only by failures outside the inner try; the caller then gets null
                // instead of a list.
                Exception e = ex;
                errorStr = e.Message;
                ErrorLog err = new ErrorLog();
                err.Save(e);
                return null;

            }
        }
        #endregion


    }
}
