/*
 * Holds the state and commands behind a window that pairs a splined shaft with a hob. This state
 * includes the selected Shaft and Hob, the list of hobs offered for that shaft, the shaft and
 * deviation collections, the error lists with their visibility, and fields for calculated and
 * checked values. The constructor stores the data service and asks it for the input shaft through
 * a callback. It then fills the combo box lists and the hob list, hooks the error handler and
 * enables saving, all inside one try block, so a failure skips the remaining steps and shows a
 * message box. Commands are created on first read and cached; the load command fills the
 * collections and reads the hob once the view is loaded. Radio button commands keep their groups
 * of flags on Shaft or Hob mutually exclusive, and the selection windows report a chosen id
 * through an event, after which the window is closed and the matching record loaded.
 */
namespace Freza.ViewModel {
    using System;
    using System.Xaml;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using GuiLabs.Undo;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using GalaSoft.MvvmLight.Command;
    using System.Collections.ObjectModel;
    using Freza.View;
    using Freza.Model;
    using Freza.Helper;
    using GalaSoft.MvvmLight;


    /// <summary>
    /// This class contains properties that a View can data bind to.
    /// <para>
    /// See http://www.galasoft.ch/mvvm
    /// </para>
    /// </summary>
    public partial class HobForSplineLineViewModel : Freza.ViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo {
        #region Поля
        //CommonDB Переменная для доступа к БД
        private CommonDB _keySlotData;

        //Строка подключения к БД
        private string _connectionString;

        #region Для калькуляции
        /// <summary>
        /// Set only in the constructor and may be null; in that case no input shaft is requested
        /// from it.
        /// </summary>
        private readonly IDataService _dataService;


        //Результаты расчета фрезы для чертежа
        private System.Collections.Generic.List<ResultsToDisplay> _results;

        //Число знаков после запятой в результатах на чертеже
        private int _roundDigits = 2;
        /// <summary>
        /// Number of decimals of the results on the drawing: 2 for most values (the field above),
        /// 3 for the fine ones (this field).
        /// </summary>
        private int _roundDigitsFine = 3;

        //Списки типоразмеров
        private winSplineLineShaft _shaftSplineWindow;
        private WinHobShaft _hobSplineWindow;

        //Обработка ошибок
        private string _strEmptyField = "Не указано";
        private bool _splinesNumberFocused;
        private bool _diamInternalFocused;
        private bool _diamExternalFocused;

        // Свойства для расчетной части
        private double[] _masShaft;
        private double[] _masShaftSpline;
        private double[] _masShaftDiam;
        private double[] _masEd;

        private double _shaftPitchDiameter;
        private double _shaftOuterRadius;
        private double _shaftMinStressRadius;
        private double _shaftFrictionPadThickness;
        private double _shaftFrictionPadPitchDiameterRoot;
        private double _shaftFrictionPadPitchDiameterTip;
        private double _shaftFrictionPadCircularRunout;
        private double _shaftPitchDiameterDeviationPitchAccMaxDimWhenCheckingUsingB;
        private double _shaftPitchDiameterDeviationPitchAccMinDimWhenCheckingUsingB;
        private double _shaftPitchDiameterDeviationPitchAccMaxDimWhenCheckingUsingD;
        private double _shaftPitchDiameterDeviationPitchAccMinDimWhenCheckingUsingD;
        private double _shaftCircularPitchAccDev;
        private double _shaftCheckDimWhenCheckingUsingD;
        private double _shaftCheckDimWhenCheckingUsingB;
        private double _shaftWithHelicalGear;
        private double _shaftLengthWithHelicalGear;
        private double _shaftDLengthWithHelicalGear;
        private double _hobPointedHeadHeightA0;
        private double _hobP;
        private double _hobSl;
        private double _hobR_SymbolicHobRadius;
        private double _hobAwRadius;
        private double _hobf0p;
        private double _hobhÏpMaxValue;
        private double _hobhÏpMinValue;
        private double _hobÏMaxValue;
        private double _hobÏMinValue;
        private double _hobdCoordinateOfPealShannonPoint;
        private double _hobrCoordinateOfPealShannonPoint;
        private double _hobAw79_1;
        private double _hobStex;
        private double _hobStexM;
        private double _hobStexMax;
        private double _hobStexMin;
        private bool _isFirstCalculation = true;
        #endregion

        //Поля для вала
        private SplinedShaft _selectedShaft;

