/*
 * Writes the staged rows of form 1006 into Staging.xml under the output folder's Data tree, runs
 * ClsValidateStaging on them and checks the errors it returns. Errors are matched by row number,
 * column, value, description and type. Row numbers follow the order of the strings passed in,
 * starting at 1, and errors for a whole group carry row 0. Every call overwrites the same
 * Staging.xml, so each test sees only its own rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NRDiDEAL;
using WebiDEAL.ViewModels;
using Xunit;

namespace NRDiDEAL.Tests
{
    /// <summary>
    /// The "Validate" job: the staged rows of form 1006, written for each test, checked against the tool's Masters.xml.
    /// </summary>
    public class ValidateStagingTests
    {
        static ClsErrorDes[] Validate(params string[] rows)
        {
            string staging = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "XmlDataBase", "1006", "Staging.xml");
            new XDocument(new XElement("Document", rows.Select(r =>
            {
                // Fields are split on single spaces in a fixed order: scheme, account type,
                // original maturity, remaining maturity, country, currency, record type, amount. A
                // trailing space gives an empty amount, as in "… FI " below.
                string[] f = r.Split(' ');
                // Every row gets PreLnkBaseId 3.
                return new XElement("Row", new XAttribute("PreLnkBaseId", "3"), new XAttribute("SCHEME", f[0]), new XAttribute("ACCOUNTTYPE", f[1]),
                    new XAttribute("ORIGINALMATURITY", f[2]), new XAttribute("REMAININGMATURITY", f[3]), new XAttribute("COUNTRY", f[4]),
                    new XAttribute("ACCCURRENCY", f[5]), new XAttribute("RECORDTYPECODE", f[6]), new XAttribute("RECORDAMOUNT", f[7]));
            }))).Save(staging);
            // The current date is passed as the date, and the results are copied into an array.
            return new ClsValidateStaging().FunPubValidateStaging(1006, DateTime.Now).ToArray();
        }

        [Fact]
        public void BalancedGroupPasses()
        {
            // All four rows share one group. OB 1000 plus FI 200 less PA 300 gives CB 900, and the
            // test expects no errors at all.
            Assert.Empty(Validate("FCNR TD 3 2 US USD OB 1000", "FCNR TD 3 2 US USD FI 200", "FCNR TD 3 2 US USD PA 300", "FCNR TD 3 2 US USD CB 900"));
        }

        [Fact]
        public void CodesMaturitiesAndSchemeRecordTypes()
        {
            var errors = Validate("NRER SB 1 1 XX INR LI 5", "FCNR TD 2 4 US INR OB 5", "NROR SB 2 2 IN INR LI 0", "NRER SB x 2 IN INR OB 5", "FCNR TD x 2 US USD OB 5", "NROR SB 3 y IN INR OB 5");
            // Row 1 (NRER, original maturity 1, country XX, record type LI) must draw several
            // errors at once.
            var row1 = errors.Where(e => e.RowNo == 1).Select(e => e.ErrorDesc).ToList();
            Assert.Contains("For NRER scheme LI is invalid Record type, the valid Record types are FI,IR,PR,PA,IA,PL,IL,LW,TR,OB,CB,UC,AI,SB.", row1);
            Assert.Contains("For NRER Original Maturity can't have value 1.", row1);
            // The unknown country XX is reported against the COUNTRY column with error type F.
            Assert.Contains(errors, e => e.RowNo == 1 && e.ErrorColumn == "COUNTRY" && e.ErrorValue == "XX" && e.ErrorType == ClsErrorDes.errortype.F);
            Assert.Contains(errors, e => e.RowNo == 2 && e.ErrorDesc == "For FCNR scheme INR can't be selected.");
            // Row 2 has original maturity 2 and remaining maturity 4, so the remaining term is the
            // longer one.
            Assert.Contains(errors, e => e.RowNo == 2 && e.ErrorDesc == "Original Maturity can’t be less than Residual Maturity");
            // Row 3 draws no error even though its amount is 0.
            Assert.DoesNotContain(errors, e => e.RowNo == 3);
            Assert.Contains(errors, e => e.RowNo == 4 && e.ErrorColumn == "ORIGINALMATURITY" && e.ErrorValue == "x" && e.ErrorDesc == "Code doesn't match with Master");
            Assert.Contains(errors, e => e.RowNo == 5 && e.ErrorColumn == "ORIGINALMATURITY" && e.ErrorValue == "x" && e.ErrorDesc == "Code doesn't match with Master");
            // Each maturity column is checked against the master codes on its own, so "y" is
            // reported against REMAININGMATURITY.
            Assert.Contains(errors, e => e.RowNo == 6 && e.ErrorColumn == "REMAININGMATURITY" && e.ErrorValue == "y" && e.ErrorDesc == "Code doesn't match with Master");
        }

        [Fact]
        public void AmountsAndBalances()
        {
            var errors = Validate("NROR SB 2 2 IN INR OB 100", "NROR SB 2 2 IN INR LI 50", "NROR SB 2 2 IN INR CB 100", "NRER CA 3 3 IN INR FI -5", "NRER CA 3 3 IN INR FI ", "NRER CA 3 3 IN INR FI abc");
            // -5 is rejected for its sign, while the 0 above passed.
            Assert.Contains(errors, e => e.RowNo == 4 && e.ErrorDesc == "RecordAmount should be positive");
            Assert.Contains(errors, e => e.RowNo == 5 && e.ErrorDesc == "RecordAmount should always have Value");
            // A non-numeric amount gets the same message as an empty one.
            Assert.Contains(errors, e => e.RowNo == 6 && e.ErrorValue == "abc" && e.ErrorDesc == "RecordAmount should always have Value");
            // Group errors carry row 0. The group key joins the first six fields with "|", and
            // this group has only FI rows, so both OB and CB are missing. The expected text ends
            // with a space.
            Assert.Contains(errors, e => e.RowNo == 0 && e.ErrorDesc == "For the group [NRER|CA|3|3|IN|INR] 'OB' should be reported. ");
            Assert.Contains(errors, e => e.RowNo == 0 && e.ErrorDesc == "For the group [NRER|CA|3|3|IN|INR] 'CB' should be reported. ");
            // The NROR group of OB 100, LI 50 and CB 100 gets a consistency message of type NF
            // rather than a row error.
            Assert.Contains(errors, e => e.ErrorType == ClsErrorDes.errortype.NF && e.ErrorDesc.StartsWith("In NROR scheme consistency check") && e.ErrorDesc.EndsWith("INR currency."));
        }
    }
}
