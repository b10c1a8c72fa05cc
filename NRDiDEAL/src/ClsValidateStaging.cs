/*
 * Checks one form's staging rows against master code lists and scheme rules, and returns the
 * problems found as a list of error descriptions. The master codes come from an XML file whose
 * location is built from two application settings. The rows come from ClsStaging as XML elements
 * whose attributes are the mapped columns. Errors are collected in three passes, in this order:
 * checks on each row's attributes, a check that each grouping of rows has OB and CB rows, and
 * balance checks per currency for each scheme. Row errors carry a 1-based row number, while group
 * and balance errors carry row 0 and an empty column and value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Configuration;
using System.Xml.Linq;
using System.Data.SqlClient;
using WebiDEAL.Models;
using WebiDEAL.ViewModels;
namespace NRDiDEAL
{
    /// <summary>
    /// Holds no fields, so separate calls share no state, and each call loads the master file and
    /// the rows again.
    /// </summary>
    class ClsValidateStaging
    {
        /// <summary>
        /// Returns an empty list when every check passes. The master-code and group checks set
        /// ErrorType F, and the balance checks set NF.
        /// </summary>
        public List<ClsErrorDes> FunPubValidateStaging(int FormId, DateTime DTC)
        {
            // The path is a plain concatenation of the two settings and the file name, so any
            // separators between the parts must be part of the setting values.
            XDocument xdoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Masters.xml");
            // These queries are deferred, so each Where and Count below walks the loaded document
            // again for that element and attribute. A code matches only by exact, case-sensitive
            // equality, and elements without the named attribute add nothing to the list.
            IEnumerable<XAttribute> countryCodes =
                from c in xdoc.Descendants("Country").Attributes("CountryCode")
                select c;
            IEnumerable<XAttribute> currencyCodes =
                from c in xdoc.Descendants("Currency").Attributes("CurrencyCode")
                select c;
            IEnumerable<XAttribute> schemeCodes =
                from c in xdoc.Descendants("Scheme").Attributes("SchemeCode")
                select c;
            IEnumerable<XAttribute> recordCodes =
                from c in xdoc.Descendants("Record").Attributes("RecordCode")
                select c;
            IEnumerable<XAttribute> accountCodes =
                from c in xdoc.Descendants("Account").Attributes("AccountCode")
                select c;
            IEnumerable<XAttribute> maturityCodes =
                from c in xdoc.Descendants("Maturity").Attributes("MaturityCode")
                select c;
            //code to fetch selected columnlist
            IEnumerable<XElement> Staging = new WebiDEAL.Models.ClsStaging().FunPubSelectByPreLnkBaseIdForColumnMapping(FormId, 3);
            // Allowed record types per scheme, used only after the scheme itself matched the
            // master list. NRER adds LW to the FCNR set, and NROR adds LI as well. The error
            // messages below repeat these lists, so both must change together.
            List<string> lstValidRecordTypesFCNR = new List<string> { "FI", "IR", "PR", "PA", "IA", "PL", "IL", "TR", "OB", "CB", "UC", "AI", "SB" };
            List<string> lstValidRecordTypesNRER = new List<string> { "FI", "IR", "PR", "PA", "IA", "PL", "IL", "LW", "TR", "OB", "CB", "UC", "AI", "SB" };
            List<string> lstValidRecordTypesNROR = new List<string> { "FI", "IR", "PR", "LI", "PA", "IA", "PL", "IL", "LW", "TR", "OB", "CB", "UC", "AI", "SB" };
            // Collects every error; no check stops at the first failure or skips later rows.
            List<ClsErrorDes> lsterrorlist = new List<ClsErrorDes>();
            // Row numbers are 1-based, follow the order in which the rows are enumerated, and
            // count every row whether or not it has errors.
            int lineNo = 1;
            foreach (XElement xeRow in Staging)
            {
                // Each attribute is checked on its own, so the order of attributes within a row
                // does not matter. Attributes with names not listed fall to the default case and
                // are ignored.
                foreach (XAttribute xAtrrDR in xeRow.Attributes())
                {
                    switch (xAtrrDR.Name.ToString())
                    {
                        case "SCHEME":
                            // The scheme-specific rules run only when the scheme code is found in
                            // the master list; an unknown scheme gets just this one error.
                            if ((schemeCodes.Where(d => d.Value.Equals(xAtrrDR.Value)).Count()) < 1)
                                lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "SCHEME", ErrorValue = xAtrrDR.Value, RowNo = lineNo, ErrorDesc = "Code doesn't match with Master", ErrorType = ClsErrorDes.errortype.F });
                            else
                                {
                                    // Schemes in the master list other than these three get no
                                    // extra checks. Each case reads RECORDTYPECODE and ACCCURRENCY
                                    // straight from the row, so such a row must carry both. Those
                                    // values are also checked against the masters by their own
                                    // cases, so one bad value can produce two errors.
                                    switch (xAtrrDR.Value)
                                    {
                                        case "NROR":
                                            // The record type is compared untrimmed and
                                            // case-sensitively against the NROR list.
                                            if (!lstValidRecordTypesNROR.Contains(xeRow.Attribute("RECORDTYPECODE").Value))
                                            {
                                                lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "RecordTypeCode", ErrorValue = xeRow.Attribute("RECORDTYPECODE").Value, RowNo = lineNo, ErrorDesc = "For NROR scheme " + xeRow.Attribute("RECORDTYPECODE").Value + " is invalid Record type, the valid Record types are FI,IR,PR,LI,PA,IA,PL,IL,LW,TR,OB,CB,UC,AI,SB." });
                                            }
                                            // NROR and NRER accounts must be in INR; FCNR below
                                            // requires the opposite.
                                            if (xeRow.Attribute("ACCCURRENCY").Value != "INR")
                                            {
                                                lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "AccCurrency", ErrorValue = xeRow.Attribute("ACCCURRENCY").Value, RowNo = lineNo, ErrorDesc = "For NROR scheme only INR can be selected." });
                                            }
                                            break;
                                        case "NRER":
                                            if (!lstValidRecordTypesNRER.Contains(xeRow.Attribute("RECORDTYPECODE").Value))
                                            {
                                                lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "RecordTypeCode", ErrorValue = xeRow.Attribute("RECORDTYPECODE").Value, RowNo = lineNo, ErrorDesc = "For NRER scheme " + xeRow.Attribute("RECORDTYPECODE").Value + " is invalid Record type, the valid Record types are FI,IR,PR,PA,IA,PL,IL,LW,TR,OB,CB,UC,AI,SB." });
                                            }
                                            if (xeRow.Attribute("ACCCURRENCY").Value != "INR")
                                            {
                                                lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "AccCurrency", ErrorValue = xeRow.Attribute("ACCCURRENCY").Value, RowNo = lineNo, ErrorDesc = "For NRER scheme only INR can be selected." });
                                            }
                                            // A maturity that is empty or not an integer is
                                            // skipped here, and its master-list check is left to
                                            // the ORIGINALMATURITY case. Value 1 is barred for NRER
                                            // and FCNR but allowed for NROR.
                                            if (int.TryParse(xeRow.Attribute("ORIGINALMATURITY").Value, out int originalMaturityNRER))
                                            {
                                                if (originalMaturityNRER == 1)
                                                {
                                                    lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "ORIGINALMATURITY", ErrorValue = xeRow.Attribute("ORIGINALMATURITY").Value, RowNo = lineNo, ErrorDesc = "For NRER Original Maturity can't have value 1." });
                                                }
                                            }
                                            break;
                                        case "FCNR":
                                            // FCNR uses the shortest list, with neither LW nor LI.
                                            if (!lstValidRecordTypesFCNR.Contains(xeRow.Attribute("RECORDTYPECODE").Value))
                                            {
                                                lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "RecordTypeCode", ErrorValue = xeRow.Attribute("RECORDTYPECODE").Value, RowNo = lineNo, ErrorDesc = "For FCNR scheme " + xeRow.Attribute("RECORDTYPECODE").Value + " is invalid Record type, the valid Record types are FI,IR,PR,PA,IA,PL,IL,TR,OB,CB,UC,AI,SB." });
                                            }
                                            // Only the exact string INR is barred here. Any other
                                            // currency passes this check and is tested against the
                                            // master list by the ACCCURRENCY case.
                                            if (xeRow.Attribute("ACCCURRENCY").Value == "INR")
                                            {
                                                lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "AccCurrency", ErrorValue = xeRow.Attribute("ACCCURRENCY").Value, RowNo = lineNo, ErrorDesc = "For FCNR scheme INR can't be selected." });
                                            }
                                            // Same rule as for NRER: an original maturity that
                                            // parses to 1 is reported, and one that is not an
                                            // integer is left to the ORIGINALMATURITY case.
                                            if (int.TryParse(xeRow.Attribute("ORIGINALMATURITY").Value, out int originalMaturityFCNR))
                                            {
                                                if (originalMaturityFCNR == 1)
                                                {
                                                    lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "ORIGINALMATURITY", ErrorValue = xeRow.Attribute("ORIGINALMATURITY").Value, RowNo = lineNo, ErrorDesc = "For FCNR Original Maturity can't have value 1." });
                                                }
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            break;
                        case "COUNTRY":
                            // Same master lookup as for SCHEME: a value with no exact match in the
                            // master set gives one F error with the row number.
                            if ((countryCodes.Where(d => d.Value.Equals(xAtrrDR.Value)).Count()) < 1)
                                lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "COUNTRY", ErrorValue = xAtrrDR.Value, RowNo = lineNo, ErrorDesc = "Code doesn't match with Master", ErrorType = ClsErrorDes.errortype.F });
                            break;
                        case "ACCOUNTTYPE":
                            if ((accountCodes.Where(d => d.Value.Equals(xAtrrDR.Value)).Count()) < 1)
                                lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "ACCOUNTTYPE", ErrorValue = xAtrrDR.Value, RowNo = lineNo, ErrorDesc = "Code doesn't match with Master", ErrorType = ClsErrorDes.errortype.F });
                            break;
                        case "ACCCURRENCY":
                            if ((currencyCodes.Where(d => d.Value.Equals(xAtrrDR.Value)).Count()) < 1)
                                lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "ACCCURRENCY", ErrorValue = xAtrrDR.Value, RowNo = lineNo, ErrorDesc = "Code doesn't match with Master", ErrorType = ClsErrorDes.errortype.F });
                            break;
                        case "RECORDTYPECODE":
                            // Checked against the full master list, independently of the
                            // scheme-specific lists, which also check this value.
                            if ((recordCodes.Where(d => d.Value.Equals(xAtrrDR.Value)).Count()) < 1)
                                lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "RECORDTYPECODE", ErrorValue = xAtrrDR.Value, RowNo = lineNo, ErrorDesc = "Code doesn't match with Master", ErrorType = ClsErrorDes.errortype.F });
                            break;
                        case "ORIGINALMATURITY":
                            // Both maturity columns share the Maturity master list.
                            if ((maturityCodes.Where(d => d.Value.Equals(xAtrrDR.Value)).Count()) < 1)
                            {
                                lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "ORIGINALMATURITY", ErrorValue = xAtrrDR.Value, RowNo = lineNo, ErrorDesc = "Code doesn't match with Master", ErrorType = ClsErrorDes.errortype.F });
                            }
                            else
                            {
                                // REMAININGMATURITY is read from the same row, so a row that has
                                // ORIGINALMATURITY must also carry it.
                                if (int.TryParse(xeRow.Attribute("REMAININGMATURITY").Value, out int remainingMaturity))
                                {
                                    // The range check runs only after the original code matched
                                    // the master list. Example: original 3 with remaining 5 is
                                    // reported. A remaining maturity that is empty or not an
                                    // integer skips the check and is reported by its own case.
                                    if (int.Parse(xAtrrDR.Value) < remainingMaturity)
                                    {
                                        lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "ORIGINALMATURITY", ErrorValue = xAtrrDR.Value, RowNo = lineNo, ErrorDesc = "Original Maturity can’t be less than Residual Maturity", ErrorType = ClsErrorDes.errortype.F });
                                    }
                                }
                            }

                            break;
                        case "REMAININGMATURITY":
                            // Only the master lookup is done here; how this value relates to the
                            // original maturity is checked in the ORIGINALMATURITY case.
                            if ((maturityCodes.Where(d => d.Value.Equals(xAtrrDR.Value)).Count()) < 1)
                            {
                                lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "REMAININGMATURITY", ErrorValue = xAtrrDR.Value, RowNo = lineNo, ErrorDesc = "Code doesn't match with Master", ErrorType = ClsErrorDes.errortype.F });
                            }
                            break;
                        case "RECORDAMOUNT":
                            // Zero is accepted, and only negatives and values that are empty, only
                            // spaces or not a number are reported. Conversion follows the current
                            // culture's number format.
                            if (decimal.TryParse(xAtrrDR.Value.Trim(), out decimal dec))
                            {
                                if (dec < 0)
                                {
                                    lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "RECORDAMOUNT", ErrorValue = xAtrrDR.Value, RowNo = lineNo, ErrorDesc = "RecordAmount should be positive", ErrorType = ClsErrorDes.errortype.F });
                                }
                            }
                            else
                            {
                                // This message says a value is required, but it is also used for
                                // text that does not parse as a number.
                                lsterrorlist.Add(new ClsErrorDes { ErrorColumn = "RECORDAMOUNT", ErrorValue = xAtrrDR.Value, RowNo = lineNo, ErrorDesc = "RecordAmount should always have Value", ErrorType = ClsErrorDes.errortype.F });
                            }
                            break;
                        default:
                            break;
                    }
                }
                // Incremented only after all attributes of a row are checked, so every error from
                // one row shares a number.
                lineNo += 1;
            }
            // Groups rows by six column values, leaving out the record type, and keeps the record
            // types of each group for counting. Values are used as stored, so values that differ
            // only in spaces or case form separate groups. Every row must carry all seven
            // attributes, since each value is read directly. Example: three rows that agree on all
            // six columns, with types OB, FI and CB, form one group that passes.
            var rowGroups = 
                   from a in Staging
                   select new
                   {
                       SCHEME = a.Attribute("SCHEME").Value,
                       ACCOUNTTYPE = a.Attribute("ACCOUNTTYPE").Value,
                       ORIGINALMATURITY = a.Attribute("ORIGINALMATURITY").Value,
                       REMAININGMATURITY = a.Attribute("REMAININGMATURITY").Value,
                       COUNTRY = a.Attribute("COUNTRY").Value,
                       ACCCURRENCY = a.Attribute("ACCCURRENCY").Value,
                       RECORDTYPECODE = a.Attribute("RECORDTYPECODE").Value
                   } into x
                   group x by new
                   {
                       x.SCHEME,
                       x.ACCOUNTTYPE,
                       x.ORIGINALMATURITY,
                       x.REMAININGMATURITY,
                       x.COUNTRY,
                       x.ACCCURRENCY
                   };
            foreach (var rowGroup in rowGroups)
            {
                // Record types are trimmed for these counts, so " OB" counts here even though the
                // row check compares it untrimmed against the master list.
                int obCount = rowGroup.Where(z => z.RECORDTYPECODE.Trim() == "OB").Count();
                int cbCount = rowGroup.Where(z => z.RECORDTYPECODE.Trim() == "CB").Count();
                // A missing OB and a missing CB are reported separately, so a group with neither
                // gives two errors. More than one OB or CB in a group is allowed.
                if (obCount < 1)
                {
                    // Group errors have no row. The key is shown as the six values joined by "|",
                    // taken from the group's first row, and every row in the group shares these
                    // values.
                    lsterrorlist.Add(new ClsErrorDes
                    {
                        ErrorColumn = "",
                        ErrorValue = "",
                        RowNo = 0,
                        ErrorDesc = "For the group [" + rowGroup.First().SCHEME + "|" + rowGroup.First().ACCOUNTTYPE + "|" + rowGroup.First().ORIGINALMATURITY + "|" + rowGroup.First().REMAININGMATURITY + "|" + rowGroup.First().COUNTRY + "|" + rowGroup.First().ACCCURRENCY + "] 'OB' should be reported. ",
                        ErrorType = ClsErrorDes.errortype.F
                    });
                }
                if (cbCount < 1)
                {
                    lsterrorlist.Add(new ClsErrorDes
                    {
                        ErrorColumn = "",
                        ErrorValue = "",
                        RowNo = 0,
                        ErrorDesc = "For the group [" + rowGroup.First().SCHEME + "|" + rowGroup.First().ACCOUNTTYPE + "|" + rowGroup.First().ORIGINALMATURITY + "|" + rowGroup.First().REMAININGMATURITY + "|" + rowGroup.First().COUNTRY + "|" + rowGroup.First().ACCCURRENCY + "] 'CB' should be reported. ",
                        ErrorType = ClsErrorDes.errortype.F
                    });
                }
            }
            // Each distinct account currency, gathered across all schemes, gets balance checks for
            // all three schemes. A currency with no rows in a scheme gives zero sums there and
            // passes, because 0 = 0 + 0 - 0.
            IEnumerable<string> currencycodes =
                (from dt in Staging select dt.Attribute("ACCCURRENCY").Value).Distinct();
            foreach (var strCurr in currencycodes)
            {
                // Flow types for FCNR. Record types in neither list, such as IA or UC, and other
                // than OB or CB, have no effect on the balance.
                List<string> lstINFLOWSValFCNR1 = new List<string> { "FI", "IR", "PR" };
                List<string> lstOUTFLOWSValFCNR1 = new List<string> { "PA", "PL", "TR" };

                // Selects FCNR rows in this currency that have a parseable amount, across every
                // account type, maturity and country. The balance is therefore checked per scheme
                // and currency, not per group as above. The query is deferred and runs again for
                // each sum below.
                var sumdataSetFCNR = from dat in Staging where dat.Attribute("SCHEME").Value == "FCNR" && strCurr == dat.Attribute("ACCCURRENCY").Value && decimal.TryParse(dat.Attribute("RECORDAMOUNT").Value, out _) select dat;


                // An amount that is empty or not a number, already reported by the row check, is
                // left out of the sums.
                decimal? inflows = (from dt in sumdataSetFCNR where lstINFLOWSValFCNR1.Contains(dt.Attribute("RECORDTYPECODE").Value) select decimal.Parse(dt.Attribute("RECORDAMOUNT").Value)).Sum();

                decimal? outflows = (from dt in sumdataSetFCNR where lstOUTFLOWSValFCNR1.Contains(dt.Attribute("RECORDTYPECODE").Value) select decimal.Parse(dt.Attribute("RECORDAMOUNT").Value)).Sum();

                // A sum over no matching rows is 0. So a scheme and currency with no CB rows
                // balances only when OB plus inflows minus outflows is also 0.
                decimal? cb = (from dt in sumdataSetFCNR where dt.Attribute("RECORDTYPECODE").Value == "CB" select decimal.Parse(dt.Attribute("RECORDAMOUNT").Value)).Sum();

                decimal? ob = (from dt in sumdataSetFCNR where dt.Attribute("RECORDTYPECODE").Value == "OB" select decimal.Parse(dt.Attribute("RECORDAMOUNT").Value)).Sum();


                // Example: OB 100, FI 50 and PA 30 give 120. A CB total of 120 passes, and 110 is
                // reported. Several OB or CB rows are summed. Record types are compared untrimmed
                // here, unlike in the group count.
                if (cb != (ob + inflows - outflows))
                {
                    lsterrorlist.Add(new ClsErrorDes
                    {
                        ErrorColumn = "",
                        ErrorValue = "",
                        RowNo = 0,
                        ErrorDesc = "In FCNR scheme consistency check CB = OB + INFLOWS (FI+IR+PR) - OUTFLOWS (PA+PL+TR) is not valid for " + strCurr + " currency.",
                        ErrorType = ClsErrorDes.errortype.NF
                    });
                }

                //NRER
                List<string> lstINFLOWSValNRER = new List<string> { "FI", "IR", "PR" };
                // NRER adds LW to the outflows; its inflows match FCNR.
                List<string> lstOUTFLOWSValNRER = new List<string> { "PA", "PL", "TR", "LW" };
                // Same filter as for FCNR, limited to NRER rows in this currency with a parseable
                // amount.
                var sumdataSetNRER =
                          from dat in Staging
                          where dat.Attribute("SCHEME").Value == "NRER" && strCurr == dat.Attribute("ACCCURRENCY").Value && decimal.TryParse(dat.Attribute("RECORDAMOUNT").Value, out _)
                          select dat;
                decimal? inflowsnre =
                   (from dt in sumdataSetNRER where lstINFLOWSValNRER.Contains(dt.Attribute("RECORDTYPECODE").Value) select decimal.Parse(dt.Attribute("RECORDAMOUNT").Value)).Sum();

                decimal? outflowsnre =
                   (from dt in sumdataSetNRER where lstOUTFLOWSValNRER.Contains(dt.Attribute("RECORDTYPECODE").Value) select decimal.Parse(dt.Attribute("RECORDAMOUNT").Value)).Sum();

                decimal? cbnre =
                   (from dt in sumdataSetNRER where dt.Attribute("RECORDTYPECODE").Value == "CB" select decimal.Parse(dt.Attribute("RECORDAMOUNT").Value)).Sum();
                decimal? obnre =
                   (from dt in sumdataSetNRER where dt.Attribute("RECORDTYPECODE").Value == "OB" select decimal.Parse(dt.Attribute("RECORDAMOUNT").Value)).Sum();
                // Example: OB 200, PR 40 and LW 60 expect a CB total of 180; any other total gives
                // one NF error naming the currency.
                if (cbnre != (obnre + inflowsnre - outflowsnre))
                {
                    lsterrorlist.Add(new ClsErrorDes
                    {
                        ErrorColumn = "",
                        ErrorValue = "",
                        RowNo = 0,
                        ErrorDesc = "In NRER scheme consistency check CB = OB + INFLOWS(FI+IR+PR) - OUTFLOWS (PA+PL+TR+LW) is not valid for " + strCurr + " currency.",
                        ErrorType = ClsErrorDes.errortype.NF
                    });
                }

                //NROR
                List<string> lstINFLOWSValNROR = new List<string> { "FI", "IR", "PR", "LI" };
                // NROR adds LI to the inflows and keeps LW in the outflows.
                List<string> lstOUTFLOWSValNROR = new List<string> { "PA", "PL", "TR", "LW" };
                var sumdataSetNROR =
                          from dat in Staging
                          where dat.Attribute("SCHEME").Value == "NROR" && strCurr == dat.Attribute("ACCCURRENCY").Value && decimal.TryParse(dat.Attribute("RECORDAMOUNT").Value, out _)
                          select dat;
                decimal? inflowsnror =
                   (from dt in sumdataSetNROR where lstINFLOWSValNROR.Contains(dt.Attribute("RECORDTYPECODE").Value) select decimal.Parse(dt.Attribute("RECORDAMOUNT").Value)).Sum();

                decimal? outflowsnror =
                   (from dt in sumdataSetNROR where lstOUTFLOWSValNROR.Contains(dt.Attribute("RECORDTYPECODE").Value) select decimal.Parse(dt.Attribute("RECORDAMOUNT").Value)).Sum();

                decimal? cbnror =
                   (from dt in sumdataSetNROR where dt.Attribute("RECORDTYPECODE").Value == "CB" select decimal.Parse(dt.Attribute("RECORDAMOUNT").Value)).Sum();
                decimal? obnror =
                   (from dt in sumdataSetNROR where dt.Attribute("RECORDTYPECODE").Value == "OB" select decimal.Parse(dt.Attribute("RECORDAMOUNT").Value)).Sum();

                // Example: OB 50, LI 20 and PA 10 expect a CB total of 60; a CB total of 70 would
                // be reported for this currency.
                if (cbnror != (obnror + inflowsnror - outflowsnror))
                {
                    lsterrorlist.Add(new ClsErrorDes
                    {
                        ErrorColumn = "",
                        ErrorValue = "",
                        RowNo = 0,
                        ErrorDesc = "In NROR scheme consistency check CB = OB + INFLOWS(FI+IR+PR+LI) - OUTFLOWS (PA+PL+TR+LW) is not valid for " + strCurr + " currency.",
                        ErrorType = ClsErrorDes.errortype.NF
                    });
                }
            }
            // Errors come out in pass order: row checks first, then group checks, then the balance
            // checks for each currency, in the order FCNR, NRER and NROR.
            return lsterrorlist;
        }
    }
}
