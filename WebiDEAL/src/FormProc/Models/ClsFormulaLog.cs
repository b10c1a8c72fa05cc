/*
 * A plain data holder with only auto-properties and no logic: a rule id and type, a string list,
 * nested string lists, the formula text and a copy with values filled in, a status flag and an
 * error description.
 */
using System.Collections.Generic;

namespace FormProc.Models
{
    public class ClsFormulaLog
    {
        public string PropPubStrRuleID { get; set; }
        public string PropPubStrType { get; set; }
        public List<string> PropPubStrPrimaryElement { get; set; }
        public List<List<string>> PropPubStrDimDom { get; set; }
        public string PropPubStrFormula { get; set; }
        public bool PropBlStrStatus { get; set; }
        public string PropPubStrErrorDesc { get; set; }
        public string PropPubStrFormulaWithValue { get; set; }
        public List<List<string>> PropPubStrAbsentDimDom { get; set; }
    }
}
