/*
 * Describes one validation error to display: the control that failed, a label text and the error
 * text. Each of the three control constructors fills only its own control property (TextBox,
 * ComboBox or Border) and leaves the other two null, so a consumer has to check which one is set.
 * Equals isn't overridden, so list lookups such as the Contains call in ErrorsListClear_Prepare
 * match only the same instance, not an entry with equal texts.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Freza.Helper
{
    public class ErrorsToDisplay
    {
        public readonly int cntTopToBottom; // порядковий номер по порядку зверху до низу
        
        private TextBox _FieldName;
        private ComboBox _FieldNameCombo;
        private Border _FieldNameBorder;
        private string _LabelName;
        private string _ErrorDescription;

        /// <summary>
        /// No constructor sets this, so it stays null unless a caller assigns it.
        /// </summary>
        string _FieldNameString;
        public string FieldNameString
        {
            get
            {
                return this._FieldNameString;
            }
            set
            {
                this._FieldNameString = value;
            }
        }

        public TextBox FieldName
        {
            get
            {
                return this._FieldName;
            }
            set
            {
                this._FieldName = value;
            }
        }
        public string LabelName
        {
            get
            {
                return this._LabelName;
            }
            set
            {
                this._LabelName = value;
            }
        }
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
        /// <summary>
        /// Used when the failing control is a TextBox; FieldNameCombo and FieldNameBorder stay
        /// null.
        /// </summary>
        public ErrorsToDisplay(TextBox fieldName, string labelName, string errorDescription)
        {
            FieldName = fieldName;
            LabelName = labelName;
            ErrorDescription = errorDescription;
        }

        public ComboBox FieldNameCombo
        {
            get
            {
                return this._FieldNameCombo;
            }
            set
            {
                this._FieldNameCombo = value;
            }
        }
        public ErrorsToDisplay(ComboBox fieldName, string labelName, string errorDescription)
        {
            FieldNameCombo = fieldName;
            LabelName = labelName;
            ErrorDescription = errorDescription;
        }
        public Border FieldNameBorder
        {
            get
            {
                return this._FieldNameBorder;
            }
            set
            {
                this._FieldNameBorder = value;
            }
        }
        public ErrorsToDisplay(Border fieldName, string labelName, string errorDescription)
        {
            FieldNameBorder = fieldName;
            LabelName = labelName;
            ErrorDescription = errorDescription;
        }

        /// <summary>
        /// Leaves every control and text null; callers fill the properties afterwards.
        /// </summary>
        public ErrorsToDisplay()
        {
            
        }
    }   
}
