/*
 * Five WPF ValidationRule classes check text typed into bound fields. Three parse it as a decimal
 * and two as a 32-bit integer, then compare the number against Min and Max bounds that can be set
 * per rule. The decimal rules turn commas into dots and set the current culture's decimal
 * separator to '.' before parsing, so '1,5' and '1.5' both read as 1.5. Each failure returns a
 * message built from the localized Resources strings, and success returns a valid result with no
 * content. The rules share no state, and the order of calls does not matter.
 */
using System;
using System.Windows.Controls;
using System.Globalization;
using System.Windows;
using DynamicGeometry;
using Freza.Model;
using Freza.Properties;
using Freza.View;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;

namespace Freza.Helper
{
    /// <summary>
    /// Accepts non-empty decimal text within [Min, Max]. Min starts at 0, so negative numbers fail
    /// unless Min is lowered.
    /// </summary>
    public class PositiveFloatRule : ValidationRule
    {
        private decimal _min;
        public decimal Min
        {
            get { return this._min; }
            set { this._min = value; }
        }

        private decimal _max = decimal.MaxValue;
        public decimal Max
        {
            get { return this._max; }
            set { this._max = value; }
        }


        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            decimal dec_val = 0;
            string str;
            // Null is treated as empty text, so it fails below with strIllegalDecimal.
            string str_val = value == null ? string.Empty : value.ToString();
            str_val = str_val.Replace(",", ".");
            cultureInfo = CultureInfo.CurrentCulture;
            if (value != null)
            {
                // Changes the separator on the current culture objects themselves, so the '.'
                // setting stays in effect after Validate returns. decimal.Parse below relies on it
                // to read the dotted text.
                CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator = ".";
                CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
            }
            try
            {
                if (str_val.Length > 0)
                {
                    // NumberStyles.Float allows surrounding spaces, a leading sign, a decimal
                    // point and an exponent, but no thousands separators. So '1e3' gives 1000,
                    // while '1.000,5' becomes '1.000.5' and throws into the catch.
                    dec_val = decimal.Parse(str_val, NumberStyles.Float);
                }
                else
                {
                    str = Freza.Properties.Resources.strIllegalDecimal;
                    return new ValidationResult(false, str);
                }
            }
            catch
            {
                str = Freza.Properties.Resources.strIllegalDecimal;
                return new ValidationResult(false, str);
            }

            // Bounds are inclusive: with Min 0 and Max 10, both 0 and 10 pass and 10.01 fails.
            if ((dec_val < this._min) || (dec_val > this._max))
            {
                str = Freza.Properties.Resources.strNotInRange;
                // The message is strNotInRange, then Min, a dash, strTo and Max. For example, Min
                // 0 and Max 10 give strNotInRange + '0-' + strTo + '10'.
                return new ValidationResult(false,
                  str + Min + "-" + Resources.strTo + Max);
            }

