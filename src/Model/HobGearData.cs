/*
 * Holds the numeric and option data that is passed between screens and calculations. HobGearData
 * is a flat set of double and string results. The three nested classes carry input values. HobGear
 * raises a change notification from every setter and declares inclusive limits on five inputs
 * through Range attributes. It also derives an accuracy degree from six flags, and when built with
 * its parameterless constructor it copies its error state into the shared HobGearVM view model
 * each time the error set changes. InputGear is a notifying record of gear and hob parameters,
 * filled by one large constructor. HobForGearDeviation is a record without notifications for
 * tolerance rows keyed by type, class and a module range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using GalaSoft.MvvmLight;
using Freza.Helper;
using Freza.Properties;
using Freza.ViewModel;



#pragma warning disable 1591

namespace Freza.Model
{
    /// <summary>
    /// Every member here is a plain auto-property, so, unlike in HobGear and InputGear, no
    /// assignment raises PropertyChanged, and a WPF binding to these values will not refresh when
    /// they change. The nested classes are reached from outside as HobGearData.HobGear,
    /// HobGearData.InputGear and HobGearData.HobForGearDeviation.
    /// </summary>
    public class HobGearData : ViewModelBase, INotifyDataErrorInfo
    {

        /// <summary>
        /// None of these doubles is checked or converted here, so whatever a caller stores, in
        /// whatever unit, is read back unchanged. The suffixes such as E88 or F31 are part of the
        /// names as they stand and mean nothing to this code.
        /// </summary>
        public double L_cut { get; set; }
        public double pitchNormalSection_E88 { get; set; }
        public double axialPitch_E89 { get; set; }
        public double toothHeadHeight_E90 { get; set; }
        public double toothHeight_E91 { get; set; }
        public double toothThicknessNormalSection_E27 { get; set; }
        public double backingValue_E93 { get; set; }
        public double diameterGeneratedPitch_E29 { get; set; }
        public double spiralFlutedPitch_E34 { get; set; }
        public double chipBreakingFluteDepth_E100 { get; set; }
        public double rao_E106 { get; set; }
        public double r_InToothSpaceE48 { get; set; }
        public double r_OnBottomChipFluteE43 { get; set; }
        public double apexAngleAxialSectionRightRadian_F30 { get; set; }
        public double apexAngleAxialSectionLeftRadian_F31 { get; set; }
        public double apexAngleLineFlute_E104 { get; set; }
        public double hobWeight { get; set; }
        public double anglePressureChipFluteE42 { get; set; }
        public double R_inradius { get; set; }
        public double kone_L { get; set; }
        public double kone_angle_rad { get; set; }
        public double modif_hfo { get; set; }
        public double hobHelixAngleRadian_E95 { get; set; }
        public double d_neckInHoleFit { get; set; }
        public double l_beltInHoleFitE81 { get; set; }

        /// <summary>
        /// modif_af and modif_m are text, while the neighbouring modif_hfo is a double.
        /// </summary>
        public string modif_af { get; set; }
        public string modif_m { get; set; }
        public double Hob_WideBulgeToothOuter { get; set; }

        /// <summary>
        /// Only the two strings are set, to empty rather than null, so callers can compare or join
        /// them without a null check. Every double starts at 0.
        /// </summary>
        public HobGearData()
        {
            modif_af = "";
            modif_m = "";
        }



        /// <summary>
        /// Its parameterless constructor is the only place that wires error reporting to the shared
        /// view model, so instances made with the ten-argument constructor update no error list.
        /// </summary>
        public class HobGear : ViewModelBase, INotifyPropertyChanged, IDataErrorInfo
        {
            private string errorDescription;

            /// <summary>
            /// Plain get and set with no notification, so a binding to ErrorDescription does not
            /// see later changes.
            /// </summary>
            public string ErrorDescription
            {
                get { return errorDescription; }
                set { errorDescription = value; }
            }

          
            private int _id;

            public int Id
            {
                get { return _id; }
                // Raises PropertyChanged like every other HobGear setter. The name is passed as a
                // string literal, so renaming the property without changing the string leaves
                // listeners watching the old name.
                set
                {
                    _id = value;
                    RaisePropertyChanged("Id");

                }
            }

            private double _modul;

            /// <summary>
            /// The bounds are inclusive. The message is looked up in the resources by name, so the
            /// resource key must exist.
            /// </summary>
            [Range(0.1, 100,
               ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorNotInRange_Modul")]
            public double Modul
            {
                get { return _modul; }
                // Stores any value, even one outside the Range limits above, and only raises
                // PropertyChanged. A Range attribute does nothing by itself until some validator
                // reads it.
                set
                {
                    _modul = value;
                    RaisePropertyChanged("Modul");
                }
            }


            private double _CoefHa;

            /// <summary>
            /// Because the bounds are inclusive, 1.4 passes and 1.5 fails. The property is CoefHa
            /// here but CoefH on InputGear, so copying between the two classes has to map the names
            /// by hand.
            /// </summary>
            [Range(0.1, 1.4,
               ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorNotInRange_CoefH")]
            public double CoefHa
            {
                get { return _CoefHa; }
                set
                {
                    _CoefHa = value;
                    RaisePropertyChanged("CoefHa");

                }
            }


            private double _CoefC;

            /// <summary>
            /// The allowed span is narrow, 0.1 to 0.4 inclusive, so a value such as 0.25 passes and
            /// 0.5 fails with the ErrorNotInRange_CoefC message.
            /// </summary>
            [Range(0.1, 0.4,
               ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorNotInRange_CoefC")]
            public double CoefC
            {
                get { return _CoefC; }
                set
                {
                    _CoefC = value;
                    RaisePropertyChanged("CoefC");

                }
            }

          
            private double _AnglePressure;

            /// <summary>
            /// The resource key ends in AngleProfile while the property is AnglePressure, because
            /// the message is found by the resource name given here and not by the property name.
            /// </summary>
            [Range(1, 60,
               ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorNotInRange_AngleProfile")]
            public double AnglePressure
            {
                get { return _AnglePressure; }
                set
                {
                    _AnglePressure = value;
                    RaisePropertyChanged("AnglePressure");

                }
            }

          
            private double _TopDeviationThinningTooth_BO;

            /// <summary>
            /// This is the only range here that allows negative values: -1 passes, -1.5 fails and 2
            /// passes.
            /// </summary>
            [Range(-1, 2,
               ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorNotInRange_TopDeviationThinningTooth")]
            public double TopDeviationThinningTooth_BO
            {
                get { return _TopDeviationThinningTooth_BO; }
                set
                {
                    _TopDeviationThinningTooth_BO = value;
                    RaisePropertyChanged("TopDeviationThinningTooth_BO");

                }
            }

            /// <summary>
            /// None of the dimensions from here down to ChipFlute_zo has a Range attribute, so
            /// nothing in this class declares limits for them.
            /// </summary>
            private double _ExternalDiam_dao;
            public double ExternalDiam_dao
            {
                get { return _ExternalDiam_dao; }
                set
                {
                    _ExternalDiam_dao = value;
                    RaisePropertyChanged("ExternalDiam_dao");

                }
            }


            private double _DiamHole_d;
            public double DiamHole_d
            {
                get { return _DiamHole_d; }
                set
                {
                    _DiamHole_d = value;
                    RaisePropertyChanged("DiamHole_d");

                }
            }

            private double _DiamCollar_d1;
            public double DiamCollar_d1
            {
                get { return _DiamCollar_d1; }
                set
                {
                    _DiamCollar_d1 = value;
                    RaisePropertyChanged("DiamCollar_d1");

                }
            }

            private double _Length_L;
            public double Length_L
            {
                get { return _Length_L; }
                set
                {
                    _Length_L = value;
                    RaisePropertyChanged("Length_L");

                }
            }

            private double _LengthCollar_l1;
            public double LengthCollar_l1
            {
                get { return _LengthCollar_l1; }
                set
                {
                    _LengthCollar_l1 = value;
                    RaisePropertyChanged("LengthCollar_l1");

                }
            }


            private double _ChipFlute_zo;
            public double ChipFlute_zo
            {
                get { return _ChipFlute_zo; }
                set
                {
                    _ChipFlute_zo = value;
                    RaisePropertyChanged("ChipFlute_zo");

                }
            }

            private int _id_Hob;
            /// <summary>
            /// Id_Hob is separate from Id. Both are set through their own setters, and only Id is
            /// set by the ten-argument constructor.
            /// </summary>
            public int Id_Hob
            {
                get { return _id_Hob; }
                set
                {
                    _id_Hob = value;
                    RaisePropertyChanged("Id_Hob");
                }
            }

            private int _Tablica;
            /// <summary>
            /// Filled from the tablica argument of the ten-argument constructor and otherwise
            /// stored as given, with no range.
            /// </summary>
            public int Tablica
            {
                get { return _Tablica; }
                set
                {
                    _Tablica = value;
                    RaisePropertyChanged("Tablica");
                }
            }

            private int _QualityDegree;
            public int QualityDegree
            {
                get { return _QualityDegree; }
                set
                {
                    _QualityDegree = value;
                    RaisePropertyChanged("QualityDegree");
                }
            }




            /// <summary>
            /// Backing value for DegreeAccuracy. The getter overwrites it without raising
            /// PropertyChanged, so it is used only when none of the six flags is true.
            /// </summary>
            private DegreeAccuracyEnum _DegreeAccuracy;
            public DegreeAccuracyEnum DegreeAccuracy
            {
                // Recomputes on each read from the six flags in order 6 to 11, and each true flag
                // overwrites the one before it. With Accuracy7 and Accuracy9 both true, the result
                // is accuracy9. With no flag true, the last stored value is returned, which starts
                // as the default 0 and matches no named member.
                get
                {
                    if (Accuracy6) _DegreeAccuracy = DegreeAccuracyEnum.accuracy6;
                    if (Accuracy7) _DegreeAccuracy = DegreeAccuracyEnum.accuracy7;
                    if (Accuracy8) _DegreeAccuracy = DegreeAccuracyEnum.accuracy8;
                    if (Accuracy9) _DegreeAccuracy = DegreeAccuracyEnum.accuracy9;
                    if (Accuracy10) _DegreeAccuracy = DegreeAccuracyEnum.accuracy10;
                    if (Accuracy11) _DegreeAccuracy = DegreeAccuracyEnum.accuracy11;
                    return _DegreeAccuracy;
                }
                // A value written here survives a later read only if no accuracy flag is true,
                // because the getter replaces it from the flags.
                set
                {
                    _DegreeAccuracy = value;
                    RaisePropertyChanged("DegreeAccuracy");
                }
            }
            /// <summary>
            /// Each member's integer value equals its accuracy degree, so casting to int gives 6 to
            /// 11 directly, for example (int)DegreeAccuracyEnum.accuracy8 is 8.
            /// </summary>
            public enum DegreeAccuracyEnum
            {
                accuracy6 = 6,
                accuracy7 = 7,
                accuracy8 = 8,
                accuracy9 = 9,
                accuracy10 = 10,
                accuracy11 = 11
            };

            private bool _Accuracy6;
            public bool Accuracy6
            {
                get { return _Accuracy6; }
                // Assigns DegreeAccuracy before storing the flag, so the DegreeAccuracy
                // notification goes out while _Accuracy6 still holds its old value, and a listener
                // reading DegreeAccuracy then sees the old flags. The assignment happens even when
                // the value is false. Setting this flag clears none of the other five.
                set
                {
                    DegreeAccuracy = DegreeAccuracyEnum.accuracy6;
                    _Accuracy6 = value;
                    RaisePropertyChanged("Accuracy6");
                }
            }

            private bool _Accuracy7;
            public bool Accuracy7
            {
                get { return _Accuracy7; }
                // Same order as Accuracy6: the DegreeAccuracy notification first, then the flag.
                // Setting Accuracy7 to false still assigns accuracy7, which a read keeps only when
                // no flag is true.
                set
                {
                    DegreeAccuracy = DegreeAccuracyEnum.accuracy7;
                    _Accuracy7 = value;
                    RaisePropertyChanged("Accuracy7");
                }
            }

            private bool _Accuracy8;
            public bool Accuracy8
            {
                get { return _Accuracy8; }
                set
                {
                    DegreeAccuracy = DegreeAccuracyEnum.accuracy8;
                    _Accuracy8 = value;
                    RaisePropertyChanged("Accuracy8");
                }
            }

            private bool _Accuracy9;
            public bool Accuracy9
            {
                get { return _Accuracy9; }
                set
                {
                    DegreeAccuracy = DegreeAccuracyEnum.accuracy9;
                    _Accuracy9 = value;
                    RaisePropertyChanged("Accuracy9");
                }
            }

            private bool _Accuracy10;
            public bool Accuracy10
            {
                get { return _Accuracy10; }
                set
                {
                    DegreeAccuracy = DegreeAccuracyEnum.accuracy10;
                    _Accuracy10 = value;
                    RaisePropertyChanged("Accuracy10");
                }
            }

            private bool _Accuracy11;
            public bool Accuracy11
            {
                get { return _Accuracy11; }
                set
                {
                    // As the last flag checked by the DegreeAccuracy getter, a true Accuracy11
                    // wins over every other flag.
                    DegreeAccuracy = DegreeAccuracyEnum.accuracy11;
                    _Accuracy11 = value;
                    RaisePropertyChanged("Accuracy11");
                }
            }


            private bool _ShapeBaseRootCircleGearFlat;
            /// <summary>
            /// Flat and Rounded are stored separately and neither setter clears the other, so both
            /// can be true, or both false, at the same time. Unlike the accuracy flags, they feed
            /// no derived property.
            /// </summary>
            public bool IsShapeBaseRootCircleGearFlat
            {
                get { return _ShapeBaseRootCircleGearFlat; }
                set
                {
                    _ShapeBaseRootCircleGearFlat = value;
                    RaisePropertyChanged("IsShapeBaseRootCircleGearFlat");
                }
            }

            private bool _ShapeBaseRootCircleGearRounded;
            public bool IsShapeBaseRootCircleGearRounded
            {
                get { return _ShapeBaseRootCircleGearRounded; }
                set
                {
                    _ShapeBaseRootCircleGearRounded = value;
                    RaisePropertyChanged("IsShapeBaseRootCircleGearRounded");
                }
            }





            private bool _HobSlopeHelicalLineTeethRight;
            /// <summary>
            /// Right and Left, like the flute-type, profile and chamfer pairs below, are
            /// independent booleans that nothing here keeps mutually exclusive.
            /// </summary>
            public bool IsHobSlopeHelicalLineTeethRight
            {
                get { return _HobSlopeHelicalLineTeethRight; }
                set
                {
                    _HobSlopeHelicalLineTeethRight = value;
                    RaisePropertyChanged("IsHobSlopeHelicalLineTeethRight");
                }
            }

            private bool _HobSlopeHelicalLineTeethLeft;
            public bool IsHobSlopeHelicalLineTeethLeft
            {
                get { return _HobSlopeHelicalLineTeethLeft; }
                set
                {
                    _HobSlopeHelicalLineTeethLeft = value;
                    RaisePropertyChanged("IsHobSlopeHelicalLineTeethLeft");
                }
            }

            private bool _HobFluteTypeHelical;
            public bool IsHobFluteTypeHelical
            {
                get { return _HobFluteTypeHelical; }
                set
                {
                    _HobFluteTypeHelical = value;
                    RaisePropertyChanged("IsHobFluteTypeHelical");
                }
            }

            private bool _HobFluteTypeStraight;
            public bool IsHobFluteTypeStraight
            {
                get { return _HobFluteTypeStraight; }
                set
                {
                    _HobFluteTypeStraight = value;
                    RaisePropertyChanged("IsHobFluteTypeStraight");
                }
            }

            private bool _TeethProfileNoModification;
            public bool IsHobTeethProfileNoModification
            {
                get { return _TeethProfileNoModification; }
                set
                {
                    _TeethProfileNoModification = value;
                    RaisePropertyChanged("IsHobTeethProfileNoModification");
                }
            }


            private bool _TeethProfileWithModification;
            public bool IsHobTeethProfileWithModification
            {
                get { return _TeethProfileWithModification; }
                set
                {
                    _TeethProfileWithModification = value;
                    RaisePropertyChanged("IsHobTeethProfileWithModification");
                }
            }

            private bool _HobChamferNo;
            public bool IsHobChamferNo
            {
                get { return _HobChamferNo; }
                set
                {
                    _HobChamferNo = value;
                    RaisePropertyChanged("IsHobChamferNo");
                }
            }

            private bool _HobChamferPresent;
            public bool IsHobChamferPresent
            {
                get { return _HobChamferPresent; }
                set
                {
                    _HobChamferPresent = value;
                    RaisePropertyChanged("IsHobChamferPresent");
                }
            }

            /// <summary>
            /// Each assignment goes through the setter, so every listed property raises
            /// PropertyChanged during construction. The flags, the Tablica range and DegreeAccuracy
            /// are left at their defaults, and no ErrorsChanged handler is attached.
            /// </summary>
            public HobGear(int Id, double Modul, double da, double d, double d1, double L, double L1, double z0, int tablica, int quality)
            {
                this.Id = Id;
                this.Modul = Modul;
                this.ExternalDiam_dao = da;
                this.DiamHole_d = d;
                this.DiamCollar_d1 = d1;
                this.Length_L = L;
                this.LengthCollar_l1 = L1;
                this.ChipFlute_zo = z0;
                this.Tablica = tablica;
                this.QualityDegree = quality;
            }

            /// <summary>
            /// Attaches the error handler once per instance. Because it reaches HobGearVM through
            /// ViewModelLocator, the view model behind that property must exist before any error is
            /// raised.
            /// </summary>
            public HobGear()
            {
                // Joined with the failing property name to form the resource key for the label, so
                // Modul looks up ModuleWormCalcVm_Modul.
                const string prefix = "ModuleWormCalcVm_";

                // Runs every time the base class error set changes, so the list and flags always
                // match the latest HasErrors and Errors. The handler is never detached, so it
                // stays as long as the event source lives.
                this.ErrorsChanged += (sender, args) =>
                {
                    // Drawing and saving are both disabled whenever any error exists and are
                    // enabled again once HasErrors is false.
                    ViewModelLocator.HobGearVM.CanDraw = HasErrors ? false : true;
                    ViewModelLocator.HobGearVM.CanSaveWorm = HasErrors ? false : true;

                    // Collapsed rather than Hidden, so the error list takes no layout space when
                    // there are no errors.
                    ViewModelLocator.HobGearVM.IsVisibleErrorList = HasErrors ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

                  
                    // Resources.ResourceManager resolves strings for the current UI culture, so
                    // labels follow the language set for the application.
                    ResourceManager rm = Resources.ResourceManager;

                    // A new list is built on each change and assigned as a whole, so the view
                    // model receives a new reference instead of an edited copy of the old list.
                    var listErrors = new List<ErrorsToDisplay>();

                    foreach (var Error in Errors)
                    { 
                        var ee = new ErrorsToDisplay();
                        // ResourceManager.GetString returns null when no entry has that name, so a
                        // property without a ModuleWormCalcVm_ label shows an empty label and no
                        // exception.
                        ee.LabelName = rm.GetString(prefix + Error.Key);
                        // Only the first message for each property is shown. FirstOrDefault yields
                        // null if a property's message sequence is empty.
                        ee.ErrorDescription = Error.Value.FirstOrDefault();
                        // The raw property name is kept next to the label, so the view can tell
                        // which field each entry belongs to.
                        ee.FieldNameString = Error.Key;
                        listErrors.Add(ee);
                    }



                    // Assigned even when the list is empty, which clears errors shown earlier once
                    // everything is valid.
                    ViewModelLocator.HobGearVM.ErrorsList = listErrors;
                };


            }

            #region IDataErrorInfo members

            /// <summary>
            /// Always null, so the IDataErrorInfo route reports no error for any property. Messages
            /// reach the view only through the ErrorsChanged handler above.
            /// </summary>
            public string this[string propertyName]
            {
                get { return null; }
            }

            public string Error
            {
                get { return null; }
            }

            #endregion

        }

        /// <summary>
        /// Carries its own PropertyChanged event instead of a base class, and has no validation
        /// attributes, so no value here is range-checked.
        /// </summary>
        public class InputGear : INotifyPropertyChanged, IDataErrorInfo
        {



            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// The null check avoids a NullReferenceException when nothing has subscribed, for
            /// example while the constructor runs before any binding exists.
            /// </summary>
            public void OnPropertyChanged(PropertyChangedEventArgs e)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, e);
                }
            }



            private string errorDescription;


            /// <summary>
            /// Has no notification, unlike the parameter properties below.
            /// </summary>
            public string ErrorDescription
            {
                get { return errorDescription; }
                set { errorDescription = value; }
            }


            private double _modul;

            public double Modul
            {
                get { return _modul; }
                set
                {
                    _modul = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Modul"));

                }
            }

            private double _Beta;

            /// <summary>
            /// Beta and BetaGrad, BetaMin and BetaSec are stored separately. Setting one does not
            /// update the others, so callers must keep them consistent themselves.
            /// </summary>
            public double Beta
            {
                get { return _Beta; }
                set
                {
                    _Beta = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Beta"));
                }
            }


        
            private int _BetaGrad;

            public int BetaGrad
            {
                get { return _BetaGrad; }
                set
                {
                    _BetaGrad = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("BetaGrad"));
                }
            }

       
            private int  _BetaMin;

            public int BetaMin
            {
                get { return _BetaMin; }
                set
                {
                    _BetaMin = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("BetaMin"));
                }
            }

          
            private int _BetaSec;

            public int BetaSec
            {
                get { return _BetaSec; }
                set
                {
                    _BetaSec = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("BetaSec"));
                }
            }

            private bool _SlopeLineTeethGearLeft;

            /// <summary>
            /// This flag is for the gear's side, whereas HobSlopeHelicalLineTeethRight below is for
            /// the hob's side. The two are independent.
            /// </summary>
            public bool SlopeLineTeethGearLeft
            {
                get { return _SlopeLineTeethGearLeft; }
                set
                {
                    _SlopeLineTeethGearLeft = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("SlopeLineTeethGearLeft"));
                }
            }

            private int _AccuracyClass;

            /// <summary>
            /// A plain int, where HobGear uses the DegreeAccuracy enum. Since the enum values equal
            /// the degree, a cast converts between the two.
            /// </summary>
            public int AccuracyClass
            {
                get { return _AccuracyClass; }
                set
                {
                    _AccuracyClass = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("AccuracyClass"));
                }
            }




            
            private double _CoefH;

            
            /// <summary>
            /// Named CoefH here, while HobGear calls the same kind of input CoefHa.
            /// </summary>
            public double CoefH
            {
                get { return _CoefH; }
                set
                {
                    _CoefH = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("CoefH"));
                }
            }


           
            private double _CoefC;
          
            public double CoefC
            {
                get { return _CoefC; }
                set
                {
                    _CoefC = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("CoefC"));

                }
            }

            private int _Z;
           
            public int Z
            {
                get { return _Z; }
                set
                {
                    _Z = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Z"));
                }
            }

            private double _AnglePressure;
          
            public double AnglePressure
            {
                get { return _AnglePressure; }
                set
                {
                    _AnglePressure = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("AnglePressure"));
                }
            }

            private double _X;
            
            public double X
            {
                get { return _X; }
                set
                {
                    _X = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("X"));

                }
            }

            private double _BO;
           
            public double BO
            {
                get { return _BO; }
                set
                {
                    _BO = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("BO"));
                }
            }

            /// <summary>
            /// Df is filled only by the large constructor or by direct assignment. Nothing in this
            /// class computes it from the other inputs.
            /// </summary>
            private double _Df;

            public double Df
            {
                get { return _Df; }
                set
                {
                    _Df = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Df"));
                }
            }

            private bool _ShapeBaseRootCircleGearFlat;

            public bool ShapeBaseRootCircleGearFlat
            {
                get { return _ShapeBaseRootCircleGearFlat; }
                set
                {
                    _ShapeBaseRootCircleGearFlat = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("ShapeBaseRootCircleGearFlat"));
                }
            }

            /// <summary>
            /// HobStructurallySolid has a property but no constructor argument, so it stays false
            /// unless it is set after construction.
            /// </summary>
            private bool _HobStructurallySolid;

            
            public bool HobStructurallySolid
            {
                get { return _HobStructurallySolid; }
                set
                {
                    _HobStructurallySolid = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("HobStructurallySolid"));
                }
            }

            private bool _HobSlopeHelicalLineTeethRight;

            
            public bool HobSlopeHelicalLineTeethRight
            {
                get { return _HobSlopeHelicalLineTeethRight; }
                set
                {
                    _HobSlopeHelicalLineTeethRight = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("HobSlopeHelicalLineTeethRight"));
                }
            }

            private bool _HobFluteTypeHelical;

            
            public bool HobFluteTypeHelical
            {
                get { return _HobFluteTypeHelical; }
                set
                {
                    _HobFluteTypeHelical = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("HobFluteTypeHelical"));
                }
            }

            private bool _HobTeethProfileNoModification;

            
            public bool HobTeethProfileNoModification
            {
                get { return _HobTeethProfileNoModification; }
                set
                {
                    _HobTeethProfileNoModification = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("HobTeethProfileNoModification"));
                }
            }

            private bool _HobChamferPresent;

           
            /// <summary>
            /// The public name is HobChamfer while the field is _HobChamferPresent. The
            /// notification uses the public name, which is what bindings watch.
            /// </summary>
            public bool HobChamfer
            {
                get { return _HobChamferPresent; }
                set
                {
                    _HobChamferPresent = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("HobChamfer"));
                }
            }


            private double _HobDiamExternal;

            
            public double HobDiamExternal
            {
                get { return _HobDiamExternal; }
                set
                {
                    _HobDiamExternal = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("HobDiamExternal"));
                }
            }

            private double _HobLength;
            
            public double HobLength
            {
                get { return _HobLength; }
                set
                {
                    _HobLength = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("HobLength"));
                }
            }

            private double _HobDiamCollar;

           
            public double HobDiamCollar
            {
                get { return _HobDiamCollar; }
                set
                {
                    _HobDiamCollar = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("HobDiamCollar"));
                }
            }

            private double _HobLengthCollar;

            
            public double HobLengthCollar
            {
                get { return _HobLengthCollar; }
                set
                {
                    _HobLengthCollar = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("HobLengthCollar"));
                }
            }

            private double _HobDiamHole;

            
            public double HobDiamHole
            {
                get { return _HobDiamHole; }
                set
                {
                    _HobDiamHole = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("HobDiamHole"));
                }
            }

            private int _HobToothNumber;

            
            public int HobToothNumber
            {
                get { return _HobToothNumber; }
                set
                {
                    _HobToothNumber = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("HobToothNumber"));
                }
            }

            private int _id_Hob;

            public int Id_Hob
            {
                get { return _id_Hob; }
                set
                {
                    _id_Hob = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Id_Hob"));
                }
            }



            /// <summary>
            /// Assigns through each setter, so PropertyChanged fires once for each of the 22
            /// arguments. Arguments that share a type, such as the hob doubles, must be passed in
            /// the listed order, because swapping them compiles silently.
            /// </summary>
            public InputGear(double Modul, double Beta, int AccuracyClass, double CoefH, double CoefC, int Z, double AnglePressure,
                double X, double BO, double Df, bool ShapeBaseRootCircleGearFlat, bool HobSlopeHelicalLineTeethRight,
                bool HobFluteTypeHelical, bool HobTeethProfileNoModification, bool HobChamfer,
                double HobDiamExternal, double HobLength, double HobDiamCollar, double HobLengthCollar, double HobDiamHole,
                int HobToothNumber, int Id_Hob)
            {
                this.Modul = Modul;
                this.Beta = Beta;
                this.AccuracyClass = AccuracyClass;
                this.CoefH = CoefH;
                this.CoefC = CoefC;
                this.Z = Z;
                this.AnglePressure = AnglePressure;
                this.X = X;
                this.BO = BO;
                this.Df = Df;
                this.ShapeBaseRootCircleGearFlat = ShapeBaseRootCircleGearFlat;
                this.HobSlopeHelicalLineTeethRight = HobSlopeHelicalLineTeethRight;
                this.HobFluteTypeHelical = HobFluteTypeHelical;
                this.HobTeethProfileNoModification = HobTeethProfileNoModification;
                this.HobChamfer = HobChamfer;

                this.HobDiamExternal = HobDiamExternal;
                this.HobLength = HobLength;
                this.HobDiamCollar = HobDiamCollar;
                this.HobLengthCollar = HobLengthCollar;
                this.HobDiamHole = HobDiamHole;
                this.HobToothNumber = HobToothNumber;
                this.Id_Hob = Id_Hob;
            }

            /// <summary>
            /// Sets only ErrorDescription. Every numeric member stays at 0 and every flag at false,
            /// so a reader must check ErrorDescription before trusting the values.
            /// </summary>
            public InputGear(string errorDescriprion)
            {
                ErrorDescription = errorDescriprion;

            }

            /// <summary>
            /// Leaves every member at its default.
            /// </summary>
            public InputGear()
            {

            }

            #region IDataErrorInfo members

            /// <summary>
            /// Always null, so a WPF binding that uses IDataErrorInfo validation never marks an
            /// InputGear field as invalid.
            /// </summary>
            public string this[string propertyName]
            {
                get { return null; }
            }

            public string Error
            {
                get { return null; }
            }

            #endregion
        }


        /// <summary>
        /// A plain record with no notifications, so a binding does not see later changes to it.
        /// </summary>
        public class HobForGearDeviation
        {
            private string errorDescription;

            public string ErrorDescription
            {
                get { return errorDescription; }
                set { errorDescription = value; }
            }
            
            private int type;
            
            /// <summary>
            /// DeviatType exposes the private field type, which the constructor parameter of the
            /// same name fills through the property.
            /// </summary>
            public int DeviatType
            {
                get { return type; }
                set { type = value; }
            }

            private int qClassNumber;

            public int QualityClass
            {
                get { return qClassNumber; }
                set { qClassNumber = value; }
            }

            private double modulMin;

            /// <summary>
            /// ModulMin and ModulMax bound a module span. Nothing in this class checks that
            /// ModulMin is not above ModulMax, or tests whether a module falls inside the span.
            /// </summary>
            public double ModulMin
            {
                get { return modulMin; }
                set { modulMin = value; }
            }

            private double modulMax;

            public double ModulMax
            {
                get { return modulMax; }
                set { modulMax = value; }
            }

            private string deviatValue;

            /// <summary>
            /// Kept as a string, so a caller who needs a number must parse it and handle text that
            /// is not numeric.
            /// </summary>
            public string DeviatValue
            {
                get { return deviatValue; }
                set { deviatValue = value; }
            }

            private string qClassString;

            /// <summary>
            /// QualityClassString sits alongside the integer QualityClass. The two are filled from
            /// separate constructor arguments and are not checked against each other.
            /// </summary>
            public string QualityClassString
            {
                get { return qClassString; }
                set { qClassString = value; }
            }

            // The worm page looks its tolerances up by module, table and norm name of the
            // standard, ordered by accuracy class.
            public double Modul { get; set; }
            public string NormTable { get; set; }
            public string NormName { get; set; }
            public int Accuracy { get; set; }

            /// <summary>
            /// Only ErrorDescription is set. Both strings, DeviatValue and QualityClassString, stay
            /// null and every number stays 0.
            /// </summary>
            public HobForGearDeviation(string errorDescriprion)
            {
                ErrorDescription = errorDescriprion;
            }

            /// <summary>
            /// Fills the six table fields but leaves Modul, NormTable, NormName and Accuracy at
            /// their defaults: 0, null, null and 0.
            /// </summary>
            public HobForGearDeviation(int type, int qClassNumber, double modulMin, double modulMax, string Value, string qClass)
            {
                DeviatType = type;
                QualityClass = qClassNumber;
                ModulMin = modulMin;
                ModulMax = modulMax;
                DeviatValue = Value;
                QualityClassString = qClass;
            }

            /// <summary>
            /// Always null. The class declares no interface, so this indexer and Error are reached
            /// only by direct calls and never by WPF validation.
            /// </summary>
            public string this[string propertyName]
            {
                get { return null; }
            }

            public string Error
            {
                get { return null; }
            }
        }


    }
}
