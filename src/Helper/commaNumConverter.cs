/*
 * Converts bound numbers to and from text, treating a comma as the decimal point. Convert hands
 * doubles and ints back as numbers, falls back to invariant text if reparsing fails, and returns a
 * fixed message for any other type. ConvertBack parses any value's text with the invariant
 * culture.
 */
namespace Freza.Helper
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class commaNumConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return null;
            double d;
            if (value is double)
            {
                // The value is round-tripped through its current-culture text, e.g. 2.5 printed as
                // "2,5" becomes "2.5" and parses back to 2.5.
                if (Double.TryParse(value.ToString().Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                    return d;
                return ((double)value).ToString(CultureInfo.InvariantCulture);
            }

            int i;
            if (value is int)
            {
                if (Int32.TryParse(value.ToString().Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out i))
                    return i;
                return ((int)value).ToString(CultureInfo.InvariantCulture);
            }
            return "Wrong Value";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return null;

            double d;
            // After the replacement a comma is always read as a decimal point, so "1,5" gives 1.5
            // and "1,000" gives 1.
            if (Double.TryParse(value.ToString().Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                return d;
            // Unparseable text is rejected: the binding reports a conversion error and the source
            // keeps its value.
            return System.Windows.DependencyProperty.UnsetValue;
        }
    }
}
