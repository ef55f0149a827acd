/*
 * Backs an editor for a drawing stamp. At construction it loads the current stamp through the
 * injected data service and builds an OLE DB connection string from a resource prefix, a computed
 * database path and a resource suffix. StampDescListCommand opens a selection dialog whose
 * ParamObjectSelected event copies the chosen stamp's fields into the existing DrwStamp object.
 * SaveCommand writes DrwStamp through SaveDrawingStampData, which inserts a row when ID is 0 and
 * otherwise updates the row with that ID. Both branches bind the same eight text fields in the
 * same order, and all three paths share the one DrwStamp object.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Data.OleDb;
using Freza.Model;
using Freza.Helper;
using Freza.View;

namespace Freza.ViewModel
{
    public class ucDrawingMainDescriptionViewModel
    {
        /// <summary>
        /// Built once in the constructor and used by every save; it always comes from the
        /// current-directory external path, whatever the other names hold.
        /// </summary>
        string ConnectionString;
        /// <summary>
        /// The five name fields are filled from resources before the connection string is built,
        /// because GetFrezaDbPath appends these fields when composing paths.
        /// </summary>
        string DataNameLocal;
        string DataNameCommon;
        string DataNameLocalCurrentDirectory;
        string DataNameLocalCurrentDirectoryExternal;
        string DataNameLocalExternal;

        #region "Constructor"
        public ucDrawingMainDescriptionViewModel(IDataService dataService) : base()
        {
            DataNameLocal = Freza.Properties.Resources.strConst_DataNameLocal;
            DataNameCommon = Freza.Properties.Resources.strConst_DataNameCommon;
            DataNameLocalCurrentDirectory = Freza.Properties.Resources.strConst_DataNameLocalCurrentDirectory;
            DataNameLocalCurrentDirectoryExternal = Freza.Properties.Resources.strConst_DataNameLocalCurrentDirectoryExternal;
            DataNameLocalExternal = Freza.Properties.Resources.strConst_DataNameLocalExternal;

            // Runs only after the name fields are set. With the current-directory external name,
            // the path is the application-data folder, then DirPath, the external directory name,
            // DirPath again and the external file name, all wrapped between the connect prefix and
            // suffix.
            ConnectionString = Freza.Properties.Resources.strConst_ConnectBegin + GetFrezaDbPath(Freza.Properties.Resources.strConst_DataNameLocalCurrentDirectoryExternal) + Freza.Properties.Resources.strConst_ConnectEnd;

            _dataService = dataService;
            // Собирается центральный штамп по данным с обозначением и названием детали.

            _dataService.GetDrawingStampData((item, error) =>
            {
                // On error the callback returns without assigning, so DrwStamp keeps its previous
                // value, which is null on a fresh instance.
                if (error != null)
                {
                    return;
                }

                DrwStamp = item;
            });
        }

        /// <summary>
        /// The path is built from the HOMEPATH variable, except for the current-directory case,
        /// which starts from the folder of the executing assembly, and the current-directory
        /// external case, which starts from the application-data folder of CommonDB's database. A
        /// name that matches none of the branches gives an empty string.
        /// </summary>
        private string GetFrezaDbPath(String strDataName)
        {
            String strPath = "";
            // Each branch compares against a resource constant, not against a field, while the
            // folder or file name appended comes from the field set in the constructor.
            if (strDataName == Freza.Properties.Resources.strConst_DataNameLocal)
            {
                strPath = System.Environment.GetEnvironmentVariable("HOMEPATH").ToString() + Freza.Properties.Resources.strConst_Freza_DirPath + DataNameLocal;
            }
            else if (strDataName == Freza.Properties.Resources.strConst_DataNameCommon)
            {
                strPath = System.Environment.GetEnvironmentVariable("HOMEPATH").ToString() + Freza.Properties.Resources.strConst_Freza_DirPath + DataNameCommon;
            }
            else if (strDataName == Freza.Properties.Resources.strConst_DataNameLocalCurrentDirectory)
            {
                // Uses the directory of the first module of the executing assembly, that is, the
                // folder holding the program file, not the process working directory.
                strPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + Freza.Properties.Resources.strConst_Freza_DirPath + DataNameLocalCurrentDirectory;
            }
            else if (strDataName == Freza.Properties.Resources.strConst_DataNameLocalCurrentDirectoryExternal)
            {
                // The external case nests two names under the application-data folder: the
                // directory from DataNameLocalCurrentDirectoryExternal, then the file from
                // DataNameLocalExternal, which gives CommonDB's FrezaDB.mdb.
                strPath = System.Environment.GetEnvironmentVariable(FilesPaths.AppDataPath).ToString() + Freza.Properties.Resources.strConst_Freza_DirPath + DataNameLocalCurrentDirectoryExternal + Freza.Properties.Resources.strConst_Freza_DirPath + DataNameLocalExternal;
            }
            else if (strDataName == Freza.Properties.Resources.strConst_DataNameLocalExternal)
            {
                // Appends the external directory name and no file name after it.
                strPath = System.Environment.GetEnvironmentVariable("HOMEPATH").ToString() + Freza.Properties.Resources.strConst_Freza_DirPath + DataNameLocalCurrentDirectoryExternal;
            }
            else if (strDataName == Freza.Properties.Resources.strConst_DataNameExternal)
            {
                // Appends a fixed resource path directly; no name field is involved.
                strPath = System.Environment.GetEnvironmentVariable("HOMEPATH").ToString() + Freza.Properties.Resources.strConst_Freza_ExternalPath;
            }

            return strPath;
        }

        #endregion

        #region "Properties"
        /// <summary>
        /// A plain get and set over _drawingStamp with no change notification. The dialog handler
        /// edits this object in place rather than replacing it.
        /// </summary>
        public DrawingStamp DrwStamp
        {
            get
            {
                return _drawingStamp;
            }
            set
            {
                _drawingStamp = value;
            }
        }

        #endregion

        #region "Commands" 
        /// <summary>
        /// Created on the first get and cached in _stampDescListCommand, so every binding reuses
        /// one instance.
        /// </summary>
        public RelayCommand<Object> StampDescListCommand
        {
            get
            {
                return _stampDescListCommand ?? (_stampDescListCommand = new RelayCommand<Object>((e) =>
                {
                    try
                    {
                        // A new window is created for each execution. Its reference is kept in
                        // _ucDrwStampEditWin so the handler can detach from it.
                        _ucDrwStampEditWin = new winDrawingStamp();
                        // Subscribed before Load and the blocking ShowDialog, so a selection
                        // raised during loading or while the modal window is open reaches the
                        // handler.
                        _ucDrwStampEditWin.ParamObjectSelected += new EventHandler<SelectedObjectEventArgs>(wDrwStampEditWin_ParamObjectSelected);
                        _ucDrwStampEditWin.Load();
                        _ucDrwStampEditWin.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        // Any failure while creating, loading or showing the window ends here; the
                        // message appends a resource warning to the exception text.
                        MessageBox.Show(ex.Message + Freza.Properties.Resources.strWarning_WhenReadRecordsFromBase, Freza.Properties.Resources.strHobError, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }));
            }
        } // команда вызова окна выборки таблиц из общей БД

        void wDrwStampEditWin_ParamObjectSelected(object sender, SelectedObjectEventArgs e)
        {
            // Detaches first, so one subscription delivers at most one selection and later
            // selections from the same window are ignored. A new delegate over the same method
            // compares equal, so the removal matches.
            _ucDrwStampEditWin.ParamObjectSelected -= new EventHandler<SelectedObjectEventArgs>(wDrwStampEditWin_ParamObjectSelected);

            if (e != null)
                if (e is SelectedObjectEventArgs)
                {
                    var selectedStamp = e.SelectedObject;
                    // Only a DrawingStamp is accepted; any other selected object leaves DrwStamp
                    // unchanged.
                    if (selectedStamp is DrawingStamp)
                    {
                        var _drwStamp = selectedStamp as DrawingStamp;

                        // Copies field by field into the existing object instead of swapping the
                        // reference. ID is copied as well, so the next plain save updates the
                        // selected row.
                        DrwStamp.DrawingNumber = _drwStamp.DrawingNumber;
                        DrwStamp.Material = _drwStamp.Material;
                        DrwStamp.Company = _drwStamp.Company;
                        DrwStamp.Developer = _drwStamp.Developer;
                        DrwStamp.Tester = _drwStamp.Tester;
                        DrwStamp.TechTester = _drwStamp.TechTester;
                        DrwStamp.NormTester = _drwStamp.NormTester;
                        DrwStamp.Approver = _drwStamp.Approver;
                        DrwStamp.ID = _drwStamp.ID;
                    }
                }
        }

        public RelayCommand<Object> SaveCommand
        {
            get
            {
                // Cached on first access like StampDescListCommand; the command parameter chooses
                // between save and save-as.
                return _saveCommand ?? (_saveCommand = new RelayCommand<Object>((e) =>
                {
                    try
                    {
                        if (e != null)
                        {
                            // A "SaveAs" parameter forces an insert. A stamp with ID 5 is set to 0
                            // and takes the insert branch. If the new key is 12, the stamp ends
                            // with ID 12 and row 5 is left as it was. Any other parameter, or
                            // none, keeps the ID.
                            if (e.ToString() == "SaveAs") DrwStamp.ID = 0;
                        }

                        // False means SaveDrawingStampData caught an exception, whose message went
                        // only to the console.
                        if (!SaveDrawingStampData(DrwStamp))
                        {
                            MessageBox.Show(Freza.Properties.Resources.strError_CannotSave, "", MessageBoxButton.OK);
                        }
                        else
                        {
                            MessageBox.Show(Freza.Properties.Resources.strSuccess_DataSavedSuccessfully, Freza.Properties.Resources.strHob, MessageBoxButton.OK);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reached only by exceptions raised outside SaveDrawingStampData's try
                        // block, which reports its own failures by returning false.
                        MessageBox.Show(ex.Message + Freza.Properties.Resources.strWarning_WhenReadRecordsFromBase, Freza.Properties.Resources.strHobError, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }));
            }
        }

        #endregion

        #region "Utils"
        /// <summary>
        /// Returns true after one insert or update, and false after any exception in the try block.
        /// </summary>
        private bool SaveDrawingStampData(DrawingStamp DrawingStamp)
        {
            // Created outside the try so that the finally block can close it on every path.
            OleDbConnection DBConn = new OleDbConnection(ConnectionString);
            try
            {
                // ID 0 marks a stamp with no row yet.
                if (DrawingStamp.ID==0)
                {
  
                    var Mdb = new CommonDB();
                    // The key comes from CommonDB and is concatenated into the SQL text as the
                    // first value; the eight remaining columns are placeholders.
                    var newkey = Mdb.GetNewId(Freza.Properties.Resources.strConst_DrawingStamp);
                    // запись нового блока в БД
                    var strSql = Freza.Properties.Resources.strConst_Insert + Freza.Properties.Resources.strConst_DrawingStamp + Freza.Properties.Resources.strConst_Values
                        + "(" + newkey + ","
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?)";

                    OleDbCommand DBCommand = new OleDbCommand(strSql);
                    DBCommand.Connection = DBConn;
                    // Eight parameters fill the eight ? marks. OLE DB binds them by position, so
                    // AddStampParameters must add them in the placeholder order.
                    AddStampParameters(DBCommand, DrawingStamp);

                    //открытие базы данных
                    DBConn.Open();

                     DBCommand.ExecuteNonQuery();
                    // The new key is kept, so a later plain save updates this record.
                    DrawingStamp.ID = Convert.ToInt32(newkey);


                    // The finally block closes again; calling Close on an already closed
                    // OleDbConnection does nothing.
                    DBConn.Close();
                    return true;
                }
                else
                {
                    //изменение уже существующего блока
                    string strSqlString = Freza.Properties.Resources.strConst_Update + Freza.Properties.Resources.strConst_DrawingStamp + Freza.Properties.Resources.strConst_Set
                        + "DrawingNumber = ?,"
                        + "Material = ?,"
                        + "Company = ?,"
                        + "Developer = ?,"
                        + "Tester = ?,"
                        + "TechTester = ?,"
                        + "NormTester = ?,"
                        + "Approver = ?"
                        + Freza.Properties.Resources.strConst_Where + DrawingStamp.ID;

                    OleDbCommand DBCommand = new OleDbCommand(strSqlString);
                    DBCommand.Connection = DBConn;
                    // Uses the same binder as the insert. The SET list names the columns in the
                    // order AddStampParameters adds them, and the ID is appended as text to the
                    // WHERE clause.
                    AddStampParameters(DBCommand, DrawingStamp);

                    //открытие базы данных
                    DBConn.Open();

                    DBCommand.ExecuteNonQuery();
                    DBConn.Close();

                    return true;
                }
             }
            catch (Exception ex)
            {
                // The exception is only written to the console, and the caller sees false.
                Console.WriteLine(ex.Message);
                return false;
            }
            finally
            {
                DBConn.Close();
            }
          }

        /// <summary>
        /// Adds exactly eight parameters in this fixed order. Both SQL statements depend on that
        /// order and that count.
        /// </summary>
        private static void AddStampParameters(OleDbCommand command, DrawingStamp stamp)
        {
            AddTextParameter(command, stamp.DrawingNumber);
            AddTextParameter(command, stamp.Material);
            AddTextParameter(command, stamp.Company);
            AddTextParameter(command, stamp.Developer);
            AddTextParameter(command, stamp.Tester);
            AddTextParameter(command, stamp.TechTester);
            AddTextParameter(command, stamp.NormTester);
            AddTextParameter(command, stamp.Approver);
        }

        private static void AddTextParameter(OleDbCommand command, object value)
        {
            // Every value is bound as text, and a null becomes an empty string rather than DBNull.
            // For example, a null Tester is stored as "". The "?" name plays no part in positional
            // binding.
            command.Parameters.AddWithValue("?", value == null ? "" : value.ToString());
        }

        #endregion
        /// <summary>
        /// Holds the most recently opened dialog so that the handler can unsubscribe from it.
        /// </summary>
        private Freza.View.winDrawingStamp _ucDrwStampEditWin;

        #region "Fields"  
        private RelayCommand<object> _stampDescListCommand;
        private RelayCommand<object> _saveCommand;

        /// <summary>
        /// Used only in the constructor to fetch the initial stamp.
        /// </summary>
        private readonly IDataService _dataService;
        private DrawingStamp _drawingStamp;

        #endregion
    }

}
