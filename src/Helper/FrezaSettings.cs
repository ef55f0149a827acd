/*
 * Pairs a text value with a numeric one in a simple mutable holder. The only constructor sets
 * both, and either can be changed later through its property.
 */
namespace Freza.Helper
{
    public class FrezaSettings
    {
        private string _ValueString;
        private double _ValueFloat;

        public string ValueString
        {
            get
            {
                return this._ValueString;
            }
            set
            {
                this._ValueString = value;
            }
        }
        public double ValueFloat
        {
            get
            {
                return this._ValueFloat;
            }
            set
            {
                this._ValueFloat = value;
            }
        }
        public FrezaSettings(string valueString, double valueFloat)
        {
            ValueString = valueString;
            ValueFloat = valueFloat;
        }
    }
}
