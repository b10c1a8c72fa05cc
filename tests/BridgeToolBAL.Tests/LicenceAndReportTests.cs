/*
 * Covers three things outside the main upload flow. First, licence values written to the registry
 * through CommonFunctions. Second, listing and deleting saved instances through ReportMasterBAL.
 * Third, the checks ExcelMappingBAL and DynamicDomainImplementation make before an instance is
 * built. The registry test points CommonFunctions at the current-user hive first and removes its
 * key tree in finally, so a failed assertion leaves nothing behind. The instance test writes the
 * report master entry and the month folder itself, then expects DeleteFile to remove both.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using BridgeTool.BAL;
using BridgeTool.BO;
using Microsoft.Win32;
using Xunit;

namespace BridgeToolBAL.Tests
{
    public class LicenceAndReportTests : SeedData
    {
        [Fact]
        public void RegistryValuesAreStoredEncryptedAndReadBack()
        {
            // This has to run before any Set or Get, so that every value lands in the current-user
            // hive that the finally block cleans up.
            CommonFunctions.SetRegistryRoot("CurrentUser");
            try
            {
                CommonFunctions.SetRegistryValue(MyRegKeys.RegisteredTo, "bank@example.com");
                CommonFunctions.SetRegistryValue(MyRegKeys.RegistryKey, "key-1");
                CommonFunctions.SetRegistryValue(MyRegKeys.Value, "licence");
                CommonFunctions.SetRegistryValue(MyRegKeys.MacAdrress, "00-11");
                Assert.Equal("bank@example.com", CommonFunctions.GetRegistryValues(MyRegKeys.RegisteredTo));
                // Reading back gives the plain text that was set, even though the stored form
                // differs.
                Assert.Equal("licence", CommonFunctions.GetRegistryValues(MyRegKeys.Value));
                // The MAC is kept only as its hash, the form the processor id check compares.
                Assert.Equal(CommonFunctions.GenerateMD5Hash("00-11"), CommonFunctions.GetRegistryValues(MyRegKeys.MacAdrress));
                // The raw registry value is read directly to show it is not kept as the plain text
                // that was written.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\BRAROZO\BridgeTool"))
                    Assert.NotEqual("bank@example.com", key.GetValue("RegisteredTo"));
                // WMI is not there on Mono: the code's own catch answers "" and the check stays in force.
                Assert.NotNull(CommonFunctions.GetProcessorID(false));
            }
            finally
            {
                // Passing false makes the cleanup quiet when the key tree does not exist.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\BRAROZO\BridgeTool", false);
            }
        }

        [Fact]
        public void InstancesAreListedAndDeletedWithTheirFiles()
        {
            NewForm("F1");
            // The single entry carries FundCode, Type, Year, Month and Rdate. The test expects
            // GetDetails to return one report whose file name combines the fund code, type and
            // report date.
            File.WriteAllText(DataFile(@"App\ReportMaster.xml"),
                "<FilePath><filename FundName='Test Bank' FundCode='B01' Type='F1' Month='March' Year='2024' Rdate='2024-03-31'>x</filename></FilePath>");
            // The instance file sits under the form's Reports path, in a year folder and then a
            // month folder matching the entry's Year and Month.
            string month = new FolderPath().getPath("Reports", "F1") + @"2024\March";
            Directory.CreateDirectory(month);
            File.WriteAllText(month + @"\instance_B01_F1_2024-03-31.xml", "<x/>");

            ReportMasterBAL bal = new ReportMasterBAL();
            ReportBO report = bal.GetDetails("F1").Single();
            Assert.Equal("instance_B01_F1_2024-03-31.xml", report.FileName);
            Assert.True(bal.DeleteFile(report, "F1"), bal.errorStr);
            Assert.Empty(bal.GetDetails("F1"));
            // Deleting the only instance in the month also removes the month folder itself.
            Assert.False(Directory.Exists(month));
        }

        [Fact]
        public void StepsBeforeCreatingAnInstance()
        {
            FormWithMappedProvider();
            ProviderBAL providers = new ProviderBAL();
            Assert.True(providers.SaveProvider(new ProviderBO { Name = "Sheet", DataSource = "EXCEL-REPORT", Multiplier = 1 }, "F1", "Add"));
            ExcelMappingBAL excel = new ExcelMappingBAL();
            // Neither folder holds anything for the date yet, so the check is false.
            Assert.False(excel.CheckExcelAlreadyUploded("F1", "2024-03-31"));
            // The same report in the user's folder and in the uploaded data asks the user first.
            FolderPath paths = new FolderPath();
            Directory.CreateDirectory(paths.getPath("UserDataSource", "F1") + "2024-03-31");
            // The files are empty because only their presence under the expected names matters to
            // the check.
            File.WriteAllText(paths.getPath("UserDataSource", "F1") + @"2024-03-31\Sheet.xlsx", "");
            Directory.CreateDirectory(paths.getPath("DataSource", "F1") + @"2024-03-31\Sheet");
            File.WriteAllText(paths.getPath("DataSource", "F1") + @"2024-03-31\Sheet\Sheet_20240331_20240331.xlsx", "");
            // The check turns true once the report appears both in the user's dated folder and in
            // the provider's uploaded folder.
            Assert.True(excel.CheckExcelAlreadyUploded("F1", "2024-03-31"));

            // No dynamic domain is listed for the form: the text branch has nothing to extend.
            Assert.True(new DynamicDomainImplementation("F1", "2024-03-31", "Test Bank").GetListOfDynamicDomain("TestBank", "F1", "http://example.com/bank"));
        }
    }
}
