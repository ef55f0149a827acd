using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;




namespace Freza.Helper {
    /// <summary>
    /// Цифового преобразователь формата данных
    /// </summary>
    [ValueConversion(typeof(decimal), typeof(string))]
    public class NumberConverter : IValueConverter {
        #region Methods
        /// <summary>
        /// Конвертер исходяего цифрового формата из строки в число для вводимых данных в форму
        /// </summary>
        /// <param name="value">Значение</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if (value == null) {
                return null;
            }

            double ret;
            // Invariant culture treats the comma as a group separator under NumberStyles.Any, so
            // "1.5" becomes "1,5" and parses as 15.
            if (double.TryParse(value.ToString().Replace(".", ","), NumberStyles.Any, CultureInfo.InvariantCulture, out ret)) {
                return ret;
            }
            else
            {
                // Reached when the text does not parse; the cast throws unless value is a boxed
                // double.
                return ((double)value).ToString(CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// Конвертер исходяего цифрового формата из числа в строку для выявления числа строки и отображения полноценного числа
        /// </summary>
        /// <param name="value">Значение</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // A null value throws here, unlike Convert, which returns null.
            string ret = value.ToString();
            ret = ret.Replace(".", ",");

            string original = ret;

            // This changes the shared current culture for the whole thread, not only this call.
            CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator = ",";
            CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator = ",";



            double rett;
            if (double.TryParse(ret, NumberStyles.Float, CultureInfo.CurrentCulture, out rett))
            {
                return rett;
            }
            else
            {
                // Unparsable text goes back unchanged apart from dots already turned into commas.
                return original;
            }
        }
        #endregion
    }
}
