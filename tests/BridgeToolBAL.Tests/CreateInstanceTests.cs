/*
 * Tests InstanceBL.CreateInstance end to end on data seeded by SeedData. Upload stores a
 * pipe-separated file for form F1's provider, and Details builds the settings table that
 * CreateInstance receives. The first test checks the instance's schema, contexts, unit, facts and
 * progress reports, then follows the screen's path of saving, zipping and validating with no
 * errors. The second test checks the errors for a date without data and for a rejected file.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BridgeTool.BAL;
using BridgeTool.BO;
using Xunit;

namespace BridgeToolBAL.Tests
{
    public class CreateInstanceTests : SeedData
    {
        static readonly XNamespace Xbrli = "http://www.xbrl.org/2003/instance";
        static readonly XNamespace Bal = "http://example.com/bal";

        /// <summary>
        /// Every call writes the same upload.txt, so each upload replaces the previous file's text.
        /// A failed save fails the test with the loader's errorStr as the message.
        /// </summary>
        void Upload(string date, string text)
        {
            string file = Path.Combine(Root, "upload.txt");
            File.WriteAllText(file, text);
            ProviderBO bank = new ProviderBAL().GetProviderLists("F1").Single();
            DataLoaderBAL loader = new DataLoaderBAL();
            Assert.True(loader.SaveUploadedFile(new UploadFilesBO { FileName = file, ProviderObj = bank, Date = date, ToDate = "" }, "F1"), loader.errorStr);
        }

        /// <summary>
        /// The second test passes a null worker and still expects a false result with an error
        /// rather than an exception.
        /// </summary>
        static Hashtable Details(string toDate, BackgroundWorker worker)
        {
            return new Hashtable { { "toDate", toDate }, { "companyUrl", "http://example.com/bank" }, { "companyCode", "B01" },
                { "companyName", "Test Bank" }, { "formName", "F1" }, { "thread", worker } };
        }

        [Fact]
        public void InstanceHoldsOneFactPerLoadedValueAndIsZippedAndValidatedWithNoErrors()
        {
            FormWithMappedProvider();
            // Two rows, each with cash, income and region values. N and S appear in the contexts
            // as bal:North and bal:South.
            Upload("2024-03-31", "cash_col|income_col|region_col\n100|40|N\n250|60|S\n");

            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            var states = new System.Collections.Generic.List<object>();
            worker.ProgressChanged += (s, e) => states.Add(e.UserState);
            DateTime date = new DateTime(2024, 3, 31);
            InstanceBL bl = new InstanceBL();
            Assert.True(bl.CreateInstance(Details(date.ToString("dd-MMM-yyyy"), worker)), bl.error);

            XDocument doc = XDocument.Parse(bl.instDoc);
            string schema = (string)doc.Root.Element((XNamespace)"http://www.xbrl.org/2003/linkbase" + "schemaRef").Attribute((XNamespace)"http://www.w3.org/1999/xlink" + "href");
            Assert.EndsWith("bal.xsd", schema);
            var contexts = doc.Root.Elements(Xbrli + "context").ToList();
            // Two rows times two concepts: each row gives a Cash fact with an instant context and
            // an Income fact with a duration context, so 2 × 2 = 4.
            Assert.Equal(4, contexts.Count);
            // Cash is an instant at the date; Income a duration over the form's quarter.
            Assert.Equal(new[] { "2024-03-31", "2024-03-31" }, contexts.SelectMany(c => c.Descendants(Xbrli + "instant")).Select(d => d.Value));
            Assert.Equal(new[] { "2024-01-01", "2024-01-01" }, contexts.SelectMany(c => c.Descendants(Xbrli + "startDate")).Select(d => d.Value));
            Assert.Equal(new[] { "bal:North", "bal:North", "bal:South", "bal:South" }, contexts.Select(c => c.Descendants().Single(d => d.Name.LocalName == "explicitMember").Value).OrderBy(v => v));
            Assert.Equal("B01", (string)contexts[0].Descendants(Xbrli + "identifier").Single());
            Assert.Equal("iso4217:INR", (string)doc.Root.Element(Xbrli + "unit").Element(Xbrli + "measure"));
            var facts = doc.Root.Elements(Bal + "Cash").ToList();
            Assert.Equal(new[] { "100", "250" }, facts.Select(f => f.Value).OrderBy(v => v));
            Assert.All(facts, f => Assert.Equal("-3", (string)f.Attribute("decimals")));
            facts.AddRange(doc.Root.Elements(Bal + "Income"));
            // Four facts (two Cash, two Income) are matched against four context ids. Equal sorted
            // lists mean each context is used by exactly one fact.
            Assert.Equal(contexts.Select(c => (string)c.Attribute("id")).OrderBy(i => i), facts.Select(f => (string)f.Attribute("contextRef")).OrderBy(i => i));
            Assert.NotEmpty(states);
            Assert.DoesNotContain(null, states);
            // The user-log screen offers the type the instance is logged under.
            string logged = new ErrorDetails().ReadErrorDetails("All", "", "").Last().ErrType;
            Assert.Contains(logged, new MasterList().getMasterList("ErrorType").Tables[1].Rows.Cast<DataRow>().Select(r => (string)r[0]));

            // The screen's RunWorkerCompleted: Reports\<year>\<Month>\instance_<code>_<form>_<date>.xml, the month zipped, then validated.
            string month = new FolderPath().getPath("Reports", "F1") + "\\" + date.Year + "\\" + date.ToString("MMMM") + "\\";
            Directory.CreateDirectory(month);
            string regPath = month + "instance_B01_F1_" + date.ToString("yyyy-MM-dd") + ".xml";
            using (TextWriter writer = new StreamWriter(new FileStream(regPath, FileMode.OpenOrCreate)))
                writer.Write(bl.instDoc);
            // The whole month folder is zipped as <Month>.zip. The test only checks that the
            // instance file is among the entries.
            ZipUtil.PackageZipFiles(month, month + date.ToString("MMMM") + ".zip");
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(month + date.ToString("MMMM") + ".zip"))
                Assert.NotNull(zip.GetEntry(Path.GetFileName(regPath)));

            // The validator finds a taxonomy by file name in ValidatorTaxonomies, where the README has a form's taxonomy installed.
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(new Uri(schema).LocalPath)))
                File.Copy(file, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ValidatorTaxonomies"], Path.GetFileName(file)), true);
            Assert.True(InstanceValidator.Program.ValidateData(regPath));
            XDocument errors = XDocument.Load(month + "Error.xml");
            // Each Warning or Error is reduced to its code and element names, so a failing assert
            // lists what the validator found.
            Assert.Empty(errors.Root.Descendants("Error").Where(e => e.Attribute("Type").Value == "Warning" || e.Attribute("Type").Value == "Error")
                .Select(e => (string)e.Attribute("code") + ": " + string.Join(",", e.Descendants("ElementName").Select(n => n.Value))));
        }

        [Fact]
        public void NoDataOrBadDataForTheDateGivesAnError()
        {
            FormWithMappedProvider();
            Upload("2024-03-31", "cash_col|region_col\n100|N\n");
            InstanceBL bl = new InstanceBL();
            // 30 June has no uploaded data, since the only upload is for 31 March, and the error
            // must name the date as 2024-06-30.
            Assert.False(bl.CreateInstance(Details(new DateTime(2024, 6, 30).ToString("dd-MMM-yyyy"), null)));
            Assert.Contains("2024-06-30", bl.error);

            // A data file that its provider mapping rejects stops the instance with the file named.
            Upload("2024-06-30", "region_col\nN\n");
            Assert.False(bl.CreateInstance(Details(new DateTime(2024, 6, 30).ToString("dd-MMM-yyyy"), null)));
            Assert.StartsWith("Error in file Bank_20240630_20240630.txt", bl.error);
        }
    }
}
