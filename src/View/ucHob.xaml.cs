using System.Windows.Controls;

namespace Freza.View
{
    /// <summary>
    /// Interaction logic for ucHob.xaml
    /// </summary>
    public partial class ucHob
    {
        public ucHob()
        {
            // Loads the layout declared in ucHob.xaml; no other setup here.
            InitializeComponent();
        }
    }
}
