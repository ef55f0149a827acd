using System.Windows;
using System.Windows.Controls;

namespace Freza.View
{
    /// <summary>
    /// Логика взаимодействия для ModulCutterSideMill.xaml
    /// </summary>
    public partial class ModulCutterSideMill : Page
    {
        public ModulCutterSideMill()
        {
            // Page with no code-behind logic; everything is bound in the XAML.
            InitializeComponent();
        }
    }
}
