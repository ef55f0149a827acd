/*
 * Holds the worm and hob input parameters as bindable properties, and every property except Id
 * raises a property-changed notification when set. Most numeric properties carry DataAnnotations
 * Range limits, with their messages taken from the project resources. The constructor subscribes
 * to ErrorsChanged, so each change in error state is pushed into
 * ViewModelLocator.HobArchimedWormVM. There, drawing and saving are enabled only when there are no
 * errors, and the displayed error list is rebuilt. The accuracy degree is edited as six boolean
 * flags, one per degree from 6 to 11, and the DegreeAccuracy getter derives the enum value from
 * them.
 */
using Freza.Helper;
using Freza.Properties;
using Freza.ViewModel;
using GalaSoft.MvvmLight;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
namespace Freza.Model
{
    public class ArchimedWormData : ViewModelBase, System.ComponentModel.INotifyDataErrorInfo
    {
        /// <summary>
        /// Each member's value equals its degree number, so a cast to int gives the degree
        /// directly; for example (int)DegreeAccuracyEnum.accuracy8 is 8.
        /// </summary>
        public enum DegreeAccuracyEnum { accuracy6 = 6, accuracy7 = 7, accuracy8 = 8, accuracy9 = 9, accuracy10 = 10, accuracy11 = 11 };
        #region === Variable ===
        private double modul;
        private double coefHa;
        private double coefH;
        private double coefC;
        private double x;
        private double anglePressure;
        private double coefficientWormDiameter_q;
        private int numberThreadWorm_n;
        private double topDeviationThinningTooth_BO;
        private double wormWorkFaceWidth_b1;
        private double wormGearWorkFaceWidth_b2;
        private int numberTeethWormGear_z2;
        /// <summary>
        /// Last accuracy value stored or computed; the DegreeAccuracy getter overwrites it from the
        /// flags below whenever any flag is true.
        /// </summary>
        private DegreeAccuracyEnum degreeAccuracy;
        /// <summary>
        /// One flag per accuracy degree. Nothing here clears the other five when one is set, so
        /// several can be true at once, and the DegreeAccuracy getter settles that by its checking
        /// order.
        /// </summary>
        bool acc_6;
        bool acc_7;
        bool acc_8;
        bool acc_9;
        bool acc_10;
        bool acc_11;
        int id_hob;
        bool isHobSlopeHelicalLineTeethRight;
        bool isHobSlopeHelicalLineTeethLeft;
        bool isHobChamferNo;
        bool isHobChamferPresent;
        int id;
        #endregion
        #region === Constructors ===
        /// <summary>
        /// The constructor only subscribes to ErrorsChanged. The handler relies on
        /// ViewModelLocator.HobArchimedWormVM being available whenever the error state changes.
        /// </summary>
        public ArchimedWormData()
        {
            ErrorsChanged += (s, e) =>
            {
                // Field captions are looked up under this prefix plus the property name; for
                // example, an error stored under key Modul gets its caption from resource
                // LabelModul.
                const string prefix = "Label";

                // Set the can save and can draw flags
                ViewModelLocator.HobArchimedWormVM.CanDraw = !HasErrors;
                ViewModelLocator.HobArchimedWormVM.CanSaveWorm = !HasErrors;
                // Collapsed rather than Hidden, so the error panel takes no layout space when
                // there are no errors.
                ViewModelLocator.HobArchimedWormVM.IsVisibleErrorList = HasErrors ? Visibility.Visible : Visibility.Collapsed;
                // Get the error list to display
                var context = Properties.Resources.ResourceManager;
                // Errors is read as pairs of a property name and its messages, and only the first
                // message per property is shown. If no resource named Label plus the key exists,
                // ResourceManager.GetString returns null and LabelName is null. FieldNameString
                // keeps the raw property name.
                var currentErrors = from er in Errors
                                    select new ErrorsToDisplay
                                    {
                                        LabelName = context.GetString($"{prefix}{er.Key}"),
                                        ErrorDescription = er.Value.FirstOrDefault(),
                                        FieldNameString = er.Key
                                    };

                // ToList materialises the query here, so the view model receives a fixed snapshot
                // of the current errors rather than a deferred query over Errors.
                ViewModelLocator.HobArchimedWormVM.ErrorsList = currentErrors.ToList();
            };
        }
        #endregion

