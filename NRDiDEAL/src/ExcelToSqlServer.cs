/*
 * A form with two buttons. One copies rows returned for id 1012 by an Excel range query into
 * TblNrdCsr, all inside one SQL transaction. The other runs staging validation for 1006 and lists
 * the errors. exceldata is a separate static Jet reader that neither handler calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using CommonClass;
using WebiDEAL.ViewModels;
using System.Diagnostics;

namespace NRDiDEAL
{
    public partial class ExcelToSqlServer : Form
    {
        public ExcelToSqlServer()
        {
            InitializeComponent();
        }

        private void BtnExcelToSql_Click(object sender, EventArgs e)
        {
            List<DataRow> sheetRows = new List<DataRow>();
            ClsSqlQuerys clsSqlQuerys = new ClsSqlQuerys();

            // The aliases put Code first, so index 0 is Code and indices 1–8 follow alias order in
            // the parameters below.
            DataSet ds = clsSqlQuerys.FunPubStaReturnDataSet(1012, "SELECT F9 as Code,F1 as Scheme,F2 as AccountType,F3 as OriginalMaturity	,F4 as RemainingMaturity	,F5 as Country	,F6 as AccCurrency	,F7 as RecordTypeCode	,F8 as RecordAmount from [H201206$A2:N5000]");
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                sheetRows.Add(dr);
            }
               
            
            SqlConnection myconn;
            try
            {
                myconn = new SqlConnection(System.Configuration.ConfigurationSettings.AppSettings["IdealConnectionString"]);

                if (myconn.State == ConnectionState.Closed && myconn != null)
                {
                    myconn.Open();
                }
            }
            catch (Exception e1)
            {
                // Any failure creating or opening the connection is rethrown as a plain Exception
                // wrapping its message.
                throw new Exception("Connection Failed (" + e1.Message + ")");
            }


            SqlCommand myCommand = myconn.CreateCommand();
            // One transaction for all inserts: either every row commits or, if any row fails, none
            // do.
            SqlTransaction myTrans = myconn.BeginTransaction();
            // Must assign both transaction object and connection 
            // to Command object for a pending local transaction
            myCommand = new SqlCommand();
            myCommand.Connection = myconn;
            myCommand.Transaction = myTrans;
            try
            {
                // The reporting date is a fixed literal in the SQL, so every inserted row gets the
                // same date.
                myCommand.CommandText = "insert into TblNrdCsr(Scheme,AccountType,OriginalMaturity,RemainingMaturity,CountrySWIFTCode,AccCurrencySWIFTcode,RecordTypeCode,RecordAmount,Code,ReportingDate) values(@Scheme,@AccountType,@OriginalMaturity,@RemainingMaturity,@CountrySWIFTCode,@AccCurrencySWIFTcode,@RecordTypeCode,@RecordAmount,@Code,'2013-07-31')";
                for (int iRow = 0; iRow < sheetRows.Count(); iRow++)
                {
                    DataRow drRow = sheetRows[iRow];
                    // The command is reused, so its parameters are cleared for each row. ToString
                    // turns DBNull cells into empty strings.
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.AddWithValue("@Scheme", drRow[1].ToString());
                    myCommand.Parameters.AddWithValue("@AccountType", drRow[2].ToString());
                    myCommand.Parameters.AddWithValue("@OriginalMaturity", drRow[3].ToString());
                    myCommand.Parameters.AddWithValue("@RemainingMaturity", drRow[4].ToString());
                    myCommand.Parameters.AddWithValue("@CountrySWIFTCode", drRow[5].ToString());
                    myCommand.Parameters.AddWithValue("@AccCurrencySWIFTcode", drRow[6].ToString());
                    myCommand.Parameters.AddWithValue("@RecordTypeCode", drRow[7].ToString());
                    myCommand.Parameters.AddWithValue("@RecordAmount", drRow[8].ToString());
                    myCommand.Parameters.AddWithValue("@Code", drRow[0].ToString());
                    myCommand.ExecuteNonQuery();
                }

                myTrans.Commit();

            }
            catch (Exception exTrans)
            {
                try
                {
                    myTrans.Rollback();
                }
                catch (Exception ex)
                {

                    throw new Exception(ex.Message + ex.StackTrace);
                }

                // Rethrown as a new Exception with message and stack trace text, so the original
                // exception type is lost. A failed rollback throws its own error instead.
                throw new Exception(exTrans.Message + exTrans.StackTrace);

            }

            // Reached only after a commit.
            if (myconn.State == ConnectionState.Open)
            {
                myconn.Close();
            }

       }

        public static DataSet exceldata(string filelocation)
        {
            OleDbCommand oCmd = new OleDbCommand();
            OleDbDataAdapter da = new OleDbDataAdapter();
            // Only "Excel 8.0" is given, so this suits .xls files. Fill puts the rows into one
            // table with the default name "Table".
            string connstr = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + filelocation + "; Extended Properties =Excel 8.0;";
            OleDbConnection mycon = new OleDbConnection(connstr);
            mycon.Open();

            DataSet dataSet = new DataSet();

            oCmd = new OleDbCommand("SELECT F14 as Code,F1 as BankCode,F4 as Scheme,F5 as AccountType,F7 as OriginalMaturity,F8 as RemainingMaturity,F9 as Country,F10 as AccCurrency 	,F11 as RecordTypeCode	,F12 as RecordAmount  from [H201206$A2:N37000]", mycon);                         

            da.SelectCommand = oCmd;
            
            da.Fill(dataSet);

            return dataSet;
        }

        private void BtnValidate_Click(object sender, EventArgs e)
        {
            // Validates against the current time. Each error shows as "Row RowNo ErrorColumn
            // ErrorValue: ErrorDesc", one per line.
            List<ClsErrorDes> errors = new ClsValidateStaging().FunPubValidateStaging(1006, DateTime.Now);
            MessageBox.Show(errors.Count == 0 ? "No errors found." : string.Join(Environment.NewLine, errors.Select(er => "Row " + er.RowNo + " " + er.ErrorColumn + " " + er.ErrorValue + ": " + er.ErrorDesc)), "Validate");
        }

    }
}
