/*
 * Holds the editable dimensions of a hob (module, outer, hole and collar diameters, lengths, flute
 * count and quality degree), with attribute-based validation reported through
 * INotifyDataErrorInfo. Each setter stores its value and raises PropertyChanged. Range attributes
 * check single fields, while four static CustomValidation methods compare pairs of fields and name
 * both fields in the failure. When subscribed, each ErrorsChanged event pushes HasErrors and a
 * resource-labelled list of first messages per field to the hob view model exposed by
 * ViewModelLocator.
 */
namespace Freza.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.ComponentModel;
    using System.Globalization;
    using System.Threading;
    using GalaSoft.MvvmLight;
    using System.Windows;
    using Freza.Helper;
    using ViewModel;
    using System.Collections.Generic;
    using System.Resources;

    public class HobData : Freza.ViewModelBase, INotifyDataErrorInfo
    {
        /// <summary>
        /// The constructor sets defaults for all of these except _id and qualityDegree, which start
        /// at 0.
        /// </summary>
        private int _id;
        private double _modul;
        private double _hobExternalDiamDao;
        /// <summary>
        /// Has no validation attributes on its property, so the range and cross-field checks do not
        /// cover it.
        /// </summary>
        private double hobExternal_dao_Calc;
        private double _hobLongL;
        private double _hobHoleDiamD;
        private double _chipFluteZo;
        private double _hobDiamCollarD1;
        private double _hobLengthCollarL1;
        private int qualityDegree;
        private Visibility _visibleErrorList;

        /// <summary>
        /// The defaults pass every cross check: 53 &gt; 20 &gt; 13 for the outer, collar and hole
        /// diameters, and 2 × 4 = 8 ≤ 104 for the lengths. Passing false attaches no handler, so
        /// this instance's errors never reach the shared hob view model.
        /// </summary>
        public HobData(bool bSubscribeToErrorsChanged = true)
        {
            _modul = 5;
            _hobExternalDiamDao = 53;
            hobExternal_dao_Calc = 53;
            _hobLongL = 104;
            _hobHoleDiamD = 13;
            _chipFluteZo = 10;
            _hobDiamCollarD1 = 20;
            _hobLengthCollarL1 = 4;
            _visibleErrorList = Visibility.Collapsed;
            if (bSubscribeToErrorsChanged)
            {
                ErrorsChanged += (o, e) =>
                {
                    // Resource keys are this prefix plus the property name, e.g. "HobModul" or
                    // "HobHobLength_L", giving each field's display label.
                    string prefix = "Hob";

                    // Saving is enabled and the error list hidden only while HasErrors is false.
                    ViewModelLocator.ucHobViewModelVM.CanSaveHob = !HasErrors;
                    ViewModelLocator.ucHobViewModelVM.IsVisibleErrorListHob = HasErrors ? Visibility.Visible : Visibility.Collapsed;

                    ResourceManager rm = Properties.Resources.ResourceManager;

                    List<ErrorsToDisplay> errorString = new List<ErrorsToDisplay>();

                    // One entry per field key in Errors, showing only that field's first message.
                    foreach (KeyValuePair<string, List<string>> lst in Errors)
                    {
                        ErrorsToDisplay lbs = new ErrorsToDisplay()
                        {
                            LabelName = rm.GetString(prefix + lst.Key),
                            ErrorDescription = lst.Value.FirstOrDefault(),
                            FieldNameString = lst.Key
                        };
                        errorString.Add(lbs);
                    }
                    // A new list is built and assigned on every change, replacing the previous
                    // one.
                    ViewModelLocator.ucHobViewModelVM.ErrorsListHob = errorString;
                };
            }
        }

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// Accepts 0.1 through 100 inclusive; 0.05 or 150 yields the ErrorNotInRange_Modul message.
        /// </summary>
        [Range(0.1, 100, ErrorMessageResourceType = typeof(Freza.Properties.Resources), ErrorMessageResourceName = "ErrorNotInRange_Modul")]
        public double Modul
        {
            get { return _modul; }
            set
            {
                _modul = value;
                RaisePropertyChanged("Modul");
            }
        }

        /// <summary>
        /// Checked twice: range 0.01 to 700, and it must exceed the collar diameter, so 20 against
        /// a collar of 20 fails.
        /// </summary>
        [CustomValidation(typeof(HobData), "ValidateHobExternalAndCollarDiam")]
        [Range(0.01, 700, ErrorMessageResourceType = typeof(Freza.Properties.Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        public double HobExternalDiam_dao
        {
            get { return _hobExternalDiamDao; }
            set
            {
                _hobExternalDiamDao = value;
                RaisePropertyChanged("HobExternalDiam_dao");
            }
        }

        /// <summary>
        /// Separate from HobExternalDiam_dao; both start at 53, but setting one does not update the
        /// other.
        /// </summary>
        public double HobExternalDaoCalc
        {
            get { return hobExternal_dao_Calc; }
            set
            {
                hobExternal_dao_Calc = value;
                RaisePropertyChanged("HobExternalDaoCalc");
            }
        }        

        /// <summary>
        /// Range 5 to 1000, plus the custom rule that it must be at least twice the collar length.
        /// </summary>
        [Range(5, 1000, ErrorMessageResourceType = typeof(Freza.Properties.Resources), ErrorMessageResourceName = "ErrorNotInRange_LengthHob")]
        [CustomValidation(typeof(HobData), "ValidateHob2CollarAndHoleLength")]
        public double HobLength_L
        {
            get { return _hobLongL; }
            set
            {
                _hobLongL = value;
                RaisePropertyChanged("HobLength_L");
            }
        }

        /// <summary>
        /// Must also stay below the outer diameter, checked by ValidateHobExternalAndHoleDiam.
        /// </summary>
        [Range(0.01, 500, ErrorMessageResourceType = typeof(Freza.Properties.Resources), ErrorMessageResourceName = "ErrorNotInRange_DiamHoleHob")]
        [CustomValidation(typeof(HobData), "ValidateHobExternalAndHoleDiam")]
        public double HobDiamHole_d
        {
            get { return _hobHoleDiamD; }
            set
            {
                _hobHoleDiamD = value;
                RaisePropertyChanged("HobDiamHole_d");
            }
        }

        /// <summary>
        /// The Range bounds are inclusive, so 1 passes and 0.5 fails.
        /// </summary>
        [Range(1, 1000, ErrorMessageResourceType = typeof(Freza.Properties.Resources), ErrorMessageResourceName = "Error_ShouldBeMore0")]
        public double ChipFlute_zo
        {
            get { return _chipFluteZo; }
            set
            {
                _chipFluteZo = value;
                RaisePropertyChanged("ChipFlute_zo");
            }
        }

        /// <summary>
        /// Must lie strictly between the hole and outer diameters; this attribute checks the hole
        /// side, and the outer side is checked from HobExternalDiam_dao.
        /// </summary>
        [CustomValidation(typeof(HobData), "ValidateHobCollarAndHoleDiam")]
        [Range(0.1, 500, ErrorMessageResourceType = typeof(Freza.Properties.Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        public double HobDiamCollar_d1
        {
            get { return _hobDiamCollarD1; }
            set
            {
                _hobDiamCollarD1 = value;
                RaisePropertyChanged("HobDiamCollar_d1");
            }
        }

        /// <summary>
        /// Range 0.1 to 100; its relation to HobLength_L is checked only by the attribute on that
        /// property.
        /// </summary>
        [Range(0.1, 100, ErrorMessageResourceType = typeof(Freza.Properties.Resources), ErrorMessageResourceName = "Error_ShouldBeMore0")]
        public double HobLengthCollar_l1
        {
            get { return _hobLengthCollarL1; }
            set
            {
                _hobLengthCollarL1 = value;
                RaisePropertyChanged("HobLengthCollar_l1");
            }
        }

        /// <summary>
        /// No validation attribute; it starts at 0 until set.
        /// </summary>
        public int QualityDegree
        {
            get { return qualityDegree; }
            set
            {
                qualityDegree = value;
                RaisePropertyChanged("QualityDegree");
            }
        }
        /// <summary>
        /// The only setter here that skips notification when the value is unchanged; the
        /// ErrorsChanged handler sets the view model's visibility, not this property.
        /// </summary>
        public Visibility VisibleErrorList
        {
            get { return _visibleErrorList; }
            set
            {
                if (_visibleErrorList == value)
                    return;
                _visibleErrorList = value;
                RaisePropertyChanged("VisibleErrorList");
            }
        }

        /// <summary>
        /// Static, as CustomValidation requires, so it reads both diameters from
        /// validationContext.ObjectInstance and ignores value. It first switches the thread's
        /// culture and UI culture to App.SelectedLanguage so the resource message comes out in that
        /// language; the switch stays on the thread after returning.
        /// </summary>
        public static ValidationResult ValidateHobExternalAndCollarDiam(Object value, ValidationContext validationContext)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(App.SelectedLanguage, false);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(App.SelectedLanguage, false);
            HobData rec = (HobData)validationContext.ObjectInstance;
            // Equal diameters fail too: outer 20 with collar 20 returns the error, while 20.1
            // passes.
            if (rec.HobExternalDiam_dao <= rec.HobDiamCollar_d1)
            {
                string strErrorMessage = Freza.Properties.Resources.strError_external_must_more_d_collar;
                // Naming both members lets the message be tied to each of the two fields.
                return new ValidationResult(
                    strErrorMessage,
                    new[]
                    {
                        "HobExternalDiam_dao",
                        "HobDiamCollar_d1"
                    }
                    );
            }
            return ValidationResult.Success;
        }

        /// <summary>
        /// Same pattern for the hole diameter; the cast coming before the culture switch does not
        /// change the result.
        /// </summary>
        public static ValidationResult ValidateHobExternalAndHoleDiam(Object value, ValidationContext validationContext)
        {
            HobData rec = (HobData)validationContext.ObjectInstance;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(App.SelectedLanguage, false);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(App.SelectedLanguage, false);
            if (rec.HobExternalDiam_dao <= rec.HobDiamHole_d)
            {
                string strErrorMessage = Freza.Properties.Resources.strError_internal_must_less_external;
                return new ValidationResult(
                    strErrorMessage,
                    new[]
                    {
                        "HobExternalDiam_dao",
                        "HobDiamHole_d"
                    }
                    );
            }
            return ValidationResult.Success;
        }

        /// <summary>
        /// The collar must be strictly larger than the hole, so collar 13 with hole 13 fails.
        /// </summary>
        public static ValidationResult ValidateHobCollarAndHoleDiam(Object value, ValidationContext validationContext)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(App.SelectedLanguage, false);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(App.SelectedLanguage, false);
            HobData rec = (HobData)validationContext.ObjectInstance;
            if (rec.HobDiamCollar_d1 <= rec.HobDiamHole_d)
            {
                string strErrorMessage = Freza.Properties.Resources.strError_d_collar_must_more_d_hole;
                return new ValidationResult(
                    strErrorMessage,
                    new[]
                    {
                        "HobDiamCollar_d1",
                        "HobDiamHole_d"
                    }
                    );
            }
            return ValidationResult.Success;
        }

        /// <summary>
        /// Fails only when twice the collar length exceeds the total length: l1 = 4 passes with L =
        /// 8 and fails with L = 7.9.
        /// </summary>
        public static ValidationResult ValidateHob2CollarAndHoleLength(Object value, ValidationContext validationContext)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(App.SelectedLanguage, false);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(App.SelectedLanguage, false);
            HobData rec = (HobData)validationContext.ObjectInstance;
            if (rec.HobLengthCollar_l1 * 2 > rec.HobLength_L)
            {
                string strErrorMessage = Freza.Properties.Resources.strError_L_must_more_L2_collar;
                return new ValidationResult(
                    strErrorMessage,
                    new[]
                    {
                        "HobLength_L",
                        "HobLengthCollar_l1"
                    }
                    );
            }
            return ValidationResult.Success;
        }
    }
}
