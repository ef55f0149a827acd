/*
 * Holds the state and commands behind a WPF form for an Archimedean worm hob: the current worm
 * data, hob data, validation errors and a set of lazily created relay commands that the view binds
 * to its text boxes, check boxes, radio buttons and buttons. The constructor builds an identifier
 * from the serial number of a disk volume, asks the injected data service for the initial worm
 * data, opens the shared database and then loads the worm list and the hob deviations from it, in
 * that order. A worm picked in the library window arrives through _ShowWorms_OnGetId, which closes
 * that window, loads the chosen record and merges it with the gear-side values already on the
 * form. Bindable properties raise change notifications through ViewModelBase so the form refreshes
 * when they are replaced.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Runtime.InteropServices;
using System.Text;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Freza.Model;
using Freza.Helper;
using Freza.View;
using Microsoft.Win32;

namespace Freza.ViewModel
{
    public partial class HobArchimedWormViewModel : ViewModelBase, INotifyDataErrorInfo
    {
        private const String NA = "???";
        // Norm name of the collar end-runout tolerance in the deviation list.
        private const String nnDevNd4 = "Nd4";

        public event EventHandler DrawingPrepared;
        public event EventHandler HobKoneChanged;

        private List<ResultsToDisplay> resultsToDisplay;
        /// <summary>
        /// Composed in the constructor from a fixed prefix, the decimal volume serial and a fixed
        /// suffix; it stays null if building it throws.
        /// </summary>
        private String _MachineId;
        /// <summary>
        /// Created in the constructor before anything that queries it; _ShowWorms_OnGetId reads the
        /// BO deviation for the chosen module from it.
        /// </summary>
        private CommonDB _mDB;
        private List<Model.HobGearData.HobForGearDeviation> _TabDevMod = null;
        /// <summary>
        /// Public and settable by the view or other code; it starts at 0.0.
        /// </summary>
        public double ModuleFilter { get; set; } = 0.0;

        public ArchimedesWorm ArchimedWormsLibrary { get; set; } = null;

        /// <summary>
        /// _ShowWorms_OnGetId closes this window as soon as a selection arrives, so it has to hold
        /// the open library window by the time that handler runs.
        /// </summary>
        private winArchimedWorms _WormLibraryWindow = null;
        private double[] CoefFactors;

        /// <summary>
        /// Each filter flag starts false; nothing shown here sets any of them.
        /// </summary>
        private bool _IsModuleFiltering = false;
        private bool _IsCoefficientWormDiameter_qFiltering = false;
        private bool _IsNumberThreadWormFiltering = false;
        private bool _IsWormWorkFaceWidth_b1Filtering = false;
        private bool _IsDegreeAccuracyFiltering = false;
        private bool _IsCoefHaFiltering = false;
        private bool _IsCoefCFiltering = false;
        private bool _IsXFiltering = false;
        private bool _IsCoefHFiltering = false;

        /// <summary>
        /// These filter names are assigned in the constructor rather than at declaration, so they
        /// are null until it runs.
        /// </summary>
        private String _ModulFilterString;
        private String _CoefficientWormDiameter_qFilterString;
        private String _NumberThreadWormFilterString;
        private String _WormWorkFaceWidth_b1FilterString;
        private String _CoefHaFilterString;
        private String _CommonFilterString;

        private ArchimedWormData _DataArchimedWorm;
        private HobData _DataHob;
        private List<ErrorsToDisplay> _ErrorsList;
        private bool _CanSaveWorm;
        private bool _CanDraw;
        private bool _IsValueBO_FromDB;
        private Visibility _IsVisibleErrorList;
        private String _DrawindName;

        private RelayCommand<object> _ViewLoadedCommand;
        private RelayCommand<string> _GotFocusModulCommand;
        private RelayCommand<string> _LostFocusModulCommand;
        private RelayCommand<string> _ChangeModulCommand;
        private RelayCommand<string> _GotFocusWormDiameter_Q_Command;
        private RelayCommand<string> _LostFocusWormDiameter_Q_Command;
        private RelayCommand<string> _ChangeWormDiameter_Q_Command;
        private RelayCommand<string> _GotFocusCoefHa_Command;
        private RelayCommand<string> _LostFocusCoefHa_Command;
        private RelayCommand<string> _ChangeCoefHa_Command;
        private RelayCommand<string> _GotFocusCoefH_Command;
        private RelayCommand<string> _LostFocusCoefH_Command;
        private RelayCommand<string> _ChangeCoefH_Command;
        private RelayCommand<string> _GotFocusCoefC_Command;
        private RelayCommand<string> _LostFocusCoefC_Command;
        private RelayCommand<string> _ChangeCoefC_Command;
        private RelayCommand<string> _GotFocusX_Command;
        private RelayCommand<string> _LostFocusX_Command;
        private RelayCommand<string> _ChangeX_Command;
        private RelayCommand<string> _GotFocusZ2_Command;
        private RelayCommand<string> _LostFocusZ2_Command;
        private RelayCommand<string> _ChangeZ2_Command;
        private RelayCommand<string> _GotFocusWormWorkFaceWidth_b1_Command;
        private RelayCommand<string> _LostFocusWormWorkFaceWidth_b1_Command;
        private RelayCommand<string> _ChangeWormWorkFaceWidth_b1_Command;
        private RelayCommand<string> _CheckedUseBOCommand;
        private RelayCommand<string> _UncheckedUseBOCommand;
        private RelayCommand<string> _HelpCommand;
        private RelayCommand<object> _DrawCommand;
        private RelayCommand<HobArchimedWormViewModel> _ShowWormsCommand;
        private RelayCommand<int> _RbCheckAccuracyClassCommand;
        private RelayCommand<object> _SaveWormCommand;
        private RelayCommand<bool> _CheckedBoolCommand;
        private RelayCommand<bool> _UncheckedBoolCommand;

        /// <summary>
        /// The signature only takes and returns a long, so CharSet.Unicode has no effect on how its
        /// arguments are marshaled.
        /// </summary>
        [DllImport("Project1.dll", EntryPoint = "Sum2andX", CharSet = CharSet.Unicode)]
        private static extern long Sum2andX(long value);

        /// <summary>
        /// No CharSet is given, so C# uses the ANSI default and the call binds to the ANSI form of
        /// the Win32 function; the strings it returns come back through the StringBuilder buffers.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation")]
        private static extern bool GetVolumeInformation(string rootPathName, StringBuilder volumeNameBuffer, int volumeNameSize, ref int volumeSerialNumber, ref int maximumComponentLength, ref int fileSystemFlags, StringBuilder fileSystemNameBuffer, int fileSystemNameSize);

        /// <summary>
        /// The serial number of the volume whose root is given, as decimal digits.
        /// </summary>
        private static string GetVolumeSerial(string rootPathName)
        {
            // These three are filled by reference by the native call; starting at zero means a
            // failed call leaves volumeSerial at 0.
            int volumeSerial = 0, maximumComponentLength = 0, fileSystemFlags = 0;
            // The volume name and file system name buffers each get room for 256 characters and
            // are thrown away afterwards; the success flag the call returns is not checked.
            GetVolumeInformation(rootPathName, new StringBuilder(256), 256, ref volumeSerial, ref maximumComponentLength, ref fileSystemFlags, new StringBuilder(256), 256);
            // The serial is a signed int, so a serial with its top bit set prints as negative, for
            // example 0x80000000 becomes "-2147483648".
            return volumeSerial.ToString();
        }

        public ArchimedWormData DataArchimedWorm
        {
            get { return _DataArchimedWorm; }
            set
            {
                // Replacing the worm with the same object raises no notification, so bound
                // controls refresh only when a different instance is assigned.
                if (_DataArchimedWorm == value)
                    return;

                _DataArchimedWorm = value;
                RaisePropertyChanged("DataArchimedWorm");
            }
        }

        /// <summary>
        /// An auto-property with no change notification, so the view only sees a new list if it
        /// reads the property again.
        /// </summary>
        public List<ArchimedesWorm> WormsShortCol { get; set; }

        public HobData DataHob
        {
            get { return _DataHob; }
            set
            {
                if (_DataHob == value)
                {
                    return;
                }
                _DataHob = value;
                RaisePropertyChanged("DataHob");
            }
        }

        /// <summary>
        /// Unlike DataArchimedWorm and DataHob, this setter and the ones after it raise a
        /// notification even when the new value equals the old one.
        /// </summary>
        public List<ErrorsToDisplay> ErrorsList
        {
            get { return _ErrorsList; }
            set
            {
                _ErrorsList = value;
                RaisePropertyChanged("ErrorsList");
            }
        }

        public bool CanSaveWorm
        {
            get { return _CanSaveWorm; }
            set
            {
                _CanSaveWorm = value;
                RaisePropertyChanged("CanSaveWorm");
            }
        }

        public bool CanDraw
        {
            get { return _CanDraw; }
            set
            {
                _CanDraw = value;
                RaisePropertyChanged("CanDraw");
            }
        }

        public bool IsValueBO_FromDB
        {
            get { return _IsValueBO_FromDB; }
            set
            {
                _IsValueBO_FromDB = value;
                RaisePropertyChanged("IsValueBO_FromDB");
            }
        }

        /// <summary>
        /// Starts as Collapsed from the constructor, so the error list is hidden until something
        /// sets it to Visible.
        /// </summary>
        public Visibility IsVisibleErrorList
        {
            get { return _IsVisibleErrorList; }
            set
            {
                _IsVisibleErrorList = value;
                RaisePropertyChanged("IsVisibleErrorList");
            }
        }

        public String DrawindName
        {
            get { return _DrawindName; }
            set
            {
                _DrawindName = value;
                RaisePropertyChanged("DrawindName");
            }
        }

        /// <summary>
        /// Runs every setup step inside one try block, so the first exception skips all later steps
        /// and is reported in a message box instead of being thrown to the caller.
        /// </summary>
        public HobArchimedWormViewModel(IDataService dataService)
        {
            // Backing fields are written directly here, before any view is bound, so these first
            // values raise no change notifications.
            _ModulFilterString = "ModulFilter";
            _CoefficientWormDiameter_qFilterString = "CoefficientWormDiameter_qFilter";
            _NumberThreadWormFilterString = "NumberThreadWormFilter";
            _WormWorkFaceWidth_b1FilterString = "WormWorkFaceWidth_b1Filter";
            _CoefHaFilterString = "CoefHaFilter";
            _CommonFilterString = "Freza.View.winArchimedWorms. Irregular Archimed Worms. ";

            // These set the initial values of the save and draw permissions, the BO-from-database
            // flag and the error list visibility, again without notifications.
            _CanSaveWorm = true;
            _CanDraw = true;
            _IsValueBO_FromDB = true;
            _IsVisibleErrorList = Visibility.Collapsed;

            try
            {
                // Built first, so it is already set even when a later step such as opening the
                // database fails.
                _MachineId = String.Concat("ID_PREFIX", GetVolumeSerial("ID_SOURCE"), "ID_SUFFIX");

                // The callback takes whatever item the service returns and ignores the error
                // argument, so a failed load leaves DataArchimedWorm as the service passed it.
                dataService.GetArchimedWormData((item, error) =>
                {
                    DataArchimedWorm = item;
                });
                // Subscribed here, so the worm loaded when the view opens is handled.
                ValueChanged += gearViewModel_HobChanged;

                // The database must exist before the worm list and the deviations are loaded,
                // since they query it.
                _mDB = new CommonDB();

                // Called without awaiting anything, so the worm list may still be loading while
                // GetDeviationForHobGear runs.
                GetCollectiveDataAsync();
                GetDeviationForHobGear();
                // Goes through the property, unlike the field write above, so the view receives a
                // CanSaveWorm notification once setup completes.
                CanSaveWorm = true;
            }
            catch (Exception eException)
            {
                // The fixed " *47*" suffix tells this error message apart from other message boxes
                // that show an exception text.
                System.Windows.MessageBox.Show(eException.Message + " *47*", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Copies the hob data carried by the event into DataHob, which raises a notification only
        /// if it is a different instance.
        /// </summary>
        private void _SetHobDataShortForm(System.Object sender, EventArgs e)
        {
            // A direct cast, so event args of any other type throw InvalidCastException instead of
            // being ignored.
            var varArg = (ParamHobDataEventArgs)e;

            DataHob = varArg.Input;

        }

        /// <summary>
        /// Every command property below follows the same pattern: the first read creates the
        /// RelayCommand and stores it in its field, and each later read returns that same instance,
        /// so the view always binds to one command per action.
        /// </summary>
        public RelayCommand<object> ViewLoadedCommand
        {
            get
            {
                return _ViewLoadedCommand
                        ?? (_ViewLoadedCommand = new RelayCommand<System.Object>(WormLoad));
            }
        }

        public RelayCommand<string> GotFocusModulCommand
        {
            get
            {
                return _GotFocusModulCommand
                        ?? (_GotFocusModulCommand = new RelayCommand<string>(TxtModul_ToGotFocus));
            }
        }

        public RelayCommand<string> LostFocusModulCommand
        {
            get
            {
                return _LostFocusModulCommand
                        ?? (_LostFocusModulCommand = new RelayCommand<string>(TxtModul_ToLostFocus));
            }
        }

        public RelayCommand<string> ChangeModulCommand
        {
            get
            {
                return _ChangeModulCommand
                        ?? (_ChangeModulCommand = new RelayCommand<string>(TxtModul_PreviewTextInput));
            }
        }

        public RelayCommand<string> GotFocusWormDiameter_Q_Command
        {
            get
            {
                return _GotFocusWormDiameter_Q_Command
                        ?? (_GotFocusWormDiameter_Q_Command = new RelayCommand<string>(TxtCoefficientWormDiameter_q_ToGotFocus));
            }
        }

        public RelayCommand<string> LostFocusWormDiameter_Q_Command
        {
            get
            {
                return _LostFocusWormDiameter_Q_Command
                        ?? (_LostFocusWormDiameter_Q_Command = new RelayCommand<string>(TxtCoefficientWormDiameter_q_ToLostFocus));
            }
        }

        public RelayCommand<string> ChangeWormDiameter_Q_Command
        {
            get
            {
                return _ChangeWormDiameter_Q_Command
                        ?? (_ChangeWormDiameter_Q_Command = new RelayCommand<string>(TxtCoefficientWormDiameter_q_PreviewTextInput));
            }
        }

        public RelayCommand<string> GotFocusCoefHa_Command
        {
            get
            {
                return _GotFocusCoefHa_Command
                        ?? (_GotFocusCoefHa_Command = new RelayCommand<string>(TxtCoefHa_ToGotFocus));
            }
        }

        public RelayCommand<string> LostFocusCoefHa_Command
        {
            get
            {
                return _LostFocusCoefHa_Command
                        ?? (_LostFocusCoefHa_Command = new RelayCommand<string>(TxtCoefHa_ToLostFocus));
            }
        }

        public RelayCommand<string> ChangeCoefHa_Command
        {
            get
            {
                return _ChangeCoefHa_Command
                        ?? (_ChangeCoefHa_Command = new RelayCommand<string>(TxtCoefHa_PreviewTextInput));
            }
        }

        public RelayCommand<string> GotFocusCoefH_Command
        {
            get
            {
                return _GotFocusCoefH_Command
                        ?? (_GotFocusCoefH_Command = new RelayCommand<string>(TxtCoefH_ToGotFocus));
            }
        }

        public RelayCommand<string> LostFocusCoefH_Command
        {
            get
            {
                return _LostFocusCoefH_Command
                        ?? (_LostFocusCoefH_Command = new RelayCommand<string>(TxtCoefH_ToLostFocus));
            }
        }

        public RelayCommand<string> ChangeCoefH_Command
        {
            get
            {
                return _ChangeCoefH_Command
                        ?? (_ChangeCoefH_Command = new RelayCommand<string>(TxtCoefH_PreviewTextInput));
            }
        }

        public RelayCommand<string> GotFocusCoefC_Command
        {
            get
            {
                return _GotFocusCoefC_Command
                        ?? (_GotFocusCoefC_Command = new RelayCommand<string>(TxtCoefC_ToGotFocus));
            }
        }

        public RelayCommand<string> LostFocusCoefC_Command
        {
            get
            {
                return _LostFocusCoefC_Command
                        ?? (_LostFocusCoefC_Command = new RelayCommand<string>(TxtCoefC_ToLostFocus));
            }
        }

        public RelayCommand<string> ChangeCoefC_Command
        {
            get
            {
                return _ChangeCoefC_Command
                        ?? (_ChangeCoefC_Command = new RelayCommand<string>(TxtCoefC_PreviewTextInput));
            }
        }

        public RelayCommand<string> GotFocusX_Command
        {
            get
            {
                return _GotFocusX_Command
                        ?? (_GotFocusX_Command = new RelayCommand<string>(TxtX_ToGotFocus));
            }
        }

        public RelayCommand<string> LostFocusX_Command
        {
            get
            {
                return _LostFocusX_Command
                        ?? (_LostFocusX_Command = new RelayCommand<string>(TxtX_ToLostFocus));
            }
        }

        public RelayCommand<string> ChangeX_Command
        {
            get
            {
                return _ChangeX_Command
                        ?? (_ChangeX_Command = new RelayCommand<string>(TxtX_PreviewTextInput));
            }
        }

        public RelayCommand<string> GotFocusZ2_Command
        {
            get
            {
                return _GotFocusZ2_Command
                        ?? (_GotFocusZ2_Command = new RelayCommand<string>(TxtNumberThreadWorm_n_ToGotFocus));
            }
        }

        public RelayCommand<string> LostFocusZ2_Command
        {
            get
            {
                return _LostFocusZ2_Command
                        ?? (_LostFocusZ2_Command = new RelayCommand<string>(TxtNumberThreadWorm_n_ToLostFocus));
            }
        }

        /// <summary>
        /// This text-change command runs the handler named NumericTextBoxZ2_LostFocus, not one
        /// named for preview input like the other Change commands.
        /// </summary>
        public RelayCommand<string> ChangeZ2_Command
        {
            get
            {
                return _ChangeZ2_Command
                        ?? (_ChangeZ2_Command = new RelayCommand<string>(NumericTextBoxZ2_LostFocus));
            }
        }

        /// <summary>
        /// The focus commands for b1 run the handlers named NumericTextBoxEP_GotFocus and
        /// NumericTextBoxEP_LostFocus, while its change command below runs
        /// NumericTextBoxB1_LostFocus.
        /// </summary>
        public RelayCommand<string> GotFocusWormWorkFaceWidth_b1_Command
        {
            get
            {
                return _GotFocusWormWorkFaceWidth_b1_Command
                        ?? (_GotFocusWormWorkFaceWidth_b1_Command = new RelayCommand<string>(NumericTextBoxEP_GotFocus));
            }
        }

        public RelayCommand<string> LostFocusWormWorkFaceWidth_b1_Command
        {
            get
            {
                return _LostFocusWormWorkFaceWidth_b1_Command
                        ?? (_LostFocusWormWorkFaceWidth_b1_Command = new RelayCommand<string>(NumericTextBoxEP_LostFocus));
            }
        }

        public RelayCommand<string> ChangeWormWorkFaceWidth_b1_Command
        {
            get
            {
                return _ChangeWormWorkFaceWidth_b1_Command
                        ?? (_ChangeWormWorkFaceWidth_b1_Command = new RelayCommand<string>(NumericTextBoxB1_LostFocus));
            }
        }

        public RelayCommand<string> CheckedUseBOCommand
        {
            get
            {
                return _CheckedUseBOCommand
                        ?? (_CheckedUseBOCommand = new RelayCommand<string>(FromDBCheckBoxBO_Checked));
            }
        }

        public RelayCommand<string> UncheckedUseBOCommand
        {
            get
            {
                return _UncheckedUseBOCommand
                        ?? (_UncheckedUseBOCommand = new RelayCommand<string>(FromDBCheckBoxBO_Unchecked));
            }
        }

        public RelayCommand<string> HelpCommand
        {
            get
            {
                return _HelpCommand
                        ?? (_HelpCommand = new RelayCommand<string>(Help_request));
            }
        }

        public RelayCommand<object> DrawCommand
        {
            get
            {
                return _DrawCommand
                        ?? (_DrawCommand = new RelayCommand<object>(Draw_Data_Send));
            }
        }



        /// <summary>
        /// The command parameter is typed as this view model, so the view has to pass a
        /// HobArchimedWormViewModel when it invokes it.
        /// </summary>
        public RelayCommand<HobArchimedWormViewModel> ShowWormsCommand
        {
            get
            {
                return _ShowWormsCommand
                        ?? (_ShowWormsCommand = new RelayCommand<HobArchimedWormViewModel>(Find_Worm_Request));
            }
        }


        /// <summary>
        /// Handles a selection from the worm library: it takes the chosen Id, swaps the library
        /// record into the form and sets the BO deviation from the database.
        /// </summary>
        private void _ShowWorms_OnGetId(object sender, ParamIdSelectedEventArgs args)
        {
            // A null argument returns early, and the library window is then left open.
            if (args == null) return;

            // The window is closed before the record is loaded, so it is already closed even if
            // WormArchimedes_Get throws.
            _WormLibraryWindow.Close();

            ArchimedWormData data = WormArchimedes_Get(args.Id);

            // The module, q, thread count, b1 and accuracy come from the library record, while z2,
            // CoefHa, CoefC, X and CoefH are still read from the current DataArchimedWorm; this
            // call has to run before the assignment below, since afterwards those reads would
            // return the library record's values.
            FillCommonPartData(data.Modul, data.CoefficientWormDiameter_q, data.NumberThreadWorm_n, data.WormWorkFaceWidth_b1, (int)data.DegreeAccuracy, DataArchimedWorm.NumberTeethWormGear_z2, DataArchimedWorm.CoefHa, DataArchimedWorm.CoefC, DataArchimedWorm.X, DataArchimedWorm.CoefH, 0);

            // Replaces the whole worm object, so anything set on the previous instance and not
            // copied by FillCommonPartData is lost.
            DataArchimedWorm = data;

            // BO is looked up from the database by the new module and written onto the new object;
            // this does not go through the DataArchimedWorm setter, so no DataArchimedWorm
            // notification is raised for it.
            DataArchimedWorm.TopDeviationThinningTooth_BO = _mDB.TopDeviationThinningToothBO_Get(data.Modul, "BO");
            // Marks the BO value as coming from the database, which matches the lookup just done.
            IsValueBO_FromDB = true;
        }

        /// <summary>
        /// The radio buttons pass the accuracy class as an int parameter to
        /// AcceptClassDamage_Changed.
        /// </summary>
        public RelayCommand<int> RbCheckAccuracyClassCommand
        {
            get
            {
                return _RbCheckAccuracyClassCommand
                        ?? (_RbCheckAccuracyClassCommand = new RelayCommand<int>(AcceptClassDamage_Changed));
            }
        }
    }
}