        //Поля для зуботочной фрезы
        private HobSplinedShaft _selectedHob;
        private List<HobSplinedShaft> _listHob;
        private Visibility _listHobButtonVisibility;

        #region Поля для диаграммы
        private ObservableCollection<SplinedShaft> _shaftOutCollection;
        private ObservableCollection<HobForSplineLineDeviation> _hobDeviationCollection;

        //Признак сохранения объекта в БД
        private bool _canSaveShaft;
        private bool _canSaveHob;
        private bool _canDraw;
        private string Path = "...";


        #region Проверяемые и исходные данные
        //Проверяемые параметры
        private double _shaftFrictionPadCircularRunoutCheckMax_FP;
        private double _shaftFrictionPadCircularRunoutCheckMin_FP;
        private double _shaftPitchDiameterDeviationPitchAccMaxCheckWhenCheckingUsingB;
        private double _shaftPitchDiameterDeviationPitchAccMinCheckWhenCheckingUsingB;
        private double _shaftPitchDiameterDeviationPitchAccMaxCheckWhenCheckingUsingD;
        private double _shaftPitchDiameterDeviationPitchAccMinCheckWhenCheckingUsingD;
        private double _shaftCircularPitchAccDevMax_FPBX;
        private double _shaftCircularPitchAccDevMin_FPBX;
        private double _shaftCircularPitchAccDevMax_FPDX;
        private double _shaftCircularPitchAccDevMin_FPDX;
        #endregion
        #region строковые текстбоксы для Ошибок
        private string _labelErrorSplineNumberZ = "";
        private string _labelErrorShaftDiamInternal_d = "";
        private string _labelErrorShaftDiamExternal_D = "";
        private string _labelErrorShaftCenteringWidth_b = "";
        private string _labelErrorShaftFilletRadius_r = "";
        private string _labelErrorShaftChamferAngle_Gamma = "";
        #endregion
        /// <summary>
        /// Mask combined by XOR with the volume serial number in GetVolumeCode.
        /// </summary>
        private int _selectedIndex = 806185982;

        /// <summary>
        /// Binds the Win32 GetVolumeInformation function from kernel32. The serial number of the
        /// volume named by rootPathName comes back through the ref volumeSerialNumber argument, and
        /// the method returns false when the call fails.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation")]
        private static extern bool GetVolumeInformation(string rootPathName, StringBuilder volumeNameBuffer, int volumeNameSize, ref int volumeSerialNumber, ref int maximumComponentLength, ref int fileSystemFlags, StringBuilder fileSystemNameBuffer, int fileSystemNameSize);

        /// <summary>
        /// The radio button handlers and OnSelectedShaftChanged dereference Shaft without a null
        /// check, so it must hold a shaft before any of them runs.
        /// </summary>
        public SplinedShaft Shaft {
            get {
                return _selectedShaft;
            }
            set {
                _selectedShaft = value;
                RaisePropertyChanged("Shaft");
            }
        }

        /// <summary>
        /// RadioButtonAccuracyClassHob writes to Hob without a null check. OnSelectedShaftChanged
        /// assigns Hob from GetHobById before it sets a flag on it, so the order of those two steps
        /// matters.
        /// </summary>
        public HobSplinedShaft Hob {
            get {
                return _selectedHob;
            }
            set {
                _selectedHob = value;
                RaisePropertyChanged("Hob");
            }
        }

        public List<HobSplinedShaft> HobForShaftShortCol {
            get {
                return _listHob;
            }
            set {
                _listHob = value;
                RaisePropertyChanged("HobForShaftShortCol");
            }
        }



        /// <summary>
        /// The string passed to RaisePropertyChanged has to match the property name exactly,
        /// including its spelling, or bound controls never see the change; renaming the property
        /// means changing this string and the XAML binding together.
        /// </summary>
        public Visibility HobListButtonVisibslity {
            get {
                return _listHobButtonVisibility;
            }
            set {
                _listHobButtonVisibility = value;
                RaisePropertyChanged("HobListButtonVisibslity");
            }
        }


        /// <summary>
        /// This setter and the one for HobDrawingDeviationsCollection raise no change notification.
        /// Bindings follow additions and removals inside the ObservableCollection, which raises
        /// those itself, but not the assignment of a new collection instance.
        /// </summary>
        public ObservableCollection<SplinedShaft> ShaftShortCollection {
            get {
                return _shaftOutCollection;
            }

            set {
                _shaftOutCollection = value;
            }
        }
        public ObservableCollection<HobForSplineLineDeviation> HobDrawingDeviationsCollection {
            get {
                return _hobDeviationCollection;
            }

            set {
                _hobDeviationCollection = value;
            }
        }

