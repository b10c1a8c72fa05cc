using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace BridgeTool.BAL
{
    /// <summary>
    /// Arithmetic on the formula text that SummaryData.Calculate builds from cell values, digits
    /// and the characters it allows.
    /// </summary>
    public static class Formulation
    {
        private const string Allowed = "0123456789+-*/().,";

        /// <summary>Only allowed characters, balanced brackets, no missing operand.</summary>
        public static bool VerifyAllowed(string formula)
        {
            if (string.IsNullOrEmpty(formula) || formula.Any(c => Allowed.IndexOf(c) < 0)) return false;
            int depth = 0;
            foreach (char c in formula)
            {
                depth += c == '(' ? 1 : c == ')' ? -1 : 0;
                if (depth < 0) return false;
            }
            return depth == 0 && !Regex.IsMatch(formula, @"^[*/+\-)]|[*/+\-(]$|[*/+\-(][*/+)]|\(\)");
        }

        /// <summary>The value of the formula, or "" when it cannot be computed.</summary>
        public static string Evaluate(string formula)
        {
            try
            {
                object value = new DataTable().Compute(formula.Replace(",", ""), null);
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>Puts 0 for each missing operand: at either end, between two operators and in empty brackets.</summary>
        public static string zeroManipulation(string formula)
        {
            formula = Regex.Replace(formula, @"\(\)", "(0)");
            formula = Regex.Replace(formula, @"(?<=[*/+\-(])(?=[*/+)])", "0");
            formula = Regex.Replace(formula, @"^(?=[*/+\-)])", "0");
            return Regex.Replace(formula, @"(?<=[*/+\-(])$", "0");
        }
    }
}
