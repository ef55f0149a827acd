using System.Windows.Controls;

namespace Freza.View
{
    /// <summary>
    /// The drawing's title block: its fields and commands are bound to
    /// ViewModelLocator.ucDrawingMainDescriptionVM.
    /// </summary>
    public partial class ucDrawingMainDescription : UserControl
    {
        public ucDrawingMainDescription()
        {
            InitializeComponent();
        }
    }
}
