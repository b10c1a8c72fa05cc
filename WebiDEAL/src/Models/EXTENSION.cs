using System.Collections.Generic;
using System.Linq;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Helpers of the workbook and formula processors: cell text, column letters and dimension lists.
    /// </summary>
    public static class EXTENSION
    {
        /// <summary>The value's text, "" for an empty cell.</summary>
        public static string ToNullString(this object Value)
        {
            return Value == null ? "" : Value.ToString();
        }

        /// <summary>The character code of a column letter ("A" is 65).</summary>
        public static int Asc(this string Value)
        {
            return Value[0];
        }

        /// <summary>The column letter of a character code (65 is "A").</summary>
        public static string Chr(this int Value)
        {
            return ((char)Value).ToString();
        }

        /// <summary>True when both lists hold the same dimension members, in any order.</summary>
        public static bool eq(List<string> First, List<string> Second)
        {
            return First.Count == Second.Count && !First.Except(Second).Any() && !Second.Except(First).Any();
        }
    }
}