        /// <summary>
        /// The save and draw flags enable the view's buttons, so each change is raised.
        /// </summary>
        public bool CanSaveShaft {
            get {
                return _canSaveShaft;
            }

            set {
                _canSaveShaft = value;
                RaisePropertyChanged("CanSaveShaft");
            }
        }
        public bool CanSaveHob {
            get {
                return _canSaveHob;
            }

            set {
                _canSaveHob = value;
                RaisePropertyChanged("CanSaveHob");
            }
        }

        public bool CanDraw {
            get {
                return _canDraw;
            }

            set {
                _canDraw = value;
                RaisePropertyChanged("CanDraw");
            }
        }

        // Видимость MessageBox с сообщениями об ошибках для вала
        private Visibility _visibilityErrorListShaft = Visibility.Collapsed;
        /// <summary>
        /// Starts as Collapsed from its field initializer; each assignment raises the change, so
        /// the bound error box shows or hides at once.
        /// </summary>
        public Visibility VisibilityErrorListShaft {
            get {
                return _visibilityErrorListShaft;
            }

            set {
                _visibilityErrorListShaft = value;
                RaisePropertyChanged("VisibilityErrorListShaft");
            }
        }

        // Сообщения об ошибках общего и специфического характера для вала
        private List<ErrorsToDisplay> _errorsListShaftSpline;
        /// <summary>
        /// Notification is raised only when the whole list is replaced. Adding to or removing from
        /// the existing List&lt;T&gt; raises nothing, so a new list has to be assigned for the view
        /// to refresh. The hob error list below follows the same rule.
        /// </summary>
        public List<ErrorsToDisplay> ErrorsListShaftSpline {
            get {
                return _errorsListShaftSpline;
            }
            set {
                _errorsListShaftSpline = value;
                RaisePropertyChanged("ErrorsListShaftSpline");
            }
        }

        // Видимость MessageBox с сообщениями об ошибках для фрезы
        private Visibility _visibilityErrorListHob = Visibility.Collapsed;
        public Visibility VisibilityErrorListHob {
            get {
                return _visibilityErrorListHob;
            }

            set {
                _visibilityErrorListHob = value;
                RaisePropertyChanged("VisibilityErrorListHob");
            }
        }

        // Сообщения об ошибках общего и специфического характера для фрезы
        private List<ErrorsToDisplay> _errorsListHobSpline;
        public List<ErrorsToDisplay> ErrorsListHobSpline {
            get {
                return _errorsListHobSpline;
            }
            set {
                _errorsListHobSpline = value;
                RaisePropertyChanged("ErrorsListHobSpline");
            }
        }

        private event EventHandler LoadedControlBind;
        public event EventHandler DrawingPrepared;

        #endregion

