/*
 * Converts angles between radians and degrees, formats them as degree-minute-second or
 * degree-minute text, and estimates a weight from cylinder volumes. The formatters convert radians
 * to decimal degrees, split off the whole degree, then multiply the remaining fraction by 60 for
 * each smaller unit. Conversion errors are caught inside each method and shown in a WPF message
 * box. The caller then gets null or unchanged outputs instead of the exception. The class holds no
 * state.
 */
using System;

namespace Freza.Helper
{
    public class FrezaMath
    {
        public static double RadToDeg(double radians) 
        {
            return (radians * 180.00 / Math.PI);
        }
        public static double DegToRad(double degrees) 
        {
            return (degrees * Math.PI / 180.00);
        }

        /// <summary>
        /// Always passes useSymbols as true, so the three label arguments have no effect on the
        /// result.
        /// </summary>
        public static string RadToDegString(double radians, string sDeg, string sMin, string sSec)
        {
            return RadToDegString(radians, true, sDeg, sMin, sSec);
        }

        /// <summary>
        /// Splits radians into degrees, minutes and seconds, each truncated toward zero. For
        /// example, 1.5° gives 1°30'0". A negative angle gives negative parts. When useSymbols is false,
        /// each part is followed by its label in double quotes. NaN or out-of-range values make
        /// Convert.ToInt32 throw, so null is returned after the message box.
        /// </summary>
        public static string RadToDegString(double radians, bool useSymbols, string sDeg, string sMin, string sSec)
        {
            try
            {
                double dDec = radians * 180.00 / Math.PI;
                int iDeg = Convert.ToInt32(Math.Truncate(dDec));
                string sDegReturn = iDeg.ToString() + "°";
                if (!useSymbols)
                    sDegReturn = iDeg.ToString() + "\"" + sDeg + "\"";
                double dMin = (dDec - iDeg) * 60.00;
                int iMin = Convert.ToInt32(Math.Truncate(dMin));
                // (char)39 is the apostrophe used as the minute mark, while seconds use a double
                // quote.
                string sMinReturn = iMin.ToString() + (char)39;
                if (!useSymbols)
                    sMinReturn = iMin.ToString() + "\"" + sMin + "\"";
                double dSec = (dMin - iMin) * 60.00;
                int iSec = Convert.ToInt32(Math.Truncate(dSec));
                string sSecReturn = iSec.ToString() + "\"";
                if (!useSymbols)
                    sSecReturn = iSec.ToString() + "\"" + sSec + "\"";
                return (sDegReturn + sMinReturn + sSecReturn);
            }
            catch (Exception ex) {
                System.Windows.MessageBox.Show(ex.Message + Environment.NewLine + "Call von FrezaMath.RadToDegSring", "Info", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error); 
                return null;
            }
        }

        /// <summary>
        /// Always passes useSymbols as true, so both label arguments are ignored.
        /// </summary>
        public static string RadToDegMin(double radians, string sDeg, string sMin)
        {
            return RadToDegMin(radians, true, sDeg, sMin);
        }

        /// <summary>
        /// Minutes are rounded, not truncated, and seconds are dropped. Math.Round rounds halves to
        /// even. The angle is rounded to whole minutes first, so 60 minutes carry to the degree.
        /// </summary>
        public static string RadToDegMin(double radians, bool useSymbols, string sDeg, string sMin)
        {
            try
            {
                // Example: 10.9999° is 659.994 minutes, which rounds to 660, so dDec becomes 11.0
                // and the text is 11°0' rather than 10°60'.
                double dDec = Math.Round(radians * 180.00 / Math.PI * 60.00) / 60.00;
                int iDeg = Convert.ToInt32(Math.Truncate(dDec));
                string sDegReturn = iDeg.ToString() + "°";
                if (!useSymbols)
                    sDegReturn = iDeg.ToString() + "\"" + sDeg + "\"";
                // Rounding again removes floating residue left by the subtraction and scaling. A
                // value such as 16.9999… becomes 17, so the truncate on the next line changes
                // nothing.
                double dMin = Math.Round((dDec - iDeg) * 60.00);
                int iMin = Convert.ToInt32(Math.Truncate(dMin));
                string sMinReturn = iMin.ToString() + (char)39;
                if (!useSymbols)
                    sMinReturn = iMin.ToString() + "\"" + sMin + "\"";
                return (sDegReturn + sMinReturn);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + Environment.NewLine + "Call von FrezaMath.RadToDegMin", "Info", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error); 
                return null;
            }
        }

        /// <summary>
        /// Takes degrees, not radians, and returns the parts through ref arguments, truncated like
        /// RadToDegString. Only the whole-degree conversion can throw, for NaN or values beyond the
        /// int range. Once it succeeds the fraction lies within ±1, so minutes and seconds stay
        /// within ±60. If it fails, all three ref values keep what the caller passed in.
        /// </summary>
        public static void GradToGradMinSec(double degrees, ref int iDeg, ref int iMin, ref int iSec)
        {
            try
            {
                iDeg = Convert.ToInt32(Math.Truncate(degrees));
                double dMin = (degrees - iDeg) * 60.00;
                iMin = Convert.ToInt32(Math.Truncate(dMin));
                double dSec = (dMin - iMin) * 60.00;
                iSec = Convert.ToInt32(Math.Truncate(dSec));
            }
            catch (Exception ex) 
            { 
                System.Windows.MessageBox.Show(ex.Message + Environment.NewLine + "Call von FrezaMath.RadToDegSring", "Info", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error); 
            }
        }

        public static double HobGear_GetWeight(double dAussenDurchm, double Breite, double Fase, double NabenDurchm, double WellenDurchm)
        {
            // Scale factor applied to every volume below; all inputs are treated as lengths in one
            // common unit.
            double iGewicht = 7.85 / 1000000;

            // The weight is a disc of the outer diameter over the width minus both chamfers, plus
            // a WellenDurchm cylinder two chamfers long, minus a hub cylinder over the full width.
            // This total is multiplied by the factor and rounded to two decimals. Example: 100,
            // 20, 1, 40, 30 give 1.1098 + 0.0111 − 0.1973 = 0.92.
            double dZahn = Breite - (2 * Fase);
            double dBreite = Math.PI * Math.Pow(dAussenDurchm, 2) / 4 * dZahn * iGewicht;
            double dFase = Math.PI * Math.Pow(WellenDurchm, 2) / 4 * 2 * Fase * iGewicht;
            double dNabe = Math.PI * Math.Pow(NabenDurchm, 2) / 4 * Breite * iGewicht;
            return Math.Round(dBreite + dFase - dNabe, 2);
        }
    }
}
