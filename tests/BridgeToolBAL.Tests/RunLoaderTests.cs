/*
 * Runs ExcelLoader end to end on a return template built in the test. Form F1 is added with the
 * mapped Bank provider, optional filters are saved, and pipe text is uploaded. The loader then
 * writes into the template, which the tests reopen to check cell values, or they check the
 * filtered Intermediate rows instead.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BridgeTool.BAL;
using BridgeTool.BO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace BridgeToolBAL.Tests
{
    public class RunLoaderTests : SeedData
    {
        /// <summary>
        /// A return template: MainSheet row 4 and 5 lay out sheets Deposits and Loans (C: sheet,
        /// D/F: item rows 5-6, E/G: item column, Q: value column), A6 ends the layout; Deposits lists
        /// tag Cash in B5 with an unlocked value cell C5.
        /// </summary>
        string Template()
        {
            IWorkbook book = new XSSFWorkbook();
            ISheet main = book.CreateSheet("MainSheet");
            ICellStyle unlocked = book.CreateCellStyle();
            unlocked.IsLocked = false;
            string[] sheets = { "Deposits", "Loans" };
            for (int s = 0; s < sheets.Length; s++)
            {
                ISheet sheet = book.CreateSheet(sheets[s]);
                IRow tagRow = sheet.CreateRow(4);
                tagRow.CreateCell(1).SetCellValue(s == 0 ? "Cash" : "Income");
                tagRow.CreateCell(2).CellStyle = unlocked;
                IRow layout = main.CreateRow(3 + s);
                // This array starts at column C: the sheet name, "5" in D, "B" in E, "6" in F and
                // "B" in G. cells[14] is "C", in column index 16 (Q), the value column.
                string[] cells = { sheets[s], "5", "B", "6", "B", "-", "-", "-", "-", "-", "-", "-", "-", "-", "C", "-", "-", "-", "-", "-", "-" };
                for (int c = 0; c < cells.Length; c++) layout.CreateCell(2 + c).SetCellValue(cells[c]);
            }
            // "#End" in A6 (row index 5) follows the two layout rows at indices 3 and 4.
            main.CreateRow(5).CreateCell(0).SetCellValue("#End");
            return Save(book, "template.xlsx");
        }

        /// <summary>Adds form F1 with the mapped Bank provider, lets filters be set, uploads data and runs the loader on template.</summary>
        ExcelLoader RunLoader(string template, string data, Action filters)
        {
            // Multiplier 1000 on the form: the upload of 100000 is expected to show as 100 in
            // Deposits!C5.
            FormBO form = new FormBO { FormName = "F1", SchemeLoc = TaxonomyEntry, TxnPrefix = "bal", SegType = "scenario", Multiplier = 1000,
                PeriodType = "Quarterly", FormRoot = "F1", XbrlHeader = "", XbrlPrefix = "" };
            ManageFormBAL forms = new ManageFormBAL();
            Assert.True(forms.SaveForm(form, "F1", "Add", forms.GetChildForms(template)), forms.errorStr);
            MapProvider();
            File.WriteAllText(DataFile(@"F1\Maps\CtrParties.xml"), "<CtrParties />");
            // The filter callback runs after the provider is mapped and before the data is
            // uploaded.
            filters();
            string upload = Path.Combine(Root, "upload.txt");
            File.WriteAllText(upload, data);
            Assert.True(new DataLoaderBAL().SaveUploadedFile(new UploadFilesBO { FileName = upload, ProviderObj = new ProviderBAL().GetProviderLists("F1").Single(), Date = "2024-03-31", ToDate = "" }, "F1"));

            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            // BankCode 7 is expected later in MainSheet AJ3 (row index 2, column index 35); UseDb
            // is false.
            RunLoaderObject run = new RunLoaderObject { UseDb = false, BankCode = 7, Date = new DateTime(2024, 3, 31), BankType = "Indian", ExcelPath = template,
                formDetails = new DataLoaderBAL().GetFormDetails("F1"), worker = worker };
            ExcelLoader loader = new ExcelLoader();
            Assert.True(loader.RunLoader(run), loader.ExcelLoaderErr);
            return loader;
        }

        [Fact]
        public void RunLoaderFillsTheTemplateFromTheUploadedData()
        {
            string template = Template();
            ExcelLoader loader = RunLoader(template, "cash_col\n100000\n", () => { });

            IWorkbook filled;
            // The loader writes into the template file itself, so the same path is reopened to
            // read the result.
            using (FileStream fs = File.OpenRead(template)) filled = WorkbookFactory.Create(fs);
            Assert.Equal(100, filled.GetSheet("Deposits").GetRow(4).GetCell(2).NumericCellValue);   // 100000 in thousands
            Assert.Equal(7, filled.GetSheet("MainSheet").GetRow(2).GetCell(35).NumericCellValue);   // the bank code, AJ3
            // Sheet index 0 is MainSheet, which is expected to be very hidden after the run.
            Assert.True(filled.IsSheetVeryHidden(0));
            Assert.Empty(loader.lsDomsNotAdded);
        }

        [Fact]
        public void RunLoaderChecksEachFilterAgainstItsOwnContextsOnly()
        {
            // Cash above 10 is dropped in region N, income above 10 in region S, as the filter screen saves them;
            // a row with no income is kept.
            RunLoader(Template(), "cash_col|income_col|region_col\n100000|5|N\n2000|5|S\n300||S\n", () =>
            {
                FilterLogBAL filters = new FilterLogBAL();
                DataSet set = filters.GetFilters("Bank", "F1", "");
                // Filter_Id joins each Filter row to its Context row: filter 0 holds CASH_COL with
                // region N, and filter 1 holds INCOME_COL with region S.
                Add(set.Tables["Filter"], "XMLTag", "CASH_COL", "MinValue", "", "MaxValue", "10", "Filter_Id", 0, "FilterDetail_Id", 0);
                Add(set.Tables["Context"], "DimValue", "REGION_COL", "Context_text", "N", "Filter_Id", 0);
                Add(set.Tables["Filter"], "XMLTag", "INCOME_COL", "MinValue", "", "MaxValue", "10", "Filter_Id", 1, "FilterDetail_Id", 0);
                Add(set.Tables["Context"], "DimValue", "REGION_COL", "Context_text", "S", "Filter_Id", 1);
                Assert.True(filters.SetFilter("Bank", set, "F1", ""), filters.errorStr);
            });
            Assert.Equal(new[] { "2000", "300" }, XDocument.Load(DataFile(@"F1\Exec\Intermediate.xml")).Root.Elements("Row")
                .Select(r => r.Elements("PrimEle").First(p => (string)p.Attribute("Tag") == "Cash").Attribute("Value").Value));
        }
    }
}
