/*
 * Holds one result line for display: a short and a long description plus the value, already as
 * text, so any number formatting happens before construction.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Freza.Helper
{
    public class ResultsToDisplay
    {
        public readonly int cntTopToBottom; // порядковий номер по порядку зверху до низу

        private string _DescriptionShort;
        private string _DescriptionLong;
        private string _InputValue;
        public string DescriptionShort
        {
            get
            {
                return this._DescriptionShort;
            }
            set
            {
                this._DescriptionShort = value;
            }
        }
        public string DescriptionLong
        {
            get
            {
                return this._DescriptionLong;
            }
            set
            {
                this._DescriptionLong = value;
            }
        }
        public string InputValue
        {
            get
            {
                return this._InputValue;
            }
            set
            {
                this._InputValue = value;
            }
        }
        /// <summary>
        /// Arguments are stored as given, in the order short description, long description, value;
        /// cntTopToBottom is not set here and keeps 0.
        /// </summary>
        public ResultsToDisplay(string descriptionShort, string descriptionLong, string inputValue)
        {
            this.DescriptionShort = descriptionShort;
            this.DescriptionLong = descriptionLong;
            this.InputValue = inputValue;            
        }
    }
}
