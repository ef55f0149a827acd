/*
 * Main application window. The constructor builds an OLE DB connection string to a user database
 * on the system drive. On load, the window copies a default database there if none exists, then
 * applies the saved locale and toolbar state. Every menu and toolbar click goes through
 * NavigateCommand_Executed, which uses the control's name to choose one action: show a page in
 * frame1, switch language, open another window, toggle the toolbar, show help, or exit. Settings
 * are written to tblConfiguration as an insert-or-update. Exiting asks for confirmation and
 * compacts the user database, and _QuestionExit stops the Closing handler from asking a second
 * time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Runtime.InteropServices;
using System.Globalization;
using Freza.Helper;
using System.Data.OleDb;

using System.Data;

namespace Freza
{
    /// <summary>
    /// Interaction logic for MainMenu.xaml
    /// </summary>
    public partial class MainMenu : Window
    {
        /// <summary>
        /// Keys for fnGetConfigSourceFilePath, each matching one case of its switch; a key with no
        /// case makes it return an empty string.
        /// </summary>
        private const string mnIDInitFileData = "InitFileData";
        private const string mnIDDBSource = "DBSource";
        private const string mnIDDefConfigSourceFile = "DefConfigSourceFile";
        private const string mnIDUserConfigSourceFile = "UserConfigSourceFile";
        private const string mnIDTemporaryPath = "TemporaryPath";
        private const string mnIDCompactPath = "CompactPath";
        private const string mnIDDefDirectory = "DefDirectory";
        private const string mnIDSystemDrive = "SystemDrive";

        /// <summary>
        /// File and folder name parts that fnGetConfigSourceFilePath joins onto the system drive or
        /// the assembly folder.
        /// </summary>
        private string _InitFileName = "";
        private string _DBSourceFileName = "";
        private string _DefConfigFileName = "Prj.mdb";
        private string _DataDirName = "uspm_base_db";
        private string _UserConfigFileName = "Prj.mdb";
        /// <summary>
        /// Both names are the same, so mnIDTemporaryPath and mnIDCompactPath resolve to one path;
        /// CompactDb deletes that file before compacting into it.
        /// </summary>
        private string _TemporaryFileName = "Prj_tmp.mdb";
        private string _CompactFileName = "Prj_tmp.mdb";

        /// <summary>
        /// Culture names passed to SetLanguageByCultureName and stored under Const.PARAM_LOCALE;
        /// SetLanguageByCultureName compares against _Language_EN to decide which language item is
        /// checked.
        /// </summary>
        private string _Language_EN = "en-US";
        private string _Language_RU = "ru-RU";

        /// <summary>
        /// Set to true while the exit prompt started from the menu is running, so MainMenu_Closing
        /// does not prompt again when Shutdown closes the window.
        /// </summary>
        bool _QuestionExit = false;
        /// <summary>
        /// Connection string to the user database, built once in the constructor and used by
        /// performAddDBSetting and CreateDatabase.
        /// </summary>
        private string _cs;
        /// <summary>
        /// Help file path, rebuilt from the current culture before each help call; only the en and
        /// ru cultures assign it, so any other culture keeps whatever value it had before.
        /// </summary>
        private string sHelpPath;
        private Freza.ViewModel.MainMenuViewModel _MainMenuViewModel = new Freza.ViewModel.MainMenuViewModel();
        /// <summary>
        /// Reads stored settings in Window_Loaded; writes from this window go through
        /// performAddDBSetting instead.
        /// </summary>
        private Freza.Model.CommonDB objCommonDB;

        public MainMenu()
        {                       
            // InitializeComponent must run first because the lines below touch mnuWinDatabase and
            // other named controls.
            InitializeComponent();
            objCommonDB = new Freza.Model.CommonDB();

            // The path is fixed here, before CreateDir copies the database in Window_Loaded, so
            // the file may not exist yet; nothing opens the connection until later.
            _cs = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fnGetConfigSourceFilePath(mnIDUserConfigSourceFile);

            // Only a true flag changes the database menu item; otherwise it keeps the visibility
            // set in XAML.
            if (App.ShowDatabaseSetting == true)
            {
                mnuWinDatabase.Visibility = Visibility.Visible;
            }
            // Sets the initial help file path from the two-letter language of the current culture.
            if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "en")
            {
                sHelpPath = App.CurDir + @"\Output Files\" + "SOLDENO_HELP.chm";
            }
            else if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ru")
            {
                sHelpPath = App.CurDir + @"\Output Files\" + "SOLDENO.chm";
            }
        }

        #region Event Handlers
        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
             System.Windows.MessageBox.Show("Not Implemented"); 
        }

        /// <summary>
        /// Shows help with a topic keyword that defaults to "1"; a non-empty command parameter
        /// replaces it.
        /// </summary>
        private void CommandHelp_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            string nHelpTitle = "1";

            // The culture may have changed since construction through the language menu, so the
            // path is chosen again here.
            if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "en")
            {
                sHelpPath = App.CurDir + @"\Output Files\" + "SOLDENO_HELP.chm";
            }
            else if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ru")
            {
                sHelpPath = App.CurDir + @"\Output Files\" + "SOLDENO.chm";
            }

            // Convert.ToString returns an empty string for a null parameter, so a command with no
            // parameter keeps the default "1".
            if (System.Convert.ToString(e.Parameter) != "")
            {
                nHelpTitle = e.Parameter.ToString();
            }
            // The third argument goes to ShowHelp as the keyword string that selects the topic.
            System.Windows.Forms.Help.ShowHelp(null, sHelpPath, nHelpTitle);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The flag is cleared so that closing the window through its frame asks for
            // confirmation.
            _QuestionExit = false;
            // The user database must exist before the settings below are read and written, and
            // CreateDir copies it from the default only when it is absent.
            CreateDir(false);
            // A saved locale takes priority over the operating system culture.
            string strLang = objCommonDB.Settings_GetStringParam(Const.PARAM_LOCALE);
            if (strLang != string.Empty)
            {
                SetLanguageByCultureName(strLang);
            }
            else
            {
                // Any culture other than English falls to Russian, including cultures that are
                // neither, and the choice is saved so the next start reads it from the database.
                if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "en")
                {
                    SetLanguageByCultureName(_Language_EN);
                    performAddDBSetting(Const.PARAM_LOCALE, _Language_EN, 0);
                }
                else
                {
                    SetLanguageByCultureName(_Language_RU);
                    performAddDBSetting(Const.PARAM_LOCALE, _Language_RU, 0);
                }
            }
          


            //setup view to match settings
            string sLocalToolbar = objCommonDB.Settings_GetStringParam("localToolbar");
            // Any value other than "visible", including an empty one when nothing was saved yet,
            // leaves the toolbar unchecked.
            if (sLocalToolbar == "visible")
            {
                mnuViewBar.IsChecked = true;
            }
            else
            {
                mnuViewBar.IsChecked = false;
            }

            // Applies the check state to the toolbar and writes it back, so a first run stores
            // "hidden".
            SetLocalToolbarSettings();

        }

        /// <summary>
        /// Returns true only when the user answers Yes, after compacting the database. On No, it
        /// clears _QuestionExit so a later frame close prompts again.
        /// </summary>
        private bool ExitApp()
        {
            string cult = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            string caption = Freza.Properties.Resources.mnuHob_14_ExitApp;
            string message = Freza.Properties.Resources.strExitAppAnswer;
            MessageBoxButton button = MessageBoxButton.YesNo;
            // The caption and message come from resources, so they follow the UI culture set by
            // SetLanguageByCultureName.
            MessageBoxResult result = MessageBox.Show(message, caption, button);

            if (result == MessageBoxResult.Yes)
            {
                // CompactDb handles its own errors, so a failed compaction still returns true and
                // the application still exits.
                CompactDb(); // compact database
                return true;
            }
            else
            {
                _QuestionExit = false;
                return false;
            }
        }

        private void CommandHelpAbout_Executed(object sender, RoutedEventArgs e)
        {
            System.Windows.MessageBox.Show("Поддержка сайта support.example \n\n E-mail: info@support.example \n Skype: support_contact", "О программе");
        }

        /// <summary>
        /// Single handler for menu items and toolbar buttons, routed by the clicked control's name.
        /// </summary>
        private void NavigateCommand_Executed(object sender, RoutedEventArgs e)
        {
            try
            {
                Type thisType = this.GetType();
                Assembly thisAssm = thisType.Assembly;

                // The busy state is set before any page, window or dialog is opened.
                Freza.Helper.UiServices.SetBusyState();
                string sBtnName = "";
                // The sender is the control the handler is attached to, so a handler on a Menu
                // gets clicks from nested items, and the item itself comes from OriginalSource.
                if (sender.GetType().Name == "Button")
                {
                    Button btn = (Button)e.OriginalSource;
                    // Toolbar buttons and menu items are routed by name: the first three
                    // characters (the "btn" or "mnu" prefix) are dropped, so the rest picks the
                    // action. For example, btnSearch gives "Search" and opens
                    // /Freza;Component/View/Search.xaml in the frame. A name shorter than three
                    // characters would throw here and reach the catch below.
                    sBtnName = btn.Name.Substring(3);
                }
                else
                {
                    // If the sender is neither a button nor a menu, sBtnName stays empty, and the
                    // Substring(0, 3) below throws into the catch.
                    if (sender.GetType().Name == "MenuItem" || sender.GetType().Name == "Menu")
                    {
                        MenuItem btn = (MenuItem)e.OriginalSource;
                        sBtnName = btn.Name.Substring(3);
                    }
                }

                // Built for every name but used only in the page branch.
                string sPath = @"/Freza;Component/View/" + sBtnName + ".xaml";

                // Names are tested in this order: ExitApp, then any name that is not Help and does
                // not start with TAB, Win or ViewBar opens as a page. Next come the TAB and Win
                // prefixes, then ViewBar, and what is left is Help. The Length check lets names
                // shorter than seven characters, such as "Search", skip the seven-character
                // Substring.
                if (sBtnName == "ExitApp")
                {
                    // Set before the prompt so that the Closing event raised by Shutdown does not
                    // ask again.
                    _QuestionExit = true;
                    if (ExitApp())
                    {
                        System.Windows.Application.Current.Shutdown();
                    }
                    return;
                }
                else if (sBtnName != "Help" && sBtnName.Substring(0, 3) != "TAB" && sBtnName.Substring(0, 3) != "Win" && (sBtnName.Length < 7 || sBtnName.Substring(0, 7) != "ViewBar"))
                {
                    // A relative component URI into this assembly; a name with no matching XAML
                    // page under View fails to load.
                    frame1.Source = new Uri(sPath, UriKind.RelativeOrAbsolute);
                }
                else if (sBtnName.Substring(0, 3) == "TAB")
                {
                    // For mnuTABEN the name is "TABEN", the property key is "TAB_TABEN" and the
                    // value is "EN".
                    string strPropName = "TAB_" + sBtnName;
                    string strPropValue = sBtnName.Substring(3);
                    MenuItem itm = (MenuItem)e.OriginalSource;

                    // Add throws on an existing key, so a missing key, which reads as null, is
                    // added, and an existing one is overwritten with the item's current check
                    // state.
                    if (System.Windows.Application.Current.Properties[strPropName] == null)
                    {
                        Application.Current.Properties.Add(strPropName, itm.IsChecked);
                    }
                    else
                    {
                        Application.Current.Properties[strPropName] = itm.IsChecked;
                    }

                    // Only EN and RU change the language and save it; any other TAB suffix only
                    // records its check state.
                    if (strPropValue == "EN")
                    {
                        SetLanguageByCultureName(_Language_EN);
                        performAddDBSetting(Const.PARAM_LOCALE, _Language_EN, 0);
                    }
                    else if (strPropValue == "RU")
                    {
                        SetLanguageByCultureName(_Language_RU);
                        performAddDBSetting(Const.PARAM_LOCALE, _Language_RU, 0);
                    }

                }
                else if (sBtnName.Substring(0, 3) == "Win")
                {
                    // Names starting with "Win" are turned into a window type in this assembly's
                    // View namespace. CreateInstance returns null when no such type exists, and the
                    // cast then fails or Show throws.
                    Window window = (Window)thisAssm.CreateInstance(thisType.Namespace + ".View." + sBtnName);
                    // Opened modeless, so the main window stays usable.
                    window.Show();
                }
                else if (sBtnName.Length >= 7 && sBtnName.Substring(0, 7) == "ViewBar")
                {
                    // The mnuViewToolbar_Click handler flips the check state before this runs. In
                    // the XAML, Click on mnuViewBar is wired only to that handler, while the
                    // bubbling Menu handler catches the same click, so the new state is what gets
                    // saved here. The toolbar button has no such handler and flips the state here.
                    if (sender.GetType().Name == "Button") mnuViewToolbar_Click(sender, e);
                    SetLocalToolbarSettings(); //MenuItem ViewBar
                }
                else
                {
                    // Only "Help" reaches this branch; it opens the help file without a topic.
                    OpenHelp();
                }
            }
            catch (Exception ex)
            {
                // Errors from any branch are shown together with fixed support text and are not
                // rethrown.
                string strErrMessage = ex.Message;
                System.Windows.MessageBox.Show(strErrMessage + "\n\n" + "Поддержка сайта support.example \n\n E-mail: info@support.example \n Skype: support_contact", "О программе");

            }
        }



        /// <summary>
        /// When the menu exit has already asked, the close goes ahead. Otherwise the prompt runs
        /// here, and answering No cancels the close.
        /// </summary>
        private void MainMenu_Closing(object sender, CancelEventArgs e)
        {
            if (_QuestionExit == false)
            {
                if (!ExitApp())
                {
                    e.Cancel = true;
                }
            }
        }

        #endregion

        #region Service Methods

        /// <summary>
        /// Opens the help file for the current culture at its default page.
        /// </summary>
        private void OpenHelp()
        {
            if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "en")
            {
                sHelpPath = App.CurDir + @"\Output Files\" + "SOLDENO_HELP.chm";
            }
            else if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ru")
            {
                sHelpPath = App.CurDir + @"\Output Files\" + "SOLDENO.chm";
            }
            System.Windows.Forms.Help.ShowHelp(null, sHelpPath);
        }

        /// <summary>
        /// Makes the toolbar match the menu check state and saves it under "localToolbar". It runs
        /// at load and after each toggle, and re-assigning IsChecked leaves it unchanged.
        /// </summary>
        private void SetLocalToolbarSettings()
        {
            if (mnuViewBar.IsChecked)
            {
                toolBarTray.Visibility = Visibility.Visible;
                mnuViewBar.IsChecked = true;
                performAddDBSetting("localToolbar", "visible", 0);
            }
            else
            {
                toolBarTray.Visibility = Visibility.Collapsed;
                mnuViewBar.IsChecked = false;
                performAddDBSetting("localToolbar", "hidden", 0);
            }
        }

        /// <summary>
        /// Switches language at run time for this window.
        /// </summary>
        private void SetLanguageByCultureName(string strLang)
        {
            // Both the UI culture, used for resource lookups, and the formatting culture are set;
            // passing false ignores the user's own overrides of the culture's settings.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(strLang, false);
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(strLang, false);
            // Must come after the culture change, because the lookups in
            // displayResourceStringValue use the thread's current UI culture.
            displayResourceStringValue();
            // Both language items are cleared and one is checked, so they act like radio buttons;
            // any culture other than en-US checks Russian.
            mnuTABEN.IsChecked = false;
            mnuTABRU.IsChecked = false;

            if (strLang == _Language_EN)
            {
                mnuTABEN.IsChecked = true;
            }
            else
            {
                mnuTABRU.IsChecked = true;
            }
            // Stores the selected culture name in App.SelectedLanguage.
            App.SelectedLanguage = strLang;
        }
        private void displayResourceStringValue()
        {
            string resourceText = string.Empty;
            Assembly assembly = Assembly.GetExecutingAssembly();
            string appVerDep = string.Empty;
            string appVerAssm = string.Empty;
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                appVerDep = System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
            }
            if (assembly != null)
            {
                appVerAssm = assembly.GetName().Version.ToString();
            }
            // GetString resolves each key against the current UI culture, so the labels below
            // switch language without rebuilding the window.
            ResourceManager resourceManager = new ResourceManager("Freza.Properties.Resources", Assembly.GetExecutingAssembly());
            this.Title = resourceManager.GetString("appTitle");
            mnuFile.Header = resourceManager.GetString("mnuHob_1_File");
            mnuSearch.Header = resourceManager.GetString("mnuHob_18_AgregatManagerIzdelie");
            mnuExport.Header = resourceManager.GetString("mnuHob_19_Export");
            mnuView.Header = resourceManager.GetString("mnuHob_2_View");
            mnuViewBar.Header = resourceManager.GetString("mnuHob_21_View_Toolbar");
            mnuLng.Header = resourceManager.GetString("mnuHob_3_Language");
            mnuTABRU.Header = resourceManager.GetString("mnuHob_31_LanguageRussian");
            mnuTABEN.Header = resourceManager.GetString("mnuHob_32_LanguageEnglish");
            mnuHelp.Header = resourceManager.GetString("mnuHob_13_Help");
            mnuHelpSetting.Header = resourceManager.GetString("mnuHob_15_HelpSetting");
            mnuWinAbout.Header = resourceManager.GetString("mnuHob_14_HelpAbout");
            mnuWinActivat.Header = resourceManager.GetString("mnuTuning_12_Activation");
            mnuWinDatabase.Header = resourceManager.GetString("mnuTuning_Database");
            mnuHob.Header = resourceManager.GetString("mnuHob_1");
            mnuHobForGear.Header = resourceManager.GetString("mnuHob_11_HobForGear");
            mnuHobForSpline.Header = resourceManager.GetString("mnuHob_120_HobForSpline");
            mnuHobForSplineLine.Header = resourceManager.GetString("mnuHob_121_HobForSplineLine");
            mnuHobArchimedWorm.Header = resourceManager.GetString("mnuHob_13_HobForArchimedesWorm");
            mnuExitApp.Header = resourceManager.GetString("mnuHob_14_ExitApp");
            btnSearch.ToolTip = resourceManager.GetString("mnuHob_18_AgregatManagerIzdelie");
            btnExport.ToolTip = resourceManager.GetString("mnuHob_19_Export");
            btnHelp.ToolTip = resourceManager.GetString("mnuHob_13_Help");
            btnExitApp.ToolTip = resourceManager.GetString("mnuHob_14_ExitApp");
            btnViewBar.ToolTip = resourceManager.GetString("mnuHob_21_View_Toolbar");
            btnHobForGear.ToolTip = resourceManager.GetString("btnHob_11_HobForGear");
            btnHobForSplineLine.ToolTip = resourceManager.GetString("btnHob_121_HobForSplineLine");
            btnHobArchimedWorm.ToolTip = resourceManager.GetString("btnHob_13_HobForArchimedesWorm");


        }

        /// <summary>
        /// Flips the toolbar check state without applying it; NavigateCommand_Executed then calls
        /// SetLocalToolbarSettings to apply and save it.
        /// </summary>
        private void mnuViewToolbar_Click(object sender, RoutedEventArgs e)
        {
            if (mnuViewBar.IsChecked == false)
            {
                mnuViewBar.IsChecked = true;
            }
            else
            {
                mnuViewBar.IsChecked = false;
            }
        }

        //to add default values
        private void CreateDir(bool bOverwrite = false)
        {

            // Copies the default database from the Resources folder next to the assembly to the
            // user location. The default bOverwrite of false keeps an existing user copy, while
            // true deletes it and copies it fresh.
            string fullPath1 = fnGetConfigSourceFilePath(mnIDDefConfigSourceFile);
            string fullPathDest = fnGetConfigSourceFilePath(mnIDUserConfigSourceFile);
            string sDirectory = fnGetConfigSourceFilePath(mnIDDefDirectory);
            string currAssem = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            try
            {
                //Check to see if the directory exists
                if (!Directory.Exists(sDirectory))
                {
                    // The copy needs the target folder, which may not exist on a first run.
                    Directory.CreateDirectory(sDirectory);
                }

                if (File.Exists(fullPathDest))
                {
                    if (bOverwrite == true)
                    {
                        File.Delete(fullPathDest);
                    }
                }
                if (!File.Exists(fullPathDest))
                {
                    File.Copy(fullPath1, fullPathDest);
                }


            }
            catch (Exception ex)
            {
                // Errors are written to the console and not rethrown, so the window still loads if
                // the copy fails.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The user database is compacted into Prj_tmp.mdb, and the compacted file then replaces
        /// the original. Any temporary file left from earlier is removed first, because
        /// CompactDatabase fails if the target already exists.
        /// </summary>
        private void CompactDb()
        {
            string fullPath1 = fnGetConfigSourceFilePath(mnIDDefConfigSourceFile); //default database
            string fullPathDest = fnGetConfigSourceFilePath(mnIDUserConfigSourceFile); //user database
            string tempFile = fnGetConfigSourceFilePath(mnIDTemporaryPath);
            string sDirectory = fnGetConfigSourceFilePath(mnIDDefDirectory); //dataPath
            string currAssem = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            // Compaction uses the JRO JetEngine COM object.
            JRO.JetEngine jetEngine = new JRO.JetEngine();
            try
            {
                //Check to see if the directory exists
                if (!Directory.Exists(sDirectory))
                {
                    Directory.CreateDirectory(sDirectory);
                }
                //delete temporary file if exist
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }
                // Nothing is compacted when the user database does not exist.
                if (File.Exists(fullPathDest))
                {
                    string src = "provider = Microsoft.Jet.OLEDB.4.0; Data Source = " + fnGetConfigSourceFilePath(mnIDUserConfigSourceFile);
                    // Points to the same file as tempFile, which was deleted above so the
                    // compaction can create it.
                    string dest = "provider = Microsoft.Jet.OLEDB.4.0; Data Source = " + fnGetConfigSourceFilePath(mnIDCompactPath);
                    //compact
                    jetEngine.CompactDatabase(src, dest);
                    //move to source with replacing
                    string srcPath = fnGetConfigSourceFilePath(mnIDUserConfigSourceFile);
                    string tmpPath = fnGetConfigSourceFilePath(mnIDCompactPath);
                    // File.Replace swaps the files in one step, so if it fails the original stays
                    // in place instead of being deleted before the compacted file is moved in.
                    File.Replace(tmpPath, srcPath, null);
                }
            }
            catch (Exception ex)
            {
                // Errors go to the console, so ExitApp still returns true and the application
                // exits.
                Console.WriteLine(ex.Message);
            }
        }

        private string fnGetConfigSourceFilePath(string partName)
        {
            string cSourceConfigFile = "";
            string currAssem = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

            switch (partName)
            {
                case mnIDInitFileData:
                    cSourceConfigFile = Environment.GetEnvironmentVariable("SYSTEMDRIVE").ToString() + @"\" + _InitFileName;
                    break;
                case mnIDDBSource:
                    cSourceConfigFile = Environment.GetEnvironmentVariable("SYSTEMDRIVE").ToString() + @"\" + _DBSourceFileName;
                    break;
                case mnIDDefConfigSourceFile:
                    cSourceConfigFile = currAssem + @"\Resources\" + _DefConfigFileName;
                    break;
                case mnIDUserConfigSourceFile:
                    cSourceConfigFile = Environment.GetEnvironmentVariable("SYSTEMDRIVE").ToString() + @"\" + _DataDirName + @"\" + _UserConfigFileName;
                    break;
                case mnIDTemporaryPath:
                    cSourceConfigFile = Environment.GetEnvironmentVariable("SYSTEMDRIVE").ToString() + @"\" + _DataDirName + @"\" + _TemporaryFileName;
                    break;
                case mnIDCompactPath:
                    cSourceConfigFile = Environment.GetEnvironmentVariable("SYSTEMDRIVE").ToString() + @"\" + _DataDirName + @"\" + _CompactFileName;
                    break;
                case mnIDDefDirectory:
                    cSourceConfigFile = Environment.GetEnvironmentVariable("SYSTEMDRIVE").ToString() + @"\" + _DataDirName;
                    break;
                case mnIDSystemDrive:
                    cSourceConfigFile = Environment.GetEnvironmentVariable("SYSTEMDRIVE").ToString();
                    break;
            }
            return cSourceConfigFile;
        }

        /// <summary>
        /// Returns the folder of the executing assembly's first module, the same base path used for
        /// the default database.
        /// </summary>
        private string fnGetConstantPath()
        {
            return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
        }
        /// <summary>
        /// Saves one setting as an insert-or-update on tblConfiguration: it counts the rows with
        /// the key, inserts when the count is zero, and otherwise updates. A null key or value is
        /// stored as an empty string, and errors go to the console.
        /// </summary>
        private void performAddDBSetting(string settingKey, string settingValue, float settingOptions)
        {
            OleDbConnection objConn = new OleDbConnection(_cs);
            try
            {
                // OLE DB parameters are positional: each ? is filled in the order parameters are
                // added, and their names are ignored.
                string strCheckSQL = "select count(*) From tblConfiguration WHERE settingkey = ?";

                string strInsertSQL = "insert into tblConfiguration";
                strInsertSQL += "(";
                strInsertSQL += "settingkey, settingvalue, settingoptions";
                strInsertSQL += ")";
                strInsertSQL += "values (?, ?, ?)";

                string strUpdateSQL = "update ";
                strUpdateSQL += "tblConfiguration set ";
                strUpdateSQL += "settingvalue = ?, ";
                strUpdateSQL += "settingoptions = ? ";
                strUpdateSQL += "where settingkey = ?";

                //Create ADO.NET Objects for Select statement
                OleDbCommand cmd = new OleDbCommand(strCheckSQL);
                cmd.Connection = objConn;
                // Null arguments become empty strings here and in the commands below, so the
                // lookup and the write use the same key.
                cmd.Parameters.AddWithValue("@settingkey", settingKey ?? string.Empty);
                objConn.Open();
                //Create an OleDbDataReader by calling ExecuteReader on the command object
                int numRow = 0;
                OleDbDataReader READER;
                READER = cmd.ExecuteReader();

                if (READER.Read())
                {
                    // The cast expects the count as an Int32, which Jet returns for count(*).
                    numRow = (int)READER[0];
                }
                // The connection is opened and closed around each statement, and the finally block
                // closes it again on any error path.
                objConn.Close();
                if (numRow == 0)
                {
                    OleDbCommand objCommand = new OleDbCommand(strInsertSQL);
                    objCommand.Connection = objConn;
                    objCommand.Parameters.AddWithValue("@settingkey", settingKey ?? string.Empty);
                    objCommand.Parameters.AddWithValue("@settingvalue", settingValue ?? string.Empty);
                    objCommand.Parameters.AddWithValue("@settingoptions", settingOptions);
                    objConn.Open();
                    objCommand.ExecuteNonQuery();
                    objConn.Close();
                }
                else
                {
                    OleDbCommand objCommand = new OleDbCommand(strUpdateSQL);
                    objCommand.Connection = objConn;
                    // The parameters are added in the order value, options, key to match the ?
                    // order in the UPDATE text, not the INSERT order.
                    objCommand.Parameters.AddWithValue("@settingvalue", settingValue ?? string.Empty);
                    objCommand.Parameters.AddWithValue("@settingoptions", settingOptions);
                    objCommand.Parameters.AddWithValue("@settingkey", settingKey ?? string.Empty);
                    objConn.Open();
                    objCommand.ExecuteNonQuery();
                    objConn.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                objConn.Close();
            }
        }

        /// <summary>
        /// Works on the database reached through _cs. It first creates tmpTbl; if that table
        /// already exists, the CREATE throws and the catch ends the method before anything is
        /// copied. Then it lists the catalog tables and removes from TableList every name the
        /// catalog already has. Each name left is run through SELECT INTO aimed at the file at
        /// tablePath. Errors go to the console.
        /// </summary>
        private void CreateDatabase()
        {
            try
            {
                //объявляем список сохраняемых таблиц
                List<string> TableList = new List<string>
                {
                    "tblUnit",
                    "tblEquipment",
                    "tblEquipmentData",
                    "tblComments",
                    "tblMachine",
                    "tblMachineData",
                    "tblChargeEquipment",
                    "tblChargeEquipmentData",
                    "tblBulkCalc",
                    "tblBulkCalcData",
                    "tblDrive",
                    "tblDriveData",
                    "tblTypify",
                    "tblCategory",
                    "tblCategoryData",
                    "tblAgregatData",
                    "tblManagment"
                };

                OleDbConnection myDB = new OleDbConnection(_cs);
                // Opens and closes the connection around this one statement; the same connection
                // object is reused for each copy below.
                string mySql = "CREATE TABLE tmpTbl (index int)";
                OleDbCommand myCmd = new OleDbCommand(mySql);

                myCmd.Connection = myDB;
                myDB.Open();
                myCmd.ExecuteNonQuery();
                myDB.Close();

                // получаем все таблицы в контексте
                ADOX.Catalog catalog;
                catalog = new ADOX.Catalog();
                // ADOX takes the connection string directly and opens its own connection to read
                // the table list.
                catalog.ActiveConnection = _cs;

                foreach (ADOX.Table Tbl in catalog.Tables)
                {
                    //если таблица в списке таблиц для "переноса" то удаляем ее из списка, в котором данные будут "пропадать"
                    switch (Tbl.Name)
                    {
                        case "tblUnit":
                            TableList.Remove("tblUnit");
                            break;
                        case "tblEquipment":
                            TableList.Remove("tblEquipment");
                            break;
                        case "tblEquipmentData":
                            TableList.Remove("tblEquipmentData");
                            break;
                        case "tblComments":
                            TableList.Remove("tblComments");
                            break;
                        case "tblMachine":
                            TableList.Remove("tblMachine");
                            break;
                        case "tblMachineData":
                            TableList.Remove("tblMachineData");
                            break;
                        case "tblChargeEquipment":
                            TableList.Remove("tblChargeEquipment");
                            break;
                        case "tblChargeEquipmentData":
                            TableList.Remove("tblChargeEquipmentData");
                            break;
                        case "tblBulkCalc":
                            TableList.Remove("tblBulkCalc");
                            break;
                        case "tblBulkCalcData":
                            TableList.Remove("tblBulkCalcData");
                            break;
                        case "tblDrive":
                            TableList.Remove("tblDrive");
                            break;
                        case "tblDriveData":
                            TableList.Remove("tblDriveData");
                            break;
                        case "tblTypify":
                            TableList.Remove("tblTypify");
                            break;
                        case "tblCategory":
                            TableList.Remove("tblCategory");
                            break;
                        case "tblCategoryData":
                            TableList.Remove("tblCategoryData");
                            break;
                        case "tblAgregatData":
                            TableList.Remove("tblAgregatData");
                            break;
                        case "tblManagment":
                            TableList.Remove("tblManagment");
                            break;
                    }
                }

                string tablePath = fnGetConfigSourceFilePath(mnIDDefConfigSourceFile);

                List<string> WorkArr;
                // WorkArr is a second reference to the same list, not a copy, so removing from
                // TableList also shrinks WorkArr.
                WorkArr = TableList;
                //Совершаем перенос данных 
                OleDbCommand cmd;
                // The loop walks from the last index down, so removing the current item never
                // shifts an item still to be processed; j is decremented at the end of the body.
                for (int j = WorkArr.Count - 1; j >= 0;)
                {

                    //берем текущий член списка таблиц на перенос
                    String src = WorkArr[j];
                    // The bracketed [;Database=path] prefix makes Jet create the target table in
                    // the external file, and SELECT INTO fails if a table with that name already
                    // exists there.
                    string copySql = "SELECT * INTO " + "[;Database=" + tablePath + "]." + src + " FROM " + src + "";
                    cmd = new OleDbCommand(copySql);

                    cmd.Connection = myDB;
                    myDB.Open();
                    cmd.ExecuteNonQuery();
                    myDB.Close();

                    //Удаляем указанную итерацией таблицу из множества на перенос
                    TableList.Remove(src);
                    j -= 1;
                }

                ADOX.Catalog catalog1;
                catalog1 = new ADOX.CatalogClass();

                // Releases the COM references explicitly so the catalog objects do not hold on to
                // the database until garbage collection.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(catalog1);
                catalog1 = null;

                System.Runtime.InteropServices.Marshal.ReleaseComObject(catalog);
                catalog = null;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

    }
}
