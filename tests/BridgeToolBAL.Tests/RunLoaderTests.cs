/*
 * Runs ExcelLoader.RunLoader on a built template once the form, provider mapping and one upload
 * are in place, then reopens the template file to check what was written. Each MainSheet layout
 * row tells the loader where one data sheet's item tags and value cells are. The test expects Cash
 * in Deposits to receive the uploaded amount scaled by the form's multiplier, the bank code to
 * appear in MainSheet, and MainSheet to be very hidden afterwards.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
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
                // C5, the value cell beside the tag, gets an unlocked style.
                tagRow.CreateCell(2).CellStyle = unlocked;
                // MainSheet rows 3 and 4 (zero-based), that is rows 4 and 5, carry the layout for
                // Deposits and Loans.
                IRow layout = main.CreateRow(3 + s);
                // The values are written from column C onward. Index 0 is the sheet name, indexes
                // 1 to 4 are 5, B, 6, B, and the "C" at index 14 falls in column Q. Dashes fill
                // the unused fields.
                string[] cells = { sheets[s], "5", "B", "6", "B", "-", "-", "-", "-", "-", "-", "-", "-", "-", "C", "-", "-", "-", "-", "-", "-" };
                for (int c = 0; c < cells.Length; c++) layout.CreateCell(2 + c).SetCellValue(cells[c]);
            }
            // "#End" in A6 ends the layout rows, right after the two sheet rows.
            main.CreateRow(5).CreateCell(0).SetCellValue("#End");
            return Save(book, "template.xlsx");
        }

        [Fact]
        public void RunLoaderFillsTheTemplateFromTheUploadedData()
        {
            string template = Template();
            FormBO form = new FormBO { FormName = "F1", SchemeLoc = TaxonomyEntry, TxnPrefix = "bal", SegType = "scenario", Multiplier = 1000,
                PeriodType = "Quarterly", FormRoot = "F1", XbrlHeader = "", XbrlPrefix = "" };
            ManageFormBAL forms = new ManageFormBAL();
            // The child forms read from the template are passed to SaveForm, so F1 is registered
            // with the template's sheets.
            Assert.True(forms.SaveForm(form, "F1", "Add", forms.GetChildForms(template)), forms.errorStr);
            MapProvider();
            // An empty counterparty map is written before the upload.
            File.WriteAllText(DataFile(@"F1\Maps\CtrParties.xml"), "<CtrParties />");
            string upload = Path.Combine(Root, "upload.txt");
            // The upload is a header line cash_col and one value, 100000. With the form multiplier
            // 1000, the loader is expected to write 100.
            File.WriteAllText(upload, "cash_col\n100000\n");
            Assert.True(new DataLoaderBAL().SaveUploadedFile(new UploadFilesBO { FileName = upload, ProviderObj = new ProviderBAL().GetProviderLists("F1").Single(), Date = "2024-03-31", ToDate = "" }, "F1"));

            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            // UseDb is false, so the data comes from the uploaded file. The worker must report
            // progress because the loader is given it.
            RunLoaderObject run = new RunLoaderObject { UseDb = false, BankCode = 7, Date = new DateTime(2024, 3, 31), BankType = "Indian", ExcelPath = template,
                formDetails = new DataLoaderBAL().GetFormDetails("F1"), worker = worker };
            ExcelLoader loader = new ExcelLoader();
            Assert.True(loader.RunLoader(run), loader.ExcelLoaderErr);

            IWorkbook filled;
            // The template is opened again from disk to read what RunLoader saved into it.
            using (FileStream fs = File.OpenRead(template)) filled = WorkbookFactory.Create(fs);
            Assert.Equal(100, filled.GetSheet("Deposits").GetRow(4).GetCell(2).NumericCellValue);   // 100000 in thousands
            Assert.Equal(7, filled.GetSheet("MainSheet").GetRow(2).GetCell(35).NumericCellValue);   // the bank code, AJ3
            // Sheet index 0 is MainSheet, the first sheet created.
            Assert.True(filled.IsSheetVeryHidden(0));
            // Every domain met during the run is expected to have been added.
            Assert.Empty(loader.lsDomsNotAdded);
        }
    }
}