        #region Конструктор
        /// <summary>
        /// Конструктор для окна инструмента для прорезки канавки для выхода червячной фрезы
        /// </summary>
        /// <param name="dataService"></param>
        public HobForSplineLineViewModel(IDataService dataService) {

            // Every constructor step sits in this single try block. If one throws, the steps after
            // it are skipped: the combo lists, _keySlotData, the ErrorsChanged handler and the
            // save flags. The window stays open with a message box.
            try {
                // Текст для подключения к БД который зависит от расположения файла
                _connectionString = CommonValues.ConnectionStringSplineLine;



                #region Входные данные
                _dataService = dataService;
                // With a null data service, the input load is skipped and construction continues
                // with the remaining steps.
                if (_dataService != null) {
                    // The loaded shaft becomes Shaft; on an error the callback keeps the current
                    // one. Any failure inside it is caught by the constructor's catch block.
                    _dataService.GetSplineLineInputData(OnShaftLoaded);
                }

                #endregion
                // LoadedControlBind is private, so OnInputSplineLineChanged runs only when code
                // inside this class raises that event.
                LoadedControlBind += OnInputSplineLineChanged;

                //Инициализация для комбобоксов ShaftCB и HobCB
                InitComboShaftSplinesNumberZ();
                InitComboShaftDiamExternal_D();
                InitComboShaftDiamInternal_d();
                InitComboShaftSplineWide_b();
                // FillHobForShaftShortList is also called again after a shaft is picked from the
                // list, so it has to be safe to call more than once.
                FillHobForShaftShortList();

                // Created after the combo lists and the hob list are filled, so the field is still
                // null while those initializers run.
                _keySlotData = new CommonDB();

                //Обработка ошибок базы данных
                ErrorsChanged += OnErrorsChanged;
                // Reached only when every step above succeeded; after an exception both flags keep
                // their default false, and the bound save buttons stay disabled.
                CanSaveShaft = true;
                CanSaveHob = true;
            }
            catch (Exception ex) {
                // Catches any exception from construction and shows its message in a modal error
                // box instead of rethrowing, so the view model object still exists in a partly
                // initialized state.
                var parameterString = "Ошибка в конструкторе ViemModel";
                MessageBox.Show("Ошибка на форме видеомодели\n" + ex.Message, parameterString + "!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        #region События интерфейса

        #region Загрузка окна
        private RelayCommand<object> _loadedCommand;

        /// <summary>
        /// Команда при загрузке UserControl
        /// </summary>
        public RelayCommand<object> ViewLoadedCommand {
            get {
                // The ?? pattern creates the command on its first read and caches it in the field,
                // so every later read, and every binding, gets the same instance. All the command
                // properties below work the same way.
                return _loadedCommand ?? (_loadedCommand = new RelayCommand<object>(VmLoaded_Event));
            }
        }

        /// <summary>
        /// Загрузка списков валов и допусков фрез, последних выбранных вала и фрезы из БД и списка фрез для вала
        /// </summary>
        /// <param name="obj"></param>
        private void VmLoaded_Event(object obj) {
            // Runs when the view reports it has loaded. It fills the shaft collection and the
            // deviation collection first, then reads the hob. The hob list is filled again last,
            // even though the constructor already filled it, so that the list is built after these
            // loads.
            LoadShortShaftCollection();
            LoadDevationsCollection();
            ReadHobForEditing();
            FillHobForShaftShortList();
        }


        #endregion

        #region Работа с TextBox
        private RelayCommand<string> _gotFocusShaftSplinesNumber_Z_Command;

        public RelayCommand<string> GotFocusShaftSplinesNumber_Z_Command {
            get { return _gotFocusShaftSplinesNumber_Z_Command ?? (_gotFocusShaftSplinesNumber_Z_Command = new RelayCommand<string>(OnSplinesNumberGotFocus)); }
        }
        private RelayCommand<string> _lostFocusShaftSplinesNumber_Z_Command;

        public RelayCommand<string> LostFocusShaftSplinesNumber_Z_Command {
            get { return _lostFocusShaftSplinesNumber_Z_Command ?? (_lostFocusShaftSplinesNumber_Z_Command = new RelayCommand<string>(OnSplinesNumberLostFocus)); }
        }

        private RelayCommand<string> _changeShaftSplinesNumber_Z_Command;

        public RelayCommand<string> ChangeShaftSplinesNumber_Z_Command {
            get { return _changeShaftSplinesNumber_Z_Command ?? (_changeShaftSplinesNumber_Z_Command = new RelayCommand<string>(OnSplinesNumberChange)); }
        }

        private RelayCommand<string> _gotFocusShaftDiamInternal_d_Command;

        public RelayCommand<string> GotFocusShaftDiamInternal_d_Command {
            get { return _gotFocusShaftDiamInternal_d_Command ?? (_gotFocusShaftDiamInternal_d_Command = new RelayCommand<string>(OnDiamInternalGotFocus)); }
        }
        private RelayCommand<string> _lostFocusShaftDiamInternal_d_Command;

        public RelayCommand<string> LostFocusShaftDiamInternal_d_Command {
            get { return _lostFocusShaftDiamInternal_d_Command ?? (_lostFocusShaftDiamInternal_d_Command = new RelayCommand<string>(OnDiamInternalLostFocus)); }
        }

        private RelayCommand<string> _changeShaftDiamInternal_d_Command;

        public RelayCommand<string> ChangeShaftDiamInternal_d_Command {
            get { return _changeShaftDiamInternal_d_Command ?? (_changeShaftDiamInternal_d_Command = new RelayCommand<string>(OnDiamInternalChange)); }
        }

        private RelayCommand<string> _gotFocusShaftDiamExternal_D_Command;

        public RelayCommand<string> GotFocusShaftDiamExternal_D_Command {
            get { return _gotFocusShaftDiamExternal_D_Command ?? (_gotFocusShaftDiamExternal_D_Command = new RelayCommand<string>(OnDiamExternalGotFocus)); }
        }
        private RelayCommand<string> _lostFocusShaftDiamExternal_D_Command;

        public RelayCommand<string> LostFocusShaftDiamExternal_D_Command {
            get { return _lostFocusShaftDiamExternal_D_Command ?? (_lostFocusShaftDiamExternal_D_Command = new RelayCommand<string>(OnDiamExternalLostFocus)); }
        }

        private RelayCommand<string> _changeShaftDiamExternal_D_Command;

        public RelayCommand<string> ChangeShaftDiamExternal_D_Command {
            get { return _changeShaftDiamExternal_D_Command ?? (_changeShaftDiamExternal_D_Command = new RelayCommand<string>(OnDiamExternalChange)); }
        }

        #endregion

        #region Работа с RadioButton
        private RelayCommand<int> _rbAlignShaftCommand;

        /// <summary>
        /// Обработчик Radio Button выравнивания вала
        /// </summary>
        public RelayCommand<int> RbAlignShaftCommand {
            // The lambda discards the enum value returned by RadioButtonAlignmentShaft; only the
            // flags it sets on Shaft matter to the view.
            get { return _rbAlignShaftCommand ?? (_rbAlignShaftCommand = new RelayCommand<int>(parameter => RadioButtonAlignmentShaft(parameter))); }
        }
        /// <summary>
        /// Метод обработки Radio Button выравнивания вала
        /// </summary>
        /// <param name="parameter"></param>
        private SplinedShaft.ShaftAlignmentEnum RadioButtonAlignmentShaft(int parameter) {
            // All three alignment flags are cleared first, so exactly one of them is true when the
            // method returns, whichever branch is taken.
            Shaft.ShaftAlignmentExternal = false;
            Shaft.ShaftAlignmentInternal = false;
            Shaft.ShaftAlignmentWideSpline = false;
            // For example, a parameter equal to (int)ShaftAlignmentEnum.ShaftAlignmentInternal
            // fails this test and passes the next. That leaves ShaftAlignmentInternal true and the
            // other two flags false.
            if (parameter == (int)SplinedShaft.ShaftAlignmentEnum.ShaftAlignmentExternal) {
                Shaft.ShaftAlignmentExternal = true;
                return SplinedShaft.ShaftAlignmentEnum.ShaftAlignmentExternal;
            }

            if (parameter == (int)SplinedShaft.ShaftAlignmentEnum.ShaftAlignmentInternal) {
                Shaft.ShaftAlignmentInternal = true;
                return SplinedShaft.ShaftAlignmentEnum.ShaftAlignmentInternal;
            }
            // Any parameter matching neither External nor Internal, including an out-of-range
            // value, falls through to the wide spline alignment.
            Shaft.ShaftAlignmentWideSpline = true;
            return SplinedShaft.ShaftAlignmentEnum.ShaftAlignmentWideSpline;
        }

        private RelayCommand<int> _rbTypeJointCommand;

        /// <summary>
        /// Обработчик Radio Button выравнивания сопряжения
        /// </summary>
        public RelayCommand<int> RbTypeJointCommand {
            get { return _rbTypeJointCommand ?? (_rbTypeJointCommand = new RelayCommand<int>(parameter => RadioButtonTypeJointShaft(parameter))); }
        }
        /// <summary>
        /// Метод обработки Radio Button выравнивания сопряжения
        /// </summary>
        /// <param name="parameter"></param>
        private SplinedShaft.ShaftTypeJointEnum RadioButtonTypeJointShaft(int parameter) {
            // Both joint flags are cleared first so that only one ends up set.
            Shaft.TypeJointMovable = false;
            Shaft.TypeJointUnmovable = false;

            if (parameter == (int)SplinedShaft.ShaftTypeJointEnum.Movable) {
                Shaft.TypeJointMovable = true;
                return SplinedShaft.ShaftTypeJointEnum.Movable;
            }
            // Every value other than Movable selects Unmovable.
            Shaft.TypeJointUnmovable = true;
            return SplinedShaft.ShaftTypeJointEnum.Unmovable;
        }

        private RelayCommand<string> _rbAccuracyClassHobCommand;

        /// <summary>
        /// Обработчик Radio Button для класса точности фрезы
        /// </summary>
        public RelayCommand<string> RbAccuracyClassHobCommand {
            get { return _rbAccuracyClassHobCommand ?? (_rbAccuracyClassHobCommand = new RelayCommand<string>(RadioButtonAccuracyClassHob)); }
        }
        /// <summary>
        /// Метод обработки Radio Button для класса точности фрезы
        /// </summary>
        /// <param name="parameter"></param>

        private void RadioButtonAccuracyClassHob(string parameter) {
            // The three class flags are cleared before the switch, so at most one of them is true
            // afterwards.
            Hob.HobAccuracyClassA = false;
            Hob.HobAccuracyClassB = false;
            Hob.HobAccuracyClassC = false;

            // The comparison is exact and case-sensitive. With no default branch, a null string or
            // any text other than "A", "B" or "C" leaves all three flags false; it does not throw.
            switch (parameter) {
                case "A":
                Hob.HobAccuracyClassA = true;
                break;
                case "B":
                Hob.HobAccuracyClassB = true;
                break;
                case "C":
                Hob.HobAccuracyClassC = true;
                break;
            }
        }
        #endregion

        #region Работа сo справочной информацией
        private RelayCommand<string> _helpRelayCommand;

        /// <summary>
        /// Обработчик нажатия кнопки "?"
        /// </summary>
        public RelayCommand<string> HelpCommand {
            get { return _helpRelayCommand ?? (_helpRelayCommand = new RelayCommand<string>(OnShowHelp)); }
        }
        #endregion

        #region Команда Рассчитать
        private RelayCommand<object> _drawCommand;

        /// <summary>
        /// Обработчик кнопки Calculate
        /// </summary>
        public RelayCommand<object> DrawCommand {
            get { return _drawCommand ?? (_drawCommand = new RelayCommand<object>(OnDrawing)); }
        }

        private double Accuracy() {
            // The default value is the check value with the limit 5.
            return CheckLoaderValue(5d);
        }
        #endregion

        #region Работа с окнами выбора параметров
        private RelayCommand<HobForSplineLineViewModel> _showShaftsCommand;
        public RelayCommand<HobForSplineLineViewModel> ShowShaftsCommand {
            get { return _showShaftsCommand ?? (_showShaftsCommand = new RelayCommand<HobForSplineLineViewModel>(OnOpenInputParameterFormShaft)); }
        }

        private void OnSelectedShaftChanged(object sender, ParamIdSelectedEventArgs e) {

            if (e != null) {
                // A null event argument does nothing, and the selection window stays open.
                // Otherwise the window held in _shaftSplineWindow is closed before the new shaft
                // is loaded.
                _shaftSplineWindow.Close();
                // The current Shaft's alignment and joint type are read, as ints, before Shaft is
                // replaced. They are passed to ShaftLoad, so the previous shaft must not be null
                // here.
                Shaft = ShaftLoad(e.Id, (int)Shaft.ShaftAlignment, (int)Shaft.ShaftTypeJoint);


                // The hob is looked up by the ID_Hob of the newly loaded shaft. The error lists
                // are then reset and the hob list refilled to match that shaft.
                Hob = GetHobById(Shaft.ID_Hob);
                ResetErrorLists();
                FillHobForShaftShortList();
                // Set on the hob just assigned above, after the list is refilled, so it is the new
                // Hob, not the previous one, that has automatic input update switched off.
                Hob.IsAutomaticUpdateHobInput = false;
            }
        }

        private RelayCommand<object> _showHobsCommand;
        public RelayCommand<object> ShowHobsCommand {
            get { return _showHobsCommand ?? (_showHobsCommand = new RelayCommand<object>(OnOpenInputParameterFormHob)); }
        }

        private void OnSelectedHobChanged(object sender, ParamIdSelectedEventArgs e) {

            if (e != null) {
                // As with the shaft window: the hob window is closed only for a non-null argument,
                // and Hob is replaced by the record with the chosen id.
                _hobSplineWindow.Close();
                Hob = GetHobById(e.Id);
            }
        }
        #endregion

        #region Команда Сохранить Вал
        private RelayCommand<object> _saveShaftCommand;
        /// <summary>
        /// Обработчик кнопки сохранения результатов проектирования вала
        /// </summary>
        public RelayCommand<object> SaveShaftCommand {
            get { return _saveShaftCommand ?? (_saveShaftCommand = new RelayCommand<object>(OnSaveShaftCommand)); }
        }
        #endregion

        #region Команда сохранить Фрезу
        private RelayCommand<object> _saveHobCommand;
        /// <summary>
        /// Обработчик кнопки сохранения результатов проектирования зуборезного долбяка
        /// </summary>
        public RelayCommand<object> SaveHobCommand {
            get { return _saveHobCommand ?? (_saveHobCommand = new RelayCommand<object>(OnSaveHobCommand)); }
        }

        #endregion
        #endregion
        #endregion
    }
}
