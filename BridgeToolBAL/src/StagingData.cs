/*
 * Builds staging rows for one return, vendor by vendor, and passes them to Intermediate to write
 * the intermediate XML. The constructor picks Oracle or SQL Server from the alias's database type
 * and reads the return's id, its transaction table and its vendor codes. CreateIntermediateXml
 * then loads the dimension columns, the primary-element mapping and the domain mapping for each
 * vendor. It reads that vendor's transaction rows inside a date window and turns each row into a
 * primary element with dimension/domain pairs. Unmapped values, and combinations missing from the
 * form's validation XML, are shown to the user, who may cancel, and are dropped before writing;
 * GetDateRange can supply replacement date windows for one line item from an Excel sheet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Xml.Linq;
using System.Collections;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Data.OleDb;
using System.Windows.Forms;

using BridgeTool.BO;
using BridgeTool.BAL;
using ICSharpCode.SharpZipLib.Zip;


using Excel = Microsoft.Office.Interop.Excel;

namespace BridgeTool.BAL
{
    /// <summary>
    /// Each instance is bound to one form name and one database alias, fixed in the constructor.
    /// Every later query reuses the connection string, the database type, the form id and the table
    /// name cached in the fields below.
    /// </summary>
    public class StagingData
    {
        /// <summary>
        /// _formId and _tranTable come from tbl_returns in the constructor. _tranTable is put
        /// straight into the staging SELECT, so it must name the table that holds the id, lineitem,
        /// vendorcode, fromdate, todate, Scale, Unit and Value columns.
        /// </summary>
        string _formName,_dbConnectionString,_dbType, _tranTable,_dbAlias,_vendor;
        int _formId;

        /// <summary>
        /// Holds the message of the last failure or cancellation so the caller can read it after a
        /// method returns false or null; it is overwritten, never appended.
        /// </summary>
        public string errorStr = "";

        /// <summary>
        /// Vendor codes for the form, loaded once in the constructor; CreateIntermediateXml
        /// produces one staging pass per entry.
        /// </summary>
        List<string> vendor;
        /// <summary>
        /// Database errors in the lookups are thrown out of the constructor; the Oracle branch
        /// closes its connection first and the SQL Server branch relies on the using blocks. The
        /// vendor lookup at the end instead logs its errors and returns null.
        /// </summary>
        public StagingData(string formName, string aliasName)
        {
            _formName = formName;
            _dbAlias = aliasName;
            DBConnection DBObj = new DBConnection();
            _dbConnectionString = DBObj.GetDbConnectionString(aliasName);
            _dbType = DBObj.GetDbType(aliasName);
            // Any type other than the exact string "Oracle" falls through to SQL Server. The two
            // branches differ only in the provider classes and the parameter prefix (":" or "@").
            if (_dbType == "Oracle")
            {
                using (OracleConnection con = new OracleConnection(_dbConnectionString))
                {
                    using (OracleCommand cmd = new OracleCommand())
                    {
                        try
                        {
                            cmd.Connection = con;
                            cmd.CommandText = "select a.returnid, a.tablename from tbl_returns a where a.returnname=:returnname";
                            cmd.Parameters.Add("returnname", _formName);
                            con.Open();
                            OracleDataReader rdr = cmd.ExecuteReader();
                            // If several tbl_returns rows share the return name, the last row read
                            // wins. If none match, _formId stays 0 and _tranTable stays null.
                            while (rdr.Read())
                            {
                                _formId = rdr.GetInt32(0);
                                _tranTable = rdr.GetString(1);
                            }
                            rdr.Close();
                            con.Close();
                        }
                        catch (Exception exc)
                        {
                            if (con != null)
                                con.Close();
                            throw;
                        }
                    }
                }
            }
            else
            {
                using (SqlConnection con = new SqlConnection(_dbConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {

                        cmd.Connection = con;
                        // The return name is bound as a parameter rather than concatenated, so
                        // quotes in a form name cannot break the statement.
                        cmd.CommandText = "select a.returnid, a.tablename from tbl_returns a where a.returnname=@returnname";
                        cmd.Parameters.AddWithValue("@returnname", _formName);
                        con.Open();
                        SqlDataReader rdr = cmd.ExecuteReader();
                        while (rdr.Read())
                        {
                            _formId = rdr.GetInt32(0);
                            _tranTable = rdr.GetString(1);
                        }
                        rdr.Close();
                        con.Close();

                    }
                }
            }
            // Runs only after _formId and _dbType are set, because the vendor query filters on the
            // form id and picks its provider from the type.
            vendor = GetVendorListForForm(_formId);
            
          

        }
        /// <summary>
        /// Returns one row per dimension column of the form: columnid names a column in the
        /// transaction table, and label is the dimension tag that CreateIntermediateXml compares
        /// with the Dimension column of the domain mapping.
        /// </summary>
        public DataSet GetDimensionsElement()
        {
            DataSet ds = new DataSet();
            try
            {

                string sSQL;
                // The form id is an int taken from the database, so concatenating it yields a
                // plain numeric literal.
                sSQL = "select columnid, tagname AS label from tbl_column_xbrl where  returnid = " + _formId;
                if (_dbType == "Oracle")
                {
                    using (OracleDataAdapter da = new OracleDataAdapter(sSQL, _dbConnectionString))
                    {

                        // The adapter opens and closes its own connection from the connection
                        // string, so no explicit connection is managed here.
                        da.Fill(ds);
                    }
                }
                else
                {
                    using (SqlDataAdapter da = new SqlDataAdapter(sSQL, _dbConnectionString))
                    {
                        da.Fill(ds);
                    }
                }
                return ds;
            }
            catch (Exception Excep)
            {
                errorStr = Excep.Message;
                new ErrorLog().Save(Excep);
                // On failure the message goes to errorStr and ErrorLog, and the caller receives
                // null instead of an empty DataSet.
                return null;
            }

        }
        /// <summary>
        /// Wraps Field.getFieldMapped for this form and alias. CreateIntermediateXml reads the
        /// second table of the result through its TagName and XMLTag columns to turn source line
        /// items into taxonomy elements.
        /// </summary>
        public DataSet GetPrimaryElement(string vendor)
        {
            DataSet ds = new DataSet();
            try
            {
                Field fieldclass = new Field(_formName);
                ds = fieldclass.getFieldMapped(_dbAlias, vendor);
                return ds;
            }
            catch (Exception Excep)
            {
                errorStr = Excep.Message;
                new ErrorLog().Save(Excep);
                return null;
            }
        }
        /// <summary>
        /// Wraps DomMapBAL.GetBaseDomainsForProvider. CreateIntermediateXml expects a table named
        /// "Element" with TagName, XBRLValue, XMLValue, isDefault, Domain_Id, Dimension and
        /// IsDisabled columns, because it copies all of them when splitting multi-valued rows.
        /// </summary>
        public DataSet GetDimensiondomainElement(string vendor)
        {
            DataSet ds = new DataSet();
            try
            {
                DomMapBAL domobj = new DomMapBAL();
                ds = domobj.GetBaseDomainsForProvider(_formName, _dbAlias, vendor);
                return ds;
            }
            catch (Exception Excep)
            {
                errorStr = Excep.Message;
                new ErrorLog().Save(Excep);
                return null;
            }
        }

        /// <summary>
        /// Returns true only when every vendor's rows were staged and written. The first failure or
        /// user cancellation returns false at once and skips the remaining vendors, leaving
        /// errorStr set. todate is the reporting date. isOPrRs selects a fixed one-year window,
        /// multiplier is not read here, and a non-empty filepath names the workbook for
        /// GetDateRange.
        /// </summary>
        public bool CreateIntermediateXml(DateTime todate, bool isOPrRs,decimal multiplier,string filepath)
        {
            // The loop variable shadows the vendor field, so inside the loop "vendor" is the
            // single vendor code being processed.
            foreach (string vendor in this.vendor)
            {
                try
                {
                    bool bindflag = true, fdomflag = true;
                    // All three mappings are reloaded for every vendor, so the row splitting below
                    // starts from fresh data each time.
                    DataSet dimensionElements = GetDimensionsElement();
                    DataSet primaryElements = GetPrimaryElement(vendor);
                    DataSet dimensionDomains = GetDimensiondomainElement(vendor);

                    #region multiple dom values
                    // Splits an XMLValue holding several source values joined by ":::" into one
                    // row per value. The copies keep the same TagName and Dimension, so each
                    // source value maps to the same taxonomy domain.
                    for (int i = 0; i < dimensionDomains.Tables["Element"].Rows.Count; i++)
                    {
                        DataRow row = dimensionDomains.Tables["Element"].Rows[i];
                        if (row["XMLValue"].ToString().Contains(":::"))
                        {
                            // Regex.Split treats ":::" as a literal here because the colon has no
                            // special meaning in a pattern.
                            string[] Vals = Regex.Split(row["XMLValue"].ToString(), ":::");
                            for (int j = 0; j < Vals.Length; j++)
                            {
                                if (j == 0)
                                {
                                    // The original row keeps the first value and the copies carry
                                    // the rest.
                                    row["XMLValue"] = Vals[j];
                                }
                                else
                                {
                                    DataRow newRow = dimensionDomains.Tables["Element"].NewRow();
                                    newRow["TagName"] = row["TagName"];
                                    newRow["XBRLValue"] = row["XBRLValue"];
                                    newRow["XMLValue"] = Vals[j];
                                    newRow["isDefault"] = row["isDefault"];
                                    newRow["Domain_Id"] = row["Domain_Id"];
                                    newRow["Dimension"] = row["Dimension"];
                                    newRow["IsDisabled"] = row["IsDisabled"];
                                    // Inserting at i places the copy before the original and
                                    // pushes the original to i+1; the increment keeps i on the
                                    // original. For "A:::B:::C" at index 5: the original becomes
                                    // A, B is inserted at 5 (A moves to 6, i=6), then C at 6 (A
                                    // moves to 7, i=7). The loop's own increment then moves to 8,
                                    // the first unprocessed row, leaving B, C, A at 5 to 7.
                                    dimensionDomains.Tables["Element"].Rows.InsertAt(newRow, i);

                                    i++;
                                }
                            }

                        }
                    }
                    // The lookups below filter dimensionDomains.Tables[1] through DefaultView, so the split
                    // rows are committed here before any filter runs.
                    dimensionDomains.AcceptChanges();
                    #endregion 

                    int count = dimensionElements.Tables[0].Rows.Count - 1;
                    FormDetails c = new FormDetails();
                    string fromDate = string.Empty;
                    string toDate = string.Empty;
                    string toDateNotAct = string.Empty;
                    string xl = string.Empty;
                    string xlnt = string.Empty;


                    // Fixed window ending on the reporting date. A date of 31 March in year Y
                    // gives fromDate 1 April of Y-1, toDate 1 April of Y (an exclusive bound, as
                    // the query uses todate <), and toDateNotAct 1 April of Y-3, which is the
                    // wider lower bound for the one line item matched through "lineitem".
                    if (isOPrRs)
                    {
                        // The "u" format yields "yyyy-MM-dd HH:mm:ssZ"; splitting on the space
                        // keeps only the yyyy-MM-dd part.
                        fromDate = string.Format("{0:u}",todate.AddYears(-1).AddDays(1)).Split(' ')[0];
                        toDate = string.Format("{0:u}", todate.AddDays(1)).Split(' ')[0];
                        toDateNotAct = string.Format("{0:u}", todate.AddYears(-3).AddDays(1)).Split(' ')[0];
                 
                    }
                    else
                    {
                         // Otherwise the start of the period comes from FormDetails for this form.
                         // The end bound and the three-year bound are computed as in the branch
                         // above.
                         fromDate= c.GetPeriodStartDate(todate, _formName);
                        toDate = (string.Format("{0:u}", todate.AddDays(1))).Split(' ')[0];
                        toDateNotAct = (string.Format("{0:u}", todate.AddYears(-3).AddDays(1))).Split(' ')[0];
                    }
                
                    // The strings are parsed back into DateTime values so the Oracle branch can
                    // reformat them; SQL Server keeps the yyyy-MM-dd text.
                    DateTime fromDateValue = Convert.ToDateTime(fromDate), toDateNotActValue = Convert.ToDateTime(toDateNotAct), toDateValue = Convert.ToDateTime(toDate);
                    if (_dbType == "Oracle")
                    {
                        // Oracle receives the dates as text in day, abbreviated month, two-digit
                        // year form. The query compares them against date columns, so the
                        // conversion depends on the session's date settings.
                        fromDate = string.Format("{0:dd-MMM-yy}", fromDateValue); toDateNotAct = string.Format("{0:dd-MMM-yy}", toDateNotActValue); toDate =  string.Format("{0:dd-MMM-yy}", toDateValue);
                    }
                    // Finds the source line-item tag mapped to the GrossIncome element. That tag
                    // (xl) gets the wider date range in the query and the optional date windows
                    // from the workbook. Without a mapping, the literal "GrossIncome" is used as
                    // the source tag.
                    primaryElements.Tables[1].DefaultView.RowFilter = "TagName='GrossIncome'";
                    if(primaryElements.Tables[1].DefaultView.Count>0)
                    { 
                    DataRowView drv=primaryElements.Tables[1].DefaultView[0];
                     xl = (string)drv["XMLTag"];
                    }
                    else
                        xl = "GrossIncome";

                    string p = _dbType == "Oracle" ? ":" : "@";
                    // Rows qualify for the vendor in three ways: the whole period lies inside
                    // [fromDate, toDate); fromdate is null and todate lies inside that range; or
                    // the line item is xl and the row lies inside [toDateNotAct, toDate). The
                    // table name is concatenated, while all values are bound as parameters.
                    string sSQL = "select * from " + _tranTable + " where  vendorcode=" + p + "vendorcode and ((fromdate >= " + p + "fromdate and todate < " + p + "todate) or  (fromdate is null and todate <" + p + "todate and todate >=" + p + "fromdate ) or (lineitem=" + p + "lineitem and fromdate >= " + p + "todatenotact and todate <" + p + "todate ))";


                  

                    // Collects the fully mapped rows for this vendor. The two string lists gather
                    // the unmapped line items and domain values that are shown to the user.
                    List<StagingDataRow> _stagingDataList = new List<StagingDataRow>();
                    List<string> elementNotmapped = new List<string>(),domainsNotMadpped=new List<string>();
                    OperationDate dateList;
                    // An empty path means no workbook; the GrossIncome rows then keep their own
                    // dates. GetDateRange also returns null on any Excel error, which leads to the
                    // same fallback.
                    if (filepath != ""){
                        dateList = GetDateRange(filepath);
                    }
                        else
                    dateList = null;                

                    // One source row, from either database, into the staging list or the unmapped lists.
                    void ReadStagingRow(IDataRecord rdr)
                    {
                                        // The flags are shared with the enclosing method and reset
                                        // per row, so one unmapped row does not exclude the next.
                                        bindflag = true;
                                        fdomflag = true;
                                        StagingDataRow row = new StagingDataRow();
                                        row.rowid = Convert.ToDouble(rdr["id"]);
                                        xlnt = (string)rdr["lineitem"];
                                        // Single quotes are doubled because RowFilter takes an
                                        // expression in which string literals are quoted with '.
                                        // The filter stays set on the DefaultView and is replaced
                                        // on the next lookup.
                                        primaryElements.Tables[1].DefaultView.RowFilter = "XMLTag='" + xlnt.Replace("'", "''") + "'";

                                        if (primaryElements.Tables[1].DefaultView.Count > 0)
                                        {
                                            DataRowView drv = primaryElements.Tables[1].DefaultView[0];
                                            row.PrimaryElement = (string)drv["TagName"];
                                        }
                                        else
                                        {
                                            // Each message carries the row id, so the same line
                                            // item appears once per row that fails, not once
                                            // overall.
                                            if (!elementNotmapped.Contains(xlnt + " in row-id:" + row.rowid))
                                                elementNotmapped.Add((string)rdr["lineitem"]+" in row-id:"+row.rowid);
                                            bindflag = false;
                                        }
                                        List<DimensionDomain> ddList = new List<DimensionDomain>();
                                        // Each dimension column of the form is read from the
                                        // source row by name (column 0, columnid). A null value
                                        // means the row has no member for that dimension, and the
                                        // dimension is simply omitted.
                                        foreach (DataRow dimclassrow in dimensionElements.Tables[0].Rows)
                                        {
                                            if (rdr[dimclassrow[0].ToString()] != DBNull.Value)
                                            {

                                                // A value maps only when both the dimension label
                                                // and the raw source value match a domain row.
                                                // TagName of the first match becomes the taxonomy
                                                // domain, and the raw value is kept as Value.
                                                dimensionDomains.Tables[1].DefaultView.RowFilter = "Dimension='" + dimclassrow[1].ToString().Replace("'", "''") + "' and XMLValue='" + rdr[dimclassrow[0].ToString()].ToString().Replace("'", "''") + "'";
                                                if (dimensionDomains.Tables[1].DefaultView.Count > 0)
                                                {
                                                    DataRowView dv = dimensionDomains.Tables[1].DefaultView[0];
                                                    DimensionDomain dobj = new DimensionDomain();
                                                    dobj.Dimension = dimclassrow[1].ToString();
                                                    dobj.Domain = (string)dv["TagName"];
                                                    dobj.Value = (string)rdr[dimclassrow[0].ToString()];
                                                    ddList.Add(dobj);

                                                }
                                                else
                                                {
                                                    if (!domainsNotMadpped.Contains(rdr[dimclassrow[0].ToString()] + " in row-id:" + row.rowid))
                                                        domainsNotMadpped.Add(rdr[dimclassrow[0].ToString()] + " in row-id:" + row.rowid);
                                                    // One unmapped dimension value is enough to exclude
                                                    // the whole row, although its other dimensions are
                                                    // still checked and reported.
                                                    fdomflag = false;
                                            }
                                        } 
                                        }
                                        row.Dimdom = ddList;
                                        // Rows are staged only when both the primary element and
                                        // every present dimension value mapped. Scale, Unit and
                                        // Value are read only for staged rows, by direct cast, so
                                        // their column types must be decimal and string.
                                        if (bindflag && fdomflag)
                                        {
                                            row.Scale = (decimal)rdr["Scale"];
                                            row.Unit = (string)rdr["Unit"];
                                            // Only the GrossIncome line item can take its dates
                                            // from the workbook windows; every other line item
                                            // uses the row's own dates.
                                            if (xlnt == xl)
                                            {
                                                if (dateList != null)
                                                {

                                                    // fromDate and toDate from GetDateRange are walked
                                                    // in parallel by index, so the two lists must be the
                                                    // same length.
                                                    for (int i = 0; i < dateList.toDate.Count; i++)
                                                    {
                                                        DateTime toWeekDate = dateList.toDate[i];
                                                        DateTime fromWeekDate = dateList.fromDate[i];
                                                        DateTime rowToDate = (DateTime)rdr["todate"];

                                                        // A window matches when the row's todate is after
                                                        // the window start and on or before its end. If
                                                        // windows overlap the last match wins, and if none
                                                        // matches FromDate and ToDate are left as the new
                                                        // row has them.
                                                        if (rowToDate <= toWeekDate && rowToDate >fromWeekDate)
                                                        {
                                                            row.FromDate = string.Format("{0:yyyyMMdd}", fromWeekDate);
                                                            row.ToDate = string.Format("{0:yyyyMMdd}", toWeekDate);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    row.FromDate = string.Format("{0:yyyyMMdd}", rdr["fromdate"]);
                                                    row.ToDate = string.Format("{0:yyyyMMdd}", rdr["todate"]);
                                                }
                                            }//end if
                                            else
                                            {
                                                row.FromDate = string.Format("{0:yyyyMMdd}", rdr["fromdate"]);
                                                row.ToDate = string.Format("{0:yyyyMMdd}", rdr["todate"]);
                                                // A ToDate equal to FolderPath.repDate (compared in
                                                // yyyyMMdd form) is blanked for line items other
                                                // than GrossIncome.
                                                if (row.ToDate == FolderPath.repDate)
                                                    row.ToDate = "";
                                            }
                                            // The value is kept as text exactly as stored in the
                                            // source column.
                                            row.ActVal = (string)rdr["Value"];


                                            _stagingDataList.Add(row);
                                        }
                    }
                    // Both branches bind the same five values and feed every row to
                    // ReadStagingRow, so the mapping rules are identical for both databases.
                    if (_dbType == "Oracle")
                    {
                        using (OracleConnection con = new OracleConnection(_dbConnectionString))
                        {
                            using (OracleCommand cmd = new OracleCommand())
                            {
                                try
                                {
                                    cmd.Connection = con;
                                    cmd.CommandText = sSQL;
                                    cmd.Parameters.Add("vendorcode", vendor);
                                    // The dates are passed as strings, in the format chosen above
                                    // for each database, not as typed DateTime parameters.
                                    cmd.Parameters.Add("fromdate", fromDate);
                                    cmd.Parameters.Add("todate", toDate);
                                    cmd.Parameters.Add("lineitem", xl);
                                    cmd.Parameters.Add("todatenotact", toDateNotAct);
                                    con.Open();
                                    OracleDataReader rdr = cmd.ExecuteReader();
                                    while (rdr.Read())
                                        ReadStagingRow(rdr);
                                    rdr.Close();
                                    con.Close();
                                }
                                catch (Exception excep)
                                {
                                    // Any read error closes the connection and is then passed on to
                                    // the per-vendor catch, so no partial row set is checked or
                                    // written.
                                    if (con != null)
                                        con.Close();
                                    throw;
                                }
                            }
                        }
                    }
                    else
                    {
                        using (SqlConnection con = new SqlConnection(_dbConnectionString))
                        {
                            using (SqlCommand cmd = new SqlCommand())
                            {
                                cmd.Connection = con;
                                cmd.CommandText = sSQL;                                
                                // AddWithValue infers string parameters here, so the SQL Server
                                // date comparisons rely on implicit conversion of the yyyy-MM-dd
                                // text.
                                cmd.Parameters.AddWithValue("@vendorcode", vendor);
                                cmd.Parameters.AddWithValue("@fromdate", fromDate);
                                cmd.Parameters.AddWithValue("@todate", toDate);
                                cmd.Parameters.AddWithValue("@lineitem", xl);
                                cmd.Parameters.AddWithValue("@todatenotact", toDateNotAct);
                                con.Open();
                                SqlDataReader rdr = cmd.ExecuteReader();
                                

                                while (rdr.Read())
                                    ReadStagingRow(rdr);
                                rdr.Close();
                                con.Close();

                            }
                        }
                    }

                    // Result is preset to "Yes" so that, when everything mapped and no dialog
                    // appears, processing continues. After ShowDialog only a Result of "No"
                    // cancels.
                    ErrorMessageBox er = new ErrorMessageBox();
                    er.Result = "Yes";
                    if (elementNotmapped.Count>0 || domainsNotMadpped.Count>0)
                    {
                        er.txtMessage.Text = "";
                        // The message lists every unmapped value found for this vendor. Those rows
                        // were already left out of _stagingDataList.
                        er.txtMessage.Text += "Some values from database are not mapped to the elements in taxonomy." + Environment.NewLine + "The unmapped values will not be included in the xbrl loading."+Environment.NewLine;
                        if (elementNotmapped.Count > 0)
                        {
                            er.txtMessage.Text += Environment.NewLine + "Primary Element Not Mapped:" + Environment.NewLine;
                            er.txtMessage.Text += string.Join(Environment.NewLine, elementNotmapped.ToArray());
                        }
                        if (domainsNotMadpped.Count>0){
                            er.txtMessage.Text += Environment.NewLine + "Domain Not Added:" + Environment.NewLine;
                            er.txtMessage.Text += string.Join(Environment.NewLine, domainsNotMadpped.ToArray());
                        }
                        er.txtMessage.Text += Environment.NewLine + "Do you want to continue?";
                        er.ShowDialog();
                    }
                    if (er.Result == "No")
                    {
                        errorStr = "User cancelled loading process."+ _dbAlias;
                        // Cancelling stops the whole run, including vendors not yet processed;
                        // nothing is written for this vendor.
                        return false;
                    }
                    // The list is passed by ref and loses its invalid rows inside the call, so
                    // only the surviving rows reach the writer below.
                    List<string> invalidCombinations = CheckForValidCombinations(ref _stagingDataList);
                    if (invalidCombinations != null)
                    {
                        if (invalidCombinations.Count > 0)
                        {
                            // A fresh dialog is created here; its Result is not preset, so only an
                            // explicit "No" after ShowDialog cancels.
                            er = new ErrorMessageBox();

                            er.txtMessage.Text = "";
                            er.txtMessage.Text += "Following invalid combinations are found." + Environment.NewLine + "These values will not be included in the xbrl loading." + Environment.NewLine;
                            er.txtMessage.Text += string.Join(Environment.NewLine, invalidCombinations.ToArray());
                            er.txtMessage.Text += Environment.NewLine + "Do you want to continue?";
                            er.ShowDialog();
                            if (er.Result == "No")
                            {
                                errorStr = "User cancelled loading process." + _dbAlias;
                                return false;
                            }
                        }
                    }
                    // Each vendor's rows go to a new Intermediate built on the same "Intermediate"
                    // path for the form.
                    Intermediate im = new Intermediate(new FolderPath().getPath("Intermediate", _formName));
                    if (!im.WriteIntermediateXML(_stagingDataList))
                    {
                        // A false return from the writer gives a fixed message naming the alias,
                        // not the underlying cause.
                        errorStr = "Error in setting intermediate.xml for provider DB in alias "+ _dbAlias;
                        return false;
                    }
                    
                    
                }
                catch (Exception Excep)
                {
                    // Any exception for a vendor, including a null DataSet from the loaders above,
                    // is logged and stops the whole run with false.
                    errorStr = Excep.Message;
                    new ErrorLog().Save(Excep);
                    return false;
                }

            }
            // Also reached when the vendor list is empty, so no vendors means true with nothing
            // written.
            return true;
        }

    

        /// <summary>
        /// Checks each staged row against the allowed combinations in the form's validation XML. A
        /// row is valid when some allowed row has the same primary element and a matching set of
        /// dimension/domain pairs. Invalid rows are removed from StageData in place, and one
        /// readable message per removed row is returned, so an empty list means every row passed.
        /// </summary>
        private List<string> CheckForValidCombinations(ref List<StagingDataRow> StageData)
        {
            List<string> list = new List<string>();
            // Loaded on every call from the validation file for this form; see GetValidStageRows.
            List<StagingDataRow> ValidRows = GetValidStageRows(_formName);

            // Maps each TransactionDetailsDimension domain to its allowed rating types. Only the
            // RCA2 checks read it, but the file is loaded for every form.
            Hashtable counterPartyRatingIndHash = GetCounterPartyHashtable();


            List<string> cptypes = new List<string>();
            List<string> rtrdims = new List<string>();
            List<string> cara2 = new List<string>();
            List<string> carat2 = new List<string>();

            // The lists below are filled only for RCA2. For other forms they stay empty, so the
            // wildcard and rating-type rules further down can never succeed for them.
            bool isRca2 = _formName.ToUpper() == "RCA2";
            if (isRca2)
            {
                // Allowed members when an RCA2 validation row uses its dimension name as the
                // domain: cptypes for RiskWeightDimension, rtrdims for RatingTypeDimension, cara2
                // for TransactionDetailsDimension and carat2 for
                // CapitalAdequacyRatioBanksDimension.
                cptypes = new List<string> { "RiskWeight30Percent", "RiskWeight35Percent","RiskWeight625Percent","RiskWeight75Percent","RiskWeight90Percent","RiskWeight100Percent","RiskWeight115Percent","RiskWeight125Percent",
"RiskWeight150Percent","RiskWeight190Percent",
"RiskWeight200Percent","RiskWeight250Percent","RiskWeight290Percent","RiskWeight350Percent","RiskWeight370Percent","RiskWeight400Percent","RiskWeight20Percent","RiskWeight10Percent","RiskWeight0Percent","RiskWeight650Percent","RiskWeight60Percent","RiskWeight40Percent","RiskWeight50Percent"};

                rtrdims = new List<string> { "RatingTypeBandBelow", "RatingTypeAAAtoBBB", "UnratedPermittedType","RatingTypeBB","RatingTypeB","UnratedTypeAboveThreshold","UnratedTypeandRestructured",
                    "UnratedTypeAboveThresholdandRestructured","RatingTypePROnePlus","RatingTypePROne","RatingTypePRTwo","RatingTypePRThree","RatingTypePRFourFive","RatingTypeBBBtoBB","RatingTypeBelowBB","RatingTypeBelowBBB","RatingTypeBB","RatingTypeAtoBBB","RatingTypeBelowB","RatingTypeAAA","RatingTypeAA","RatingTypeBBandBelow","RatingTypeAAAtoAA","RatingTypeA","RatingTypeBBB","RatingTypeBBtoB","UnratedType"};

                cara2 = new List<string> { "NBFCNDSI", "DomesticScheduledBanks","NBFCExcludingAFC","DomesticPublicSectorEntities","OtherCounterparty","ForeignPublicSectorEntities",
                    "DomesticBanks","CounterpartyClient","CapitalMarket","CommercialRealEstate","VentureCapital","OtherPurpose","PurposeTransaction","AssetTypeTransaction",
                    "ForeignSovereign","RegulatoryRetail","DomesticNonScheduledBanks","PrimaryDealers","DomesticSovereign","MDBBISIMF","ForeignBanks","NonResidentCorporate","CorporateIncludingAFC"};
                carat2 = new List<string> { "NinePercentandAboveWithRiskWeightMorethanOneHundredPercent","ThreePercentandAboveLessthanSixPercent","NegativeRatio",
                    "NinePercentandAboveWithRiskWeightOneHundredPercent","SixPercentandAboveLessthanNinePercent","NinePercentandAbove","ZeroPercentandAboveLessthanThreePercent"};
            }

            string cptype = "",cptype2 = "";


                // The index is decremented after each removal so the next row, which slides into
                // slot i, is not skipped.
                for (int i = 0; i < StageData.Count; i++)
                {
                    StagingDataRow dr = StageData[i];

                    // isvalid stays false until an allowed row matches. isProceed false rejects
                    // the row without searching. rt_flg false means an RCA2 counterparty row has
                    // no rating or capital-adequacy domain.
                    bool isvalid = false;
                    bool rt_flg = true;
                    bool isProceed = true;
                    if (isRca2)
                    {
                        #region check for rca2
                             cptype = "";cptype2 = "";
                            // If a dimension appears more than once in the row, its last
                            // occurrence wins. A rating type and a capital-adequacy ratio share
                            // cptype2.
                            foreach (DimensionDomain dimdom in dr.Dimdom)
                            {
                                if (dimdom.Dimension == "TransactionDetailsDimension")
                                    cptype = dimdom.Domain;
                                if (dimdom.Dimension == "RatingTypeDimension" || dimdom.Dimension == "CapitalAdequacyRatioBanksDimension")
                                    cptype2 = dimdom.Domain;
                            }
                            // Counterparty rule: if the hashtable lists rating types for the
                            // counterparty, the row needs one of them; otherwise the row must have
                            // none. A counterparty with no hashtable entry follows the second
                            // branch.
                            if (cptype != "")
                            {
                                List<string> rtlist = counterPartyRatingIndHash[cptype] as List<string>;
                                if (rtlist != null && rtlist.Count > 0)
                                {
                                    if (cptype2 == "")
                                    {
                                        isProceed = false;
                                    }
                                    if (!rtlist.Contains(cptype2))
                                    {
                                        isProceed = false;
                                    }

                                }
                                else
                                {
                                    if (cptype2 != "")
                                    {
                                        isProceed = false;
                                    }
                                }
                                // With no rating, the row is later matched against allowed rows
                                // that have exactly one more dimension: the rating placeholder.
                                if (cptype2 == "")
                                    rt_flg = false;
                            }

                    
                        #endregion
                    }
                    if (isProceed)
                    {
                        #region checkcombination
                        // The first allowed row that matches ends the search; allowed rows for
                        // other primary elements are skipped.
                        for (int i2 = 0; i2 < ValidRows.Count; i2++)

                        {
                            
                            StagingDataRow vrow = ValidRows[i2];
                            if (vrow.PrimaryElement == dr.PrimaryElement)
                            {

                                isvalid = false;
                                // Two rows with no dimensions match at once. Otherwise the counts
                                // must agree, or the allowed row must have one more when rt_flg is
                                // false, before each allowed pair is looked for in the staged row.
                                if ((vrow.Dimdom == null || vrow.Dimdom.Count == 0) && (dr.Dimdom == null || dr.Dimdom.Count == 0))
                                {
                                    isvalid = true;
                                }
                                else if ((vrow.Dimdom.Count != dr.Dimdom.Count && rt_flg) || (vrow.Dimdom.Count-1 != dr.Dimdom.Count && !rt_flg) )
                                {

                                }
                                else
                                {
                                    // Starts as valid and becomes invalid at the first allowed
                                    // pair with no counterpart in the staged row.
                                    isvalid = true;
                                    foreach (DimensionDomain vdim in vrow.Dimdom)
                                    {
                                        bool map_present= false;

                                        // The rating placeholder in the allowed row counts as
                                        // present when the staged row had no rating. Example: an
                                        // allowed row of three wildcards (TransactionDetails,
                                        // RiskWeight, RatingType) accepts a staged row with
                                        // DomesticBanks and RiskWeight20Percent only, because 3-1
                                        // equals 2 and both members are in cara2 and cptypes.
                                        if (vdim.Dimension == "RatingTypeDimension" && vdim.Domain == "RatingTypeDimension" && !rt_flg){
                                            map_present=true;
                                        }
                                        else{
                                            foreach (DimensionDomain dom in dr.Dimdom)
                                            {
                                                // A rating-type wildcard can also be satisfied by a
                                                // capital-adequacy domain in carat2 or a rating in
                                                // rtrdims, even though that staged dimension is
                                                // named differently.
                                                if (vdim.Dimension == "RatingTypeDimension" && vdim.Domain == "RatingTypeDimension")
                                                {
                                                    if (dom.Dimension == "CapitalAdequacyRatioBanksDimension")
                                                    {
                                                        if (carat2.Contains(dom.Domain))
                                                        {
                                                            map_present = true;
                                                        break;
                                                        }
                                                    }
                                                    if (dom.Dimension == "RatingTypeDimension")
                                                     {
                                                        if (rtrdims.Contains(dom.Domain))
                                                        {
                                                            map_present = true;
                                                            break;
                                                        }
                                                    }
                                              }
                                                // Only the first staged pair with the same dimension
                                                // is compared, because the break below always
                                                // follows. An exact domain match passes.
                                                if (dom.Dimension == vdim.Dimension)
                                                {
                                                    if (dom.Domain == vdim.Domain)
                                                    {
                                                        map_present = true;
                                                        break;
                                                    }
                                                    else if (vdim.Domain == vdim.Dimension)
                                                    {
                                                        // A domain equal to its dimension name marks a
                                                        // wildcard; for RCA2 the staged domain must then
                                                        // belong to that dimension's list.
                                                        if (isRca2)
                                                        {
                                                            switch (vdim.Domain)
                                                            {
                                                                case "RiskWeightDimension":
                                                                    if (cptypes.Contains(dom.Domain)) map_present = true;
                                                                    break;
                                                                case "TransactionDetailsDimension":
                                                                    if (cara2.Contains(dom.Domain)) map_present = true;
                                                                    break;
                                                                case "RatingTypeDimension":
                                                                    if (rtrdims.Contains(dom.Domain)) map_present = true;
                                                                    break;
                                                                case "CapitalAdequacyRatioBanksDimension":
                                                                    if (carat2.Contains(dom.Domain)) map_present = true;
                                                                    break;
                                                                default:
                                                                    map_present = false;
                                                                    break;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            }

                                            // One missing pair rejects this allowed row, and the
                                            // search moves on to the next one.
                                            if (!map_present)
                                            {
                                                isvalid = false;
                                                break;
                                            }
                                        }
                                                                           

                                    }
                                }
                                
                                if (isvalid)
                                {
                                    isvalid = true;
                                    break;
                                }
                            }
                        }
                        #endregion
                    }
                    #region check for combilation and update
                    // The message names the row id, the primary element and every dimension/domain
                    // pair so the user can find the source row.
                    if (!isvalid )
                    {
                        string row = "Row-Id:" + dr.rowid + " LineItem:" + dr.PrimaryElement + " with [dimension,domains] ";
                        foreach (DimensionDomain dom in dr.Dimdom)
                        {
                            row += " [" + dom.Dimension + " , " + dom.Domain + "] ";
                        }
                        row += " do not make valid data-point in the taxonomy";
                        list.Add(row);

                        StageData.RemoveAt(i);
                        i--;
                    }
                    #endregion
                }
            return list;
        }
        /// <summary>
        /// Store OT Segment with their respective rating indicators to hashtable for faster search.
        /// </summary>
        private Hashtable GetCounterPartyHashtable()
        {
            // Keys are the name attributes of the root's Element children, each holding the name
            // attributes of its RatingType children. A repeated Element name makes Hashtable.Add
            // throw, and a missing attribute throws on .Value; the caller does not catch either.
            Hashtable hash = new Hashtable();
            // The file location comes from FolderPath under the key "rca2_counterparties" for this
            // form.
            XDocument xDoc = XDocument.Load(new FolderPath().getPath("rca2_counterparties", _formName));

            foreach (XElement xEle in xDoc.Root.Elements("Element"))
            {
                List<string> ratingInd = new List<string>();
                foreach (XElement ratInd in xEle.Elements("RatingType"))
                {
                    ratingInd.Add(ratInd.Attribute("name").Value);
                }
                hash.Add(xEle.Attribute("name").Value, ratingInd);
            }

            return hash;
        }        

        public List<StagingDataRow> GetValidStageRows(string formname)
        {

            List<StagingDataRow> validrowlist = new List<StagingDataRow>();
            // Reads the validation file for this form, keyed "validation_" plus the lower-case
            // form name. Each Row holds Dimension elements (Name, Domain) and a LineItem (Tag);
            // other child elements are ignored.
            XDocument xDoc = XDocument.Load(new FolderPath().getPath("validation_" + _formName.ToLower(), _formName));
            foreach (XElement element in xDoc.Root.Elements("Row"))
            {
                StagingDataRow StageDataRow = new StagingDataRow();

                foreach (XElement c in element.Elements())
                {
                    if (c.Name.LocalName == "Dimension")
                    {
                        DimensionDomain dobj = new DimensionDomain();
                        dobj.Dimension = c.Attribute("Name").Value;
                        dobj.Domain = c.Attribute("Domain").Value;
                        // A Domain equal to the Name marks a wildcard, which
                        // CheckForValidCombinations resolves through its RCA2 lists.
                        StageDataRow.Dimdom.Add(dobj);
                    }
                    if (c.Name.LocalName == "LineItem")
                    {
                        // If a Row has several LineItem elements, the last Tag wins.
                        StageDataRow.PrimaryElement = c.Attribute("Tag").Value;
                    }

                }
                // Only PrimaryElement and Dimdom are filled; CheckForValidCombinations compares
                // nothing else.
                validrowlist.Add(StageDataRow);
            }

            return validrowlist;
        }
        /// <summary>
        /// Returns the Vendor column in the xtractscheduleapp table for the Formid
        /// </summary>
        /// <param name="Formid">The Primary key of the Form in the table</param>
        public List<string> GetVendorListForForm(int Formid)
        {
            try
            {
                /// <summary>
                /// Declare a String list vendorlist for storing the records
                /// </summary>
                List<string> vendorlist = new List<string>();
                if (_dbType == "Oracle")
                {
                    using (OracleConnection con = new OracleConnection(_dbConnectionString))
                    {
                        // The form id is an int and is concatenated as a numeric literal. Each
                        // returned vendorcode becomes one entry, and duplicates are kept, so a
                        // repeated code is staged twice.
                        using (OracleCommand cmd = new OracleCommand("select vendorcode from tbl_xtractscheduleapp where returnid=" + Formid, con))
                        {
                            try
                            {
                                con.Open();
                                OracleDataReader rdr = cmd.ExecuteReader();
                                while (rdr.Read())
                                {
                                    vendorlist.Add(rdr[0].ToString());
                                }
                                rdr.Close();
                                con.Close();
                            }
                            catch (Exception excep)
                            {
                                if (con != null)
                                    con.Close();
                                throw;
                            }
                        }
                    }
                }
                else
                {
                    using (SqlConnection con = new SqlConnection(_dbConnectionString))
                    {
                        using (SqlCommand cmd = new SqlCommand("select vendorcode from tbl_xtractscheduleapp where returnid=" + Formid, con))
                        {
                            try
                            {
                                con.Open();
                                SqlDataReader rdr = cmd.ExecuteReader();
                                while (rdr.Read())
                                {
                                    vendorlist.Add(rdr[0].ToString());
                                }
                                rdr.Close();
                                con.Close();
                            }
                            catch (Exception excep)
                            {
                                if (con != null)
                                    con.Close();
                                throw;
                            }
                        }
                    }
                }
                // An empty list is returned when no rows match.
                return vendorlist;


            }
            catch (Exception Excep)
            {
                errorStr = Excep.Message;
                new ErrorLog().Save(Excep);
                // Errors are logged and give null rather than an empty list.
                return null;
            }

        }
    
        /// <summary>
        /// Reads three date windows from the "Operational Risk" sheet of the given workbook: starts
        /// from F5:H5 and ends from F6:H6, paired by position. It returns null on any failure, and
        /// the finally block releases every COM object and ends the Excel process either way.
        /// </summary>
        public OperationDate GetDateRange(string FileName)
        {
            string errmsg = "";
            Excel.Worksheet myWorksheet = null;
            Excel.Range xRange = null;
            Excel.ApplicationClass myApp = null;
            Excel.Workbook myBook = null;
            Excel.Sheets mySheets = null;
            String pwd = "";
            int processIdone = 0, processIdtwo = 0;
            OperationDate odate;
            try
            {
                // Alerts and events are turned off so opening and unprotecting the workbook cannot
                // block on a dialog or run workbook macros.
                myApp = new Excel.ApplicationClass();
                myApp.DisplayAlerts = false;
                myApp.EnableEvents = false;

                // Opened with UpdateLinks 0, not read-only, and with the workbook added to the
                // recent list; the other arguments are left at neutral values.
                myBook = myApp.Workbooks.Open(FileName, 0, false, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, null, null);

                // Stores the Excel process id in processIdone through the ref argument; the
                // finally block later ends that process.
                processIdtwo = CommonFunctions.GetWindowThreadProcessId(myApp.Hwnd, ref processIdone);
                mySheets = myBook.Worksheets;
                myWorksheet = (Excel.Worksheet)mySheets["Operational Risk"];
                object misValue = System.Reflection.Missing.Value;
                // The unprotect password is read from the registry, with a fixed fallback when the
                // value is missing.
                pwd = CommonFunctions.GetRegistryValues(MyRegKeys.ExcelKey);
                if (pwd == null)
                    pwd = "EXCEL_SHEET_PASSWORD_PLACEHOLDER";
                myWorksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
                myWorksheet.Select(misValue);                
                int sheetcount = myBook.Sheets.Count - 1;
                myWorksheet.Select(Type.Missing);
                // Unprotect throws if the password is wrong, which sends control to the catch and
                // returns null.
                myWorksheet.Unprotect(pwd);
                myWorksheet.EnableSelection = Excel.XlEnableSelection.xlNoRestrictions;
                // The fromDate and toDate lists are filled in parallel, so index i of each
                // describes the same window.
                odate = new OperationDate(1);
                xRange = myWorksheet.get_Range("F5", "H5");
                // A multi-cell Value comes back as a two-dimensional array, and foreach walks it
                // in row order, so F, G and H give windows 0, 1 and 2. A cell that
                // Convert.ToDateTime cannot convert makes the whole method return null.
                Array ths = (Array)xRange.Cells.get_Value();
                foreach (object val in ths)
                {
                    odate.fromDate.Add(Convert.ToDateTime(val));
                }                
                xRange = myWorksheet.get_Range("F6", "H6");
                 ths = (Array)xRange.Cells.get_Value();
                foreach (object val in ths)
                {
                    odate.toDate.Add(Convert.ToDateTime(val));
                }
	           

            }

            catch (Exception Excep)
            {
                errmsg = Excep.Message;
                // Only the message is kept locally; nothing is logged and errorStr is not set, so
                // the caller sees only the null.
                return null;
            }
            finally
            {
                // Releases run from the innermost object outward: range, sheet, sheets collection,
                // workbook, application.
                if (xRange != null)
                {
                    Marshal.ReleaseComObject(xRange);
                    xRange = null;
                }
                if (myWorksheet != null)
                {
                    Marshal.ReleaseComObject(myWorksheet);
                    myWorksheet = null;
                }
                if (mySheets != null)
                {
                    Marshal.ReleaseComObject(mySheets);
                    mySheets = null;
                }
                if (myBook != null)
                {
                    Marshal.ReleaseComObject(myBook);
                    myBook = null;
                }
                if (myApp != null)
                {
                    Marshal.ReleaseComObject(myApp);
                    myApp = null;
                }
                // The collection clears any remaining runtime wrappers before the process is
                // ended. The workbook is never saved or closed here, so ending the process
                // discards the unprotect.
                GC.Collect();
                CommonFunctions.KillProcess(processIdone);

            }
            // Reached only on success, because the catch block returns null first.
            return odate;
        }

    }
    
}
