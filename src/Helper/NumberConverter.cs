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
            // A comma decimal separator becomes a dot before the invariant parse, so "1,5" and
            // "1.5" both give 1.5.
            if (double.TryParse(value.ToString().Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out ret)) {
                return ret;
            }
            else
            {
                // Reached when the text does not parse; the value comes back as its invariant
                // text.
                return System.Convert.ToString(value, CultureInfo.InvariantCulture);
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

            // A copy of the current number format takes the comma, so the thread's culture stays
            // as it is.
            NumberFormatInfo format = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
            format.NumberDecimalSeparator = ",";



            double rett;
            if (double.TryParse(ret, NumberStyles.Float, format, out rett))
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
