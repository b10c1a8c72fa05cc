using System;
using System.Globalization;
using System.Windows.Data;

namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Splits a ":::"-separated mapping value into its single values for display in a list.
    /// </summary>
    public class XmlValueSplitConverter : IValueConverter
    {
        /// <summary>
        /// Returns the ":::"-joined mapping as a string array for the list box. Null, DBNull or ""
        /// gives null, so no empty entry is shown.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || value == DBNull.Value || value.ToString() == "") return null;
            return System.Text.RegularExpressions.Regex.Split(value.ToString(), ":::");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The list is display-only, and values change through the buttons.
            return Binding.DoNothing;
        }
    }
}
