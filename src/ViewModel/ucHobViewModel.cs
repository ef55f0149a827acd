/*
 * Drives the hob panel: it takes caret-separated calculation parameters from the MVVM Light
 * messenger, turns them into a HobData held in DataHob and announces each finished result through
 * HobChanged. For the Archimedes type, the outer diameter, bore and length are computed by three
 * formula helpers and merged with a stored row. For the gear type, a row is picked from the
 * HobForGear table by module and quality degree. Every table access opens its own OLE DB
 * connection to a Hobs.mdb file, queries the table named after the hob type, and closes the
 * connection again. Commands bound to the view open a library window for choosing a stored hob,
 * save the current hob, and replay the last message to recompute it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data.OleDb;
using System.Windows;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using Freza.View;
using Freza.Model;
using static Freza.Model.HobGearData;
using Freza.Helper;
using Freza.Properties;

namespace Freza.ViewModel
{
    /// <summary>
    /// State shared between the steps lives in fields. _notificationMessage keeps the last message
    /// for recalculation, _calcHob holds the working Archimedes hob, and CurrentHobType decides
    /// which table every query reads. Eight of the ten public properties raise PropertyChanged for
    /// WPF binding; ErrorsListClear and CurrentHobType do not.
    /// </summary>
    public class ucHobViewModel : ViewModelBase
    {
        #region Events and Delegates

        /// <summary>
        /// Raised in two places: at the end of calcHob_Forming (but not on its early return) and
        /// after a hob is chosen in the library window. It always carries a ParamHobDataEventArgs
        /// wrapping DataHob, so subscribers must cast the EventArgs to read the hob.
        /// </summary>
        public event EventHandler     HobChanged; //объявляем событие
        #endregion

        #region Fields


        /// <summary>
        /// Set to true once, in the constructor, right after the messenger registration.
        /// </summary>
        bool                                 isMessenger_Register;
        WinHobs                              _winHobs;
        HobData                              _dataHob; //объявляем поле 
        /// <summary>
        /// Working hob for the Archimedes calculation. It is kept between calls, so a recalculation
        /// only fills the fields that are still zero. At the end of that calculation it is assigned
        /// to DataHob and becomes the same object.
        /// </summary>
        HobData                              _calcHob;
        bool                                 _canSaveHob;         
        /// <summary>
        /// Null until the first message arrives. A recalculation requested before then fails inside
        /// ExecuteCalcCommand and is shown by its catch.
        /// </summary>
        NotificationMessage                  _notificationMessage; //поле используется для пересчёта инструмента             
        Visibility                           _isVisibleErrorListHob; //видимость списка ошибок
        List<ErrorsToDisplay>                _errorsListHob; //список ошибок
        List<ErrorsToDisplay>                _errorsListClear;
        /// <summary>
        /// Set from field 5 of each message. Its enum name is also the table name in the queries,
        /// saves and deletes that use it.
        /// </summary>
        HobTypeEnum                          _currentHobType;

        /// <summary>
        /// Rows of the current hob type whose module matches the last requested one; rebuilt by
        /// hobsShortCol_Refresh and by the library command.
        /// </summary>
        List<HobData>                        _hobsShortCol;
        Visibility                           _hobListButtonVisibslity;
        Visibility                           _calcButtonVisibility;

        #endregion
        /// <summary>
        /// Member names are put verbatim into SQL as table names through ToString, so renaming a
        /// member changes the table queried. The numbers match the type code carried in field 5 of
        /// a message.
        /// </summary>
        public enum HobTypeEnum
        {
            HobArchimedes = 1,
            HobForGear = 2,
            /// <summary>
            /// messageGetHobType never returns this member; a code of 3 is mapped to HobArchimedes.
            /// </summary>
            HobSplineLine = 3
        }
        
        public bool IsMessenger_Register
        {
            get { return isMessenger_Register; }
            set
            {
                isMessenger_Register = value;
                RaisePropertyChanged("IsMessenger_Register");
            }
        }

        public HobData DataHob
        {
            get { return _dataHob; }
            set
            {
                // Assigning the object that is already held raises nothing. Editing the fields of
                // the current HobData therefore does not, by itself, notify bindings to DataHob.
                if (ReferenceEquals(_dataHob, value))
                {
                    return;
                }
                _dataHob = value;
                RaisePropertyChanged("DataHob");
            }
        }

        public bool CanSaveHob
        {
            get { return _canSaveHob; }
            set
            {
                _canSaveHob = value;
                RaisePropertyChanged("CanSaveHob");
            }
        }

        public Visibility IsVisibleErrorListHob
        {
            get { return _isVisibleErrorListHob; }
            set
            {
                _isVisibleErrorListHob = value;
                RaisePropertyChanged("IsVisibleErrorListHob");
            }
        }

        public List<ErrorsToDisplay> ErrorsListHob
        {
            get { return _errorsListHob; }
            set
            {
                _errorsListHob = value;
                RaisePropertyChanged("ErrorsListHob");
            }
        }

        /// <summary>
        /// Plain storage with no change notification.
        /// </summary>
        public List<ErrorsToDisplay> ErrorsListClear
        {
            get { return _errorsListClear; }
            set { _errorsListClear = value; }
        }

        /// <summary>
        /// No change notification: views bound to it are not updated when a message changes the hob
        /// type.
        /// </summary>
        public HobTypeEnum CurrentHobType
        {
            get { return _currentHobType; }
            set { _currentHobType = value; }
        }

        public List<HobData> HobsShortCol
        {
            get { return _hobsShortCol; }
            set
            {
                _hobsShortCol = value;
                RaisePropertyChanged("HobsShortCol");
            }
        }

        /// <summary>
        /// hobsShortCol_Refresh makes this Visible only when more than one row shares the module,
        /// so the picker is offered only when there is a choice.
        /// </summary>
        public Visibility HobListButtonVisibslity
        {
            get { return _hobListButtonVisibslity; }
            set
            {
                _hobListButtonVisibslity = value;
                RaisePropertyChanged("HobListButtonVisibslity");
            }
        }

        /// <summary>
        /// Visible for the Archimedes type and collapsed for the gear type; set on every processed
        /// message.
        /// </summary>
        public Visibility CalcButtonVisibility
        {
            get { return _calcButtonVisibility; }
            set
            {
                _calcButtonVisibility = value;
                RaisePropertyChanged("CalcButtonVisibility");
            }
        }

        /// <summary>
        /// Folder names that AppPathCalc appends for its path keys; field initializers run before
        /// the constructor body, so they are ready when the constructor builds the connection
        /// strings.
        /// </summary>
        string messageFrom = "MessageFrom";
        string messageBack = "MessageBack";
        string messageTo = "MessageTo";
        string applicationCompany = "ExampleCompany";
        string applicationProduct = "ExampleProduct";
        /// <summary>
        /// Comma-joined form of listParamsMarks, built in the constructor: Id, Modul, NaruzhDiam
        /// and so on, in list order.
        /// </summary>
        string paramsMarksLine;
        List<string> listParamsMarks;

        /// <summary>
        /// The database file path is appended directly after Data Source= to form a complete
        /// connection string.
        /// </summary>
        string connectionProvider = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
        /// <summary>
        /// connectionStringHobs serves reads and deletes, while connectionStringSet serves saves,
        /// counts and the existence check. Both are built from the CompanyProduct path plus
        /// Hobs.mdb, so they name the same file.
        /// </summary>
        string connectionStringHobs;
        string connectionStringSet;
        string connectionStringLocal;

        #region Constructors
        CommonDB cDB;
        /// <summary>
        /// Standard module values loaded once in the constructor. When no exact row exists, a
        /// requested module is snapped to the nearest entry in this array.
        /// </summary>
        double[] TablicaGostModules;

        /// <summary>
        /// The order of steps matters. The connection strings come first, because every later query
        /// uses them. HobDataLoaded is subscribed before any load can raise it. The messenger is
        /// registered last, so a message can only arrive once the module table is in place.
        /// </summary>
        public ucHobViewModel()
        {
            connectionStringHobs = connectionProvider + AppPathCalc("CompanyProduct") + "\\Hobs.mdb";
            connectionStringLocal = connectionProvider + AppPathCalc("ApplicationPath") + "\\Hobs.mdb";

            listParamsMarks = new List<string>
            {
                "Id",
                "Modul",
                "NaruzhDiam",
                "VnutrDiam",
                "KolcoDiam",
                "Length",
                "OstrDeystv",
                "LengthKolca",
                "QualityDegree"
            };
            
            paramsMarksLine = "";
            CanSaveHob = true;
            IsVisibleErrorListHob = Visibility.Collapsed;
            connectionStringSet = connectionProvider + AppPathCalc("CompanyProduct") + "\\Hobs.mdb";
            paramsMarksLine = string.Join(",", listParamsMarks);
            this.HobDataLoaded += dataHobLoaded;
            cDB = new CommonDB();
            // Reads the module list through CommonDB once; every nearest-module lookup in
            // calcHob_Forming uses this array.
            TablicaGostModules = cDB.Modules_Get("RTable10_8");
            // From here on, every NotificationMessage sent through this view model's messenger
            // reaches notificationMessageAction, whatever its text.
            MessengerInstance.Register<NotificationMessage>(this, notificationMessageAction);
            IsMessenger_Register = true;
            CanSaveHob = true;
        }  
              
        #endregion
        #region Methods
        /// <summary>
        /// Stores the message before calculating so CalculateHobCommand can replay it later.
        /// Passing false makes the Archimedes path reload _calcHob from the table.
        /// </summary>
        private void notificationMessageAction(NotificationMessage e)
        {
            _notificationMessage = e;
            calcHob_Forming(e, false);
        }
        /// <summary>
        /// The message is parsed into local values, the hob list is refreshed, and one of the two
        /// type branches then builds DataHob. When isNewCalc is true, the Archimedes branch reuses
        /// the previous _calcHob instead of reading the table again.
        /// </summary>
        private void calcHob_Forming(NotificationMessage e, bool isNewCalc)
        {
            // Fields are read by position: 0, 1 and 4 through 11. Fields 2 and 3 are parsed but
            // not used, and any field missing from a short message keeps its zero default. For
            // example, "2^20^0^0^7^1" gives module 2, second value 20, quality degree 7 and type
            // code 1, and every later value stays 0.
            string[] param = e.Notification.Split(new Char[] { '^' });
            int lenghtParam = param.Length;
            double newModule = 0;
            double newmt = 0, newDaoNew = 0;
            int newQualityDegree = 0;
            int continueCalc = 0;
            double teethDbHob = 0, x = 0, pitchHob = 0,
                   coefHob = 0, fpHob = 0;
            double[] paramValue = new double[lenghtParam];

            for (int i = 0; i < lenghtParam; i++)
            {                 
                // Commas become points before parsing with the invariant culture, so "2,5" and
                // "2.5" both give 2.5. Text that still fails to parse counts as 0.
                if (!double.TryParse(param[i].Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out paramValue[i]))
                {
                    paramValue[i] = 0;
                }
                if (i == 0)
                {
                    newmt = paramValue[i];
                }
                if (i == 1)
                {
                    newDaoNew = paramValue[i];
                }
                if (i == 4)
                {
                    // The cast truncates toward zero, so a value of 7.9 becomes quality degree 7.
                    newQualityDegree = (int)paramValue[i];
                }
                if (i == 5)
                {
                    CurrentHobType = messageGetHobType((int)paramValue[i]);
                }
                if (i == 6)
                {
                    pitchHob = paramValue[i];
                }
                if (i == 7)
                {
                    teethDbHob = paramValue[i];
                }
                if (i == 8)
                {
                    x = paramValue[i];
                }
                if (i == 9)
                {
                    coefHob = paramValue[i];
                }
                if (i == 10)
                {
                    fpHob = paramValue[i];
                }
                if (i == 11)
                {
                    // Zero means "calculate". Any other value is a record Id that is loaded as it
                    // stands from the current type's table.
                    continueCalc = (int)paramValue[i];
                }
            }
            // The list is refreshed with the raw module before either branch runs. The list button
            // therefore reflects the exact module, even when the gear branch later falls back to
            // the nearest standard module.
            hobsShortCol_Refresh(CurrentHobType, newmt, newQualityDegree);
            if (CurrentHobType == HobTypeEnum.HobArchimedes)
            {
                CalcButtonVisibility = Visibility.Visible;
                if (continueCalc == 0)
                {
                    // Field 1 is passed as phi, field 7 as c and field 8 as psi. With the values
                    // 2, 20, 1.25 and 0.25 this gives 46.4.
                    double daoNew = DaoNew_Get(newmt, newDaoNew, teethDbHob, x);
                    if (!isNewCalc)
                    {
                        // The stored row must match both the module and the computed diameter to
                        // three decimals. When none does, all of the row's fields come back as
                        // zero and are filled below.
                        _calcHob = DataHob_Get(CurrentHobType, newmt, daoNew);
                    }
                    // Only zero fields are replaced, so values from a stored row, or from a
                    // previous run when recalculating, win over the message.
                    _calcHob.Modul = _calcHob.Modul == 0 ? newmt : _calcHob.Modul;
                    _calcHob.HobExternalDiam_dao = _calcHob.HobExternalDiam_dao == 0 ? daoNew : _calcHob.HobExternalDiam_dao;
                    // Table defaults are looked up only when the row lacks a flute count, a collar
                    // length or a length. The module is first snapped to the nearest standard
                    // value.
                    if (_calcHob.ChipFlute_zo == 0 || _calcHob.HobLengthCollar_l1 == 0 || _calcHob.HobLength_L == 0)
                    {
                        newModule = CommonValues.NearestArrayValue_Get(TablicaGostModules, newmt);
                        if (TablicaGostModules != null && TablicaGostModules.Length > 0)
                        {
                            HobGear gearProperties = this.hobGear_Get(newModule, newQualityDegree);
                            // A missing gear row, or a zero value in it, falls back to 8 flutes
                            // and a collar length of 5.
                            _calcHob.ChipFlute_zo = gearProperties == null || gearProperties.ChipFlute_zo == 0 ? 8 : gearProperties.ChipFlute_zo;
                            _calcHob.HobLengthCollar_l1 = gearProperties == null || gearProperties.LengthCollar_l1 == 0 ? 5 : gearProperties.LengthCollar_l1;
                        }                        
                    }
                    
                    // Field 10 is passed as fp and field 8 as c. The bore is always recomputed,
                    // even when the stored row had one.
                    _calcHob.HobDiamHole_d = diamHole_Get(newmt, _calcHob.HobExternalDiam_dao, _calcHob.ChipFlute_zo,
                                                       fpHob, x);
                    // The collar diameter is kept at no less than 1.5 times the bore: a bore of 29
                    // gives 43.5, unless the stored collar is already larger.
                    _calcHob.HobDiamCollar_d1 = _calcHob.HobDiamCollar_d1 == 0 || _calcHob.HobDiamCollar_d1 <= _calcHob.HobDiamHole_d * 1.5 ?
                                             _calcHob.HobDiamHole_d * 1.5 : _calcHob.HobDiamCollar_d1;
                    // For modules below 1, this overrides any table or default collar length with
                    // 2. It runs after the bore is computed, so only the overall length sees it.
                    if (newmt < 1)
                    {
                        _calcHob.HobLengthCollar_l1 = 2;
                    }
                    // The useful length gets a collar at each end and is then rounded to a whole
                    // number. For example, 22.557 + 2 × 5 = 32.557, which rounds to 33.
                    _calcHob.HobLength_L = Math.Round(lengthHobTopUseful_Get(newmt, pitchHob, teethDbHob, fpHob, x, coefHob) + _calcHob.HobLengthCollar_l1 * 2);
                    // DataHob and _calcHob now refer to one object, so edits made to DataHob are
                    // what a later recalculation starts from, as long as DataHob is not replaced
                    // first.
                    DataHob = _calcHob;
                }
                else
                {
                    // The stored record is shown as it is, with no formula applied.
                    DataHob = DataHobById_Get(CurrentHobType, continueCalc);
                }
            }
            else if(CurrentHobType == HobTypeEnum.HobForGear)
            {
                CalcButtonVisibility = Visibility.Collapsed;
                if (continueCalc == 0)
                {
                    // The exact module is tried first; the nearest standard module is used only
                    // when that finds nothing.
                    HobGear gearProp = hobGear_Get(newmt, newQualityDegree);
                    if (gearProp == null)
                    {
                        newModule = CommonValues.NearestArrayValue_Get(TablicaGostModules, newmt);
                        gearProp = hobGear_Get(newModule, newQualityDegree);
                    }
                    
                    if (gearProp != null)
                    {
                        // Copies the chosen gear row into a fresh HobData. The row's own Id is
                        // kept, so a later save updates that record.
                        DataHob = new HobData(true)
                              {
                                Id = gearProp.Id,
                                Modul = gearProp.Modul,
                                HobExternalDiam_dao = gearProp.ExternalDiam_dao,
                                HobDiamHole_d = gearProp.DiamHole_d,
                                HobDiamCollar_d1 = gearProp.DiamCollar_d1,
                                HobLengthCollar_l1 = gearProp.LengthCollar_l1,
                                HobLength_L = gearProp.Length_L,
                                ChipFlute_zo = gearProp.ChipFlute_zo
                              };
                    }
                    else
                    {
                        // No table row for the module: there is no hob to show, so the current
                        // hob is kept unchanged and no one is notified.
                        return;
                    }
                }
                else
                {
                    DataHob = DataHobById_Get(CurrentHobType, continueCalc);
                }
                // The quality degree from the message overrides the stored one, on both the
                // calculated path and the Id path.
                DataHob.QualityDegree = newQualityDegree;
            }
            
            // Reached only after a hob was produced; the early return in the gear branch leaves
            // these flags and the event untouched.
            IsVisibleErrorListHob = Visibility.Collapsed;
            CanSaveHob = true;
            if (HobChanged != null)
            {
                HobChanged(this, new ParamHobDataEventArgs(DataHob));
            }
        }
        /// <summary>
        /// Loads every row of the given type with this module, filtered by quality degree for gear
        /// hobs, and shows the picker button only when more than one row comes back.
        /// </summary>
        private void hobsShortCol_Refresh(HobTypeEnum hobType, double modul, int qualityDegree)
        {
            HobsShortCol = HobList_Get(hobType, modul, qualityDegree);
            HobListButtonVisibslity = HobsShortCol != null && HobsShortCol.Count > 1 ? Visibility.Visible : Visibility.Collapsed;
        }
        /// <summary>
        /// Maps the message's type code: 1 gives HobArchimedes, 2 gives HobForGear, and every other
        /// value, including 3, gives HobArchimedes.
        /// </summary>
        private HobTypeEnum messageGetHobType(int e)
        {
            if (e == 1)
            {
                return HobTypeEnum.HobArchimedes;
            }
            else if (e == 2)
            {
                return HobTypeEnum.HobForGear;
            }

            return HobTypeEnum.HobArchimedes;
        }
        /// <summary>
        /// Расчёт наружного диаметра фрезы по формуле (1)
        /// </summary>
        /// <param name="Modul"></param>
        /// <param name="phi"></param>
        /// <param name="c"></param>
        /// <param name="psi"></param>
        /// <returns></returns>
        private double DaoNew_Get(double Modul, double phi, double c, double psi)
        {
            // The outer diameter is m·phi + 2·c·m + 2·(psi + 0.1)·m, where 0.1 is an added
            // interference term. With m = 2, phi = 20, c = 1.25 and psi = 0.25: 40 + 5 + 1.4 =
            // 46.4. The result is 0 only if the catch runs.
            double diamHob = 0;
            try
            {
                double daoNew_Pic1 = phi * Modul;
                double daoNew_Pic2 = daoNew_Pic1 + 2 * c * Modul;
                double deltaInterference = 0.1;
                diamHob = daoNew_Pic2 + 2 * (psi + deltaInterference) * Modul;
                
            }
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + Resources.msgCalculateCriticalError, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            return diamHob;
        }

        /// <summary>
        ///  Расчёт диаметра посадочного отверстия по формуле (2)
        /// </summary>
        /// <param name="Modul"></param>
        /// <param name="dao_NaruzhDiam"></param>
        /// <param name="zo_ChipFlute"></param>
        /// <param name="fp"></param>
        /// <param name="c"></param>
        /// <returns></returns>
        private double diamHole_Get(double Modul, double dao_NaruzhDiam, double zo_ChipFlute, double fp, double c)
        {
            double diamHole = 0;
            try
            {
                // The backing drop per flute is π·dao·tan(fixed angle)/zo. With dao = 46.4 and zo
                // = 10, this is 145.77 × 0.1763 / 10 ≈ 2.57.
                double backing = Math.PI * dao_NaruzhDiam * Math.Tan(0.17453292519943295) / zo_ChipFlute;
                // Modules below 10 keep one decimal (2.57 becomes 2.6); larger modules are floored
                // to a whole number. Math.Round rounds an exact half to even.
                double backingRounded = Modul < 10 ?
                Math.Round(backing, 1) : Math.Floor(backing);
                double toothHeight = (fp + c) * Modul;
                // Modules below 1 get no extra 1 of flute depth.
                double allowance = Modul < 1 ? 0 : 1;
                double fluteDepth = toothHeight + backingRounded + allowance;                
                // The bore is the outer diameter less twice the flute depth and twice the module.
                // With m = 2, fp = 1.25 and c = 0.25: depth = 3 + 2.6 + 1 = 6.6, so 46.4 − 13.2 −
                // 4 = 29.2.
                diamHole = dao_NaruzhDiam - 2 * fluteDepth - 2 * Modul;
                // Modules below 1 keep one decimal; otherwise the value is floored, so 29.2
                // becomes 29.
                diamHole = Modul < 1 ? Math.Round(diamHole, 1) : Math.Floor(diamHole);
            }
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + Resources.msgCalculateCriticalError, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            return diamHole;
        }

        /// <summary>
        /// Расчёт габаритной длины основной зоны заборки по формуле (27)
        /// </summary>
        /// <param name="Modul"></param>
        /// <param name="phi"></param>
        /// <param name="psi"></param>
        /// <param name="fp"></param>
        /// <param name="c"></param>
        /// <param name="coef"></param>
        /// <returns></returns>
        private double lengthHobTopUseful_Get(double Modul, double phi, double psi, double fp, double c, double coef)
        {
            double usefulLength = 0;
            try
            {
                // Builds an outer circle from the pitch diameter and an inner circle smaller by
                // 2·(fp + c)·m. With m = 2, phi = 20, psi = 1.25, coef = 0.1, fp = 1.25 and c =
                // 0.25: outer 45.4, inner 39.4.
                double pitchDiam = phi * Modul;
                double outerDiam = pitchDiam + 2 * (psi + coef) * Modul;
                double outerRadius = outerDiam / 2;
                double innerDiam = outerDiam - 2 * (fp + c) * Modul;
                double innerRadius = innerDiam / 2;
                // This is the chord of the outer circle along the inner circle's tangent:
                // 2·√(22.7² − 19.7²) ≈ 22.56. When the inner radius exceeds the outer one,
                // Math.Sqrt returns NaN rather than throwing.
                usefulLength = 2 * Math.Sqrt(outerRadius * outerRadius - innerRadius * innerRadius);
            }
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + Resources.msgCalculateCriticalError, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            return usefulLength;
        }
        #region Отбор данных из БД
        /// <summary>
        /// Команда вызова окна выбора элементов библиотеки
        /// </summary>
        public RelayCommand<object> ShowHobsCommand
        {
            // The command is created on first access and reused after that; the other two commands
            // follow the same pattern.
            get { return _showHobsCommand ?? (_showHobsCommand = new RelayCommand<object>(ExecuteShowHobsCommand)); }
        }

        /// <summary>
        /// Событие получения номера выбранного в библиотеке элемента
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParamIdSelected(object sender, ParamIdSelectedEventArgs e)
        {
            // Closes the library window first, then loads the chosen record from the current
            // type's table and announces it through HobChanged.
            if (e != null)
            {
                _winHobs.Close();
                DataHob = DataHobById_Get(CurrentHobType, e.Id);
                if (HobChanged != null)
                {
                    HobChanged(this, new ParamHobDataEventArgs(DataHob));
                }
            }
            
        }
        /// <summary>
        /// Команда для сохранения фрезы
        /// </summary>
        public RelayCommand<object> SaveHobCommand
        {
            get { return _saveCommand ?? (_saveCommand = new RelayCommand<object>(ExecuteSaveCommand)); }
        }
        /// <summary>
        /// Команда для пересчёта фрезы
        /// </summary>
        public RelayCommand<object> CalculateHobCommand
        {
            get { return _calcCommand ?? (_calcCommand = new RelayCommand<object>(ExecuteCalcCommand)); }
        }
        
        #endregion

        #region Data
        #region Data_Message
        /// <summary>
        /// Subscribed in the constructor to dataHobLoaded; raised in the finally block of both
        /// single-record loaders, whether the read succeeded or failed.
        /// </summary>
        private event EventHandler HobDataLoaded;
        #endregion
        #region Data_Get

        /// <summary>
        /// Заполнение класса данными об инструменте по его типу и модулю
        /// </summary>
        /// <param name="hobType"></param>
        /// <param name="modul"></param>
        /// <param name="daoNew"></param>
        /// <param name="qualityDegree"></param>
        /// <returns></returns>
        private HobData DataHob_Get(HobTypeEnum hobType, double modul, double daoNew, int qualityDegree = 0)
        {
            // Reads one record matching the module, plus the outer diameter for Archimedes hobs or
            // the quality degree for gear hobs. If nothing matches, it returns a HobData with zero
            // dimensions rather than null.
            OleDbConnection connectionMDB = new OleDbConnection(connectionStringHobs);
            // The "f3" format with the invariant culture gives a point as the decimal separator,
            // whatever the user's locale: 2 becomes "2.000".
            string modulString = modul.ToString("f3", CultureInfo.InvariantCulture);
            string query = "SELECT * FROM " + hobType.ToString() + " WHERE Modul=" + modulString;
            
            if (hobType == HobTypeEnum.HobArchimedes)
            {
                // Matching on the diameter is an exact equality on the three-decimal text, so 46.4
                // is looked up as 46.400.
                string daoString = daoNew.ToString("f3", CultureInfo.InvariantCulture);
                query = query + " AND NaruzhDiam=" + daoString;
            }
            if (hobType == HobTypeEnum.HobForGear)
            {
                // With the default qualityDegree of 0, a gear lookup matches only rows whose
                // QualityDegree is 0.
                query = query + " AND QualityDegree=" + qualityDegree;
            }
            HobData dataHob = new HobData(true);
            OleDbCommand sqlExpressionMDB = new OleDbCommand(query);
            sqlExpressionMDB.Connection = connectionMDB;
            try
            {
                connectionMDB.Open();
                OleDbDataReader readerExpressionMDB = sqlExpressionMDB.ExecuteReader();
                // Only the first matching row is read; any further matches are ignored.
                if (readerExpressionMDB.Read())
                {
                    // Id, Modul, VnutrDiam, Length and OstrDeystv are cast directly, so a null or
                    // a differently typed value throws and ends in the catch. The other columns
                    // map DBNull to 0.
                    dataHob.Id = (int)readerExpressionMDB["Id"];
                    dataHob.Modul = (double)readerExpressionMDB["Modul"];
                    dataHob.HobExternalDiam_dao = readerExpressionMDB["NaruzhDiam"].GetType() == typeof(DBNull) ? 0 : (double)readerExpressionMDB["NaruzhDiam"];
                    dataHob.HobDiamHole_d = (double)readerExpressionMDB["VnutrDiam"];
                    dataHob.HobDiamCollar_d1 = readerExpressionMDB["KolcoDiam"].GetType() == typeof(DBNull) ? 0 : (double)readerExpressionMDB["KolcoDiam"];
                    dataHob.HobLength_L = (double)readerExpressionMDB["Length"];
                    dataHob.ChipFlute_zo = (double)readerExpressionMDB["OstrDeystv"];
                    dataHob.HobLengthCollar_l1 = readerExpressionMDB["LengthKolca"].GetType() == typeof(DBNull) ? 0 : (double)readerExpressionMDB["LengthKolca"];
                    dataHob.QualityDegree = readerExpressionMDB["QualityDegree"].GetType() == typeof(DBNull) ? 0 : (int)readerExpressionMDB["QualityDegree"];
                }
                else
                {
                    // QualityDegree is not reset here and keeps whatever the HobData(true)
                    // constructor set.
                    dataHob.Id = 0;
                    dataHob.Modul = 0;
                    dataHob.HobExternalDiam_dao = 0;
                    dataHob.HobLength_L = 0;
                    dataHob.HobDiamCollar_d1 = 0;
                    dataHob.HobLengthCollar_l1 = 0;
                    dataHob.HobDiamHole_d = 0;
                    dataHob.ChipFlute_zo = 0;
                }
            }
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + Resources.msgDBProblemsWithGetData, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                connectionMDB.Close();
                 // After the error is shown and the connection is closed, the type's table name is
                 // passed to CommonDB.ChangeTableColumns.
                 CommonDB.ChangeTableColumns(hobType.ToString());
            }
            finally
            {
                // The event carries the DataHob property, not the freshly read dataHob; the
                // method's caller gets the read result from the return value.
                if (HobDataLoaded != null)
                {
                    HobDataLoaded(this, new ParamHobDataEventArgs(DataHob));
                }
                connectionMDB.Close();
            }

            return dataHob;
        }

        /// <summary>
        /// Заполнение класса данными об инструменте по его типу и номеру записи
        /// </summary>
        /// <param name="hobType"></param>
        /// <param name="hobId"></param>
        /// <returns></returns>
        private HobData DataHobById_Get(HobTypeEnum hobType, int hobId)
        {
            // Same read as DataHob_Get, but keyed by record Id alone, so the module and quality
            // degree come from the stored row.
            OleDbConnection connectionMDB = new OleDbConnection(connectionStringHobs);
            // The integer Id goes into the SQL text as it stands, for example "WHERE Id = 12".
            string query = "SELECT * FROM " + hobType.ToString() + " WHERE Id = " + hobId.ToString();
            HobData dataHob = new HobData(true);
            OleDbCommand sqlExpressionMDB = new OleDbCommand(query);
            sqlExpressionMDB.Connection = connectionMDB;
            try
            {
                connectionMDB.Open();
                OleDbDataReader readerExpressionMDB = sqlExpressionMDB.ExecuteReader();
                if (readerExpressionMDB.Read())
                {
                    dataHob.Id = (int)readerExpressionMDB["Id"];
                    dataHob.Modul = (double)readerExpressionMDB["Modul"];
                    dataHob.HobExternalDiam_dao = readerExpressionMDB["NaruzhDiam"].GetType() == typeof(DBNull) ? 0 : (double)readerExpressionMDB["NaruzhDiam"];
                    dataHob.HobDiamHole_d = (double)readerExpressionMDB["VnutrDiam"];
                    dataHob.HobDiamCollar_d1 = readerExpressionMDB["KolcoDiam"].GetType() == typeof(DBNull) ? 0 : (double)readerExpressionMDB["KolcoDiam"];
                    dataHob.HobLength_L = (double)readerExpressionMDB["Length"];
                    dataHob.ChipFlute_zo = (double)readerExpressionMDB["OstrDeystv"];
                    dataHob.HobLengthCollar_l1 = readerExpressionMDB["LengthKolca"].GetType() == typeof(DBNull) ? 0 : (double)readerExpressionMDB["LengthKolca"];
                    dataHob.QualityDegree = readerExpressionMDB["QualityDegree"].GetType() == typeof(DBNull) ? 0 : (int)readerExpressionMDB["QualityDegree"];
                }
                else
                {
                    dataHob.Id = 0;
                    dataHob.Modul = 0;
                    dataHob.HobExternalDiam_dao = 0;
                    dataHob.HobLength_L = 0;
                    dataHob.HobDiamCollar_d1 = 0;
                    dataHob.HobLengthCollar_l1 = 0;
                    dataHob.HobDiamHole_d = 0;
                    dataHob.ChipFlute_zo = 0;
                }
            }
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + Resources.msgDBProblemsWithGetData, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                connectionMDB.Close();
                CommonDB.ChangeTableColumns(hobType.ToString());
            }
            finally
            {
                if (HobDataLoaded != null)
                {
                    HobDataLoaded(this, new ParamHobDataEventArgs(DataHob));
                }
                connectionMDB.Close();
            }

            return dataHob;
        }
        /// <summary>
        /// Reads every row for the module with no quality-degree filter. The rows are read on the
        /// calling thread, and the finished list is then returned through Task.Run.
        /// </summary>
        private async Task<List<HobData>> HobsShortCol_Get_Async(HobTypeEnum hobType, double modul)
        {
            OleDbConnection connectionMDB = new OleDbConnection(connectionStringHobs);
            string modulString = modul.ToString("f3", CultureInfo.InvariantCulture);
            string query = "SELECT * FROM " + hobType.ToString() + " WHERE Modul=" + modulString;

            OleDbCommand sqlExpressionMDB = new OleDbCommand(query);
            sqlExpressionMDB.Connection = connectionMDB;
            var colHob = new List<HobData>();
            try
            {
                connectionMDB.Open();
                OleDbDataReader readerExpressionMDB = sqlExpressionMDB.ExecuteReader();
                while (readerExpressionMDB.Read())
                {
                    var updateHob = new HobData(true);
                    updateHob.Id = (int)readerExpressionMDB["Id"];
                    updateHob.Modul = (double)readerExpressionMDB["Modul"];
                    updateHob.HobExternalDiam_dao = readerExpressionMDB["NaruzhDiam"].GetType() == typeof(DBNull) ? 0 : (double)readerExpressionMDB["NaruzhDiam"];
                    updateHob.HobDiamHole_d = (double)readerExpressionMDB["VnutrDiam"];
                    updateHob.HobDiamCollar_d1 = readerExpressionMDB["KolcoDiam"].GetType() == typeof(DBNull) ? 0 : (double)readerExpressionMDB["KolcoDiam"];
                    updateHob.HobLength_L = (double)readerExpressionMDB["Length"];
                    updateHob.ChipFlute_zo = (double)readerExpressionMDB["OstrDeystv"];
                    updateHob.HobLengthCollar_l1 = readerExpressionMDB["LengthKolca"].GetType() == typeof(DBNull) ? 0 : (double)readerExpressionMDB["LengthKolca"];
                    updateHob.QualityDegree = readerExpressionMDB["QualityDegree"].GetType() == typeof(DBNull) ? 0 : (int)readerExpressionMDB["QualityDegree"];
                    colHob.Add(updateHob);
                }
            }
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + Resources.msgGetDataFromDBWithError, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                connectionMDB.Close();
            }
            finally
            {
                connectionMDB.Close();
            }

            return await Task.Run(() => { return colHob; });
        }
        /// <summary>
        /// Returns all rows of the given type with this module, and an empty list when none match
        /// or the read fails. After an error, rows read before the failure stay in the list.
        /// </summary>
        public List<HobData> HobList_Get(HobTypeEnum hobType, double modul, int qualityDegree = 0)
        {
            OleDbConnection connectionMDB = new OleDbConnection(connectionStringHobs);
            string modulString = modul.ToString("f3", CultureInfo.InvariantCulture);
            string query = "SELECT * FROM " + hobType.ToString() + " WHERE Modul=" + modulString;
            // A quality degree of 0 means "any": the filter is added only for gear hobs with a
            // nonzero degree.
            if (hobType == HobTypeEnum.HobForGear && qualityDegree != 0)
            {
                query += " AND QualityDegree=" + qualityDegree;
            }
            OleDbCommand sqlExpressionMDB = new OleDbCommand(query);
            sqlExpressionMDB.Connection = connectionMDB;
            var colHob = new List<HobData>();
            try
            {
                connectionMDB.Open();
                OleDbDataReader readerExpressionMDB = sqlExpressionMDB.ExecuteReader();
                while (readerExpressionMDB.Read())
                {
                    var updateHob = new HobData(true);
                    updateHob.Id = (int)readerExpressionMDB["Id"];
                    updateHob.Modul = (double)readerExpressionMDB["Modul"];
                    updateHob.HobExternalDiam_dao = readerExpressionMDB["NaruzhDiam"].GetType() == typeof(DBNull) ? 0 : (double)readerExpressionMDB["NaruzhDiam"];
                    updateHob.HobDiamHole_d = (double)readerExpressionMDB["VnutrDiam"];
                    updateHob.HobDiamCollar_d1 = readerExpressionMDB["KolcoDiam"].GetType() == typeof(DBNull) ? 0 : (double)readerExpressionMDB["KolcoDiam"];
                    updateHob.HobLength_L = (double)readerExpressionMDB["Length"];
                    updateHob.ChipFlute_zo = (double)readerExpressionMDB["OstrDeystv"];
                    updateHob.HobLengthCollar_l1 = readerExpressionMDB["LengthKolca"].GetType() == typeof(DBNull) ? 0 : (double)readerExpressionMDB["LengthKolca"];
                    updateHob.QualityDegree = readerExpressionMDB["QualityDegree"].GetType() == typeof(DBNull) ? 0 : (int)readerExpressionMDB["QualityDegree"];
                    colHob.Add(updateHob);
                }
            }
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + Resources.msgGetDataFromDBWithError, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                connectionMDB.Close();
            }
            finally
            {
                connectionMDB.Close();
            }
            return colHob;
        }
        #endregion

        #region Data_Save

        /// <summary>
        /// Сохранение экземпляра фрезы в БД в таблицу с типом по типу фрезы
        /// </summary>
        /// <param name="dataHob"> класс с данными об этой фрезе</param>
        /// <param name="hobType">тип фрезы</param>
        /// <param name="isNew">добавляем новый или обновляем текущий?</param>
        public bool Hob_Save(HobData dataHob, HobTypeEnum hobType, bool isNew)
        {
            // Writes to the table named after hobType and returns true only when the SQL command
            // ran without an exception.
            bool isOpearationSuccess = false;
            OleDbConnection connectionMDB = new OleDbConnection(connectionStringSet);
            int idhob = dataHob.Id;
            string hobIdString = idhob.ToString("f3", CultureInfo.InvariantCulture);
            double modul = dataHob.Modul;
            // Every value is formatted with "f3" and the invariant culture, so the SQL text always
            // uses points: a module of 2 is written as 2.000.
            string modulString = modul.ToString("f3", CultureInfo.InvariantCulture);
            double daoNew = dataHob.HobExternalDiam_dao;
            string daoNewString = daoNew.ToString("f3", CultureInfo.InvariantCulture);
            double length = dataHob.HobLength_L;
            string lengthString = length.ToString("f3", CultureInfo.InvariantCulture);
            double coldiam = dataHob.HobDiamCollar_d1;
            string kolcoDiamString = coldiam.ToString("f3", CultureInfo.InvariantCulture);
            double kolcoLen = dataHob.HobLengthCollar_l1;
            string kolcoLenString = kolcoLen.ToString("f3", CultureInfo.InvariantCulture);
            double hole = dataHob.HobDiamHole_d;
            string vnutrDiamString = hole.ToString("f3", CultureInfo.InvariantCulture);
            string zoString = dataHob.ChipFlute_zo.ToString("f3", CultureInfo.InvariantCulture);      
            // The integer quality degree is also formatted with "f3", so 7 is written as 7.000.
            string qualityDegreeString = dataHob.QualityDegree.ToString("f3", CultureInfo.InvariantCulture);
            try
            {
                string typeString = hobType.ToString();
                // A stored hob is identified by its own Id. Only a hob with no Id falls back to
                // the existence check, which looks at the module alone.
                string checkId = idhob != 0 ? idhob.ToString() : checkExistHob(modulString, hobType);
                // An INSERT runs when the hob is not yet stored, or when isNew is false. An
                // UPDATE runs only when isNew is true and the hob has an Id or a record for its
                // module exists; that record is overwritten.
                if (checkId == string.Empty || !isNew)
                {
                    // Id is not in the column list, so the new row's Id comes from the table, not
                    // from dataHob.
                    string sqlQuery = "INSERT INTO " + typeString + " (Modul, NaruzhDiam, Length, KolcoDiam, LengthKolca, VnutrDiam, OstrDeystv, QualityDegree) VALUES (" +
                                                                  modulString + "," + daoNewString + "," + lengthString + "," + kolcoDiamString + "," + kolcoLenString + "," + vnutrDiamString + "," + zoString + "," +
                                                                  qualityDegreeString + ")";
                    OleDbCommand insertCommand = new OleDbCommand(sqlQuery);
                    insertCommand.Connection = connectionMDB;
                    connectionMDB.Open();
                    insertCommand.ExecuteNonQuery();
                }
                else
                {
                    // Every dimension column is overwritten in the one row with the chosen Id.
                    string sqlQuery = "UPDATE " + typeString + " SET Modul = " + modulString +
                                                                                          ",NaruzhDiam = " + daoNewString +
                                                                                          ",Length = " + lengthString +
                                                                                          ",KolcoDiam = " + kolcoDiamString +
                                                                                          ",LengthKolca = " + kolcoLenString +
                                                                                          ",VnutrDiam = " + vnutrDiamString +
                                                                                          ",OstrDeystv = " + zoString +
                                                                                          ",QualityDegree = " + qualityDegreeString +
                                                                                          " WHERE Id = " + checkId;

                    OleDbCommand updateCommand = new OleDbCommand(sqlQuery);
                    updateCommand.Connection = connectionMDB;
                    connectionMDB.Open();
                    updateCommand.ExecuteNonQuery();
                }
                isOpearationSuccess = true;
            }
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + Resources.msgSaveDataError, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                isOpearationSuccess = false;
            }
            finally
            {
                connectionMDB.Close();
            }
            return isOpearationSuccess;
        }
        /// <summary>
        /// Returns the Id of the first row with this module as text. It returns an empty string
        /// when no row matches, when that row's Id is 0, or when the query fails.
        /// </summary>
        string checkExistHob(string modul, HobTypeEnum hobType)
        {
            string idReturn = string.Empty;
            string typeString = hobType.ToString();
            // The module must already be formatted with "f3" by the caller, because it is pasted
            // into the SQL text as it stands.
            string sqlQuery = "SELECT * FROM " + typeString + " WHERE Modul=" + modul;
            OleDbConnection connectionMDB = new OleDbConnection(connectionStringSet);
            try
            {
                OleDbCommand sqlExpressionMDB = new OleDbCommand(sqlQuery);
                sqlExpressionMDB.Connection = connectionMDB;
                connectionMDB.Open();
                OleDbDataReader readerExpressionMDB = sqlExpressionMDB.ExecuteReader();
                if (readerExpressionMDB.Read())
                {
                    int idHob = (int)readerExpressionMDB["Id"];
                    if (idHob != 0)
                    {
                        idReturn = readerExpressionMDB["Id"].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + Resources.msgSavedToDBWithError, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            finally
            {
                if (connectionMDB.State == System.Data.ConnectionState.Open) 
                    connectionMDB.Close();
            }
            return idReturn;
        }
        #endregion

        #region Data_Delete

        /// <summary>
        /// Этот метод удаляет запись с указанным в параметрах номером. HobType необходим для того, чтобы указать таблицу в базе данных
        /// </summary>        
        /// <param name="hobType"></param>
        /// <param name="modul"></param>
        /// <param name="id"></param>
        /// <param name="qualityDegree"></param>
        public bool Hob_Delete(HobTypeEnum hobType, double modul, int id, int qualityDegree = 0)
        {
            // Removes one record by Id, but only while more than one record shares its module
            // (and, for gear hobs with a nonzero degree, its quality degree). The last record for
            // a module is therefore never deleted.
            OleDbConnection connectionMDB = new OleDbConnection(connectionStringHobs);
            string type = hobType.ToString();
            string modulString = modul.ToString("f3", CultureInfo.InvariantCulture);
            string sqlCommand;
            bool isSuccessoperation = false;
            // The count is taken from CurrentHobType's table. A count failure returns 0, which
            // also blocks the delete.
            if (hobsCount_Get(CurrentHobType, modul, qualityDegree) > 1)
            {
                sqlCommand = "DELETE  FROM " + type + " WHERE Id = " + id;
                OleDbCommand deleteCommand = new OleDbCommand(sqlCommand);
                deleteCommand.Connection = connectionMDB;
                try
                {
                    connectionMDB.Open();
                    deleteCommand.ExecuteNonQuery();
                    isSuccessoperation = true;
                }
                catch (Exception Ex)
                {
                    System.Windows.MessageBox.Show(Ex.Message + Resources.msgProblemsWithDataDeletionExclamationMark, "Freza", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    isSuccessoperation = false;
                }
                finally
                {
                    connectionMDB.Close();
                }
            }
            else
            {
                // When the delete is refused, the list is refreshed from DataHob's module and
                // false is returned without touching the table.
                hobsShortCol_Refresh(CurrentHobType, DataHob.Modul, qualityDegree);
                return false;  
            }
            return isSuccessoperation;
        }
        /// <summary>
        /// Counts the rows of a type that share a module, using the same optional quality-degree
        /// filter as HobList_Get; it returns 0 when the query fails.
        /// </summary>
        int hobsCount_Get(HobTypeEnum hobType, double modul, int qualityDegree = 0)
        {
            OleDbConnection connectionMDB = new OleDbConnection(connectionStringSet);
            int hobsCount = 0;
            string type = hobType.ToString();
            string modulString = modul.ToString("f3", CultureInfo.InvariantCulture);
            try
            {
                string sqlCommand = "SELECT COUNT(*) FROM " + type + " WHERE Modul=" + modulString;
                if (hobType == HobTypeEnum.HobForGear && qualityDegree != 0)
                {
                    sqlCommand += " AND QualityDegree=" + qualityDegree;
                }
                OleDbCommand countCommand = new OleDbCommand(sqlCommand);
                countCommand.Connection = connectionMDB;
                connectionMDB.Open();
                OleDbDataReader readerExpressionMDB = countCommand.ExecuteReader();
                if (readerExpressionMDB.Read())
                {
                    // COUNT(*) yields a single row with a single column, which is read by index
                    // and cast to int.
                    hobsCount = (int)readerExpressionMDB[0];
                }
            }
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + Resources.msgProblemsWithDB, "", MessageBoxButton.OK, MessageBoxImage.Error);
                return 0;
            }
            finally
            {
                connectionMDB.Close();
            }
            return hobsCount;
        }
        #endregion
        #endregion

        #region Гост
        /// <summary>
        /// Подбор червячной фрезы по модулю и степени точности
        /// </summary>        
        /// <param name="modul"></param>
        /// <param name="qualityDegree"></param>
        /// <returns></returns>
        HobGear hobGear_Get(double modul, int qualityDegree)
        {
            // Chooses a HobForGear row for a module. The quality degree only selects which Tablica
            // group to prefer; it is not matched against the QualityDegree column.
            OleDbConnection connectionMDB = new OleDbConnection(connectionStringHobs);
            string modulString = modul.ToString("f3", CultureInfo.InvariantCulture);

            int tablicaType = 2;
            // Degrees up to 7 prefer Tablica 1; all higher degrees prefer Tablica 2.
            if (qualityDegree <= 7)
            {
                tablicaType = 1;
            }
            string sqlQuery = "SELECT * FROM HobForGear WHERE Modul=" + modulString;
            OleDbCommand sqlExpressionMDB = new OleDbCommand(sqlQuery);
            sqlExpressionMDB.Connection = connectionMDB;
            var hobGearAll = new List<HobGear>();
            try
            {
                connectionMDB.Open();
                OleDbDataReader readerExpressionMDB = sqlExpressionMDB.ExecuteReader();
                while (readerExpressionMDB.Read())
                {
                    // Every column is cast directly, so a DBNull anywhere throws. Rows read before
                    // that stay in hobGearAll and are still searched below.
                    hobGearAll.Add(new HobGear((int)readerExpressionMDB["Id"],
                                               (double)readerExpressionMDB["Modul"], 
                                               (double)readerExpressionMDB["NaruzhDiam"],
                                               (double)readerExpressionMDB["VnutrDiam"],
                                               (double)readerExpressionMDB["KolcoDiam"],
                                               (double)readerExpressionMDB["Length"], 
                                               (double)readerExpressionMDB["LengthKolca"],
                                               (double)readerExpressionMDB["OstrDeystv"],
                                               (int)readerExpressionMDB["Tablica"],
                                               (int)readerExpressionMDB["QualityDegree"]));
                }
            }

            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + Resources.msgProblemsWithDB, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            finally
            {
                connectionMDB.Close();
            }
            // The first row of the preferred group wins; otherwise the first row of the other
            // group is used. For example, degree 8 with only Tablica 1 rows for module 2.000
            // returns the first Tablica 1 row. With no rows at all, the result is null.
            HobGear hobGear = hobGearAll.Where(e => e.Tablica == tablicaType).FirstOrDefault();
            if (hobGear == null)
            {
                if (tablicaType == 2)
                {
                    tablicaType = 1;
                    hobGear = hobGearAll.Where(e => e.Tablica == tablicaType).FirstOrDefault();
                }
                else if (tablicaType == 1)
                {
                    tablicaType = 2;
                    hobGear = hobGearAll.Where(e => e.Tablica == tablicaType).FirstOrDefault();
                }
            }
            return hobGear;
        }
        #endregion


        #region Пути приложения

        /// <summary>
        /// Maps a path key to a folder. Most keys sit under the ALLUSERSPROFILE folder, and an
        /// unknown key yields an empty string.
        /// </summary>
        string AppPathCalc(string pathType)
        {
            string m_fullpath = "";
            switch (pathType)
            {
                case "MessageFrom":
                    m_fullpath = Environment.GetEnvironmentVariable("ALLUSERSPROFILE").ToString() + "\\Application Data\\" + messageFrom;
                    break;
                case "MessageBack":
                    m_fullpath = Environment.GetEnvironmentVariable("ALLUSERSPROFILE").ToString() + "\\Application Data\\" + messageBack;
                    break;
                case "ApplicationPath":
                    // This folder is relative to the directory of the running assembly's first
                    // module, not the all-users profile.
                    m_fullpath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + @"\" + messageTo;
                    break;
                case "CompanyProduct":
                    // The company folder and the product folder are each placed under their own
                    // Application Data segment, nested one inside the other.
                    m_fullpath = Environment.GetEnvironmentVariable("ALLUSERSPROFILE").ToString() + "\\Application Data\\" + applicationCompany + "\\Application Data\\" + applicationProduct;
                    break;
                case "Company":
                    m_fullpath = Environment.GetEnvironmentVariable("ALLUSERSPROFILE").ToString() + "\\Application Data\\" + applicationCompany;
                    break;
                case "CommonData":
                    m_fullpath = Environment.GetEnvironmentVariable("ALLUSERSPROFILE").ToString() + "\\Application data";
                    break;
                default:
                    break;
            }
            return m_fullpath;
        }
        #endregion
        /// <summary>
        /// The cast requires the event to carry a ParamHobDataEventArgs; both raisers in this class
        /// pass one.
        /// </summary>
        private void dataHobLoaded(object sender, EventArgs e)
        {
            ParamHobDataEventArgs paramHob = (ParamHobDataEventArgs)e;
            DataHob = paramHob.Input;
        }
        /// <summary>
        /// Fills HobsShortCol for the current module and degree, then opens the library window
        /// modally. The selection handler closes the window through _winHobs.
        /// </summary>
        private void ExecuteShowHobsCommand(object parameter)
        {
            try
            {
                HobsShortCol = HobList_Get(CurrentHobType, DataHob.Modul, DataHob.QualityDegree);
                _winHobs = new WinHobs();
                // The handler must be attached before ShowDialog, which blocks until the window
                // closes.
                _winHobs.ParamIdSelected += ParamIdSelected;
                _winHobs.ShowDialog();
            }
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + Resources.msgProblemsWithDataLibrary + ".", "Freza", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        private RelayCommand<object> _showHobsCommand;
        private RelayCommand<object> _saveCommand;
        private RelayCommand<object> _calcCommand;
        /// <summary>
        /// Saves DataHob when CanSaveHob allows it and refreshes the list after a successful save.
        /// Any exception, including a bad command parameter, is shown in a message box.
        /// </summary>
        private void ExecuteSaveCommand(object parameter)
        {
            try
            {                
                if (CanSaveHob)
                {
                    // The command parameter chooses the save mode. A null parameter converts to
                    // false, and text other than "True" or "False" throws FormatException, which
                    // the catch shows.
                    bool isNew = Convert.ToBoolean(parameter);
                    if (!Hob_Save(DataHob, CurrentHobType, isNew))
                    {
                        System.Windows.MessageBox.Show(Resources.strError_CannotSave, "", MessageBoxButton.OK);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(Resources.strSuccess_DataSavedSuccessfully, Resources.strHob, MessageBoxButton.OK);
                        // The quality degree keeps the list filter in line with the saved hob; 0
                        // would list every degree.
                        int qualityDegree = DataHob != null ? DataHob.QualityDegree : 0;
                        hobsShortCol_Refresh(CurrentHobType, DataHob.Modul, qualityDegree);
                    }                    
                }
                else
                {
                    System.Windows.MessageBox.Show(Resources.msgFixInputErrors, Resources.strError, MessageBoxButton.OK, MessageBoxImage.Hand);
                }                
            }
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + Resources.msgProblemsWithDataLibrary + ".", "Freza", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Reruns the last message with isNewCalc true, so the Archimedes hob is recomputed from
        /// _calcHob instead of being reloaded from the table.
        /// </summary>
        private void ExecuteCalcCommand(object parameter)
        {
            try
            {
                calcHob_Forming(_notificationMessage, true);
            }
            catch(Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + Resources.msgProblemsWithDataLibrary + ".", "Freza", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion


    }
}
