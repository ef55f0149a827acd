/*
 * Holds one row of keyway dimensions: integer D and B, double C, R, T2 and R1 values with their
 * deviations, and an error text. The eight-argument constructor fills D, B, C, C_dev_top, R,
 * B_dev_top, B_dev_bottom and R_dev_bottom. T2, T2_dev, R1_max, R1_min and ErrorDescription keep
 * their defaults, 0 and null, until they are set through the properties. Collections of these rows
 * travel between view models inside ParamKeySlotEventArgs.
 */
namespace Freza.Helper
{
    public class KeySlot
    {
        #region поли
        string _ErrorDescription;
        /// <summary>
        /// D and B are int, so a fractional value has to be converted before it can be stored; all
        /// other sizes are double.
        /// </summary>
        int _D;
        int _B;
        /// <summary>
        /// C keeps only a top deviation, B keeps both a top and a bottom one, and R keeps only a
        /// bottom one.
        /// </summary>
        double _C;
        double _C_dev_top;
        double _R;
        double _B_dev_top;
        double _B_dev_bottom;
        double _R_dev_bottom;
        double _T2;
        double _T2_dev;
        double _R1_max;
        double _R1_min;

        public string ErrorDescription
        {
            get
            {
                return this._ErrorDescription;
            }
            set
            {
                this._ErrorDescription = value;
            }
        }
        public int D
        {
            get
            {
                return this._D;
            }
            set
            {
                this._D = value;
            }
        }
        public int B
        {
            get
            {
                return this._B;
            }
            set
            {
                this._B = value;
            }
        }
        public double C
        {
            get
            {
                return this._C;
            }
            set
            {
                this._C = value;
            }
        }
        public double C_dev_top
        {
            get
            {
                return this._C_dev_top;
            }
            set
            {
                this._C_dev_top = value;
            }
        }
        public double R
        {
            get
            {
                return this._R;
            }
            set
            {
                this._R = value;
            }
        }
        public double B_dev_top
        {
            get
            {
                return this._B_dev_top;
            }
            set
            {
                this._B_dev_top = value;
            }
        }
        public double B_dev_bottom
        {
            get
            {
                return this._B_dev_bottom;
            }
            set
            {
                this._B_dev_bottom = value;
            }
        }
        public double R_dev_bottom
        {
            get
            {
                return this._R_dev_bottom;
            }
            set
            {
                this._R_dev_bottom = value;
            }
        }

        public double T2
        {
            get
            {
                return this._T2;
            }
            set
            {
                this._T2 = value;
            }
        }
        public double T2_dev
        {
            get
            {
                return this._T2_dev;
            }
            set
            {
                this._T2_dev = value;
            }
        }
        public double R1_max
        {
            get
            {
                return this._R1_max;
            }
            set
            {
                this._R1_max = value;
            }
        }
        public double R1_min
        {
            get
            {
                return this._R1_min;
            }
            set
            {
                this._R1_min = value;
            }
        }
        #endregion

        /// <summary>
        /// Leaves every number at 0 and ErrorDescription null, for callers that fill the row one
        /// property at a time.
        /// </summary>
        public KeySlot()
        {
        }

        /// <summary>
        /// The parameter names equal the property names, so the body needs this. to reach the
        /// properties; without it each line would assign a parameter to itself.
        /// </summary>
        public KeySlot(int D, int B, double C, double C_dev_top,
                double R, double B_dev_top, double B_dev_bottom, double R_dev_bottom)
        {
            this.D = D;
            this.B = B;
            this.C = C;
            this.C_dev_top = C_dev_top;
            this.R = R;
            this.B_dev_top = B_dev_top;
            this.B_dev_bottom = B_dev_bottom;
            this.R_dev_bottom = R_dev_bottom;
        }

        /// <summary>
        /// Returns null for every column name, so this indexer yields no per-field message;
        /// ErrorDescription is the only stored error text.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null whatever the stored values are.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

    }
}
