/*
 * Holds application-wide static settings for the WPF app: the working directory, a
 * culture-dependent help file path, a flag set from command-line arguments and a language
 * selection. Application_Startup sets the flag that ShowDatabaseSetting exposes, and
 * Application_Exit calls the view model locator's cleanup.
 */
using System;
using System.Windows;
using System.Globalization;

using System.IO.Packaging;
using System.IO;

namespace Freza
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private static bool _dbSetting = false;

        private static string _selectedLanguage;

        public static string CurDir
        {
            get
            {
                // This is the process's current working directory, which may differ from the
                // executable's folder, so help paths depend on where the app was launched.
                return Directory.GetCurrentDirectory();
            }
        }

        public static string HelpFilePath
        {
            get
            {
                string absolutePath = String.Empty;
                // Only English and German cultures map to a file; any other culture, such as
                // "fr-FR" giving "fr", returns an empty string that callers must handle.
                if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "en")
                    absolutePath = CurDir + "\\Help\\EN.chm";
                else if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "de")
                    absolutePath = CurDir + "\\Help\\DE.chm";

                return absolutePath;
            }
        }

        public static bool ShowDatabaseSetting
        {
            get
            {
                return _dbSetting;
            }
        }

        public static string SelectedLanguage
        {
            get
            {
                return _selectedLanguage;
            }
            set
            {
                _selectedLanguage = value;
            }
        }

        public App()
        {
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Any exact, case-sensitive "-store" among the arguments sets the flag, and nothing
            // resets it afterwards.
            for (int i = 0; i != e.Args.Length; ++i)
            {
                if (e.Args[i] == "-store")
                {
                    _dbSetting = true;
                }
            }
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            ViewModel.ViewModelLocator.Cleanup();
        }

        private void Application_SessionEnding(object sender, SessionEndingCancelEventArgs e)
        {
            // Leaving Cancel false lets the Windows logoff or shutdown proceed without objection.
            e.Cancel = false;
        }
    }
}
