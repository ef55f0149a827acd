/*
 * Describes one value to place on a drawing: which drawing, the label, the variable name, the
 * value text, a description and the RemainDot number. It only holds data: its properties are set
 * through the six-argument constructor, or one by one after the parameterless one. No conversion
 * happens here, so Value stays exactly as the caller formatted it.
 */
using Freza.Model;
using Freza.ViewModel;
using GuiLabs.Undo;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Freza.Helper
{
    public class ResultsToDrawing
    {
        public readonly int cntTopToBottom; // порядковий номер по порядку зверху до низу

        private string _Drawing;
        private string _LabelName;
        private string _VariableName;
        private string _Value;
        private string _Description;
        private int _RemainDot;

        public string Drawing
        {
            get
            {
                return this._Drawing;
            }
            set
            {
                this._Drawing = value;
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
        public string VariableName
        {
            get
            {
                return this._VariableName;
            }
            set
            {
                this._VariableName = value;
            }
        }
        public string Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
            }
        }
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
            }
        }

        /// <summary>
        /// An integer stored as given, with no range check here.
        /// </summary>
        public int RemainDot
        {
            get
            {
                return this._RemainDot;
            }
            set
            {
                this._RemainDot = value;
            }
        }
        /// <summary>
        /// The last parameter has the same name as the RemainDot property, so this.RemainDot is
        /// needed to assign the property rather than the parameter to itself.
        /// </summary>
        public ResultsToDrawing(string drawing, string labelName, string variableName, string value, string description, int RemainDot)
        {
            Drawing = drawing;
            LabelName = labelName;
            VariableName = variableName;
            Value = value;
            Description = description;
            this.RemainDot = RemainDot;
            
        }

        /// <summary>
        /// Leaves all texts null and RemainDot 0.
        /// </summary>
        public ResultsToDrawing()
        {
            
        }
    }
}
