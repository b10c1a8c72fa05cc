/*
 * Runs a pipe-delimited text upload for form F1 through DataLoaderBAL. Validation must reject an
 * unknown region value and a non-numeric amount, and must accept a good file even while another
 * stream holds it open for reading. The accepted file is then saved under a provider-and-date
 * name, listed for its date and deleted. FormWithMappedProvider has to run before File, because
 * File's Single() lookup needs exactly one provider for F1.
 */
using System.IO;
using System.Linq;
using BridgeTool.BAL;
using Xunit;

namespace BridgeToolBAL.Tests
{
    public class UploadTests : SeedData
    {
        /// <summary>
        /// Each call overwrites the same upload.txt in Work, so every object it returns points at
        /// the latest text written.
        /// </summary>
        UploadFilesBO File(string text)
        {
            string file = Path.Combine(Root, "upload.txt");
            System.IO.File.WriteAllText(file, text);
            return new UploadFilesBO { FileName = file, ProviderObj = new ProviderBAL().GetProviderLists("F1").Single(), Date = "2024-03-31", ToDate = "" };
        }

        [Fact]
        public void TextUploadIsValidatedSavedListedAndDeleted()
        {
            FormWithMappedProvider();
            DataLoaderBAL bal = new DataLoaderBAL();
            Assert.False(bal.ValidateUploadingFile(File("cash_col|region_col\n100|West\n"), "F1"));
            Assert.Contains("West", bal.errorStr);
            Assert.False(bal.ValidateUploadingFile(File("cash_col|region_col\n1O0|N\n"), "F1"));   // not a number
            // The error text names the rejected value, here the letter O typed in place of a zero.
            Assert.Contains("1O0", bal.errorStr);

            UploadFilesBO upload = File("cash_col|region_col\n100|N\n");
            Assert.True(bal.ValidateUploadingFile(upload, "F1"), bal.errorStr);
            using (new FileStream(upload.FileName, FileMode.Open, FileAccess.Read, FileShare.Read))   // held open by a reader
                Assert.True(bal.ValidateUploadingFile(upload, "F1"), bal.errorStr);
            Assert.True(bal.SaveUploadedFile(upload, "F1"), bal.errorStr);
            // Saving renames the object's FileName in place to a bare name without a folder. Both
            // dates in it are 20240331, taken from Date, although ToDate is empty.
            Assert.Equal("Bank_20240331_20240331.txt", upload.FileName);

            UploadFilesBO listed = bal.GetUploadedFilesForDate("2024-03-31", "F1").Single();
            Assert.Equal("Bank", listed.ProviderObj.Name);
            Assert.True(bal.DeleteUploadFile(listed, "F1"));
            Assert.Empty(bal.GetUploadedFilesForDate("2024-03-31", "F1"));
        }
    }
}
