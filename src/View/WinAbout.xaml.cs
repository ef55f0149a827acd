/*
 * About window whose constructor reads a version string once and shows it in lblVersion, and whose
 * close handler shuts the window.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Reflection;
using System.Deployment.Application;

namespace Freza.View
{
    /// <summary>
    /// Логика взаимодействия для WinAbout.xaml
    /// </summary>
    public partial class WinAbout : Window
    {
        public WinAbout()
        {
            InitializeComponent();

            string version = string.Empty;
            Assembly ass = Assembly.GetExecutingAssembly();

            // The deployment version is used only for a network-deployed application, but the
            // assembly check below runs afterwards, so when an assembly is found its version
            // replaces this value.
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                version = ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
            }

            if (ass != null)
            {
                version = ass.GetName().Version.ToString();
            }

            this.lblVersion.Content = version;
        }

        /// <summary>
        /// Click handler for the close control, which closes this window.
        /// </summary>
        private void OnClickClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
