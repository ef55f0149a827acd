/*
 * Holds the dimensions of a hob for a splined shaft, raising a change notification from every
 * setter except IsAutomaticUpdateHobInput's. Data-annotation attributes set allowed ranges for the
 * hob fields. Static CustomValidation methods check pairs of fields against each other: outer
 * diameter above both the collar and hole diameters, collar diameter above hole diameter, and
 * total length at least twice the collar length. When the set of errors changes, the constructor's
 * handler rebuilds the error list shown by ViewModelLocator.HobForSplineLineVM and switches that
 * view model's drawing, saving and error-list visibility. Setting IsAutomaticUpdateHobInput to
 * true turns off every pair check but leaves the ranges in force.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Freza.Helper;
using System.Linq;
using System.Windows;
using Freza.ViewModel;
using System.ComponentModel;
using Freza.Properties;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Windows.Input;
using Freza;

namespace Freza.Model
{
    public class HobSplinedShaft : ViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Prefix joined to each error key to form the resource name of the field's label; for key
        /// "HobLength_L" the lookup is basicpath + "HobLength_L".
        /// </summary>
        string basicpath = NameFieldErrorInfo.basicpath;
        #region Конструктор класса HobSplinedShaft*
        /// <summary>
        /// Конструктор
        /// </summary>
        public HobSplinedShaft()
          {
            // Builds a new list from scratch on every change instead of patching the old one, with
            // one entry per field key that has errors. Each entry shows only the first message for
            // its field.
            ErrorsChanged += (sender, args) =>
            {
                ResourceManager rmc = Freza.Properties.Resources.ResourceManager;
                List<ErrorsToDisplay> listerr = new List<ErrorsToDisplay>();
                ErrorsToDisplay erd;
                foreach (var er in Errors)
                {
                    erd = new ErrorsToDisplay();
                    // ResourceManager.GetString returns null when no resource has that name, so a
                    // field with no label resource gets a null LabelName.
                    erd.LabelName = rmc.GetString(basicpath + er.Key);
                   
                    erd.ErrorDescription = er.Value.FirstOrDefault();
                    erd.FieldNameString = er.Key;
                    listerr.Add(erd);
                }
                // A new list object is assigned each time rather than editing the view model's
                // existing one.
                ViewModelLocator.HobForSplineLineVM.ErrorsListHobSpline = listerr;

                // Drawing and saving are both blocked while any field has an error; an empty
                // Errors collection enables them again, drawing only if the shaft has none either.
                ViewModelLocator.HobForSplineLineVM.CanDraw = !HasErrors && (ViewModelLocator.HobForSplineLineVM.Shaft == null || !ViewModelLocator.HobForSplineLineVM.Shaft.HasErrors);

                // Saving depends only on this object's errors, unlike CanDraw, which also looks at
                // the shaft.
                ViewModelLocator.HobForSplineLineVM.CanSaveHob = !HasErrors;

                // The error list is shown only while at least one error exists.
                ViewModelLocator.HobForSplineLineVM.VisibilityErrorListHob = HasErrors ? Visibility.Visible : Visibility.Collapsed;
            };
        }
        #endregion
        #region Свойства
        /// <summary>
        /// Each plain property stores the value and then raises PropertyChanged with its own name.
        /// Nothing compares the new value with the old one, so assigning the same value still
        /// raises the event.
        /// </summary>
        public int Id
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// The four Shaft_ properties carry no validation attributes, so any value is accepted.
        /// </summary>
        public int Shaft_Z
        {
            get
            {
                return _shaftZ;
            }

            set
            {
                _shaftZ = value;
                RaisePropertyChanged("Shaft_Z");
            }
        }

        public double Shaft_internal_d
        {
            get
            {
                return _shaft_internal_d;
            }

            set
            {
                _shaft_internal_d = value;
                RaisePropertyChanged("Shaft_internal_d");
            }
        }

        public double Shaft_external_D
        {
            get
            {
                return _shaft_external_D;
            }

            set
            {
                _shaft_external_D = value;
                RaisePropertyChanged("Shaft_external_D");
            }
        }

        /// <summary>
        /// Allowed range is 5 to 500 inclusive. The value must also be above HobDiamHole_d and
        /// below HobExternalDiam_dao. For example, dao 80 with d1 80 fails because the check
        /// rejects equality.
        /// </summary>
        [Range(5, 500, ErrorMessageResourceType = typeof(Freza.Properties.Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        [CustomValidation(typeof(HobSplinedShaft), "ValidateHobCollarAndHoleDiam")]
        [CustomValidation(typeof(HobSplinedShaft), "ValidateHobExternalAndCollarDiam")]
        public double HobDiamCollar_d1
        {
            get
            {
                return _HobDiamCollar_d1;
            }

            set
            {
                _HobDiamCollar_d1 = value;
                RaisePropertyChanged("HobDiamCollar_d1");

            }
        }

        /// <summary>
        /// Allowed range is 3 to 90, and the value must be below HobExternalDiam_dao. The
        /// collar-versus-hole check is attached to HobDiamCollar_d1, not here.
        /// </summary>
        [CustomValidation(typeof(HobSplinedShaft), "ValidateHobExternalAndHoleDiam")]
        [Range(3, 90, ErrorMessageResourceType = typeof(Freza.Properties.Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        public double HobDiamHole_d
        {
            get
            {
                return _HobDiamHole_d;
            }

            set
            {
                _HobDiamHole_d = value;
                RaisePropertyChanged("HobDiamHole_d");


            }
        }

        /// <summary>
        /// Allowed range is 3 to 700. This field takes part in both outer-diameter checks, so one
        /// change here can mark HobDiamHole_d and HobDiamCollar_d1 as well.
        /// </summary>
        [CustomValidation(typeof(HobSplinedShaft), "ValidateHobExternalAndHoleDiam")]
        [Range(3, 700, ErrorMessageResourceType = typeof(Freza.Properties.Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        [CustomValidation(typeof(HobSplinedShaft), "ValidateHobExternalAndCollarDiam")]

        public double HobExternalDiam_dao
        {
            get
            {
                return _HobExternalDiam_dao;
            }

            set
            {
                _HobExternalDiam_dao = value;
                RaisePropertyChanged("HobExternalDiam_dao");

            }
        }

        /// <summary>
        /// Allowed range is 5 to 500, and the length must be at least twice HobLengthCollar_l1.
        /// </summary>
        [Range(5, 500, ErrorMessageResourceType = typeof(Freza.Properties.Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        [CustomValidation(typeof(HobSplinedShaft), "ValidateHob2CollarAndHoleLength")]
        public double HobLength_L
        {
            get
            {
                return _HobLength_L;
            }

            set
            {
                _HobLength_L = value;
                RaisePropertyChanged("HobLength_L");

            }
        }

        /// <summary>
        /// Allowed range is 1 to 100.
        /// </summary>
        [Range(1, 100, ErrorMessageResourceType = typeof(Freza.Properties.Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        [CustomValidation(typeof(HobSplinedShaft), "ValidateHob2CollarAndHoleLength")]
        public double HobLengthCollar_l1
        {
            get
            {
                return _HobLengthCollar_l1;
            }

            set
            {
                _HobLengthCollar_l1 = value;
                RaisePropertyChanged("HobLengthCollar_l1");

            }
        }

        /// <summary>
        /// Allowed range is 3 to 300 inclusive, checked on an int.
        /// </summary>
        [Range(3, 300, ErrorMessageResourceType = typeof(Freza.Properties.Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        public int HobChipFlute_zo
        {
            get
            {
                return _HobChipFlute_zo;
            }

            set
            {
                _HobChipFlute_zo = value;
                RaisePropertyChanged("HobChipFlute_zo");
            }
        }

        public int HobSeria
        {
            get
            {
                return _HobSeria;
            }

            set
            {
                _HobSeria = value;
                RaisePropertyChanged("HobSeria");

            }
        }

        /// <summary>
        /// Can be set directly or through the three flags below. Setting it directly does not
        /// update the flags.
        /// </summary>
        public string HobAccuracyClass
        {
            get
            {
                return _HobAccuracyClass;
            }

            set
            {
                _HobAccuracyClass = value;
                RaisePropertyChanged("HobAccuracyClass");

            }
        }

        /// <summary>
        /// The flags do not reset one another, so more than one can be true at once.
        /// HobAccuracyClass holds the class of whichever flag was last set to true, and its own
        /// change event is raised before the flag's.
        /// </summary>
        public bool HobAccuracyClassA
        {
            get
            {
                return _HobAccuracyClassA;
            }

            set
            {
                _HobAccuracyClassA = value;
                // Setting one of the three flags to true sets HobAccuracyClass; clearing a flag
                // leaves the class as it is.
                if (value) HobAccuracyClass = "A";
                RaisePropertyChanged("HobAccuracyClassA");
            }
        }

        public bool HobAccuracyClassB
        {
            get
            {
                return _HobAccuracyClassB;
            }

            set
            {
                _HobAccuracyClassB = value;
                if (value) HobAccuracyClass = "B";
                RaisePropertyChanged("HobAccuracyClassB");
            }
        }

        public bool HobAccuracyClassC
        {
            get
            {
                return _HobAccuracyClassC;
            }

            set
            {
                _HobAccuracyClassC = value;
                if (value) HobAccuracyClass = "C";
                RaisePropertyChanged("HobAccuracyClassC");
            }
        }

        public double HobWideBulgeToothOuter
        {
            get
            {
                return _HobWideBulgeToothOuter;
            }

            set
            {
                _HobWideBulgeToothOuter = value;
                RaisePropertyChanged("HobWideBulgeToothOuter");
            }
        }

        /// <summary>
        /// When true, all four pair checks return Success while the Range attributes still apply.
        /// Its setter raises no PropertyChanged.
        /// </summary>
        public bool IsAutomaticUpdateHobInput { get => _IsAutomaticUpdateHobInput; set => _IsAutomaticUpdateHobInput = value; }

        #endregion
        #region Методы проверки HobSplinedShaft*
        /// <summary>
        /// The signature (object, ValidationContext) is the one CustomValidation needs. The value
        /// argument is ignored, and both diameters are read from the instance, which must be a
        /// HobSplinedShaft or the cast throws.
        /// </summary>
        public static ValidationResult
         ValidateHobExternalAndCollarDiam(
          object value,
          ValidationContext context)
        {
            // Sets the current thread's UI and formatting cultures to App.SelectedLanguage before
            // the message is read from Resources. The change stays on the thread after the method
            // returns.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(App.SelectedLanguage, false);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(App.SelectedLanguage, false);
            HobSplinedShaft instance = (HobSplinedShaft)context.ObjectInstance;
            if (!instance.IsAutomaticUpdateHobInput && instance.HobExternalDiam_dao <= instance.HobDiamCollar_d1)
            {
                // The result names both members, so both fields are marked with the same message.
                return new ValidationResult(Resources.strError_external_must_more_d_collar,
              new List<string> { nameof(
                instance.HobExternalDiam_dao),
                nameof(
                instance.HobDiamCollar_d1) });
            }
            return ValidationResult.Success;
        }

        public static
          ValidationResult ValidateHobExternalAndHoleDiam(
          object value,
          ValidationContext context)
        {
            // In this check the cast comes before the culture is set, an order that does not
            // change the result.
            var instance = (HobSplinedShaft)context.ObjectInstance;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(App.SelectedLanguage, false);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(App.SelectedLanguage, false);
            // Equal values fail; for example, an outer diameter of 40 with a hole of 40 returns
            // the error.
            if (!instance.IsAutomaticUpdateHobInput && instance.HobExternalDiam_dao <= instance.HobDiamHole_d)
            {
                return new ValidationResult(Resources.strError_internal_must_less_external,
              new List<string> { nameof(
                instance.HobExternalDiam_dao),
                nameof(instance.HobDiamHole_d) });
            }
            return ValidationResult.Success;
        }

        public static
          ValidationResult ValidateHobCollarAndHoleDiam(
          object value,
          ValidationContext context)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(App.SelectedLanguage, false);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(App.SelectedLanguage, false);
            var instance = (HobSplinedShaft)context.ObjectInstance;
            // A collar of 30 with a hole of 30 fails, because equality counts as an error.
            if (!instance.IsAutomaticUpdateHobInput && instance.HobDiamCollar_d1 <= instance.HobDiamHole_d)
            {
                return new ValidationResult(Resources.strError_d_collar_must_more_d_hole,
              new List<string> { nameof(instance.HobDiamCollar_d1),
                nameof(instance.HobDiamHole_d) });
            }
            return ValidationResult.Success;
        }

        public static
          ValidationResult ValidateHob2CollarAndHoleLength(
          object value,
          ValidationContext context)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(App.SelectedLanguage, false);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(App.SelectedLanguage, false);
            // Unlike the diameter checks, equality passes here: l1 30 with L 60 is accepted, while
            // L 59 fails because 60 > 59.
            var instance = (HobSplinedShaft)context.ObjectInstance;
            // Attached to HobLength_L and HobLengthCollar_l1, so a change of either runs it.
            if (!instance.IsAutomaticUpdateHobInput && instance.HobLengthCollar_l1 * 2 > instance.HobLength_L)
            {
                return new ValidationResult(Resources.strError_L_must_more_L2_collar,
              new List<string> { nameof(instance.HobLength_L),
                nameof(instance.HobLengthCollar_l1) });
            }
            return ValidationResult.Success;
        }
        #endregion Методы проверки

        /// <summary>
        /// Backing fields for the properties above; the numeric ones start at 0 and the string at
        /// null.
        /// </summary>
        int _id;
        int _shaftZ;
        double _shaft_internal_d;
        double _shaft_external_D;
        double _HobDiamCollar_d1;
        double _HobDiamHole_d;
        double _HobExternalDiam_dao;
        double _HobLength_L;
        double _HobLengthCollar_l1;
        int _HobChipFlute_zo;

        int _HobSeria;
        string _HobAccuracyClass;
        bool _HobAccuracyClassA;
        bool _HobAccuracyClassB;
        bool _HobAccuracyClassC;
        double _HobWideBulgeToothOuter;
        /// <summary>
        /// Defaults to false, so the pair checks are active until this is set.
        /// </summary>
        bool _IsAutomaticUpdateHobInput;

    }
}
