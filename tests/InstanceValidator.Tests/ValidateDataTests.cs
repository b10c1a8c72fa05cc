using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace InstanceValidator.Tests
{
    /// <summary>Validates the hand-written instances in Data/ through 009's ValidateData and Main, as 003 and the console call them.</summary>
    public class ValidateDataTests
    {
        /// <summary>Copies the test data to a folder of its own, so that each run writes its own Error.xml.</summary>
        private static string Copy(string instance)
        {
            string folder = Path.Combine(Path.GetTempPath(), "iv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            return Path.Combine(folder, instance);
        }

        private static XElement ErrorFile(string instance)
        {
            string errorFile = Path.Combine(Path.GetDirectoryName(instance), "Error.xml");
            Assert.True(File.Exists(errorFile), "Error.xml is written beside the instance");
            return XElement.Load(errorFile);
        }

        [Fact]
        public void ValidInstanceWritesErrorFileWithNoError()
        {
            string instance = Copy("valid.xml");

            Assert.True(Program.ValidateData(instance));

            XElement report = ErrorFile(instance);
            Assert.Equal("0", (string)report.Element("ErrorCount"));
            Assert.Empty(report.Descendants("Error").Where(e => (string)e.Attribute("Type") == "Error"));
        }

        [Fact]
        public void FaultsAreReportedUnderTheirCodes()
        {
            string instance = Copy("faults.xml");

            Assert.False(Program.ValidateData(instance));

            var errors = ErrorFile(instance).Descendants("Error").Where(e => (string)e.Attribute("Type") == "Error").Select(e => (string)e.Attribute("code")).ToList();
            Assert.Contains("xbrl_fact_2", errors);     // contextRef names no context
            Assert.Contains("xbrl_fact_4", errors);     // numeric fact without unitRef
            Assert.Contains("xbrl_context_2", errors);  // two contexts with one id
            Assert.Contains("xbrl_context_6", errors);  // period ends before it starts
            Assert.Contains("xbrl_measure3", errors);   // shares fact measured in a currency
        }

        [Fact]
        public void PathThatIsNoInstanceFailsAndMainSaysSo()
        {
            string notAnInstance = Copy("notaninstance.txt");

            Assert.False(Program.ValidateData(notAnInstance));
            Assert.Contains("invalid_file", ErrorFile(notAnInstance).Descendants("Error").Where(e => (string)e.Attribute("Type") == "Error").Select(e => (string)e.Attribute("code")));

            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                Assert.Equal(1, main.Invoke(null, new object[] { new[] { notAnInstance } }));
                Assert.Equal(2, main.Invoke(null, new object[] { new string[0] }));
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("Validation failed: " + notAnInstance, output.ToString());
            Assert.Contains("Usage: InstanceValidator.exe <instance.xml>", output.ToString());
        }

        [Fact]
        public void CalculationSumRoundedToTheTotalsDecimalsIsConsistent()
        {
            // Cash 60.26 + Receivables 39.73 = 99.99, which rounds to the total 100 at one decimal place
            string instance = Copy("calc.xml");

            Assert.True(Program.ValidateData(instance));

            Assert.DoesNotContain(ErrorFile(instance).Descendants("Error"), e => (string)e.Attribute("code") == "xbrl_reportvalue");
        }

        [Fact]
        public void FactWhoseTypeRestrictsATypeOfTheSameNameIsTypedThroughToItsBase()
        {
            string instance = Copy("sametypename.xml");

            Assert.False(Program.ValidateData(instance));

            var errors = ErrorFile(instance).Descendants("Error").Select(e => (string)e.Attribute("code")).ToList();
            Assert.Contains("xbrl_fact_4", errors);     // e:AmountItemType restricts b:AmountItemType, a monetary type; the fact has no unitRef
        }

        [Fact]
        public void TupleWithoutItsLastRequiredChildIsReported()
        {
            string instance = Copy("tuple.xml");

            Assert.False(Program.ValidateData(instance));

            var errors = ErrorFile(instance).Descendants("Error").Select(e => (string)e.Attribute("code")).ToList();
            Assert.Contains("xbrl_2.1_4.6a", errors);   // the Director tuple lacks its Role child
        }

        [Fact]
        public void InstantOnTheStartDateOfADurationIsNoErrorWhenUsgaapChecksAreOff()
        {
            // An opening balance at 2020-01-01 beside the year that starts 2020-01-01; 60510 is a USGAAP check, which 009 does not ask for
            string instance = Copy("instantatperiodstart.xml");

            Assert.True(Program.ValidateData(instance));

            Assert.DoesNotContain(ErrorFile(instance).Descendants("Error"), e => (string)e.Attribute("code") == "60510");
        }

        [Fact]
        public void ArcFromALabelResourceFindsItsEndAmongTheLinksResources()
        {
            // The second label arc starts at the label resource lab_Assets, not at a locator
            string instance = Copy("arcfromresource.xml");

            Program.ValidateData(instance);

            Assert.DoesNotContain(ErrorFile(instance).Descendants("Error"), e => (string)e.Attribute("code") == "xbrl_arc_5");
        }

        [Fact]
        public void NilDateAndBooleanFactsAreValid()
        {
            // xsi:nil facts hold no value, so there is no date or boolean to check
            string instance = Copy("nilfacts.xml");

            Assert.True(Program.ValidateData(instance));
        }

        [Fact]
        public void ContextWithMoreDimensionsThanAnOpenCubeStillNeedsEachCubeDimension()
        {
            // The cube has Region and Product; context NoProduct gives Region, Channel and Segment
            string instance = Copy("opencube.xml");

            Program.ValidateData(instance);

            var invalid = ErrorFile(instance).Descendants("Error").Where(e => (string)e.Attribute("code") == "dim_ins_element_1").Descendants("ElementName").Select(e => (string)e).ToList();
            Assert.Contains("c:Sales contextRef : NoProduct", invalid);
            Assert.DoesNotContain("c:Sales contextRef : Full", invalid);
        }

        [Fact]
        public void TupleIsCheckedAgainstItsOwnComplexTypeOnly()
        {
            // OfficerType allows attributes of the instance namespace, AuditorType of the xlink namespace; Director's own type allows none
            string instance = Copy("tupletypes.xml");

            Program.ValidateData(instance);

            var flagged = ErrorFile(instance).Descendants("Error").Where(e => (string)e.Attribute("code") == "xbrl_xsd_element_6").Descendants("ElementName").Select(e => (string)e).ToList();
            Assert.Contains("t_Officer", flagged);
            Assert.Contains("t_Auditor", flagged);
            Assert.DoesNotContain("t_Director", flagged);
        }
    }
}