            return new ValidationResult(true, null);
        }
    }

    /// <summary>
    /// Same checks as PositiveFloatRule, but Min defaults to decimal.MinValue, so any parseable
    /// number up to Max passes.
    /// </summary>
    public class FloatRule : ValidationRule
    {
        private decimal _min = decimal.MinValue;
        public decimal Min
        {
            get { return this._min; }
            set { this._min = value; }
        }

        private decimal _max = decimal.MaxValue;
        public decimal Max
        {
            get { return this._max; }
            set { this._max = value; }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            decimal dec_val = 0;
            string str;
            // The cast and Replace run before the try, so a null or non-string value raises an
            // exception out of Validate instead of returning an invalid result.
            string str_val = (String)value;
            str_val = str_val.Replace(",", ".");
            cultureInfo = CultureInfo.CurrentCulture;
            CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator = ".";
            CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
            try
            {
                if (str_val.Length > 0)
                {
                    dec_val = decimal.Parse(str_val, NumberStyles.Float);
                }
                else
                {
                    str = Freza.Properties.Resources.strIllegalDecimal;
                    return new ValidationResult(false, str);
                }
            }
            catch
            {
                str = Freza.Properties.Resources.strIllegalDecimal;
                return new ValidationResult(false, str);
            }

            if ((dec_val < this._min) || (dec_val > this._max))
            {
                str = Freza.Properties.Resources.strNotInRange;
                return new ValidationResult(false,
                  str + Min + "-" + Freza.Properties.Resources.strTo + Max);
            }
            return new ValidationResult(true, null);
        }
    }

    /// <summary>
    /// Like PositiveFloatRule, but empty or null text is read as 0 and then range-checked. It
    /// therefore passes with the default Min of 0 and fails once Min is set above 0.
    /// </summary>
    public class PositiveFloatRuleWithEmpty : ValidationRule
    {
        private decimal _min;
        public decimal Min
        {
            get { return this._min; }
            set { this._min = value; }
        }

        private decimal _max = decimal.MaxValue;
        public decimal Max
        {
            get { return this._max; }
            set { this._max = value; }
        }


        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            decimal dec_val = 0;
            string str;
            string str_val = value == null ? string.Empty : value.ToString();
            str_val = str_val.Replace(",", ".");
            cultureInfo = CultureInfo.CurrentCulture;
            CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator = ".";
            CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
            try
            {
                if (str_val.Length >= 0)
                {
                    // Empty text becomes 0 without parsing; any other text goes through the same
                    // Float parse as the other decimal rules.
                    dec_val = str_val.Length > 0 ? decimal.Parse(str_val, NumberStyles.Float) : 0;
                }
                else
                {
                    str = Freza.Properties.Resources.strIllegalDecimal;
                    return new ValidationResult(false, str);
                }
            }
            catch
            {
                str = Freza.Properties.Resources.strIllegalDecimal;
                return new ValidationResult(false, str);
            }
            if ((dec_val < this._min) || (dec_val > this._max))
            {
                str = Freza.Properties.Resources.strNotInRange;
                return new ValidationResult(false,
                  str + Min + "-" + Resources.strTo + Max);
            }

            return new ValidationResult(true, null);
        }
    }

    /// <summary>
    /// Accepts integer text within decimal bounds; the parsed int is widened to decimal only for
    /// the comparison.
    /// </summary>
    public class PositiveIntegerRules : ValidationRule
    {
        private decimal _min = 0;
        public decimal Min
        {
            get { return this._min; }
            set { this._min = value; }
        }

        private decimal _max = Decimal.MaxValue;
        public decimal Max
        {
            get { return this._max; }
            set { this._max = value; }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            decimal dec_val = 0;
            string str;
            try
            {
                // The cast is inside the try, so null or a non-string value is caught and reported
                // as strIllegalInteger, while an empty string gets strIllegalDecimal.
                if (((string)value).Length > 0)
                {
                    // Int32.Parse gets no comma-to-dot rewrite and accepts no decimal point, so
                    // '1.5' fails. Numbers outside the int range throw OverflowException and are
                    // reported as not an integer, even when Max is larger.
                    dec_val = Int32.Parse((string)value);
                }
                else
                {
                    str = Freza.Properties.Resources.strIllegalDecimal;
                    return new ValidationResult(false, str);
                }
            }
            catch (Exception)
            {
                str = Freza.Properties.Resources.strIllegalInteger;
                return new ValidationResult(false, str);
            }

            if ((dec_val < this._min) || (dec_val > this._max))
            {
                str = Freza.Properties.Resources.strNotInRange;
                return new ValidationResult(false,
                  str + Min + "-" + Resources.strTo + Max);
            }

            return new ValidationResult(true, null);
        }
    }

    /// <summary>
    /// Integer rule with int bounds. Despite its name, empty text is rejected here with
    /// strIllegalDecimal, exactly as in PositiveIntegerRules.
    /// </summary>
    public class PositiveIntegerRulesWithEmpty : ValidationRule
    {
        private int _min = 0;
        public int Min
        {
            get { return this._min; }
            set { this._min = value; }
        }

        private int _max = Int32.MaxValue;
        public int Max
        {
            get { return this._max; }
            set { this._max = value; }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            int dec_val = 0;
            string str;
            try
            {
                if (((string)value).Length > 0)
                {
                    dec_val = Int32.Parse((string)value);
                }
                else
                {
                    str = Freza.Properties.Resources.strIllegalDecimal;
                    return new ValidationResult(false, str);
                }
            }
            catch (Exception)
            {
                str = Freza.Properties.Resources.strIllegalInteger;
                return new ValidationResult(false, str);
            }

            // Bounds are inclusive; with the default Max of Int32.MaxValue, only Min can reject a
            // value that parsed.
            if ((dec_val < this._min) || (dec_val > this._max))
            {
                str = Freza.Properties.Resources.strNotInRange;
                return new ValidationResult(false,
                  str + Min + "-" + Resources.strTo + Max);
            }

            return new ValidationResult(true, null);
        }
    }
}
