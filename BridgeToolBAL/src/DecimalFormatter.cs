/*
 * Formats any argument with two decimal places and en-US separators, ignoring the format string
 * and the provider passed in.
 */
using System;

namespace BridgeTool.BAL
{
    public class DecimalFormatter : System.IFormatProvider, System.ICustomFormatter{
        System.Globalization.CultureInfo enUsCulture
                    = System.Globalization.CultureInfo.GetCultureInfo("en-US");

        public object GetFormat(System.Type formatType)
        {
            return formatType == typeof(System.ICustomFormatter) ? this : null;
        }

        /// <summary>
        /// For example, 1234.5 becomes "1234.50", with no thousands separator.
        /// </summary>
        public string Format(string format, object arg, System.IFormatProvider formatProvider)
        {
            return string.Format(enUsCulture, "{0:0.00}", arg);
        }  
    }
}
