/*
 * Converts values for WPF bindings in both directions. CultureDoubleConverter shows a double as
 * text and reads text back as a double, accepting either '.' or ',' as the decimal mark.
 * InverseBooleanConverter negates a boolean in both directions.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Threading;

namespace ZalleRex.GUI.Converters
{
    public class CultureDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed double is formatted; null or any other type shows as an empty string.
            if (value is double)
            {
                // Formats with the thread's current culture rather than the binding's culture
                // argument, the same culture ConvertBack reads its separator from.
                return ((double)value).ToString();
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string? strValue = value as string;

            if (strValue != null)
            {
                // With a culture whose separator is ",", the input "3.5" becomes "3,5" and parses
                // to 3.5; with ".", the input "3,5" becomes "3.5".
                string decimalSeparator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                switch (decimalSeparator)
                {
                    case (","):
                        {
                            if (strValue.Contains("."))
                                strValue = strValue.Replace(".", ",");
                            break;
                        }
                    case ("."):
                        {
                            if (strValue.Contains(","))
                                strValue = strValue.Replace(",", ".");
                            break;
                        }
                    // For any other separator the text is parsed unchanged.
                    default:
                        break;
                }

                if (Double.TryParse(strValue, System.Globalization.NumberStyles.Any, CultureInfo.CurrentCulture, out double d))
                {
                    return d;
                }
            }

            // Null, non-string and unparsable input all give 0 rather than an error.
            return 0d;
        }

    }

    /// <summary>
    /// Any value that is not a bool yields false in both directions.
    /// </summary>
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            if (value is bool)
                return !(bool)value;

            return false;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            if (value is bool)
                return !(bool)value;

            return false;
        }
    }
}
