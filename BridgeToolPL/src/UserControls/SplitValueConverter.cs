/*
 * Converts between a ":::"-joined string and a list of its parts, dropping duplicates in both
 * directions. For example, "a:::b:::a" becomes ["a","b"], and that list converts back to "a:::b".
 */
using System;
using System.Windows.Data;
using System.Text.RegularExpressions;
using System.Linq;
using System.Collections.Generic;

namespace BridgeTool.PL.UserControls
{
    public class SplitValueConverter : System.Windows.Data.IValueConverter
    {
        public System.Object Convert(System.Object value, System.Type targetType, System.Object parameter, System.Globalization.CultureInfo
                culture)
        {
            // Null or empty input yields null rather than an empty list.
            if (value == null || value.ToString() == "")
            {
                return null;
            }
            List<string> result = Regex.Split(value.ToString(), ":::").ToList<string>();

            result = GetUniqueStrings(result);
            return result;
        }

        public System.Object ConvertBack(System.Object value, System.Type targetType, System.Object parameter,
            System.Globalization.CultureInfo culture)
        {
            // The value must be a List<string> or null; null or an empty list gives "".
            if ((List<string>)value == null || ((List<string>)value).Count == 0)
                return "";

            List<string> result = GetUniqueStrings((List<string>)value);
            return string.Join(":::", result.ToArray());
        }

        /// <summary>
        /// Removes later repeats in place and keeps first occurrences, so the input list itself is
        /// modified. The comparison is case-sensitive, so "A" and "a" both stay.
        /// </summary>
        private List<string> GetUniqueStrings(List<string> str)
        {
            for (int i = 0; i < str.Count - 1; i++)
            {
                for (int j = i + 1; j < str.Count; j++)
                {
                    if (str[i] == str[j])
                    {
                        str.RemoveAt(j);
                        // Stepping j back rechecks the item that shifted into the removed slot.
                        j--;
                    }
                }
            }
            return str;
        }
    }
}
