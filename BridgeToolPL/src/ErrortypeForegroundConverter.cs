/*
 * A WPF value converter that picks a text brush from a type string: "error" gives red, "info" dark
 * green, "warning" orange-red and anything else black.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace BridgeTool.PL
{
    public class ErrortypeForegroundConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Calls ToString with no null check, so a null bound value throws. The match is exact
            // and case-sensitive, so "Error" falls through to black.
            string itemString = value.ToString();
            if (itemString == "error")
            {
                return new SolidColorBrush(Colors.Red);
            }
            else if (itemString == "info")
            {
                return new SolidColorBrush(Colors.DarkGreen);
            }
            else if (itemString == "warning")
            {
                return new SolidColorBrush(Colors.OrangeRed);
            }
            else
                return new SolidColorBrush(Colors.Black);
        }


        /// <summary>
        /// The conversion only goes one way: this returns null rather than mapping a brush back to
        /// a string.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion

    }


}
