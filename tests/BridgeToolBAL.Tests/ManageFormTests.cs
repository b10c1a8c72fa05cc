/*
 * Covers ManageFormBAL: reading child sheet names and the prefix block from a return template, and
 * listing and deleting registered forms together with their taxonomy folder. Template values come
 * back as two-dimensional Arrays whose first element is at GetValue(1, 1).
 */
using System;
using System.IO;
using System.Linq;
using BridgeTool.BAL;
using BridgeTool.BO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace BridgeToolBAL.Tests
{
    public class ManageFormTests : SeedData
    {
        /// <summary>A return template: MainSheet lists the other sheets from C4 and holds the prefix in BB1:BB2.</summary>
        string Template()
        {
            IWorkbook book = new XSSFWorkbook();
            ISheet main = book.CreateSheet("MainSheet");
            foreach (string name in new[] { "Deposits", "Loans", "Capital" })
            {
                book.CreateSheet(name);
                // NumberOfSheets includes MainSheet, so after each CreateSheet it is 2, 3 and then
                // 4. The names therefore land in zero-based rows 3, 4 and 5, which are C4 to C6.
                main.CreateRow(book.NumberOfSheets + 1).CreateCell(2).SetCellValue(name);
            }
            // Cell 53 is column BB. BB1 holds the form name and BB2 the prefix.
            main.CreateRow(0).CreateCell(53).SetCellValue("F1");
            main.CreateRow(1).CreateCell(53).SetCellValue("tst");
            return Save(book, "template.xlsx");
        }

        [Fact]
        public void TemplateGivesChildFormsAndPrefix()
        {
            string template = Template();
            ManageFormBAL bal = new ManageFormBAL();
            Array children = bal.GetChildForms(template);
            Assert.NotNull(children);
            // The children come back in sheet-list order, one per listed row.
            Assert.Equal(new object[] { "Deposits", "Loans", "Capital" }, children.Cast<object>());
            Array prefix = bal.GetFormPrefix(template);
            // The prefix is read from the second row, first column of the returned block.
            Assert.Equal("tst", prefix.GetValue(2, 1));
        }

        [Fact]
        public void FormsAreListedAndDeletedWithTheirTaxonomyCopy()
        {
            NewForm("F1");
            NewForm("F2");
            ManageFormBAL bal = new ManageFormBAL();
            // An empty filter lists every registered form.
            Assert.Equal(new[] { "F1", "F2" }, bal.GetFormLists("").Select(f => f.FormName));
            FormBO f1 = bal.GetFormLists("F1").Single();
            Assert.Equal("bal", f1.TxnPrefix);
            Assert.EndsWith("bal.xsd", f1.SchemeLoc);
            // NewForm gives F1 a Taxonomy folder, and DeleteForm is expected to remove it.
            Assert.True(Directory.Exists(DataFile(@"F1\Taxonomy")));

            Assert.True(bal.DeleteForm(f1, "F1"), bal.errorStr);
            Assert.Equal(new[] { "F2" }, bal.GetFormLists("").Select(f => f.FormName));
            Assert.False(Directory.Exists(DataFile(@"F1\Taxonomy")));
        }

        [Fact]
        public void TemplateWithOneChildFormGivesIt()
        {
            IWorkbook book = new XSSFWorkbook();
            // Row 3 cell 2 is C4, the first child row. With a single child the array is still
            // two-dimensional, holding the name at (1, 1).
            book.CreateSheet("MainSheet").CreateRow(3).CreateCell(2).SetCellValue("Deposits");
            book.CreateSheet("Deposits");
            Array children = new ManageFormBAL().GetChildForms(Save(book, "template.xlsx"));
            Assert.NotNull(children);
            Assert.Equal("Deposits", children.GetValue(1, 1));
        }
    }
}
