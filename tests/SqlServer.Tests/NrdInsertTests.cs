using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;
using BridgeTool.BO;
using NRDiDEAL;
using Xunit;

namespace SqlServer.Tests
{
    /// <summary>
    /// 005's "Excel To Sql Server" button: reads sheet H201206 through provider 1012, then inserts its rows into
    /// TblNrdCsr of the database its IdealConnectionString setting names, in one transaction.
    /// </summary>
    public class NrdInsertTests : StandInDb
    {
        public NrdInsertTests()
        {
            // Provider 1012 as the portal stores it, here a SQL provider over the stand-in holding the sheet's range as
            // a table: the Excel provider's OleDb is not implemented on Mono.
            string file = Root + "/Data/XmlDataBase/XML_Providers.xml";
            XDocument providers = XDocument.Load(file);
            providers.Root.Add(new XElement("Row", new XAttribute("ProviderId", 1012), new XAttribute("ProviderName", "NRD sheet"),
                new XElement("ConnectionString", EncryptDecrypt.Encrypt(ConnectionString, "<connection-string-key>")),
                new XAttribute("ProviderType", "SQL"), new XAttribute("IsActive", true)));
            providers.Save(file);
            Exec("CREATE TABLE [H201206$A2:N5000] (F1 NVARCHAR(9), F2 NVARCHAR(9), F3 NVARCHAR(9), F4 NVARCHAR(9), F5 NVARCHAR(9), F6 NVARCHAR(9), F7 NVARCHAR(9), F8 NVARCHAR(9), F9 NVARCHAR(9));" +
                "INSERT INTO [H201206$A2:N5000] VALUES ('NRE', 'SB', '1', '1', 'US', 'USD', 'OB', '100', 'C1'), ('FCNR', 'TD', '3', '2', 'GB', 'GBP', 'CB', '250', 'C2')");
        }

        /// <summary>
        /// Runs the button's handler in an application domain whose settings are the tests' own with
        /// IdealConnectionString naming the stand-in; the error it ends in, or "".
        /// </summary>
        string ClickExcelToSql()
        {
            string config = Path.Combine(Root, "NRDiDEAL.config");
            File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
                .Replace("key=\"IdealConnectionString\" value=\"\"", "key=\"IdealConnectionString\" value=\"" + ConnectionString + "\""));
            AppDomain tool = AppDomain.CreateDomain("NRDiDEAL", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try { return ((ExcelToSqlButton)tool.CreateInstanceAndUnwrap(typeof(ExcelToSqlButton).Assembly.FullName, typeof(ExcelToSqlButton).FullName)).Click(); }
            finally { AppDomain.Unload(tool); }
        }

        /// <summary>The button's click, in the tool's domain; the form itself needs a display, which the handler does not use.</summary>
        public class ExcelToSqlButton : MarshalByRefObject
        {
            public string Click()
            {
                object form = FormatterServices.GetUninitializedObject(typeof(ExcelToSqlServer));
                GC.SuppressFinalize(form);
                try { typeof(ExcelToSqlServer).GetMethod("BtnExcelToSql_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty }); }
                catch (TargetInvocationException e) { return e.InnerException.Message; }
                return "";
            }
        }

        string Rows()
        {
            using (SqlConnection con = new SqlConnection(ConnectionString))
            {
                con.Open();
                SqlDataReader rd = new SqlCommand("SELECT Code, Scheme, CountrySWIFTCode, RecordAmount, ReportingDate FROM TblNrdCsr ORDER BY Code", con).ExecuteReader();
                string rows = "";
                while (rd.Read()) rows += rd.GetString(0) + " " + rd.GetString(1) + " " + rd.GetString(2) + " " + rd.GetString(3) + " " + rd.GetDateTime(4).ToString("yyyy-MM-dd") + ";";
                return rows;
            }
        }

        [Fact]
        public void SheetRowsAreInsertedIntoTblNrdCsr()
        {
            Assert.Equal("", ClickExcelToSql());
            Assert.Equal("C1 NRE US 100 2013-07-31;C2 FCNR GB 250 2013-07-31;", Rows());
        }

        [Fact]
        public void ARejectedRowRollsBackTheRowsBeforeIt()
        {
            Exec("CREATE TRIGGER reject BEFORE INSERT ON TblNrdCsr WHEN NEW.Code = 'C2' BEGIN SELECT RAISE(ABORT, 'row rejected'); END");
            Assert.Contains("row rejected", ClickExcelToSql());
            Assert.Equal("", Rows());
        }
    }
}
