/*
 * Tests ClsXBRLRendererProcessar, which reads an XBRL instance's facts into rows of element name,
 * context reference and value. FunPubXBRLExcel then writes those rows into form 1006's Excel
 * template under Data\Rendering and saves the result under Data\Rendered. Instance rewrites the
 * same small instance file for each test, so both tests read identical facts.
 */
using System;
using System.IO;
using System.Linq;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NRDiDEAL;
using Xunit;

namespace NRDiDEAL.Tests
{
    /// <summary>
    /// An instance's facts read into rendering rows, and those rows written into the Excel template (through the
    /// Excel stand-in) where the tool's settings name it.
    /// </summary>
    public class XBRLRendererTests
    {
        /// <summary>
        /// All files live in the Data folder beside the test binaries.
        /// </summary>
        static readonly string Repository = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");

        static string Instance()
        {
            string path = Path.Combine(Repository, "NRDInstance.xml");
            // The general facts point to context I_GENERAL, which has no context element in the
            // file, yet they are still expected among the rows.
            File.WriteAllText(path, @"<xbrli:xbrl xmlns:xbrli=""http://www.xbrl.org/2003/instance"" xmlns:nrd=""http://example.com/nrd"">
  <xbrli:context id=""I_TRANSACTIONID2""><xbrli:entity><xbrli:identifier scheme=""http://example.com"">444</xbrli:identifier></xbrli:entity><xbrli:period><xbrli:instant>2013-07-31</xbrli:instant></xbrli:period></xbrli:context>
  <xbrli:unit id=""INR""><xbrli:measure>iso4217:INR</xbrli:measure></xbrli:unit>
  <nrd:NonResidentDepositCodeScheme contextRef=""I_TRANSACTIONID2"">NRER</nrd:NonResidentDepositCodeScheme>
  <nrd:RecordAmount contextRef=""I_TRANSACTIONID2"" unitRef=""INR"" decimals=""0"">500</nrd:RecordAmount>
  <nrd:BankCode contextRef=""I_GENERAL"">444</nrd:BankCode>
  <nrd:NameOfSignatory contextRef=""I_GENERAL"">A Signatory</nrd:NameOfSignatory>
</xbrli:xbrl>");
            return path;
        }

        [Fact]
        public void ReadsFactsOfTheInstance()
        {
            var rows = new ClsXBRLRendererProcessar().FunPubXBRLRendererProcessar(Instance());
            // One row per fact in document order; units and decimals are not part of the compared
            // output.
            Assert.Equal(new[] { "NonResidentDepositCodeScheme|I_TRANSACTIONID2|NRER", "RecordAmount|I_TRANSACTIONID2|500", "BankCode|I_GENERAL|444", "NameOfSignatory|I_GENERAL|A Signatory" },
                rows.Select(r => r.PropPubStrPrimaryElement + "|" + r.PropPubStrContextRef + "|" + r.PropPubStrValue));
        }

        [Fact]
        public void FillsTheExcelTemplate()
        {
            // The template and output folders must exist before files are written into them.
            Directory.CreateDirectory(Path.Combine(Repository, "Rendering", "1006"));
            Directory.CreateDirectory(Path.Combine(Repository, "Rendered", "1006"));
            var template = new XSSFWorkbook();
            // The template only needs the three sheets that the renderer writes to.
            foreach (string sheet in new[] { "Non-Resident Deposite", "GeneralInfo", "SignInfo" }) template.CreateSheet(sheet);
            using (var fs = File.Create(Path.Combine(Repository, "Rendering", "1006", "NRDRendering.xlsx"))) template.Write(fs, false);
            string rendered = Path.Combine(Repository, "Rendered", "1006", "NRDRendered.xlsx");
            // Deleting the old output makes the assertions read this run's file.
            File.Delete(rendered);
            var processor = new ClsXBRLRendererProcessar();

            // The closing message box cannot show without a display: the workbook is saved before it.
            Environment.SetEnvironmentVariable("DISPLAY", null);
            // Record.Exception catches anything thrown after the save, so the test goes on to read
            // the workbook.
            Record.Exception(() => processor.FunPubXBRLExcel(processor.FunPubXBRLRendererProcessar(Instance())));

            using (var fs = File.OpenRead(rendered))
            {
                IWorkbook book = WorkbookFactory.Create(fs);
                // NPOI indexes are zero-based: GetRow(4).GetCell(0) is Excel cell A5, and cell 7
                // of that row holds the amount.
                Assert.Equal("NRER", book.GetSheet("Non-Resident Deposite").GetRow(4).GetCell(0).ToString());
                Assert.Equal("500", book.GetSheet("Non-Resident Deposite").GetRow(4).GetCell(7).ToString());
                Assert.Equal("444", book.GetSheet("GeneralInfo").GetRow(5).GetCell(1).ToString());
                Assert.Equal("A Signatory", book.GetSheet("SignInfo").GetRow(2).GetCell(1).ToString());
            }
        }
    }
}
