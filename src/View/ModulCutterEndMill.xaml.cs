using System.Windows;
using System.Windows.Controls;

namespace Freza.View
{
    /// <summary>
    /// Логика взаимодействия для ModulCutterEndMill.xaml
    /// </summary>
    public partial class ModulCutterEndMill : Page
    {
        public ModulCutterEndMill()
        {
            // Page with no code-behind logic; everything is bound in the XAML.
            InitializeComponent();
        }
    }
}
