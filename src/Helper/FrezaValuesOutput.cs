/*
 * Carries four computed numbers as one result: an H value and a Y1 ordinate for the shaft, and the
 * same pair for the Freza side. The constructor takes them as H_Shaft, H_Freza, Ordinata_Y1_Shaft,
 * Ordinata_Y1_Freza, and all four are double, so swapped arguments still compile but mix up the
 * results.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Freza.Helper
{
    public class FrezaValuesOutput
    {
        private double _H_Shaft;
        private double _H_Freza;
        private double _Ordinata_Y1_Shaft;
        private double _Ordinata_Y1_Freza;
        public double H_Shaft
        {
            get
            {
                return this._H_Shaft;
            }
            set
            {
                this._H_Shaft = value;
            }
        }
        public double H_Freza
        {
            get
            {
                return this._H_Freza;
            }
            set
            {
                this._H_Freza = value;
            }
        }
        public double Ordinata_Y1_Shaft
        {
            get
            {
                return this._Ordinata_Y1_Shaft;
            }
            set
            {
                this._Ordinata_Y1_Shaft = value;
            }
        }
        public double Ordinata_Y1_Freza
        {
            get
            {
                return this._Ordinata_Y1_Freza;
            }
            set
            {
                this._Ordinata_Y1_Freza = value;
            }
        }
        /// <summary>
        /// Arguments are stored unchanged; no rounding or range check happens here.
        /// </summary>
        public FrezaValuesOutput(double hShaft, double hFreza, double ordinataY1Shaft, double ordinataY1Freza)
        {
            this.H_Shaft = hShaft;
            this.H_Freza = hFreza;
            this.Ordinata_Y1_Shaft = ordinataY1Shaft;
            this.Ordinata_Y1_Freza = ordinataY1Freza;
        }
    }
}
