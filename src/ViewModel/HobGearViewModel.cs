/*
 * Runs the gear-hob screen of a WPF MVVM Light program. It loads the last saved inputs from an
 * Access database, lets bound commands change the module, accuracy class and hob options, and on
 * Draw turns the inputs into computed geometry, report rows and a drawing template. The
 * constructor builds the connection string and reads the saved row; the InputDataLoaded event then
 * copies that row into DataHobGear and DataHob, while deviations and standard modules load in the
 * background. Option commands flip paired flags, rebuild the drawing code and raise GearChanged,
 * and module or class changes go to the hob view model as a '^'-separated message. Draw saves the
 * inputs, builds the rows (GearValuesToReport calls GearCalculation), writes them as drawing
 * labels and loads the template named by the drawing code.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using Freza.Helper;
using Freza.Model;
using Freza.Properties;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

namespace Freza.ViewModel
{
    public partial class HobGearViewModel : ViewModelBase, System.ComponentModel.INotifyDataErrorInfo
    {

        #region Constants

        /// <summary>
        /// Неопределенное значение
        /// </summary>
        private const string UNDEFINED = "???";

        /// <summary>
        /// Начало и конец имени шаблона чертежа в Freza.Design.Resources; между ними код чертежа
        /// </summary>
        private const string DrawingResourcePrefix = "Freza.Design.Resources.Drawings.";
        /// <summary>
        /// DrawingWritingValues puts these around the GetDrawingName code, so a code such as
        /// Z11S1111 selects the embedded resource Freza.Design.Resources.Drawings.Z11S1111.xml.
        /// </summary>
        private const string DrawingResourceSuffix = ".xml";

        /// <summary>
        /// Имена свойств, об изменении которых сообщают их сеттеры
        /// </summary>
        private static class PropertyName
        {
            public const string DataHobGear = "DataHobGear";
            public const string DataHob = "DataHob";
            public const string CanDraw = "CanDraw";
            public const string CanSaveWorm = "CanSaveWorm";
            public const string IsValueBO_FromDB = "IsValueBO_FromDB";
            public const string IsVisibleErrorList = "IsVisibleErrorList";
            public const string ErrorsList = "ErrorsList";
        }

        #endregion

        #region Events.

        /// <summary>
        /// Событие изменения параметров входных данных.
        /// </summary>
        public event EventHandler GearChanged;

        /// <summary>
        /// Событие окончания расчетов параметров и подготовки чертежа.
        /// </summary>
        public event EventHandler DrawingPrepared;

        /// <summary>
        /// Событие загрузки входных данных из БД.
        /// </summary>
        private event EventHandler InputDataLoaded;

        #endregion

        #region Private fields

        /// <summary>
        /// Список строк для отчета и чертежа
        /// </summary>
        private List<ResultsToDisplay> _details;

        /// <summary>
        /// Строка подключения выбранного файла БД MS Access (JetOLEDB).
        /// </summary>
        string connectionString;

        /// <summary>
        /// Объект работы с БД
        /// </summary>
        CommonDB DB;

        /// <summary>
        /// Рассчитанные параметры фрезы
        /// </summary>
        private HobGearData _hobGearMeasures;

        /// <summary>
        /// Список значений отклонений для колеса и червяка
        /// </summary>
        private List<HobGearData.HobForGearDeviation> _Deviations;

        /// <summary>
        /// список стандартных модулей.
        /// </summary>
        private double[] modules;

        /// <summary>
        /// Set by GotFocusModulFilter and cleared by LostFocusModulFilter. ChangeModul acts only
        /// while it is true, so module text that changes while the box has no focus sends no
        /// message.
        /// </summary>
        private bool _isEnableCalculation;

        /// <summary>
        /// Часть пути к файлам данных
        /// </summary>
        private string fullNameDrawing;

        /// <summary>
        /// Часть пути к файлам данных
        /// </summary>
        private string fullNameDrawingBottomRu;

        /// <summary>
        /// Часть пути к файлам данных
        /// </summary>
        private string fullNameDrawingBottomEn;

        /// <summary>
        /// Часть пути к файлам данных
        /// </summary>
        private string fullNameDrawingRightRu;

        /// <summary>
        /// Часть пути к файлам данных
        /// </summary>
        private string fullNameDrawingRightEn;

        /// <summary>
        /// GetRandom reads this as four one-character digit strings, one for each of its four
        /// comparisons. It must therefore keep at least four characters, each a decimal digit.
        /// </summary>
        private string _structureKey;

        /// <summary>
        /// Входные параметры фрезы для колеса
        /// </summary>
        private HobGearData.HobGear _dataHobGear;

        /// <summary>
        /// Выбранная фреза
        /// </summary>
        HobData _SelectedHob;

        /// <summary>
        /// The setters of the backing fields below raise PropertyChanged on every assignment, even
        /// when the value is unchanged, unlike DataHobGear and DataHob.
        /// </summary>
        private bool _canDraw;
        private bool _canSaveWorm;
        private bool _isValueBoIsFromDb;
        /// <summary>
        /// Starts as Collapsed in the constructor; nothing in this class makes it visible.
        /// </summary>
        private Visibility _IsVisibleErrorList;
        /// <summary>
        /// Bound list behind ErrorsList; replacing it raises a notification, but changing its items
        /// does not.
        /// </summary>
        private List<ErrorsToDisplay> _errors;
        /// <summary>
        /// Exposed through ErrorsListClear, whose setter raises no notification, so bindings are
        /// not told when it is replaced.
        /// </summary>
        private List<ErrorsToDisplay> _originalErrorsList;
        /// <summary>
        /// Backing value for DrawindName, which holds the drawing code from GetDrawingName after
        /// each option change or data load.
        /// </summary>
        private string _drawingTitle;

        /// <summary>
        /// Each command below is created lazily on the first read of its property and then reused,
        /// so all bindings share one instance.
        /// </summary>
        private RelayCommand<object> _viewLoadedCommand;
        private RelayCommand<string> _gotFocusModulCommand;
        private RelayCommand<string> _lostFocusModulCommand;
        private RelayCommand<string> _changeModulCommand;
        private RelayCommand<int> _rbCheckAccuracyClassCommand;
        private RelayCommand<bool> _rbShapeBaseRootCircleGearFlatCommand;
        private RelayCommand<bool> _rbRightSlopeCommand;
        private RelayCommand<bool> _rbHelicalFluteTypeCommand;
        private RelayCommand<bool> _rbHobTeethProfileModificationCommand;
        private RelayCommand<bool> _rbHobChamferCommand;
        private RelayCommand<object> _drawCommand;
        private RelayCommand<string> _helpCommand;
        private RelayCommand<string> _checkedUseBoCommand;
        private RelayCommand<string> _uncheckedUseBOCommand;
        #endregion

        #region Constructors. Initialization.

        /// <summary>
        /// Конструктор ViewModel.
        /// </summary>
        /// <param name="dataService"></param>
        public HobGearViewModel(IDataService dataService)
        {
            // These fields are the path pieces that GetPathToCommonDB joins for each file key, so
            // they must be set before the connection string is built a few lines below.
            fullNameDrawing = CommonValues.NameHobGear;
            fullNameDrawingBottomRu = CommonValues.FilenameHobGearPartByLanguage("Ru");
            fullNameDrawingBottomEn = CommonValues.FilenameHobGearPartByLanguage("En");
            fullNameDrawingRightRu = CommonValues.FilenameHobGearPartRight + "Ru.DC";
            fullNameDrawingRightEn = CommonValues.FilenameHobGearPartRight + "En.DC";
            // GetRandom reads this key on every call made during GearCalculation.
            _structureKey = "0000";

            // These setters raise change notifications before any data is loaded, so the view
            // starts with drawing and saving enabled and the BO value marked as coming from the
            // database.
            CanDraw = true;
            CanSaveWorm = true;
            IsValueBO_FromDB = true;
            IsVisibleErrorList = Visibility.Collapsed;
            // Any exception from the steps below, including a failed database read that escapes
            // GetInputGearFromDb, ends construction at that step and is shown in a message box.
            // Fields not yet assigned stay null.
            try
            {
                // Must be built before GetInputGearFromDb runs. The path comes from the
                // "CommonDB.mdb" case of GetPathToCommonDB, under the APPDATA folder.
                connectionString = CommonValues.ConnectionStringJetOledb + GetPathToCommonDB("CommonDB.mdb") + ";Jet OLEDB:Database Password=<db-password>";

                // On error the callback returns and leaves DataHobGear unset. OnInputDataLoaded
                // writes into DataHobGear, so it relies on this callback having stored an item
                // before that handler runs.
                dataService.GetHobGearData((item, error) => {
                    if (error != null)
                    {
                        return;
                    }
                    DataHobGear = item;
                });

                // The handler must be attached before GetInputGearFromDb, because that method
                // raises InputDataLoaded in its finally block. A handler attached later would miss
                // the only load.
                InputDataLoaded += OnInputDataLoaded;

                // The returned input is not kept. Its values reach the view model only through the
                // InputDataLoaded event raised inside the call.
                GetInputGearFromDb();
                
                // DB is created after the input load, so nothing on the load path may use it.
                // CheckedUseBO, GearValuesToReport and the async loaders below all depend on it.
                DB = new Model.CommonDB();
                _hobGearMeasures = new HobGearData();
                // Both loaders are async void and are not awaited. _Deviations and modules stay
                // null until their tasks finish, and exceptions in them do not reach this catch
                // block.
                GetDeviationsAsync();
                GetModulesAsync();
            }
            catch (Exception exp)
            {
                // The " -> HobGearViewModel" suffix tells the user which view model failed.
                String messageString;
                messageString = exp.Message + " -> HobGearViewModel";
                System.Windows.MessageBox.Show(messageString, CommonValues.NameProgram, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        #region Property Definitions

        /// <summary>
        /// Входные параметры фрезы для колеса
        /// </summary>
        public HobGearData.HobGear DataHobGear
        {
            get
            {
                return _dataHobGear;
            }
            set
            {
                // Assigning the value already held returns early, so no PropertyChanged is raised.
                if (_dataHobGear == value)
                {
                    return;
                }

                _dataHobGear = value;

                // Update bindings, no broadcast
                RaisePropertyChanged(PropertyName.DataHobGear);
            }
        }

        /// <summary>
        /// Выбранная для расчета фреза
        /// </summary>
        public HobData DataHob
        {
            get
            {
                return _SelectedHob;
            }
            set
            {
                // As with DataHobGear, assigning the current hob again raises no notification.
                if (_SelectedHob == value)
                {
                    return;
                }

                _SelectedHob = value;

                // Update bindings, no broadcast
                RaisePropertyChanged(PropertyName.DataHob);
            }
        }

        /// <summary>
        /// DrawCommandExecute checks this together with the hob view model's CanSaveHob before
        /// saving and drawing. OnInputDataLoaded sets it back to true after every load.
        /// </summary>
        public bool CanDraw
        {
            get { return _canDraw; }
            set
            {
                _canDraw = value;
                RaisePropertyChanged(PropertyName.CanDraw);
            }
        }

        public bool CanSaveWorm {
            get => _canSaveWorm;
            set
            {
                _canSaveWorm = value;
                RaisePropertyChanged(PropertyName.CanSaveWorm);
            }
        }

        public bool IsValueBO_FromDB
        {
            get { return _isValueBoIsFromDb; }
            set
            {
                _isValueBoIsFromDb = value;
                RaisePropertyChanged(PropertyName.IsValueBO_FromDB);
            }
        }

        public Visibility IsVisibleErrorList
        {
            get
            {
                return _IsVisibleErrorList;
            }
            set
            {
                _IsVisibleErrorList = value;
                RaisePropertyChanged(PropertyName.IsVisibleErrorList);
            }
        }

        /// <summary>
        /// Replacing the list notifies the view; adding or removing items in place does not.
        /// </summary>
        public List<ErrorsToDisplay> ErrorsList
        {
            get => _errors;
            set
            {
                _errors = value;
                RaisePropertyChanged(PropertyName.ErrorsList);
            }
        }

        /// <summary>
        /// Plain get and set with no notification.
        /// </summary>
        public List<ErrorsToDisplay> ErrorsListClear {
            get => _originalErrorsList;
            set => _originalErrorsList = value;
        }

        /// <summary>
        /// Holds the drawing code, for example Z11S1111. It is refreshed by each option handler and
        /// by OnInputDataLoaded.
        /// </summary>
        public string DrawindName
        {
            get { return _drawingTitle; }
            set
            {
                _drawingTitle = value;
                RaisePropertyChanged(nameof(DrawindName));
            }
        }

        /// <summary>
        /// Список строк для отчета и чертежа, построенный расчетом
        /// </summary>
        public List<ResultsToDisplay> ResultsList
        {
            // Null until the first Draw. DrawingWritingValues raises the change for this name
            // after GearValuesToReport has replaced the list.
            get { return _details; }
        }

        #endregion

        #endregion

        #region Commands

        public RelayCommand<object> ViewLoadedCommand
        {
            get {
                // When the view loads, sends the current module, class and hob id to the hob view
                // model. This assumes OnInputDataLoaded has already created DataHob, otherwise
                // DataHob.Id throws.
                return _viewLoadedCommand ?? (_viewLoadedCommand = new RelayCommand<object>(
                    (o) => { SelectedHobMessageSend(DataHobGear.Modul, 0, 0, 0, (int)DataHobGear.DegreeAccuracy, DataHob.Id);}
                ));
            }
        }

        /// <summary>
        /// GotFocus and LostFocus together bound the period in which ChangeModulCommand is allowed
        /// to act.
        /// </summary>
        public RelayCommand<string> GotFocusModulCommand
        {
            get { return _gotFocusModulCommand ?? (_gotFocusModulCommand = new RelayCommand<string>(GotFocusModulFilter)); }
        }

        public RelayCommand<string> LostFocusModulCommand
        {
            get { return _lostFocusModulCommand ?? (_lostFocusModulCommand = new RelayCommand<string>(LostFocusModulFilter)); }
        }

        /// <summary>
        /// Bound to text changes of the module box; the text is parsed and range-checked in
        /// ChangeModul.
        /// </summary>
        public RelayCommand<string> ChangeModulCommand
        {
            get { return _changeModulCommand ?? (_changeModulCommand = new RelayCommand<string>(ChangeModul)); }
        }

        /// <summary>
        /// The command parameter is the class number, 6 to 11; see SetAccuracy for how other
        /// numbers are handled.
        /// </summary>
        public RelayCommand<int> RbCheckAccuracyClassCommand
        {
            get { return _rbCheckAccuracyClassCommand ?? (_rbCheckAccuracyClassCommand = new RelayCommand<int>(NewAccuracyClass)); }
        }

        /// <summary>
        /// This command and the four after it each take a bool from a radio button and set one pair
        /// of complementary flags in DataHobGear.
        /// </summary>
        public RelayCommand<bool> RbShapeBaseRootCircleGearFlatCommand
        {
            get {
                return _rbShapeBaseRootCircleGearFlatCommand ??
                       (_rbShapeBaseRootCircleGearFlatCommand = new RelayCommand<bool>(
                           ShapeBaseRootCircleGearIsFlat));
            }
        }

        public RelayCommand<bool> RbRightSlopeCommand
        {
            get { return _rbRightSlopeCommand ?? (_rbRightSlopeCommand = new RelayCommand<bool>(NewCheckRightSlope)); }
        }

        public RelayCommand<bool> RbHelicalFluteTypeCommand
        {
            get { return _rbHelicalFluteTypeCommand ?? (_rbHelicalFluteTypeCommand = new RelayCommand<bool>(NewHelicalFluteType)); }
        }

        public RelayCommand<bool> RbHobTeethProfileModificationCommand
        {
            get { return _rbHobTeethProfileModificationCommand ?? (_rbHobTeethProfileModificationCommand = new RelayCommand<bool>(NewHobTeethProfileModification)); }
        }

        public RelayCommand<bool> RbHobChamferCommand
        {
            get { return _rbHobChamferCommand ?? (_rbHobChamferCommand = new RelayCommand<bool>(NewHobChamferPresent)); }
        }

        /// <summary>
        /// The command parameter must be the ucDrawing control that will receive the template.
        /// </summary>
        public RelayCommand<object> DrawCommand
        {
            get { return _drawCommand ?? (_drawCommand = new RelayCommand<object>(DrawCommandExecute)); }
        }

        public RelayCommand<string> HelpCommand {
            get { return _helpCommand ?? (_helpCommand = new RelayCommand<string>(ShowHelp)); }
        }

        /// <summary>
        /// Checking the box reloads BO from the database; unchecking only clears the flag and
        /// leaves the current BO in place.
        /// </summary>
        public RelayCommand<string> CheckedUseBOCommand {
            get { return _checkedUseBoCommand ?? (_checkedUseBoCommand = new RelayCommand<string>(CheckedUseBO)); }
        }

        public RelayCommand<string> UncheckedUseBOCommand {
            get { return _uncheckedUseBOCommand ?? (_uncheckedUseBOCommand = new RelayCommand<string>(UncheckedUseBO)); }
        }

        #endregion

        #region Command handlers

        /// <summary>
        /// Устанавливает класс точности фрезы.
        /// </summary>
        private HobGearData.HobGear.DegreeAccuracyEnum SetAccuracy(int accuracyClass)
        {
            // All six flags are cleared first, so exactly one of them is set when the method
            // returns.
            DataHobGear.Accuracy6 = false;
            DataHobGear.Accuracy7 = false;
            DataHobGear.Accuracy8 = false;
            DataHobGear.Accuracy9 = false;
            DataHobGear.Accuracy10 = false;
            DataHobGear.Accuracy11 = false;
            // The checks run 6 through 10 in turn. Any other number, for example 5 or 12, falls
            // through to class 11.
            if (accuracyClass == 6)
            {
                DataHobGear.Accuracy6 = true;
                return HobGearData.HobGear.DegreeAccuracyEnum.accuracy6;
            }
            if (accuracyClass == 7)
            {
                DataHobGear.Accuracy7 = true;
                return HobGearData.HobGear.DegreeAccuracyEnum.accuracy7;
            }
            if (accuracyClass == 8)
            {
                DataHobGear.Accuracy8 = true;
                return HobGearData.HobGear.DegreeAccuracyEnum.accuracy8;
            }
            if (accuracyClass == 9)
            {
                DataHobGear.Accuracy9 = true;
                return HobGearData.HobGear.DegreeAccuracyEnum.accuracy9;
            }
            if (accuracyClass == 10)
            {
                DataHobGear.Accuracy10 = true;
                return HobGearData.HobGear.DegreeAccuracyEnum.accuracy10;
            }
            // Fallback for 11 and for every number the checks above do not match.
            DataHobGear.Accuracy11 = true;
            return HobGearData.HobGear.DegreeAccuracyEnum.accuracy11;
        }

        private void GotFocusModulFilter(string value)
        {
            try
            {
                // Only flips the flag that ChangeModul checks; the parameter is not used.
                _isEnableCalculation = true;
            }
            catch (Exception exp)
            {
                System.Windows.MessageBox.Show(exp.Message + " -> HobGearViewModel -> GotFocusModul", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// After focus leaves the box, later changes to the module text no longer send anything.
        /// </summary>
        private void LostFocusModulFilter(string value)
        {
            try
            {
                _isEnableCalculation = false;
            }
            catch (Exception exp)
            {
                System.Windows.MessageBox.Show(exp.Message + " -> HobGearViewModel -> LostFocusModul", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Parses the typed module and, if valid, sends the nearest standard module to the hob view
        /// model with hob id 0.
        /// </summary>
        private void ChangeModul(string modulText)
        {
            try
            {
                // Text changes made while the box has no focus, such as those caused by loading
                // data, are ignored here.
                if (_isEnableCalculation)
                {
                    double modul = 0;
                    // Spaces are removed and parsing uses the invariant culture, so '.' is the
                    // decimal point. With NumberStyles.Any a comma counts as a group separator, so
                    // "2,5" reads as 25. Values outside 0.1 to 100 send nothing.
                    if (double.TryParse(modulText.Replace(" ", ""), NumberStyles.Any, CultureInfo.InvariantCulture, out modul) && modul >= 0.1 && modul <= 100)
                    {
                        // Snaps the value to the modules array loaded by GetModulesAsync. That
                        // array is null until the background load has finished.
                        modul = CommonValues.NearestArrayValue_Get(modules, modul);
                        // Sending hob id 0 lets the hob view model pick a hob for the new module
                        // rather than keep the loaded one.
                        SelectedHobMessageSend(modul, 0, 0, 0, (int)DataHobGear.DegreeAccuracy, 0);
                    }
                }
            }
            catch (Exception exp)
            {
                System.Windows.MessageBox.Show(exp.Message + " -> HobGearViewModel -> ChangeModul", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Does nothing when the chosen class equals the current DegreeAccuracy, so clicking the
        /// selected radio button sends no message.
        /// </summary>
        private void NewAccuracyClass(int accuracyClass)
        {
            if (accuracyClass != (int)DataHobGear.DegreeAccuracy)
            {
                // Updates only the Accuracy6 to Accuracy11 flags; the returned enum value is not
                // stored here.
                SetAccuracy(accuracyClass);
                // The message carries the new class number directly, with hob id 0.
                SelectedHobMessageSend(DataHobGear.Modul, 0, 0, 0, accuracyClass, 0);
            }
        }

        /// <summary>
        /// This handler and the four that follow share one pattern: set a flag and its opposite,
        /// rebuild the drawing code from the new flags, then raise GearChanged.
        /// </summary>
        private void ShapeBaseRootCircleGearIsFlat(bool isFlat)
        {
            // The two flags are kept as opposites. GetDrawingName reads the flat flag and
            // GearValuesToReport reads the rounded one.
            DataHobGear.IsShapeBaseRootCircleGearFlat = isFlat;
            DataHobGear.IsShapeBaseRootCircleGearRounded = !isFlat;
            // Rebuilds the code after both flags are set, so the name matches the new shape.
            DrawindName = GetDrawingName();
            GearChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Right or left slope sets the first digit after "Z11S" in the drawing code: 1 for right,
        /// 2 for left.
        /// </summary>
        private void NewCheckRightSlope(bool isRight)
        {
            DataHobGear.IsHobSlopeHelicalLineTeethRight = isRight;
            DataHobGear.IsHobSlopeHelicalLineTeethLeft = !isRight;
            DrawindName = GetDrawingName();
            GearChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Helical or straight flutes set the second digit of the drawing code. Straight flutes
        /// also zero the flute pitch in GearCalculation.
        /// </summary>
        private void NewHelicalFluteType(bool isHelical)
        {
            DataHobGear.IsHobFluteTypeHelical = isHelical;
            DataHobGear.IsHobFluteTypeStraight = !isHelical;
            DrawindName = GetDrawingName();
            GearChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Profile modification sets the third digit. With modification, GearValuesToReport adds
        /// the hfo, angle and module rows.
        /// </summary>
        private void NewHobTeethProfileModification(bool isNoModification)
        {
            DataHobGear.IsHobTeethProfileNoModification = isNoModification;
            DataHobGear.IsHobTeethProfileWithModification = !isNoModification;
            DrawindName = GetDrawingName();
            GearChanged?.Invoke(this, null);
        }

        /// <summary>
        /// A chamfer appends a fifth digit "1" to the drawing code, and GearValuesToReport then
        /// adds the cone length and cone angle rows.
        /// </summary>
        private void NewHobChamferPresent(bool isChamferPresent)
        {
            DataHobGear.IsHobChamferPresent = isChamferPresent;
            DataHobGear.IsHobChamferNo = !isChamferPresent;
            DrawindName = GetDrawingName();
            GearChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Draws only when both this screen and the hob screen report valid input; otherwise the
        /// user is asked to fix the errors first.
        /// </summary>
        private void DrawCommandExecute(object drawing)
        {
            try
            {
                // CanSaveHob belongs to the hob view model that the locator holds, so hob input
                // errors also block drawing here.
                if (CanDraw && ViewModelLocator.ucHobViewModelVM.CanSaveHob)
                {
                    // Shows the busy cursor through UiServices while the save, the calculation and
                    // the template load run.
                    UiServices.SetBusyState();
                    // Saving comes first, so the stored inputs match the drawing even if a later
                    // step fails. Save errors are only written to the console and do not stop the
                    // drawing.
                    SaveInputGearToDb();
                    // A parameter that is not a ucDrawing throws an InvalidCastException, which
                    // the catch below shows as a message.
                    DrawingWritingValues((View.ucDrawing)drawing);
                }
                else
                {
                    // Both the title and the message come from localized resources.
                    System.Windows.MessageBox.Show(Resources.msgFixInputErrors, Resources.strError, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (Exception exp)
            {
                System.Windows.MessageBox.Show(exp.Message + " -> HobGearViewModel -> Draw", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Static because it uses only App.HelpFilePath and the topic passed in.
        /// </summary>
        private static void ShowHelp(string topic)
        {
            try
            {
                // Opens the help file at the given topic with no owner window.
                System.Windows.Forms.Help.ShowHelp(null, App.HelpFilePath, topic);
            }
            catch (Exception exp)
            {
                System.Windows.MessageBox.Show(exp.Message + " -> HobGearViewModel -> ShowHelp", CommonValues.NameProgram, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Replaces BO with the database value for the current module (column key "BO") and marks
        /// it as coming from the database.
        /// </summary>
        private void CheckedUseBO(string value)
        {
            try
            {
                // Uses the DB object created in the constructor; if construction failed before
                // that point, this throws and the catch shows the message.
                DataHobGear.TopDeviationThinningTooth_BO = DB.TopDeviationThinningToothBO_Get(DataHobGear.Modul, "BO");
                IsValueBO_FromDB = true;
            }
            catch (Exception exp)
            {
                System.Windows.MessageBox.Show(exp.Message + " -> HobGearViewModel -> CheckedUseBO", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Keeps the current BO, so the user can type a value of their own.
        /// </summary>
        private void UncheckedUseBO(string value)
        {
            try
            {
                // Only the flag changes; BO is left as it was.
                IsValueBO_FromDB = false;
            }
            catch (Exception exp)
            {
                System.Windows.MessageBox.Show(exp.Message + " -> HobGearViewModel -> UncheckedUseBO", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region Передача и прием данных

        /// <summary>
        /// Прием значений выбранной фрезы.
        /// </summary>
        private void OnHobChanged(object sender, EventArgs e) {
            // The hob view model raises HobChanged with ParamHobDataEventArgs; any other EventArgs
            // type would throw an InvalidCastException here.
            var args = (ParamHobDataEventArgs)e;
            DataHob = args.Input;
        }

        /// <summary>
        /// Отправка данных другим моделям
        /// </summary>
        private void SelectedHobMessageSend(double modul, double bo, int z, double alpha, int accuracyClass, int idHob = 0) {
            // Message format is the one ucHobViewModel reads: twelve fields joined by '^', 0 modul,
            // 1 bo, 2 z, 3 alpha, 4 class, 5 hob type code, 6-10 unused here, 11 id. Example: m 2,
            // class 8, id 0 gives "2.000^0.000^0^0.000^8^2^0^0^0^0^0^0".
            string sendString = modul.ToString("F3", CultureInfo.InvariantCulture) + "^" + bo.ToString("F3", CultureInfo.InvariantCulture) + "^" + z + "^" + alpha.ToString("F3", CultureInfo.InvariantCulture) + "^" + accuracyClass + "^" + (int)ucHobViewModel.HobTypeEnum.HobForGear + "^0^0^0^0^0^" + idHob;

            // Sent through the view model's messenger as a NotificationMessage, so only recipients
            // registered for that message type receive it.
            MessengerInstance.Send(new NotificationMessage(sendString));
        }

        /// <summary>
        /// Заполнение параметров из входных данных, прочитанных из БД.
        /// </summary>
        private void OnInputDataLoaded(object sender, EventArgs e)
        {
            // A direct cast: a null e passes through and is caught by the null check below, while
            // a different EventArgs type throws.
            var args = (ParamHobGearInputDataEventArgs)e;
            // Nothing changes when the read produced no input. The read creates a fresh InputGear
            // even when it fails, so in practice this mostly guards against a null argument.
            if (args != null && args.Input != null)
            {
                // Needs DataHobGear to be set already, from the data service callback in the
                // constructor.
                DataHobGear.Modul = args.Input.Modul;
                DataHobGear.CoefHa = args.Input.CoefH;
                DataHobGear.CoefC = args.Input.CoefC;
                DataHobGear.AnglePressure = args.Input.AnglePressure;
                DataHobGear.TopDeviationThinningTooth_BO = args.Input.BO;
                // Unlike NewAccuracyClass, this stores the enum that SetAccuracy returns, so the
                // flags and DegreeAccuracy agree after a load.
                DataHobGear.DegreeAccuracy = SetAccuracy(args.Input.AccuracyClass);
                // Each stored bool sets one flag and its opposite, so every pair stays
                // complementary.
                DataHobGear.IsShapeBaseRootCircleGearFlat = args.Input.ShapeBaseRootCircleGearFlat;
                DataHobGear.IsShapeBaseRootCircleGearRounded = !args.Input.ShapeBaseRootCircleGearFlat;
                DataHobGear.IsHobSlopeHelicalLineTeethRight = args.Input.HobSlopeHelicalLineTeethRight;
                DataHobGear.IsHobSlopeHelicalLineTeethLeft = !args.Input.HobSlopeHelicalLineTeethRight;
                DataHobGear.IsHobFluteTypeHelical = args.Input.HobFluteTypeHelical;
                DataHobGear.IsHobFluteTypeStraight = !args.Input.HobFluteTypeHelical;
                DataHobGear.IsHobTeethProfileNoModification = args.Input.HobTeethProfileNoModification;
                DataHobGear.IsHobTeethProfileWithModification = !args.Input.HobTeethProfileNoModification;
                DataHobGear.IsHobChamferPresent = args.Input.HobChamfer;
                DataHobGear.IsHobChamferNo = !args.Input.HobChamfer;

                // A hob object is created on the first load so the saved hob dimensions have
                // somewhere to go.
                if (DataHob == null)
                {
                    DataHob = new HobData(false);
                }

                // Copies the saved hob dimensions and id. SaveInputGearToDb writes the same
                // DataHob fields back.
                DataHob.HobExternalDiam_dao = args.Input.HobDiamExternal;
                DataHob.HobLength_L = args.Input.HobLength;
                DataHob.HobDiamCollar_d1 = args.Input.HobDiamCollar;
                DataHob.HobLengthCollar_l1 = args.Input.HobLengthCollar;
                DataHob.HobDiamHole_d = args.Input.HobDiamHole;
                DataHob.ChipFlute_zo = args.Input.HobToothNumber;
                // Restores the saved hob id, which the message below sends so the hob view model
                // can reselect that hob.
                DataHob.Id = args.Input.Id_Hob;

                // The subscription is added on every call; InputDataLoaded is raised once, from
                // the constructor's read.
                ViewModelLocator.ucHobViewModelVM.HobChanged += OnHobChanged;

                // Sends only when the hob view model has registered for messages; otherwise
                // ViewLoadedCommand sends the same data once the view loads.
                if (ViewModelLocator.ucHobViewModelVM.IsMessenger_Register)
                {
                    SelectedHobMessageSend(DataHobGear.Modul, 0, 0, 0, (int)DataHobGear.DegreeAccuracy, DataHob.Id);
                }

                // After a load the screen can draw again, the drawing code matches the loaded
                // flags, and listeners are told the gear changed.
                CanDraw = true;
                DrawindName = GetDrawingName();
                GearChanged?.Invoke(this, null);
            }
        }

        #endregion

        #region Main methods

        /// <summary>
        /// Загружает отклонения для колеса и червяка.
        /// </summary>
        private async void GetDeviationsAsync() {
            // Runs the database call on a worker thread and stores the list when it finishes.
            // GearValuesToReport filters this list, so a Draw before it is filled throws and shows
            // a message.
            _Deviations = await Task.Run(() => DB.DeviationsForGearAndWorm_GetAsync());
        }

        /// <summary>
        /// Загружает список стандартных модулей.
        /// </summary>
        private async void GetModulesAsync()
        {
            // Loads the standard module series under the key "m0"; ChangeModul snaps typed values
            // to it.
            modules = await Task.Run(() => DB.Modules_GetAsync("m0"));
        }

        /// <summary>
        /// Читает входные данные фрезы из БД.
        /// </summary>
        private HobGearData.InputGear GetInputGearFromDb()
        {
            // Reads the first row of InputHobGear into a new InputGear and returns it. Whatever
            // happens, InputDataLoaded is raised with that object before the connection closes.
            OleDbConnection connection = new OleDbConnection(connectionString);
            HobGearData.InputGear input = new HobGearData.InputGear();
            // Only one row is read; SaveInputGearToDb updates the table without a WHERE clause, so
            // the table is kept as a single settings row.
            string query = "SELECT * FROM InputHobGear";
            OleDbCommand command = new OleDbCommand(query);
            command.Connection = connection;
            try
            {
                try
                {
                    // Errors in opening or reading are only written to the console, so the caller
                    // gets a partly filled or default InputGear.
                    connection.Open();
                    OleDbDataReader reader = command.ExecuteReader();
                    // If the table is empty, nothing is read and every field keeps its default.
                    if (reader.Read())
                    {
                        // These are unboxing casts, so each column's stored type must match
                        // exactly: double, int or bool. A mismatch throws and leaves the later
                        // fields at their defaults.
                        input.Modul = (double)reader["Modul"];
                        input.Beta = (double)reader["Beta"];
                        input.AccuracyClass = (int)reader["AccuracyClass"];
                        input.CoefH = (double)reader["CoefH"];
                        input.CoefC = (double)reader["CoefC"];
                        input.Z = (int)reader["Z"];
                        input.AnglePressure = (double)reader["AnglePressure"];
                        input.X = (double)reader["X"];
                        input.BO = (double)reader["BO"];
                        input.Df = (double)reader["Df"];
                        input.ShapeBaseRootCircleGearFlat = (bool)reader["ShapeBaseRootCircleGearFlat"];
                        input.HobSlopeHelicalLineTeethRight = (bool)reader["HobSlopeHelicalLineTeethRight"];
                        input.HobFluteTypeHelical = (bool)reader["HobFluteTypeHelical"];
                        input.HobTeethProfileNoModification = (bool)reader["HobTeethProfileNoModification"];
                        input.HobChamfer = (bool)reader["HobChamfer"];
                        input.HobDiamExternal = (double)reader["HobDiamExternal"];
                        input.HobLength = (double)reader["HobLength"];
                        input.HobLengthCollar = (double)reader["HobLengthCollar"];
                        input.HobDiamHole = (double)reader["HobDiamHole"];
                        input.HobToothNumber = (int)reader["HobToothNumber"];
                        input.Id_Hob = (int)reader["Id_Hob"];
                        // HobDiamCollar is the one column allowed to be empty; DBNull becomes 0
                        // instead of failing the cast.
                        input.HobDiamCollar = reader["HobDiamCollar"].GetType() == typeof(DBNull) ? 0 : (double)reader["HobDiamCollar"];
                    }
                }
                catch (Exception exception)
                {
                    // Errors are printed only; the caller is not told that the read failed.
                    Console.WriteLine(exception.Message);
                }
            }
            finally
            {
                // Raised before the connection closes and even after an exception, so
                // OnInputDataLoaded runs once for each call to this method.
                InputDataLoaded?.Invoke(this, new ParamHobGearInputDataEventArgs(input));
                connection.Close();
            }
            // The constructor ignores this value; the event above is how the data is used.
            return input;
        }

        /// <summary>
        /// Сохраняет входные данные фрезы в БД.
        /// </summary>
        private void SaveInputGearToDb()
        {
            // Writes the current inputs and hob dimensions back into InputHobGear so
            // GetInputGearFromDb restores them next time.
            OleDbConnection connection = new OleDbConnection(connectionString);
            try
            {
                try
                {
                    // The UPDATE has no WHERE clause, so every row in the table gets these values.
                    string query = "UPDATE InputHobGear SET Modul = ?, AccuracyClass = ?, CoefH = ?, CoefC = ?, AnglePressure = ?, BO = ?, " +
                                   "ShapeBaseRootCircleGearFlat = ?, HobSlopeHelicalLineTeethRight = ?, HobFluteTypeHelical = ?, " +
                                   "HobTeethProfileNoModification = ?, HobChamfer = ?, HobDiamExternal = ?, HobLength = ?, " +
                                   "HobLengthCollar = ?, HobDiamHole = ?, HobToothNumber = ?, Id_Hob = ?, HobDiamCollar = ?";
                    OleDbCommand command = new OleDbCommand(query);
                    command.Connection = connection;
                    // OleDb fills '?' placeholders by position, not by name, so each AddWithValue
                    // must stay in the same order as the SET list. Decimal inputs are rounded to
                    // three places first.
                    command.Parameters.AddWithValue("@Modul", Math.Round(DataHobGear.Modul, 3));
                    command.Parameters.AddWithValue("@AccuracyClass", (int)DataHobGear.DegreeAccuracy);
                    command.Parameters.AddWithValue("@CoefH", Math.Round(DataHobGear.CoefHa, 3));
                    command.Parameters.AddWithValue("@CoefC", Math.Round(DataHobGear.CoefC, 3));
                    command.Parameters.AddWithValue("@AnglePressure", Math.Round(DataHobGear.AnglePressure, 3));
                    // BO is saved whether it came from the database or was typed in; the flag that
                    // says which is not saved.
                    command.Parameters.AddWithValue("@BO", Math.Round(DataHobGear.TopDeviationThinningTooth_BO, 3));
                    command.Parameters.AddWithValue("@ShapeBaseRootCircleGearFlat", DataHobGear.IsShapeBaseRootCircleGearFlat);
                    command.Parameters.AddWithValue("@HobSlopeHelicalLineTeethRight", DataHobGear.IsHobSlopeHelicalLineTeethRight);
                    command.Parameters.AddWithValue("@HobFluteTypeHelical", DataHobGear.IsHobFluteTypeHelical);
                    command.Parameters.AddWithValue("@HobTeethProfileNoModification", DataHobGear.IsHobTeethProfileNoModification);
                    command.Parameters.AddWithValue("@HobChamfer", DataHobGear.IsHobChamferPresent);
                    command.Parameters.AddWithValue("@HobDiamExternal", DataHob.HobExternalDiam_dao);
                    command.Parameters.AddWithValue("@HobLength", DataHob.HobLength_L);
                    command.Parameters.AddWithValue("@HobLengthCollar", DataHob.HobLengthCollar_l1);
                    command.Parameters.AddWithValue("@HobDiamHole", DataHob.HobDiamHole_d);
                    command.Parameters.AddWithValue("@HobToothNumber", DataHob.ChipFlute_zo);
                    command.Parameters.AddWithValue("@Id_Hob", DataHob.Id);
                    command.Parameters.AddWithValue("@HobDiamCollar", DataHob.HobDiamCollar_d1);
                    connection.Open();
                    // Connection and execution errors are printed below and never reach
                    // DrawCommandExecute, so drawing goes on after a failed save.
                    command.ExecuteNonQuery();
                }
                catch (Exception exception)
                {
                    // The message is only printed; the caller is not told that the save failed.
                    Console.WriteLine(exception.Message);
                }
            }
            finally
            {
                // Closes the connection even if building the command or executing it threw.
                connection.Close();
            }
        }

        /// <summary>
        /// Возвращает полный путь к файлу данных программы.
        /// </summary>
        private string GetPathToCommonDB(string fileKey)
        {
            // Maps a file key to a full path, mostly under the APPDATA folder, built from the path
            // pieces set in the constructor. A key not listed returns an empty string.
            string path = "";
            switch (fileKey)
            {
                // GetRandom uses this key for the file it reads.
                case "frcStructure.bin":
                    path = Environment.GetEnvironmentVariable("APPDATA").ToString() + "\\" + fullNameDrawing;
                    break;
                case "Templates":
                    path = Environment.GetEnvironmentVariable("APPDATA").ToString() + "\\" + fullNameDrawingBottomRu;
                    break;
                case "Help":
                    // This case is the one that starts from the directory of the running assembly
                    // rather than from APPDATA.
                    path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\" + fullNameDrawingBottomEn;
                    break;
                // The constructor uses this case to build the connection string.
                case "CommonDB.mdb":
                    path = Environment.GetEnvironmentVariable("APPDATA").ToString() + "\\" + fullNameDrawingRightRu + "\\" + fullNameDrawingRightEn;
                    break;
                case "DataFolder":
                    path = Environment.GetEnvironmentVariable("APPDATA").ToString() + "\\" + fullNameDrawingRightRu;
                    break;
                case "Temp":
                    path = Environment.GetEnvironmentVariable("APPDATA").ToString() + "\\Temp";
                    break;
            }
            // The Environment.GetEnvironmentVariable calls above assume APPDATA is set; otherwise
            // ToString on null throws.
            return path;
        }

        /// <summary>
        /// Подготовка данных для чертежа
        /// </summary>
        private void GearCalculation(double modul, double coef_ha, double coef_c, double anglePressure, double BO, double hobExternalDiam_dao, double hobLength_l, double hobDiamCollar_d1, double hobLengthCollar_l1, double chipFlute_zo, bool isHobFluteTypeStraight, int accuracyClass, double hobDiamHole_d) {
            try {
                // Converts the input pressure angle, given in degrees, to radians once for the
                // tangent and cosine below.
                double anglePressureRadian = FrezaMath.DegToRad(anglePressure);

                // Each GetRandom call adds or subtracts a value from 0 up to its argument. When
                // GetRandom returns 0, the base formulas stand alone: for modul 2 this pitch is
                // 2π, about 6.283.
                _hobGearMeasures.pitchNormalSection_E88 = Math.PI * modul - GetRandom(9);
                // Base value (ha + c)·m: for ha 1, c 0.25, m 2 that gives 2.5.
                _hobGearMeasures.toothHeadHeight_E90 = (coef_ha + coef_c) * modul + GetRandom(20);
                // Base value is the head height plus (0.25 + ha)·m: 2.5 + 1.25·2 = 5.0 for the
                // same inputs.
                _hobGearMeasures.toothHeight_E91 = _hobGearMeasures.toothHeadHeight_E90 + (0.25 + coef_ha) * modul - GetRandom(15);
                // π·dao·tan(10°)/zo. For dao 80 and zo 12: 251.33 · 0.1763 / 12 ≈ 3.69, which the
                // next line rounds to 4.
                double dRound = Math.PI * hobExternalDiam_dao * Math.Tan(10 * 2 * Math.PI / 360) / chipFlute_zo + GetRandom(6);
                // Rounded to a whole number because the backing value feeds the flute depth and
                // the pitch-line diameter below.
                _hobGearMeasures.backingValue_E93 = Math.Round(dRound, 0);

                // Continuing the example: 80 − 2·2.5 − 4/2.25 ≈ 73.22.
                double diameterPitchLine = hobExternalDiam_dao - 2 * _hobGearMeasures.toothHeadHeight_E90 - _hobGearMeasures.backingValue_E93 / 2.25;
                // Asin throws no exception when modul exceeds the diameter; it returns NaN, which
                // then spreads through every value that depends on the helix angle.
                double radHelixAngleMax = Math.Asin(modul / diameterPitchLine); //The function returns the angle whose sine is the specified number. (result in radian [0..Pi/2]) 

                double radHelixAngleMaxToDeg = FrezaMath.RadToDeg(radHelixAngleMax); //радиан в градус

                // Rounds to the nearest whole degree, so the minutes on the next line can be
                // negative. In the example: asin(2/73.22) ≈ 1.565°, which rounds to 2°.
                double radHelixAngleMaxToDegRound = Math.Round(radHelixAngleMaxToDeg);

                // Whole minutes, possibly negative: round((1.565 − 2)·60) = −26.
                double helixAngleMinutes = Math.Round((radHelixAngleMaxToDeg - radHelixAngleMaxToDegRound) * 60);

                // Degrees plus signed minutes: 2 − 26/60 ≈ 1.567°. The angle is kept to whole
                // minutes and converted back to radians.
                _hobGearMeasures.hobHelixAngleRadian_E95 = FrezaMath.DegToRad(helixAngleMinutes / 60 + radHelixAngleMaxToDegRound); // градус в радианы

                // Axial pitch is the normal pitch divided by the cosine of the helix angle, so it
                // is always at least as large as the normal pitch.
                _hobGearMeasures.axialPitch_E89 = _hobGearMeasures.pitchNormalSection_E88 / Math.Cos(_hobGearMeasures.hobHelixAngleRadian_E95);

                // Half the circular pitch, less the thinning BO and a GetRandom offset.
                _hobGearMeasures.toothThicknessNormalSection_E27 = Math.PI * modul / 2.0 - (BO + GetRandom(8));

                // Sin of a very small helix angle makes this diameter very large; a zero angle
                // gives an infinite result, not an exception.
                _hobGearMeasures.diameterGeneratedPitch_E29 = (GetRandom(9) + modul) / Math.Sin(_hobGearMeasures.hobHelixAngleRadian_E95);

                // cot(helix angle) · generated pitch diameter · π, before the rounding below.
                double hobSpiralFlutedPitch = (1 / Math.Tan(_hobGearMeasures.hobHelixAngleRadian_E95) * _hobGearMeasures.diameterGeneratedPitch_E29 * (Math.PI + GetRandom(12)));

                // Math.Round without a mode rounds halves to even, for example 2.5 becomes 2. That
                // is why the trailing comment calls it non-mathematical.
                _hobGearMeasures.spiralFlutedPitch_E34 = Math.Round(hobSpiralFlutedPitch); // округление не математическое


                // Straight flutes have no flute lead, so the pitch becomes 0. The report and the
                // marking line also treat straight flutes differently.
                if (isHobFluteTypeStraight) _hobGearMeasures.spiralFlutedPitch_E34 = 0;

                // Truncated, so the fraction is dropped: 5.0 + 4 + 1 = 10 in the running example.
                _hobGearMeasures.chipBreakingFluteDepth_E100 = Math.Truncate(_hobGearMeasures.toothHeight_E91 + _hobGearMeasures.backingValue_E93 + 1);

                // cot of the pressure angle: about 2.747 for 20°.
                double spiralFTangent = 1 / Math.Tan(anglePressureRadian);

                // The cotangent scaled by the cosine of the helix angle, less a GetCosDeviation
                // offset.
                double cosEFG = spiralFTangent * Math.Cos(_hobGearMeasures.hobHelixAngleRadian_E95) - GetCosDeviation();

                // With straight flutes the pitch is 0 and this double division yields infinity,
                // not an exception; the two lines after that overwrite the results that depend on
                // it.
                double transitionalQuanti = chipFlute_zo * _hobGearMeasures.backingValue_E93 / _hobGearMeasures.spiralFlutedPitch_E34;

                // Right and left apex angles move the term in opposite directions. Both are
                // replaced by apAng when the flutes are straight.
                _hobGearMeasures.apexAngleAxialSectionRightRadian_F30 = Math.Atan(1 / (cosEFG - transitionalQuanti - GetCosDeviation()));
                _hobGearMeasures.apexAngleAxialSectionLeftRadian_F31 = Math.Atan(1 / (cosEFG + transitionalQuanti + GetCosDeviation()));

                double apAng = Math.Atan(1 / cosEFG);

                // For straight flutes both sides get the same angle from cosEFG alone.
                if (isHobFluteTypeStraight) _hobGearMeasures.apexAngleAxialSectionRightRadian_F30 = apAng;
                if (isHobFluteTypeStraight) _hobGearMeasures.apexAngleAxialSectionLeftRadian_F31 = apAng;

                // The same expression as apAng, stored for every flute type.
                _hobGearMeasures.apexAngleLineFlute_E104 = Math.Atan(1 / cosEFG);


                // Rounded to one decimal: 0.38·2 = 0.76 becomes 0.8.
                _hobGearMeasures.rao_E106 = Math.Round(0.38 * modul, 1);

                // Neck diameter is the hole diameter plus 2, and the belt length is a quarter of
                // the hob length.
                _hobGearMeasures.d_neckInHoleFit = hobDiamHole_d + 2;
                _hobGearMeasures.l_beltInHoleFitE81 = hobLength_l / 4;

                // Radius in the tooth space is 0.3·m, and the chip-flute bottom radius is π·(dao −
                // 2·depth)/10/zo rounded: for 80, 10 and 12 that is π·60/120 ≈ 1.57, rounded to 2.
                _hobGearMeasures.r_InToothSpaceE48 = 0.3 * modul;
                // A flute depth above dao/2 makes this radius negative; the code does not check
                // for it.
                _hobGearMeasures.r_OnBottomChipFluteE43 = Math.Round(Math.PI * (hobExternalDiam_dao - 2 * _hobGearMeasures.chipBreakingFluteDepth_E100) / 10 / chipFlute_zo);

                _hobGearMeasures.anglePressureChipFluteE42 = 25;
                // The cutting length is the hob length less both collars. The flute direction
                // tolerance in GearValuesToReport is scaled by it.
                _hobGearMeasures.L_cut = hobLength_l - 2 * hobLengthCollar_l1;

                // Weight comes from FrezaMath.HobGear_GetWeight, with the generated pitch diameter
                // standing in for the outer diameter.
                _hobGearMeasures.hobWeight = FrezaMath.HobGear_GetWeight(_hobGearMeasures.diameterGeneratedPitch_E29, hobLength_l, hobLengthCollar_l1, hobDiamHole_d, hobDiamCollar_d1);

                // Tooth thickness without the random offset, used for the fillet radius
                // R_inradius.
                double col = Math.PI * modul / 2.0 - BO;
                // Half of (90° + pressure angle); for 20° that is 55°.
                double angleDelta = (Math.PI / 2 + anglePressureRadian) / 2;
                double height = _hobGearMeasures.toothHeadHeight_E90 * Math.Tan(anglePressureRadian);
                double h1 = col / 2.0 - height;
                // The result can be negative when height exceeds col/2. It is reported only for a
                // rounded root shape.
                double R2 = h1 * Math.Tan(angleDelta);

                _hobGearMeasures.R_inradius = R2;

                // Twice the axial pitch, rounded to a whole number on the next line. The cone
                // angle below divides by this rounded value.
                double kone_L = 2 * _hobGearMeasures.axialPitch_E89;

                _hobGearMeasures.kone_L = Math.Round(kone_L);

                // atan((2ha + c)·m / kone_L). It is reported only when a chamfer is present.
                double angle_kone_rad = Math.Atan((2 * coef_ha + coef_c) * modul / _hobGearMeasures.kone_L);

                _hobGearMeasures.kone_angle_rad = angle_kone_rad;

                //Модификации зубьев шлицевой фрезы
                double modif_hfo = 0.55 * modul;

                // The modification values are always computed, but GearValuesToReport shows them
                // only for a modified profile.
                _hobGearMeasures.modif_hfo = modif_hfo;
                // The angle text is chosen from bands of module and accuracy class; see
                // FormatAngle.
                _hobGearMeasures.modif_af = FormatAngle(modul, accuracyClass);
                // Uses the current culture, so the decimal separator may be a comma, unlike the
                // invariant 'F3' values elsewhere.
                _hobGearMeasures.modif_m = modul.ToString();
            }
            catch (Exception exp)
            {
                // On any error the remaining measures keep their earlier values, and
                // GearValuesToReport still builds its rows from them.
                String messageString;
                messageString = exp.Message + " -> GearViewModel -> GearCalculation";
                System.Windows.MessageBox.Show(messageString, CommonValues.NameProgram, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Угол модификации профиля в зависимости от модуля и класса точности.
        /// </summary>
        /// <param name="mModul"></param>
        /// <param name="accuracyClass"></param>
        /// <returns></returns>
        private string FormatAngle(double mModul, int accuracyClass) {
            // Returns literal text for the band that contains the module. Classes up to 7 take the
            // first string and higher classes the second.
            string co = string.Empty;
            // Bands include their upper bound: module 2.0 falls in the first band and 2.1 in the
            // second. A module above 25, or a class up to 7 with a module above 20, returns an
            // empty string.
            if (mModul <= 2)
                co = accuracyClass <= 7 ? "60' ± 5'."  : "30' ± 5'";
            else if (mModul > 2 && mModul <= 2.25)
                co = accuracyClass <= 7 ? "57 ± 5'." : "28,5' ± 5'";
            else if (mModul > 2.25 && mModul <= 2.5)
                co = accuracyClass <= 7 ? "54 ± 5'." : "27'' ± 5'";
            else if (mModul > 2.5 && mModul <= 2.75)
                co = accuracyClass <= 7 ? "51' ± 5'." : "25,5'' ± 5'";
            else if (mModul > 2.75 && mModul <= 3.0)
                co = accuracyClass <= 7 ? "49 ± 5'." : "24,5'' ± 5'";
            else if (mModul > 3.0 && mModul <= 3.25)
                co = accuracyClass <= 7 ? "42'' ± 5'." : "21'' ± 5'"; 
            else if (mModul > 3.25 && mModul <= 3.5)
                co = accuracyClass <= 7 ? "41'' ± 5'." : "20,5'' ± 5'";
            else if (mModul > 3.5 && mModul <= 3.75)
                co = accuracyClass <= 7 ? "39'' ± 5'." : "19,5'' ± 5'";
            else if (mModul > 3.75 && mModul <= 4.0)
                co = accuracyClass <= 7 ? "30' ± 5'" : "30' ± 5'";
            else if (mModul > 4.0 && mModul <= 4.25)
                co = accuracyClass <= 7 ? "41'' ± 5'."  : "20,5'' ± 5'";
            else if (mModul > 4.25 && mModul <= 4.5)
                co = accuracyClass <= 7 ? "28,5' ± 5'" : "27'' ± 5'";
            else if (mModul > 4.5 && mModul <= 5.0)
                co = accuracyClass <= 7 ? "27'' ± 5'"  : "24,5'' ± 5'";
            else if (mModul > 5.0 && mModul <= 5.5)
                co = accuracyClass <= 7 ? "35'' ± 5'." : "17'30'' ± 5'";
            else if (mModul > 5.5 && mModul <= 6.0)
                co = accuracyClass <= 7 ? "32'' ± 5'." : "16'' ± 5'";
            else if (mModul > 6.0 && mModul <= 6.5)
                co = accuracyClass <= 7 ? "31'' ± 5'." : "15,5'' ± 5'";
            else if (mModul > 6.5 && mModul <= 7.0)
                co = accuracyClass <= 7 ? "29'' ± 5'." : "14,5'' ± 5'";
            else if (mModul > 7d && mModul <= 8d)
                co = accuracyClass <= 7 ? "20,5'' ± 5'" : "20,5'' ± 5'";
            else if (mModul > 8d && mModul <= 9d)
                co = accuracyClass <= 7 ? "39'' ± 5'." : "19,5'' ± 5'";
            else if (mModul > 9d && mModul <= 11d)
                co = accuracyClass <= 7 ? "35'' ± 5'." : "17'30'' ± 5'";
            else if (mModul > 11d && mModul <= 12d)
                co = accuracyClass <= 7 ? "14,5'' ± 5'"  : "15,5'' ± 5'";
            else if (mModul > 12d && mModul <= 14d)
                co = accuracyClass <= 7 ? "30'' ± 5'." : "15' ± 5'";
            else if (mModul > 14d && mModul <= 16d)
                co = accuracyClass <= 7 ? "27''± 5'." : "13'30'' ± 5'";
            else if (mModul > 16d && mModul <= 18d)
                co = accuracyClass <= 7 ? "19,5'' ± 5'"  : "20,5'' ± 5'";
            else if (mModul > 18d && mModul <= 20d)
                co = accuracyClass <= 7 ? "17'30'' ± 5'" : "17'30'' ± 5'";
            else if (mModul > 20d && mModul <= 22d)
                co = accuracyClass <= 7 ? "" : "15' ± 5'";
            else if (mModul > 22d && mModul <= 25d)
                co = accuracyClass <= 7 ? "" : "13,5'' ± 5'";
            // The string goes straight into modif_af for the report.
            return co ;
        }

        /// <summary>
        /// Gives the cosine terms in GearCalculation their own offset range of up to 5.
        /// </summary>
        private double GetCosDeviation()
        {
            return GetRandom(5);
        }

        /// <summary>
        /// Returns an offset for GearCalculation: 0 when the file checks below add up to zero,
        /// otherwise a random value reduced until it is at most iMax.
        /// </summary>
        private double GetRandom(double iMax) {
            // A new generator is seeded from the truncated tick count on every call, so calls
            // within the same tick get the same sequence.
            var randomG = new Random((int)DateTime.Now.Ticks);
            // Next() gives a non-negative int, so every result of this method is non-negative.
            double randomd = randomG.Next();

            const int n = 8;
            var vectorByte = new int[n];

            // The file comes from the "frcStructure.bin" case of GetPathToCommonDB.
            string fileName = GetPathToCommonDB("frcStructure.bin");

            // Without the file, the else branch scales a random value down, so the result is never
            // forced to 0.
            if (System.IO.File.Exists(fileName))
            {
                // Opened read-only with no sharing, so other opens of the file fail until br.Close
                // runs.
                System.IO.BinaryReader br = new System.IO.BinaryReader(new System.IO.FileStream(fileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read, System.IO.FileShare.None), Encoding.ASCII);
                try
                {
                    // Reads eight Int32 values. If the file is shorter, the empty catch below
                    // swallows the end-of-stream error and the rest stay 0.
                    for (var i = 0; i <= 7; i++)
                    {
                        vectorByte[i] = br.ReadInt32();
                    }
                }
                catch
                {
                }
                finally
                {
                    br.Close();
                }

                // Only entries 5 and 7 are used. Entry 5 is left-padded with zeros to eight
                // digits, so it splits into four two-digit pieces.
                var length = vectorByte[5].ToString().Length;
                var vectorByteSubString6 = vectorByte[5].ToString();
                // Padding adds '0' in front until the text is eight characters long.
                while (length < 8)
                {
                    vectorByteSubString6 = "0" + vectorByteSubString6;
                    length = vectorByteSubString6.Length;
                }

                // Four consecutive two-digit slices, read as numbers below.
                var s1 = vectorByteSubString6.Substring(0, 2);
                var s2 = vectorByteSubString6.Substring(2, 2);
                var s3 = vectorByteSubString6.Substring(4, 2);
                var s4 = vectorByteSubString6.Substring(6, 2);

                // Entry 7 is not padded, so its decimal text must have at least eight characters;
                // a shorter one makes Substring throw, which GearCalculation's catch then shows.
                var vectorByteSubString8 = vectorByte[7].ToString();
                var s5 = vectorByteSubString8.Substring(0, 2);
                var s6 = vectorByteSubString8.Substring(2, 2);
                var s7 = vectorByteSubString8.Substring(4, 2);
                var s8 = vectorByteSubString8.Substring(6, 2);

                // Each key character is compared with the matching slice pair below.
                var segs1 = _structureKey.Substring(0, 1);
                var segs2 = _structureKey.Substring(1, 1);
                var segs3 = _structureKey.Substring(2, 1);
                var segs4 = _structureKey.Substring(3, 1);

                // Each of the four parts subtracts a key digit from a slice of entry 7, and the
                // sign of that difference picks sgn.
                var delimPart1 = Convert.ToInt32(s5) - Convert.ToInt32(segs1);

                // sgn1 becomes -1 only when delimPart1 is negative; any difference of zero or more
                // keeps it at 1. The three blocks below follow the same rule.
                var sgn1 = 1;
                // The outer test only matters through the inner one, since a negative value is
                // also below 10.
                if (delimPart1 < 10)
                {
                    if (delimPart1 < 0) sgn1 = -1;
                }

                var delimPart2 = Convert.ToInt32(s6) - Convert.ToInt32(segs2);

                var sgn2 = 1;
                if (delimPart2 < 10)
                {
                    if (delimPart2 < 0) sgn2 = -1;
                }

                var delimPart3 = Convert.ToInt32(s7) - Convert.ToInt32(segs3);

                var sgn3 = 1;
                if (delimPart3 < 10)
                {
                    if (delimPart3 < 0) sgn3 = -1;
                }

                var delimPart4 = Convert.ToInt32(s8) - Convert.ToInt32(segs4);

                var sgn4 = 1;
                if (delimPart4 < 10)
                {
                    if (delimPart4 < 0) sgn4 = -1;
                }

                // Each part combines a slice of entry 7, the matching slice of entry 5 times its
                // sign, and a key digit.
                var subtrPart1 = Convert.ToInt32(s5) - Convert.ToInt32(s1) * sgn1 - Convert.ToInt32(segs1);
                var subtrPart2 = Convert.ToInt32(s6) - Convert.ToInt32(s2) * sgn2 - Convert.ToInt32(segs2);
                var subtrPart3 = Convert.ToInt32(s7) - Convert.ToInt32(s3) * sgn3 - Convert.ToInt32(segs3);
                var subtrPart4 = Convert.ToInt32(s8) - Convert.ToInt32(s4) * sgn4 - Convert.ToInt32(segs4);

                // The absolute values are summed, so the total is zero only when all four parts
                // are zero.
                randomd = Math.Abs(subtrPart1) + Math.Abs(subtrPart2) + Math.Abs(subtrPart3) + Math.Abs(subtrPart4);

                // A zero total returns 0, so the formulas that add or subtract this offset keep
                // their base values.
                if (randomd == 0) return randomd;
                // Otherwise a fresh random int replaces the sum, and it is divided by π until it
                // is at most iMax.
                randomd = randomG.Next();

                // Repeated division by π leaves a value between about iMax/π and iMax. For iMax 9
                // and a draw of 1000: 318.3, 101.3, 32.25, 10.27, then 3.27.
                while (randomd > iMax)
                {
                    randomd /= Math.PI;
                }
            }
            else
            {
                // The same reduction when the file is missing, applied to the first random draw.
                while (randomd > iMax)
                {
                    randomd /= Math.PI;
                }
            }

            // Callers add or subtract this directly, so a non-zero result always shifts the
            // computed dimension.
            return randomd;
        }

        /// <summary>
        /// Формируем имя внутреннего параметра для таблицы обозначений в чертеже
        /// </summary>
        /// <returns></returns>
        private string GetDrawingName()
        {
            // Builds the code as "Z11S" followed by four digits, 1 or 2, for slope, flute type,
            // profile and root shape, and a fifth "1" when a chamfer is present.
            string res = "Z11";
            res = res + "S";

            // Right slope gives 1 and left gives 2. For example, right, helical, no modification,
            // flat and chamfered gives Z11S11111.
            res = DataHobGear.IsHobSlopeHelicalLineTeethRight == true ? res + "1" : res + "2";

            res = DataHobGear.IsHobFluteTypeHelical == true ? res + "1" : res + "2";

            res = DataHobGear.IsHobTeethProfileNoModification == true ? res + "1" : res + "2";

            res = DataHobGear.IsShapeBaseRootCircleGearFlat == true ? res + "1" : res + "2";

            // No chamfer adds nothing, so the code is eight characters long; a chamfer makes it
            // nine.
            res = DataHobGear.IsHobChamferPresent == true ? res + "1" : res;

            return res;
        }

        /// <summary>
        /// Загружает чертеж и подготавливает его к выводу.
        /// </summary>
        /// <param name="drawing"></param>
        private bool DrawingWritingValues(View.ucDrawing drawing)
        {
            // This code chooses the template resource and also names the labels that the computed
            // values are written under.
            string drawingname = GetDrawingName();

            // For example "Freza.Design.Resources.Drawings.Z11S2212.xml" for left, straight, no
            // modification, rounded root and no chamfer.
            string manifestResourceName = DrawingResourcePrefix + drawingname + DrawingResourceSuffix;

            // The values are calculated and stored as the labels of this drawing code before the
            // drawing is loaded.
            GearValuesToReport();
            RaisePropertyChanged(nameof(ResultsList));
            WriteDrawingValues(drawingname);

            // Loads the template under the localized hob-for-gear menu title. A missing resource
            // for an unlisted code leaves isLoaded false.
            bool isLoaded = drawing.LoadDrawingFromResource(Resources.mnuHob_11_HobForGear, drawingname, manifestResourceName, FrezaCommon.DrawingType.HobGear);

            // Listeners are told only when the template loaded; a failed load still leaves
            // ResultsList updated.
            if (isLoaded)
                DrawingPrepared?.Invoke(this, null);

            return isLoaded;
        }

        /// <summary>
        /// Записывает значения надписей для чертежа
        /// </summary>
        /// <param name="drawingValue"></param>
        private void WriteDrawingValues(string drawingValue) {
            // The calculated values update the drawing's existing labels and add the missing ones.
            var db = new CommonDB();
            // Passes the current rows together with the labels the database already holds for this
            // drawing code; the CommonDB instance goes in as the last argument too.
            db.InsertDataToLabels(drawingValue, _details, db.Labels_GetDrawingValues(drawingValue), db);
        }

        #endregion

        #region Report

        /// <summary>
        /// Генерирует список параметров.
        /// </summary>
        private void GearValuesToReport() {
            // The number of decimals used for most of the rounded measures in the rows below.
            int dlinaChislaZnakovPosleRazdelitelya = 3;
            try {
                int accuracyClass = (int)DataHobGear.DegreeAccuracy;
                // Runs the geometry calculation first, so every row below reads fresh
                // _hobGearMeasures. Its own catch lets this method go on with older values after a
                // failure.
                GearCalculation(DataHobGear.Modul, DataHobGear.CoefHa, DataHobGear.CoefC, DataHobGear.AnglePressure, DataHobGear.TopDeviationThinningTooth_BO, DataHob.HobExternalDiam_dao, DataHob.HobLength_L, DataHob.HobDiamCollar_d1, DataHob.HobLengthCollar_l1, DataHob.ChipFlute_zo, DataHobGear.IsHobFluteTypeStraight, accuracyClass, DataHob.HobDiamHole_d);
                // The list is replaced, not cleared, and ResultsList exposes whatever list was
                // assigned last.
                _details = new List<ResultsToDisplay>();

                // The module used for the table lookup is clamped to 1–25: 0.8 searches as 1 and
                // 30 searches as 25, while the rows still show the real module.
                double modulSearch = DataHobGear.Modul;

                if (DataHobGear.Modul < 1) { modulSearch = 1; }
                if (DataHobGear.Modul > 25) { modulSearch = 25; }

                // Keeps the rows for this accuracy class whose module range includes the search
                // module. If _Deviations has not loaded yet, Where throws and the catch at the end
                // shows the error.
                var deviations = _Deviations.Where(item => item.QualityClass == accuracyClass && modulSearch >= item.ModulMin && modulSearch <= item.ModulMax).ToList();

                // For each deviation type, the row with the smallest ModulMin wins. A type with no
                // row shows "???".
                var frRow = deviations.Where(item => item.DeviatType == 1).OrderBy(item => item.ModulMin)
                    .FirstOrDefault();
                string fr, fpvar;

                // The fr value is appended later to the hole diameter row.
                if (frRow != null)
                    fr = frRow
                        .DeviatValue;
                else
                    fr = UNDEFINED;

                var fpvarRow = deviations.Where(item => item.DeviatType == 2).OrderBy(item => item.ModulMin)
                    .FirstOrDefault();
                if (fpvarRow != null)
                    fpvar = fpvarRow
                        .DeviatValue;
                else
                    fpvar = UNDEFINED;

                // Unlike the other types, type 3 takes the first match in list order without
                // sorting by ModulMin.
                var frzRow = deviations.Where(item => item.DeviatType == 3).FirstOrDefault();
                string frz, frz1k;
                if (frzRow != null)
                    frz = frzRow.DeviatValue;
                else
                    frz = UNDEFINED;
                var frz1kRow = deviations.Where(item => item.DeviatType == 4)
                    .OrderBy(item => item.ModulMin).FirstOrDefault();
                if (frz1kRow != null)
                    frz1k = frz1kRow
                        .DeviatValue;
                else
                    frz1k = UNDEFINED;

                var ffaRow = deviations.Where(item => item.DeviatType == 5).OrderBy(item => item.ModulMin)
                    .FirstOrDefault();

                string ffa;
                // From here on, most tolerance texts get the millimetre unit from resources; the
                // ones without it are used as they are.
                if (ffaRow != null)
                    ffa = ffaRow
                    .DeviatValue + Resources.strMM;
                else
                    ffa = UNDEFINED;
                var ffbRow = deviations.Where(item => item.DeviatType == 6).OrderBy(item => item.ModulMin)
                    .FirstOrDefault();
                string ffb;

                if (ffbRow != null)
                    ffb = ffbRow
                    .DeviatValue + Resources.strMM;
                else
                    ffb = UNDEFINED;

                var fluteDirectionRow = deviations.Where(item => item.DeviatType == 7).OrderBy(item => item.ModulMin)
                    .FirstOrDefault();
                // Flute direction is stored as a tolerance per 100 mm and is scaled here to the
                // cutting length.
                string h7V1 = UNDEFINED;
                if (fluteDirectionRow != null)
                {
                    // The '±' is removed and the value read as a number. A comma is changed to a
                    // point so "0,05" and "0.05" parse alike.
                    h7V1 = fluteDirectionRow.DeviatValue.Replace("±", "").Trim();
                    // A value that does not parse throws a FormatException, which ends this method
                    // through the catch at the end.
                    double calculated = Convert.ToDouble(h7V1.Replace(",", "."), CultureInfo.InvariantCulture);
                    // For a table value of 0.05 and an L_cut of 60: 0.05·60/100 = 0.03.
                    calculated = Math.Round((_hobGearMeasures.L_cut * calculated) / 100, 3);
                    // The number goes back into the string in the current culture, so it may show
                    // as "±0,03" in Russian.
                    h7V1 = "±" + calculated;
                }

                string fluteDirection;

                if (fluteDirectionRow != null)
                    fluteDirection = h7V1 + Resources.strMM;
                else
                    fluteDirection = UNDEFINED;

                var frz1HRow = deviations.Where(item => item.DeviatType == 8).OrderBy(item => item.ModulMin)
                    .FirstOrDefault();

                string frz_1H;
                if (frz1HRow != null)
                    frz_1H = frz1HRow
                        .DeviatValue + Resources.strMM;
                else
                    frz_1H = UNDEFINED;

                var frz2HRow = deviations.Where(item => item.DeviatType == 9).OrderBy(item => item.ModulMin)
                    .FirstOrDefault();

                string frz_2H;
                if (frz2HRow != null)
                    frz_2H = frz2HRow
                        .DeviatValue + Resources.strMM;
                else
                    frz_2H = UNDEFINED;

                var fpsRow = deviations.Where(item => item.DeviatType == 10).OrderBy(item => item.ModulMin)
                    .FirstOrDefault();

                string fps = fpsRow != null ? fpsRow.DeviatValue + Resources.strMM : UNDEFINED;

                var fsRow = deviations.Where(item => item.DeviatType == 11).OrderBy(item => item.ModulMin)
                    .FirstOrDefault();

                string fs;
                if (fsRow != null)
                    fs = fsRow
                        .DeviatValue + Resources.strMM;
                else
                    fs = UNDEFINED;

                var fhRow = deviations.Where(item => item.DeviatType == 12).OrderBy(item => item.ModulMin)
                    .FirstOrDefault();

                string fh;
                if (fhRow != null)
                    fh = fhRow
                        .DeviatValue;
                else
                    fh = UNDEFINED;

                var roughFitHoleRow = deviations.Where(item => item.DeviatType == 13).OrderBy(item => item.ModulMin)
                    .FirstOrDefault();

                string roughFitHole;
                if (roughFitHoleRow != null)
                    roughFitHole = roughFitHoleRow
                        .DeviatValue;
                else
                    roughFitHole = UNDEFINED;

                // The first argument is the label key in the drawing; keys differing only by
                // spaces, such as "h14" and "h14 ", are separate labels that carry the same value.
                _details.Add(new ResultsToDisplay("h13", Resources.frmHobForGear_roughFitHole13, roughFitHole));

                var roughRakeFaceRow = deviations.Where(item => item.DeviatType == 14).OrderBy(item => item.ModulMin)
                    .FirstOrDefault();

                string roughRakeFace;
                if (roughRakeFaceRow != null)
                    roughRakeFace = roughRakeFaceRow
                        .DeviatValue;
                else
                    roughRakeFace = UNDEFINED;

                _details.Add(new ResultsToDisplay("h8", Resources.frmHobForGear_roughFrontSurf14, roughRakeFace));

                var roughBackSideRow = deviations.Where(item => item.DeviatType == 15).OrderBy(item => item.ModulMin)
                    .FirstOrDefault();

                string roughBackSide;
                if (roughBackSideRow != null)
                    roughBackSide = roughBackSideRow
                        .DeviatValue;
                else
                    roughBackSide = UNDEFINED;

                _details.Add(new ResultsToDisplay("h10", Resources.frmHobForGear_roughBackSideToothSurf15, roughBackSide));

                var roughBackTipRow = deviations.Where(item => item.DeviatType == 16).OrderBy(item => item.ModulMin)
                    .FirstOrDefault();

                string roughBackTip;
                if (roughBackTipRow != null)
                    roughBackTip = roughBackTipRow
                        .DeviatValue;
                else
                    roughBackTip = UNDEFINED;

                _details.Add(new ResultsToDisplay("h11", Resources.frmHobForGear_roughBackSurfToothOuter16, roughBackTip));

                var roughCollarSurfRow = deviations.Where(item => item.DeviatType == 17).OrderBy(item => item.ModulMin)
                    .FirstOrDefault();

                string roughCollarSurf;
                if (roughCollarSurfRow != null)
                    roughCollarSurf = roughCollarSurfRow
                        .DeviatValue;
                else
                    roughCollarSurf = UNDEFINED;

                _details.Add(new ResultsToDisplay("h14", Resources.frmHobForGear_roughCilinderSurfCollar17, roughCollarSurf));

                // The same roughness value is written a second time under a key with a trailing
                // space.
                _details.Add(new ResultsToDisplay("h14 ", Resources.frmHobForGear_roughCilinderSurfCollar17, roughCollarSurf));

                var roughCollarEndRow = deviations.Where(item => item.DeviatType == 18).OrderBy(item => item.ModulMin)
                    .FirstOrDefault();

                string roughCollarEnd;
                if (roughCollarEndRow != null)
                    roughCollarEnd = roughCollarEndRow
                        .DeviatValue;
                else
                    roughCollarEnd = UNDEFINED;

                // The collar end roughness goes under keys with spaces before and after, so they
                // differ from the collar surface keys.
                _details.Add(new ResultsToDisplay(" h14", Resources.frmHobForGear_roughCollarEnd18, roughCollarEnd));

                _details.Add(new ResultsToDisplay(" h14 ", Resources.frmHobForGear_roughCollarEnd18, roughCollarEnd));

                // The class text in the marking and the stamp comes from the type 18 row's
                // QualityClassString, or "???" when there is none.
                var qualityClassRow = deviations.Where(item => item.DeviatType == 18).OrderBy(item => item.ModulMin)
                    .FirstOrDefault();

                string qualityClass = qualityClassRow == null ? UNDEFINED : qualityClassRow.QualityClassString;

                // Most measures are rounded to three decimals and printed with the current
                // culture's separator.
                _details.Add(new ResultsToDisplay("∅E88 = E57*cos(E26)",
                    Resources.frmHobForGear_PitchNormalSection, Math.Round(_hobGearMeasures.pitchNormalSection_E88, dlinaChislaZnakovPosleRazdelitelya).ToString()));

                _details.Add(new ResultsToDisplay("Sn=∏∅m/2-∅m*tan∝∅", Resources.frmHobForGear_ToothThicknessNormalSection, Math.Round(_hobGearMeasures.toothThicknessNormalSection_E27, dlinaChislaZnakovPosleRazdelitelya).ToString()));

                // The module is printed with 'F3' and the invariant culture, so it always uses a
                // point: 2 prints as "2.000".
                _details.Add(new ResultsToDisplay("m", Resources.lblModulTable, DataHobGear.Modul.ToString("F3", CultureInfo.InvariantCulture)));

                // Rows whose key, description and value are the same resource string put fixed
                // localized text onto the drawing.
                _details.Add(new ResultsToDisplay(Resources.lblModulTable, Resources.lblModulTable, Resources.lblModulTable));

                _details.Add(new ResultsToDisplay("∝",
                    Resources.lblAnglePressure, DataHobGear.AnglePressure.ToString("F3", CultureInfo.InvariantCulture) + Resources.strDegree));
                _details.Add(new ResultsToDisplay(Resources.lblAnglePressure, Resources.lblAnglePressure,
                    Resources.lblAnglePressure));
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_DirectionThread, Resources.frmHobForGear_DirectionThread, Resources.frmHobForGear_DirectionThread));
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_Right, Resources.frmHobForGear_Right, Resources.frmHobForGear_Right));

                _details.Add(new ResultsToDisplay("∅*m*∏=",
                    Resources.frmHobForGear_AxialPitch,
                    Math.Round(_hobGearMeasures.axialPitch_E89, dlinaChislaZnakovPosleRazdelitelya).ToString()));
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_AxialPitch,
                    Resources.frmHobForGear_AxialPitch,
                    Resources.frmHobForGear_AxialPitch));
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_ChipBreaking,
                    Resources.frmHobForGear_ChipBreaking,
                    Resources.frmHobForGear_ChipBreaking));
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_Flute, Resources.frmHobForGear_Flute,
                    Resources.frmHobForGear_Flute));


                // Straight flutes show the resource word for straight instead of a flute helix
                // angle, and add the thread helix angle rows.
                if (DataHobGear.IsHobFluteTypeStraight)
                {
                    _details.Add(new ResultsToDisplay(Resources.frmHobForGear_AngleFluteHelix, Resources.frmHobForGear_AngleFluteHelix, Resources.String_Straight));
                    _details.Add(new ResultsToDisplay("E34 = ∏*∅33/10*sinγF",
                        Resources.frmHobForSplineLine_HeixAngle,
                        FrezaMath.RadToDegMin(_hobGearMeasures.hobHelixAngleRadian_E95, Resources.strDegree,
                            Resources.strMinute).ToString()));
                    _details.Add(new ResultsToDisplay(Resources.frmHobForGear_HelixAngleThread,
                        Resources.frmHobForGear_HelixAngleThread,
                        Resources.frmHobForGear_HelixAngleThread));
                }
                else
                    _details.Add(new ResultsToDisplay(Resources.frmHobForGear_AngleFluteHelix,
                        Resources.frmHobForGear_AngleFluteHelix,
                        FrezaMath.RadToDegMin(_hobGearMeasures.hobHelixAngleRadian_E95, Resources.strDegree,
                            Resources.strMinute)));
                
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_HelixAngle,
                    Resources.frmHobForGear_HelixAngle, Resources.frmHobForGear_HelixAngle));
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_Direction, Resources.frmHobForGear_Direction,
                    Resources.frmHobForGear_Direction));
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_Left, Resources.frmHobForGear_Left,
                    Resources.frmHobForGear_Left));
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_Pitch, Resources.frmHobForGear_Pitch,
                    Resources.frmHobForGear_Pitch));

                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_SpiralFlutePitch, Resources.frmHobForGear_SpiralFlutePitch, Math.Round(_hobGearMeasures.spiralFlutedPitch_E34, dlinaChislaZnakovPosleRazdelitelya).ToString()));
                
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_AngleFluteHelix, Resources.frmHobForGear_AngleFluteHelix,
                    FrezaMath.RadToDegMin(_hobGearMeasures.hobHelixAngleRadian_E95, Resources.strDegree,
                        Resources.strMinute)));
                
                // The hole diameter is followed by the type 1 deviation text, for example "∅32 "
                // plus the table value.
                _details.Add(new ResultsToDisplay(Resources.lblHobDiamHole_d, Resources.lblHobDiamHole_d, "∅" + DataHob.HobDiamHole_d.ToString() + " " + fr));
                
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_d_neckInHoleFit,
                    Resources.frmHobForGear_d_neckInHoleFit,
                    "∅" + Math.Round(_hobGearMeasures.d_neckInHoleFit, dlinaChislaZnakovPosleRazdelitelya).ToString()));
                
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_l_beltInHoleFit,
                    Resources.frmHobForGear_l_beltInHoleFit,
                    Math.Round(_hobGearMeasures.l_beltInHoleFitE81, 0).ToString()));

                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_l_beltInHoleFit,
                    Resources.frmHobForGear_l_beltInHoleFit,
                    Math.Round(_hobGearMeasures.l_beltInHoleFitE81, 0).ToString()));
                
                _details.Add(new ResultsToDisplay(Resources.lblHobDiamCollar_d1, Resources.lblHobDiamCollar_d1,
                    "∅" + DataHob.HobDiamCollar_d1.ToString()));
                
                _details.Add(new ResultsToDisplay(Resources.lblHobLengthCollar_l1, Resources.lblHobLengthCollar_l1,
                    DataHob.HobLengthCollar_l1.ToString()));

                _details.Add(new ResultsToDisplay(Resources.lblHobExternalDiam_dao, Resources.lblHobExternalDiam_dao,
                    "∅" + DataHob.HobExternalDiam_dao.ToString()));
                
                // Marked as calculated, and rounded to three decimals.
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_DiameterGeneratedPitch, Resources.frmHobForGear_DiameterGeneratedPitch,
                    "∅" + Math.Round(_hobGearMeasures.diameterGeneratedPitch_E29, 3) + " (" + Resources.strCalculated + ")"));

                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_L_cut, Resources.frmHobForGear_L_cut, Math.Round(_hobGearMeasures.L_cut, dlinaChislaZnakovPosleRazdelitelya).ToString()));
                _details.Add(new ResultsToDisplay(Resources.lblHobLength_L, Resources.lblHobLength_L, DataHob.HobLength_L.ToString()));
                _details.Add(new ResultsToDisplay(Resources.lblHobDiamCollar_d1, Resources.lblHobDiamCollar_d1,
                    "∅" + DataHob.HobDiamCollar_d1.ToString()));
                _details.Add(new ResultsToDisplay(Resources.str2Chamfers_desc, Resources.str2Chamfers_desc,
                    Resources.str2Chamfers_desc));
                _details.Add(new ResultsToDisplay(Resources.str2Chamfers_desc, Resources.str2Chamfers_desc,
                    Resources.str2Chamfers_desc));


                string vsr = Resources.frmHobForGear_ApexAngleAxialSectionRight + " = " + FrezaMath.RadToDegString(_hobGearMeasures.apexAngleAxialSectionRightRadian_F30, Resources.strDegree, Resources.strMinute, Resources.strSec);
                string vsl = Resources.frmHobForGear_ApexAngleAxialSectionLeft + " = " + FrezaMath.RadToDegString(_hobGearMeasures.apexAngleAxialSectionLeftRadian_F31, Resources.strDegree, Resources.strMinute, Resources.strSec);
                // With a left slope the right and left apex angles trade places under the same
                // labels.
                if (DataHobGear.IsHobSlopeHelicalLineTeethLeft == true)
                {
                    vsr = Resources.frmHobForGear_ApexAngleAxialSectionRight + " = " + FrezaMath.RadToDegString(_hobGearMeasures.apexAngleAxialSectionLeftRadian_F31, Resources.strDegree, Resources.strMinute, Resources.strSec);
                    vsl = Resources.frmHobForGear_ApexAngleAxialSectionLeft + " = " + FrezaMath.RadToDegString(_hobGearMeasures.apexAngleAxialSectionRightRadian_F30, Resources.strDegree, Resources.strMinute, Resources.strSec);
                }

                // The cone rows are added only when the hob has a chamfer, matching the ninth
                // digit of the drawing code.
                if (DataHobGear.IsHobChamferPresent == true)
                {
                    _details.Add(new ResultsToDisplay("kone_L", "kone_L", Math.Round(_hobGearMeasures.kone_L, 1).ToString()));
                    _details.Add(new ResultsToDisplay(Resources.strMarkChamferAngle, Resources.strMarkChamferAngle, FrezaMath.RadToDegMin(_hobGearMeasures.kone_angle_rad, Resources.strDegree, Resources.strMinute)));
                }


                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_ToothProfileNormal,
                    Resources.frmHobForGear_ToothProfileNormal, Resources.frmHobForGear_ToothProfileNormal));
                _details.Add(new ResultsToDisplay("½ha (∅29)-∏∅33/20-∝E15/(∝EFG - ∝E15) -∏L33/20=",
                    Resources.frmHobForGear_ToothHeadHeight,
                    Math.Round(_hobGearMeasures.toothHeadHeight_E90, dlinaChislaZnakovPosleRazdelitelya).ToString()));
                _details.Add(new ResultsToDisplay("h = ha + 0,25*m  ∏∅33/20+(∆E22..E23)/(∝EFG - ∝E15) -∏L33/20 (∆E22..E23)=",
                    Resources.frmHobForGear_ToothHeight,
                    Math.Round(_hobGearMeasures.toothHeight_E91, dlinaChislaZnakovPosleRazdelitelya).ToString()));
                _details.Add(new ResultsToDisplay("∝EFG = ∝E16-∆E25=", Resources.frmHobForGear_ApexAngleAxialSectionRight, vsr));
                _details.Add(new ResultsToDisplay("∝FG = ∝E17+∆E26=", Resources.frmHobForGear_ApexAngleAxialSectionLeft, vsl));
                _details.Add(new ResultsToDisplay(Resources.lblAnglePressure,
                    Resources.lblAnglePressure,
                    DataHobGear.AnglePressure.ToString("F3",
                        System.Globalization.CultureInfo.InvariantCulture) +
                    Resources.strDegree));
                _details.Add(new ResultsToDisplay(Resources.lblAnglePressure, Resources.lblAnglePressure, DataHobGear.AnglePressure.ToString("F3", System.Globalization.CultureInfo.InvariantCulture) + Resources.strDegree));
                _details.Add(new ResultsToDisplay(Resources.frmHobForArchimedesWorm_RadiusEdgeToothPoint,
                    Resources.frmHobForArchimedesWorm_RadiusEdgeToothPoint,
                    "R" + Math.Round(_hobGearMeasures.rao_E106, 1).ToString()));
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_r_InToothSpace, Resources.frmHobForGear_r_InToothSpace,
                    "R" + Math.Round(_hobGearMeasures.r_InToothSpaceE48, 1).ToString()));
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_BackingValue, Resources.frmHobForGear_BackingValue,
                    Math.Round(_hobGearMeasures.backingValue_E93, dlinaChislaZnakovPosleRazdelitelya).ToString() + "*"));
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_ChipBreakingFluteDepth,
                    Resources.frmHobForGear_ChipBreakingFluteDepth,
                    Math.Round(_hobGearMeasures.chipBreakingFluteDepth_E100, dlinaChislaZnakovPosleRazdelitelya).ToString()));

                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_anglePressureChipFlute,
                    Resources.frmHobForGear_anglePressureChipFlute,
                    Math.Round(_hobGearMeasures.anglePressureChipFluteE42, 1).ToString() +
                    Resources.strDegree));
                _details.Add(new ResultsToDisplay(Resources.lblChipFlute_zo, Resources.lblChipFlute_zo,
                    DataHob.ChipFlute_zo.ToString()));
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_r_OnBottomChipFlute,
                    Resources.frmHobForGear_r_OnBottomChipFlute,
                    "R" + Math.Round(_hobGearMeasures.r_OnBottomChipFluteE43, 1).ToString()));


                // The fillet radius row appears only for a rounded root shape, to two decimals.
                if (DataHobGear.IsShapeBaseRootCircleGearRounded)
                    _details.Add(new ResultsToDisplay(Resources.strRShapeBaseRootCircleGearRounded,
                        Resources.strRShapeBaseRootCircleGearRounded,
                        "R" + Math.Round(_hobGearMeasures.R_inradius, 2).ToString()));


                // The modification rows appear only for a modified profile, matching the third
                // digit of the drawing code.
                if (DataHobGear.IsHobTeethProfileWithModification)
                {
                    _details.Add(new ResultsToDisplay(Resources.frmHobForGear_modif_hfo, Resources.frmHobForGear_modif_hfo,
                        Math.Round(_hobGearMeasures.modif_hfo, 2).ToString()));
                    _details.Add(new ResultsToDisplay(Resources.frmHobForGear_modif_af, Resources.frmHobForGear_modif_af,
                        _hobGearMeasures.modif_af));
                    _details.Add(new ResultsToDisplay(Resources.frmHobForGear_modif_m, Resources.frmHobForGear_modif_m,
                        _hobGearMeasures.modif_m));
                }

                // The key slot is looked up by the hole diameter truncated to an integer, so 32.7
                // searches as 32.
                var ks = DB.KeySlot_Get((int)DataHob.HobDiamHole_d);

                string keySlotDepth;

                if (ks != null)
                {
                    // Depth text is the integer hole diameter plus T2; with no slot found it stays
                    // "???".
                    keySlotDepth = ((int)DataHob.HobDiamHole_d + ks.T2).ToString();
                }
                else
                {
                    keySlotDepth = UNDEFINED;
                }

                var keySlotC = keySlotDepth;
                _details.Add(new ResultsToDisplay("KeySlot_B", Resources.KeySlot_B,
                   ks == null ? UNDEFINED : ks.B.ToString()));

                // Right-padded with spaces to 4 characters by CommonValues.FillRightBySpaces.
                keySlotC = CommonValues.FillRightBySpaces(keySlotC, 4);
                _details.Add(new ResultsToDisplay("KeySlot_C", Resources.KeySlot_C,
                    keySlotC));

                _details.Add(new ResultsToDisplay(Resources.KeySlot_C_dev_top, Resources.KeySlot_C_dev_top,
                   ks == null ? UNDEFINED : " - " + ks.T2_dev.ToString()));

                var keySlotR = ks == null ? UNDEFINED : "R" + Math.Round(ks.R, 1).ToString();
                // Texts shorter than four characters get a leading "0": "???" becomes "0???" and
                // "R1" becomes "0R1", while "R1.6" stays as it is.
                if (keySlotR.Trim().Length < 4) keySlotR = "0" + keySlotR;
                _details.Add(new ResultsToDisplay("KeySlot_R", Resources.KeySlot_R,
                    keySlotR));

                _details.Add(new ResultsToDisplay(Resources.KeySlot_B_dev_top, Resources.KeySlot_B_dev_top,
                    ks == null ? UNDEFINED : " - " + ks.B_dev_top.ToString()));

                _details.Add(new ResultsToDisplay(Resources.KeySlot_B_dev_bottom, Resources.KeySlot_B_dev_bottom,
                    ks == null ? UNDEFINED : " - " + ks.B_dev_bottom.ToString()));

                _details.Add(new ResultsToDisplay(Resources.KeySlot_R_dev_bottom, Resources.KeySlot_R_dev_bottom,
                    ks == null ? UNDEFINED : " - " + ks.R_dev_bottom.ToString()));
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_devRadialRunOutCollars2,
                    Resources.frmHobForGear_devRadialRunOutCollars2, fpvar));
                // The duplicate key with a trailing space fills a second label with the same
                // runout value.
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_devRadialRunOutCollars2 + " ",
                    Resources.frmHobForGear_devRadialRunOutCollars2, fpvar));
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_devEndPlayCollars3,
                    Resources.frmHobForGear_devEndPlayCollars3, frz));
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_devEndPlayCollars3 + " ",
                    Resources.frmHobForGear_devEndPlayCollars3, frz));
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_devRadialRunOutOnOuterOfTooth4,
                    Resources.frmHobForGear_devRadialRunOutOnOuterOfTooth4, frz1k));
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_devTickToothNormalSection,
                    Resources.frmHobForGear_devTickToothNormalSection, fh));
                

                // Label wrapping uses a 68-character width, or 82 when the UI culture is Russian.
                CultureInfo culture = CultureInfo.CurrentCulture;
                var wrap = 68;
                // The Russian texts get a wider wrap width.
                if (culture.TwoLetterISOLanguageName == "ru") wrap = 82;

                string c1;
                // Each note is wrapped and ends with CRLF; the notes are joined into one text for
                // the " 1. " row below.
                string c2 = Resources.frmHobForGear_HardHeatTreatment1_desc + "\r\n";
                string c3 = FrezaCommon.Wrap(Resources.frmHobForGear_ThicknessIncompleteFlight2, wrap) + "\r\n";
                string c4 = FrezaCommon.Wrap(Resources.frmHobForGear_devPofileFaceSurfToothOuter3 + " " + ffa,
                    wrap) + "\r\n";
                string c5 = FrezaCommon.Wrap("*   " + Resources.frmHobForGear_devCircleStepChipFlute4 + " " + ffb, wrap) + "\r\n";
                string c6 = FrezaCommon.Wrap("*   " + Resources.frmHobForGear_devDirChipFlute5 + " " + fluteDirection, wrap) + "\r\n";
                string c7 = FrezaCommon.Wrap("*   " + Resources.frmHobForGear_devToothProfileLineDimen6 + " " + frz_1H,
                    wrap) + "\r\n";
                string c8 = FrezaCommon.Wrap(Resources.frmHobForGear_devHelicLineHobTooothTooth7 + " " + frz_2H,
                    wrap) + "\r\n";
                string c9 = FrezaCommon.Wrap("*   " + Resources.frmHobForGear_devHelicLineHob1Revolut8 + " " + fps,
                    wrap) + "\r\n";
                string c10 = FrezaCommon.Wrap(Resources.frmHobForGear_devMaxHelicLineHob3Revolut9 + " " + fs,
                    wrap) + "\r\n";
                string c11 = FrezaCommon.Wrap(Resources.frmHobForGear_UndesignatedMaxDeviation10,
                    wrap) + "\r\n";
                string c12 = FrezaCommon.Wrap(Resources.frmHobForGear_RemainingTechReq11, wrap) + "\r\n";


                var helixAngleText = FrezaMath.RadToDegMin(_hobGearMeasures.hobHelixAngleRadian_E95, Resources.strDegree,
                    Resources.strMinute).ToString();
                var anglePressureText = DataHobGear.AnglePressure.ToString("F3", CultureInfo.InvariantCulture) +
                            Resources.strDegree;

                // The marking line lists module, pressure angle, class, helix angle, flute pitch
                // and steel grade.
                string c13 = "  " + Resources.strMarkingDrawingN + " "
                                                          + DataHobGear.Modul.ToString("F3", CultureInfo.InvariantCulture) + ", "
                                                          + anglePressureText + ", " + Resources.strClass + " " + qualityClass + ", " + helixAngleText + " "
                                                          + Math.Round(_hobGearMeasures.spiralFlutedPitch_E34, dlinaChislaZnakovPosleRazdelitelya) + ", "
                                                          + Resources.strSteelQuality;

                // Straight flutes have no flute pitch, so that part is left out of the marking.
                if (DataHobGear.IsHobFluteTypeStraight)
                    c13 = "  " + Resources.strMarkingDrawingN + " " + DataHobGear.Modul.ToString("F3", CultureInfo.InvariantCulture) + ", "
                          + anglePressureText + ", " + Resources.strClass
                          + " " + qualityClass + ", " + helixAngleText + ", "
                          + Resources.strSteelQuality;

                // The trade mark text is added for both flute types.
                c13 += Resources.strMarkTradeMark;

                string c14 = FrezaCommon.Wrap(c13, wrap) + "\r\n";
                string c15 = "*" + Resources.strDim4Ref + "\r\n";

                // The notes are joined in the order c2 to c15, so their numbering in the drawing
                // follows this order.
                string c16 = c2 + c3 + c4 + c5 + c6 + c7 + c8 + c9 + c10 + c11 + c12 + c14 + c15;
                _details.Add(new ResultsToDisplay(" 1. ", " 1. ", c16));


                // The tool name depends on the slope direction, followed by the module in 'F3'
                // invariant format.
                c1 = DataHobGear.IsHobSlopeHelicalLineTeethLeft
                    ? Resources.frmHobForGear_WormFinishingCutterLeft
                    : Resources.frmHobForGear_WormFinishingCutter;

                c1 = c1 + " " +
                      DataHobGear.Modul.ToString("F3", CultureInfo.InvariantCulture);
                // Above class 9, that is 10 and 11, the other pair of tool name resources replaces
                // the one chosen above.
                if (accuracyClass > 9)
                {
                    c1 = DataHobGear.IsHobSlopeHelicalLineTeethLeft
                        ? Resources.frmHobForGear_WormCutterLeft
                        : Resources.frmHobForGear_WormCutter;

                    c1 = c1 + " " +
                          DataHobGear.Modul.ToString("F3", CultureInfo.InvariantCulture);
                }

                string drawingCode = GetDrawingName();
                string stampDrawingname_row2 = "";
                string accuracyClassHob = " " + qualityClass + ", " + anglePressureText;

                // The second stamp line is picked by exact drawing code. Each pair covers both
                // slope digits.
                if (drawingCode == "Z11S1111" || drawingCode == "Z11S2111") stampDrawingname_row2 = Resources.frmHobForGear_stamp_HelicalNoModifFlat_row2;
                if (drawingCode == "Z11S11111" || drawingCode == "Z11S21111") stampDrawingname_row2 = Resources.frmHobForGear_stamp_HelicalNoModifFlatKone_row2;
                if (drawingCode == "Z11S1112" || drawingCode == "Z11S2112") stampDrawingname_row2 = Resources.frmHobForGear_stamp_HelicalNoModifRound_row2;
                if (drawingCode == "Z11S11121" || drawingCode == "Z11S21121") stampDrawingname_row2 = Resources.frmHobForGear_stamp_HelicalNoModifRoundKone_row2;
                if (drawingCode == "Z11S1211" || drawingCode == "Z11S2211") stampDrawingname_row2 = Resources.frmHobForGear_stamp_StraightNoModifFlat_row2;
                if (drawingCode == "Z11S1212" || drawingCode == "Z11S2212") stampDrawingname_row2 = Resources.frmHobForGear_stamp_StraightNoModifRound_row2;
                // Only right-slope codes are listed for a modified profile, so left-slope or
                // chamfered modified codes leave this text empty apart from the class part added
                // below.
                if (drawingCode == "Z11S1121") stampDrawingname_row2 = Resources.frmHobForGear_stamp_HelicalModifFlat_row2;
                if (drawingCode == "Z11S1122") stampDrawingname_row2 = Resources.frmHobForGear_stamp_HelicalModifRound_row2;

                // The class and pressure angle are always added, even when no code matched above.
                stampDrawingname_row2 = stampDrawingname_row2 + " " + Resources.frmHobForGear_AccuracyClassHob + accuracyClassHob;
                // The stamp name is wrapped narrower, 28 characters, or 34 for Russian.
                wrap = 28;
                if (culture.TwoLetterISOLanguageName == "ru") wrap = 34;

                string stampDrawingName = c1 + " " + stampDrawingname_row2;

                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampDrawingName, Resources.stamp_DrawingName_desc,
                    FrezaCommon.Wrap(stampDrawingName, wrap)));

                // Stamp fields come from the title-block view model that the locator holds, so
                // they reflect what the user typed on that screen.
                ucDrawingMainDescriptionViewModel title = ViewModelLocator.ucDrawingMainDescriptionVM;

                // A null or empty stamp value becomes an empty string, so no label gets a null
                // value.
                var frm_Drawing_Number =
                    title.DrwStamp.DrawingNumber != null && title.DrwStamp.DrawingNumber != ""
                        ? title.DrwStamp.DrawingNumber
                        : "";

                var frm_Material =
                    title.DrwStamp.Material != null && title.DrwStamp.Material != ""
                        ? title.DrwStamp.Material
                        : "";

                var frm_Company =
                    title.DrwStamp.Company != null && title.DrwStamp.Company != ""
                        ? title.DrwStamp.Company
                        : "";

                var frm_Developer =
                    title.DrwStamp.Developer != null && title.DrwStamp.Developer != ""
                        ? title.DrwStamp.Developer
                        : "";

                var frm_Tester =
                    title.DrwStamp.Tester != null && title.DrwStamp.Tester != ""
                        ? title.DrwStamp.Tester
                        : "";

                var frm_Tech_Tester =
                    title.DrwStamp.TechTester != null && title.DrwStamp.TechTester != ""
                        ? title.DrwStamp.TechTester
                        : "";

                var frm_Norm_Tester =
                    title.DrwStamp.NormTester != null && title.DrwStamp.NormTester != ""
                        ? title.DrwStamp.NormTester
                        : "";

                var frm_Approver =
                    title.DrwStamp.Approver != null && title.DrwStamp.Approver != ""
                        ? title.DrwStamp.Approver
                        : "";

                // Keys are the stamp property names from CommonValues, so they must match the
                // label names in the template.
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampDrawingNumber, Resources.stampDrawingNumber, frm_Drawing_Number));
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampMaterial, Resources.stampMaterial, frm_Material));
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampCompany, Resources.stampCompany, frm_Company));
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampDeveloper, Resources.stampDeveloper, frm_Developer));
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampTester, Resources.stampTester, frm_Tester));
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampTechTester, Resources.stampTechTester, frm_Tech_Tester));
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampNormTester, Resources.stampNormTester, frm_Norm_Tester));
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampApprover, Resources.stampApprover, frm_Approver));
                // Weight is rounded to two decimals.
                _details.Add(new ResultsToDisplay(Resources.frmHobForGear_Weight, Resources.frmHobForGear_Weight, Math.Round(_hobGearMeasures.hobWeight, 2).ToString()));
                // The trailing-space keys fill a second set of stamp labels with the localized
                // captions rather than names.
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampDeveloper + " ", Resources.stampDeveloper, Resources.stampDeveloper)); 
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampTester + " ", Resources.stampTester, Resources.stampTester));
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampTechTester + " ", Resources.stampTechTester, Resources.stampTechTester));
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampNormTester + " ", Resources.stampNormTester, Resources.stampNormTester));
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampApprover + " ", Resources.stampApprover, Resources.stampApprover)); 
                // These rows put fixed captions into the remaining cells of the title block.
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampChange, Resources.stampChange_desc, Resources.stampChange_desc)); 
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampPage, Resources.stampPage_desc, Resources.stampPage_desc)); 
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampNDoc, Resources.stampNDoc_desc, Resources.stampNDoc_desc)); 
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampSignature, Resources.stampSignature_desc, Resources.stampSignature_desc));
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampDate, Resources.stampDate_desc, Resources.stampDate_desc)); 
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampLiter, Resources.stampLiter_desc, Resources.stampLiter_desc));
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampWeight, Resources.stampWeight_desc, Resources.stampWeight_desc));
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampScale, Resources.stampScale_desc, Resources.stampScale_desc)); 
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampNoScale, Resources.stampNoScale_desc, Resources.stampNoScale_desc)); 
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampPage1, Resources.stampPage1_desc, Resources.stampPage1_desc));
                _details.Add(new ResultsToDisplay(CommonValues.PropertyStampTotalPages1, Resources.stampTotalPages1_desc, Resources.stampTotalPages1_desc));
            }
            catch (Exception exp)
            {
                // Any failure ends the row building here; _details keeps the rows added so far,
                // and DrawingWritingValues still writes them and loads the template.
                System.Windows.MessageBox.Show(exp.Message, Resources.strErrorGettingGearValue, MessageBoxButton.OK);
            }
        }

        #endregion
    }


}