        #region === Properties ===
        /// <summary>
        /// Id is the only property whose setter raises no change notification.
        /// </summary>
        public int Id
        {
            get => id;
            set => id = value;
        }
        /// <summary>
        /// Range bounds are inclusive: 0.1 and 100 both pass, while 0 or 100.5 fails.
        /// </summary>
        [Range(0.1, 100, ErrorMessageResourceType = typeof(Properties.Resources), ErrorMessageResourceName = "ErrorNotInRange_Modul")]
        public double Modul
        {
            get { return modul; }
            set
            {
                modul = value;
                RaisePropertyChanged("Modul");
            }
        }
        /// <summary>
        /// Its limits of 0.1 to 1.4 overlap CoefH's 1.1 to 2.4 between 1.1 and 1.4, and both
        /// properties use the ErrorNotInRange_CoefH message.
        /// </summary>
        [Range(0.1, 1.4, ErrorMessageResourceType = typeof(Properties.Resources), ErrorMessageResourceName = "ErrorNotInRange_CoefH")]
        public double CoefHa
        {
            get { return coefHa; }
            set
            {
                coefHa = value;
                RaisePropertyChanged("CoefHa");
            }
        }
        [Range(1.1, 2.4, ErrorMessageResourceType = typeof(Properties.Resources), ErrorMessageResourceName = "ErrorNotInRange_CoefH")]
        public double CoefH
        {
            get { return coefH; }
            set
            {
                coefH = value;
                RaisePropertyChanged("CoefH");
            }
        }
        [Range(0.01, 0.8, ErrorMessageResourceType = typeof(Properties.Resources), ErrorMessageResourceName = "ErrorNotInRange_CoefC")]
        public double CoefC
        {
            get { return coefC; }
            set
            {
                coefC = value;
                RaisePropertyChanged("CoefC");
            }
        }
        /// <summary>
        /// X is one of two signed ranges here, along with TopDeviationThinningTooth_BO's -1 to 2;
        /// any value from -5 to 5, including 0, passes.
        /// </summary>
        [Range(-5, 5, ErrorMessageResourceType = typeof(Properties.Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        public double X
        {
            get { return x; }
            set
            {
                x = value;
                RaisePropertyChanged("X");
            }
        }
        [Range(1, 60, ErrorMessageResourceType = typeof(Properties.Resources), ErrorMessageResourceName = "ErrorNotInRange_AngleProfile")]
        public double AnglePressure
        {
            get { return anglePressure; }
            set
            {
                anglePressure = value;
                RaisePropertyChanged("AnglePressure");
            }
        }
        [Range(1, 50, ErrorMessageResourceType = typeof(Properties.Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        public double CoefficientWormDiameter_q
        {
            get { return coefficientWormDiameter_q; }
            set
            {
                coefficientWormDiameter_q = value;
                RaisePropertyChanged("CoefficientWormDiameter_q");
            }
        }
        /// <summary>
        /// An integer property with an integer Range, so 1 through 20 is accepted and 0 is
        /// rejected.
        /// </summary>
        [Range(1, 20, ErrorMessageResourceType = typeof(Properties.Resources), ErrorMessageResourceName = "ErrorNotInRange_NumberThreadWorm")]
        public int NumberThreadWorm_n
        {
            get { return numberThreadWorm_n; }
            set
            {
                numberThreadWorm_n = value;
                RaisePropertyChanged("NumberThreadWorm_n");
            }
        }
        [Range(-1, 2, ErrorMessageResourceType = typeof(Properties.Resources), ErrorMessageResourceName = "ErrorNotInRange_TopDeviationThinningTooth")]
        public double TopDeviationThinningTooth_BO
        {
            get { return topDeviationThinningTooth_BO; }
            set
            {
                topDeviationThinningTooth_BO = value;
                RaisePropertyChanged("TopDeviationThinningTooth_BO");
            }
        }
        /// <summary>
        /// Uses the generic ErrorOutOfRange message, as X and CoefficientWormDiameter_q do, rather
        /// than a field-specific message.
        /// </summary>
        [Range(1, 5000, ErrorMessageResourceType = typeof(Properties.Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        public double WormWorkFaceWidth_b1
        {
            get { return wormWorkFaceWidth_b1; }
            set
            {
                wormWorkFaceWidth_b1 = value;
                RaisePropertyChanged("WormWorkFaceWidth_b1");
            }
        }
        /// <summary>
        /// Unlike the properties above, b2 and z2 carry no Range attribute, so no bound is attached
        /// to them here and any value, including 0 or a negative one, is stored.
        /// </summary>
        public double WormGearWorkFaceWidth_b2
        {
            get { return wormGearWorkFaceWidth_b2; }
            set
            {
                wormGearWorkFaceWidth_b2 = value;
                RaisePropertyChanged("WormGearWorkFaceWidth_b2");
            }
        }
        public int NumberTeethWormGear_z2
        {
            get { return numberTeethWormGear_z2; }
            set
            {
                numberTeethWormGear_z2 = value;
                RaisePropertyChanged("NumberTeethWormGear_z2");
            }
        }
        /// <summary>
        /// The getter recomputes the value from the six flags on every read, checking 6 through 11
        /// in order, so the highest true flag wins; with Accuracy7 and Accuracy9 both true it
        /// returns accuracy9. If no flag is true, it returns the last stored value. The getter
        /// writes the field but raises no notification.
        /// </summary>
        public DegreeAccuracyEnum DegreeAccuracy
        {
            get
            {
                if (Accuracy6) degreeAccuracy = DegreeAccuracyEnum.accuracy6;
                if (Accuracy7) degreeAccuracy = DegreeAccuracyEnum.accuracy7;
                if (Accuracy8) degreeAccuracy = DegreeAccuracyEnum.accuracy8;
                if (Accuracy9) degreeAccuracy = DegreeAccuracyEnum.accuracy9;
                if (Accuracy10) degreeAccuracy = DegreeAccuracyEnum.accuracy10;
                if (Accuracy11) degreeAccuracy = DegreeAccuracyEnum.accuracy11;
                return degreeAccuracy;
            }
            // Setting the enum stores and notifies but leaves the flags unchanged, so a later read
            // still returns the flag-derived value whenever any flag is true.
            set
            {
                degreeAccuracy = value;
                RaisePropertyChanged("DegreeAccuracy");
            }
        }
        /// <summary>
        /// Each AccuracyN setter first stores its own degree through DegreeAccuracy, even when the
        /// flag is being set to false, and only then updates the flag and notifies. The
        /// DegreeAccuracy notification therefore goes out before the flag changes.
        /// </summary>
        public bool Accuracy6
        {
            get { return acc_6; }
            set
            {
                DegreeAccuracy = DegreeAccuracyEnum.accuracy6;
                acc_6 = value;
                RaisePropertyChanged("Accuracy6");
            }
        }
        public bool Accuracy7
        {
            get { return acc_7; }
            set
            {
                DegreeAccuracy = DegreeAccuracyEnum.accuracy7;
                acc_7 = value;
                RaisePropertyChanged("Accuracy7");
            }
        }
        public bool Accuracy8
        {
            get { return acc_8; }
            set
            {
                DegreeAccuracy = DegreeAccuracyEnum.accuracy8;
                acc_8 = value;
                RaisePropertyChanged("Accuracy8");
            }
        }
        public bool Accuracy9
        {
            get { return acc_9; }
            set
            {
                DegreeAccuracy = DegreeAccuracyEnum.accuracy9;
                acc_9 = value;
                RaisePropertyChanged("Accuracy9");
            }
        }
        public bool Accuracy10
        {
            get { return acc_10; }
            set
            {
                DegreeAccuracy = DegreeAccuracyEnum.accuracy10;
                acc_10 = value;
                RaisePropertyChanged("Accuracy10");
            }
        }
        public bool Accuracy11
        {
            get { return acc_11; }
            set
            {
                DegreeAccuracy = DegreeAccuracyEnum.accuracy11;
                acc_11 = value;
                RaisePropertyChanged("Accuracy11");
            }
        }
        public int Id_Hob
        {
            get => id_hob;
            set
            {
                id_hob = value;
                RaisePropertyChanged("Id_Hob");
            }
        }
        /// <summary>
        /// The Right/Left and No/Present pairs are independent booleans, and this class does not
        /// keep either pair mutually exclusive.
        /// </summary>
        public bool IsHobSlopeHelicalLineTeethRight
        {
            get => isHobSlopeHelicalLineTeethRight;
            set
            {
                isHobSlopeHelicalLineTeethRight = value;
                RaisePropertyChanged("IsHobSlopeHelicalLineTeethRight");
            }
        }
        public bool IsHobSlopeHelicalLineTeethLeft
        {
            get => isHobSlopeHelicalLineTeethLeft;
            set
            {
                isHobSlopeHelicalLineTeethLeft = value;
                RaisePropertyChanged("IsHobSlopeHelicalLineTeethLeft");
            }
        }
        public bool IsHobChamferNo
        {
            get => isHobChamferNo;
            set
            {
                isHobChamferNo = value;
                RaisePropertyChanged("IsHobChamferNo");
            }
        }
        public bool IsHobChamferPresent
        {
            get => isHobChamferPresent;
            set
            {
                isHobChamferPresent = value;
                RaisePropertyChanged("IsHobChamferPresent");
            }
        }
        #endregion
    }
}
