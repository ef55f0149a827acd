/*
 * Models a splined shaft's dimensions, tolerances, alignment mode and joint type as bindable
 * properties, with their checks declared as attributes. Setters only store a value and raise
 * PropertyChanged. Single-field limits come from Range attributes. Cross-field rules come from the
 * static methods named in CustomValidation, and each of those reads the partner field from the
 * instance being validated. The constructor hooks ErrorsChanged so that every change in the base
 * class's error set rebuilds a display list and pushes it, together with draw and save enablement,
 * into the shared ViewModelLocator.HobForSplineLineVM. The validation region also holds three
 * checks written against HobSplinedShaft rather than this class.
 */
using GalaSoft.MvvmLight;
using System.ComponentModel.DataAnnotations;

using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Windows;
using Freza.Helper;
using Freza.ViewModel;
using Freza.Properties;
using System;
using System.Threading;
using System.Globalization;

namespace Freza.Model
{
    public class SplinedShaft : ViewModelBase, INotifyDataErrorInfo
    { 
        public SplinedShaft() :base()
        {
            //Инициализатор

            ResKeyTemplate = "SplineShaft_";

            // These defaults pass every check on this class. 6 lies in 3..60, external 14 is not
            // below internal 11, and width 4.0 and chamfer 0.3 are inside their ranges. The
            // deviations start at 0, so each top equals its low and passes.
            _ShaftSplinesNumber = 6;
            _ShaftDiamInternal = 11;
            _ShaftDiamExternal = 14;
            _ShaftSplineWide = 4.0;
            _ChamferDim = 0.3;

            // The handler runs on each ErrorsChanged raised by the base, so the error panel and
            // the draw and save flags on HobForSplineLineVM follow this instance's errors from the
            // first change onward.
            ErrorsChanged += ErrorsChangedEventMethod;
            
        }


      
        #region Fields
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
                RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// Количество зубьев шлицевого вала
        /// </summary>
        [Range(3, 60, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        public int ShaftSplinesNumber
        {
            get
            {
                return _ShaftSplinesNumber;
            }
            set
            {
                // No setter in this class checks or clamps its value. A count such as 2 is stored
                // as given, and the 3..60 limit is applied only by whatever reads the Range
                // attribute.
                _ShaftSplinesNumber = value;
                RaisePropertyChanged("ShaftSplinesNumber");
            }
        }

        /// <summary>
        /// Внутренний диаметр шлицевого вала
        /// </summary>
        [Range(0.1, 1000.0, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
       [CustomValidation(typeof(SplinedShaft), "ValidateInternalExternalDiameter")]
        public double ShaftDiamInternal
        {
            get
            {
                return _ShaftDiamInternal;
            }
            set
            {
                // ValidateInternalExternalDiameter is attached to both diameters, so changing
                // either one can raise or clear the shared error on the pair.
                _ShaftDiamInternal = value;            
                RaisePropertyChanged("ShaftDiamInternal");
            }
        }
        /// <summary>
        /// The Col* lists raise no notification, and their backing fields are never assigned in
        /// this class, so each reads null until a caller sets it.
        /// </summary>
        public List<double> ColShaftDiamInternal
        {
            get
            {
                return _ColShaftDiamInternal;
            }
            set
            {
                _ColShaftDiamInternal = value;
            }
        }

        /// <summary>
        /// Наружный диаметр шлицевого вала
        /// </summary>
        [Range(0.1, 1000.0, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        [CustomValidation(typeof(SplinedShaft), "ValidateInternalExternalDiameter")]
        public double ShaftDiamExternal
        {
            get
            {
                return _ShaftDiamExternal;
            }
            set
            {                
                _ShaftDiamExternal = value;              
                RaisePropertyChanged("ShaftDiamExternal");
            }
        }

        public List<double> ColShaftDiamExternal
        {
            get
            {
                return _ColShaftDiamExternal;
            }
            set
            {
                _ColShaftDiamExternal = value;
            }
        }

        /// <summary>
        /// Ширина шлица вала
        /// </summary>
        [Range(0.1, 1000.0, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        public double ShaftSplineWide
        {
            get
            {
                return _ShaftSplineWide;
            }
            set
            {
                
                _ShaftSplineWide = value;
                
                RaisePropertyChanged("ShaftSplineWide");
            }
        }
        public List<double> ColShaftSplineWide
        {
            get
            {
                return _ColShaftSplineWide;
            }
            set
            {
                _ColShaftSplineWide = value;
            }
        }

        /// <summary>
        /// Размер фаски шлицевого вала 
        /// </summary>
        [Range(1E-05, 100.0, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        public double ChamferDim
        {
            get
            {
                return _ChamferDim;
            }
            set
            {             
                // The lower bound of 1E-05 rather than 0 puts a zero chamfer out of range, while
                // 0.3 or 100 are accepted.
                _ChamferDim = value;     
                RaisePropertyChanged("ChamferDim");
            }
        }
        public List<double> ColChamferDim
        {
            get
            {
                return _ColChamferDim;
            }
            set
            {
                _ColChamferDim = value;
            }
        }

        /// <summary>
        /// Верхний предельный размер внутреннего диаметра ш/в
        /// </summary>
        [Range(-3, 3, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        [CustomValidation(typeof(SplinedShaft), "ValidateTopLowInternalDeviation")]
        public double ShaftDiamInternalDeviationTop
        {
            get
            {
                return _ShaftDiamInternalDeviationTop;
            }
            set
            {
                
                // Each deviation is limited to -3..3 on its own. ValidateTopLowInternalDeviation
                // also ties this value to ShaftDiamInternalDeviationLow, so editing either one
                // rechecks their order.
                _ShaftDiamInternalDeviationTop = value;
                
                RaisePropertyChanged("ShaftDiamInternalDeviationTop");
            }
        }

        /// <summary>
        /// Нижний предельный размер внутреннего диаметра ш/в
        /// </summary>
        [Range(-3, 3, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        [CustomValidation(typeof(SplinedShaft), "ValidateTopLowInternalDeviation")]
        public double ShaftDiamInternalDeviationLow
        {
            get
            {
                return _ShaftDiamInternalDeviationLow;
            }
            set
            {                
                _ShaftDiamInternalDeviationLow = value;            
                RaisePropertyChanged("ShaftDiamInternalDeviationLow");
            }
        }

        /// <summary>
        /// Верхний предельный размер наружного диаметра ш/в
        /// </summary>
        [Range(-3, 3, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        [CustomValidation(typeof(SplinedShaft), "ValidateTopLowExternalDeviation")]
        public double ShaftDiamExternalDeviationTop
        {
            get
            {
                return _ShaftDiamExternalDeviationTop;
            }
            set
            {
                
                // This pair follows the same rule as the internal pair, with the order check done
                // by ValidateTopLowExternalDeviation.
                _ShaftDiamExternalDeviationTop = value;
                
                RaisePropertyChanged("ShaftDiamExternalDeviationTop");
            }
        }

        /// <summary>
        /// Нижний предельный размер наружного диаметра ш/в
        /// </summary>
        [Range(-3, 3, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
       [CustomValidation(typeof(SplinedShaft), "ValidateTopLowExternalDeviation")]
        public double ShaftDiamExternalDeviationLow
        {
            get
            {
                return _ShaftDiamExternalDeviationLow;
            }
            set
            {

                _ShaftDiamExternalDeviationLow = value;

                RaisePropertyChanged("ShaftDiamExternalDeviationLow");
            }
        }

        /// <summary>
        /// Верхний предельный размер ширины шлица ш/в
        /// </summary>
        [Range(-3, 3, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        [CustomValidation(typeof(SplinedShaft), "ValidateTopLowWideDeviation")]
        public double ShaftSplineWideDeviationTop
        {
            get
            {
                return _ShaftSplineWideDeviationTop;
            }
            set
            {
               
                // The spline width deviations form a third ordered pair, checked by
                // ValidateTopLowWideDeviation.
                _ShaftSplineWideDeviationTop = value;
              
                RaisePropertyChanged("ShaftSplineWideDeviationTop");
            }
        }

        /// <summary>
        /// Нижний предельный размер ширины шлица ш/в
        /// </summary>
        [Range(-3, 3, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        [CustomValidation(typeof(SplinedShaft), "ValidateTopLowWideDeviation")]
        public double ShaftSplineWideDeviationLow
        {
            get
            {
                return _ShaftSplineWideDeviationLow;
            }
            set
            {

                _ShaftSplineWideDeviationLow = value;

                RaisePropertyChanged("ShaftSplineWideDeviationLow");
            }
        }


        /// <summary>
        /// Верхний предельный размер фаски ш/в
        /// </summary>
        [Range(-3, 3, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        public double ChamferDeviationTop
        {
            get
            {
                return _ChamferDeviationTop;
            }
            set
            {               
                // The chamfer has only an upper deviation, so it gets a range check and no
                // cross-field rule.
                _ChamferDeviationTop = value;
               
                RaisePropertyChanged("ChamferDeviationTop");
            }
        }
              

        /// <summary>
        /// Переключение способа базирования ш/в по наружному, внутреннему диаметру или боковой поверхности шлица
        /// </summary>
        public enum ShaftAlignmentEnum
        {
            /// <summary>
            /// ShaftAlignmentWideSpline has no explicit value and so takes 3, following
            /// ShaftAlignmentInternal = 2. 0 is not a named member, yet it is what _ShaftAlignment
            /// holds until something assigns it.
            /// </summary>
            ShaftAlignmentExternal = 1, ShaftAlignmentInternal = 2, ShaftAlignmentWideSpline
        }

        public ShaftAlignmentEnum ShaftAlignment
        {
            get
            {
                // The getter rebuilds the mode from the three flags in this order and writes it
                // back to the field, so a later true flag overrides an earlier one. For example,
                // with External and WideSpline both true the result is WideSpline. The stored
                // value is returned only when no flag is true.
                if (ShaftAlignmentExternal) _ShaftAlignment = ShaftAlignmentEnum.ShaftAlignmentExternal;
                if (ShaftAlignmentInternal) _ShaftAlignment = ShaftAlignmentEnum.ShaftAlignmentInternal;
                if (ShaftAlignmentWideSpline) _ShaftAlignment = ShaftAlignmentEnum.ShaftAlignmentWideSpline;

                return _ShaftAlignment;
            }
            set
            {
                _ShaftAlignment = value;
                RaisePropertyChanged("ShaftAlignment");
            }
        }
        
        public bool ShaftAlignmentExternal
        {
            get
            {
                return _ShaftAlignmentExternal;
            }
            set
            {
                _ShaftAlignmentExternal = value;
                // Any assignment to this flag, true or false, sets ShaftAlignment to External and
                // raises ShaftAlignment's notification before this flag's own. The other two flags
                // are not cleared here.
                ShaftAlignment = ShaftAlignmentEnum.ShaftAlignmentExternal;

                RaisePropertyChanged("ShaftAlignmentExternal");
            }
        }


       public bool ShaftAlignmentInternal
        {
            get
            {
                return _ShaftAlignmentInternal;
            }
            set
            {
                _ShaftAlignmentInternal = value;
                // This follows the same pattern as ShaftAlignmentExternal: any assignment records
                // mode 2.
                ShaftAlignment = ShaftAlignmentEnum.ShaftAlignmentInternal;
                RaisePropertyChanged("ShaftAlignmentInternal");
            }
        }

        public bool ShaftAlignmentWideSpline
        {
            get
            {
                return _ShaftAlignmentWideSpline;
            }
            set
            {
                _ShaftAlignmentWideSpline = value;
                // Any assignment records mode 3. Because the getter checks this flag last, it
                // takes precedence whenever it is true.
                ShaftAlignment = ShaftAlignmentEnum.ShaftAlignmentWideSpline;
                RaisePropertyChanged("ShaftAlignmentWideSpline");
            }
        }

        /// <summary>
        /// Переключение типа сопряжения ш/в
        /// </summary>
        public enum ShaftTypeJointEnum
        {
            /// <summary>
            /// Values start at 1, so the default 0 of _ShaftTypeJoint is not a named member.
            /// </summary>
            Movable = 1, Unmovable =2
        }

       

        public bool TypeJointMovable
        {
            get
            {
                return _TypeJointMovable;
            }
            set
            {
                _TypeJointMovable = value;
                // As with the alignment flags, any assigned value records Movable, and
                // ShaftTypeJoint's notification is raised before TypeJointMovable's.
                ShaftTypeJoint = ShaftTypeJointEnum.Movable;

                RaisePropertyChanged("TypeJointMovable");
            }
        }

        public bool TypeJointUnmovable
        {
            get
            {
                return _TypeJointUnmovable;
            }
            set
            {
                _TypeJointUnmovable = value;
                ShaftTypeJoint = ShaftTypeJointEnum.Unmovable;
                RaisePropertyChanged("TypeJointUnmovable");
            }
        }
        public ShaftTypeJointEnum ShaftTypeJoint
        {
            get
            {
                
                // Unmovable is checked last and wins when both flags are true. With neither flag
                // set, the stored value is returned, which is 0 on a fresh instance.
                if (TypeJointMovable) _ShaftTypeJoint = ShaftTypeJointEnum.Movable;
                if (TypeJointUnmovable) _ShaftTypeJoint = ShaftTypeJointEnum.Unmovable;
                return _ShaftTypeJoint;
            }
            set
            {
                _ShaftTypeJoint = value;
                RaisePropertyChanged("ShaftTypeJoint");
            }
        }

        /// <summary>
        /// Признак того, что за базу для контроля износа взят контрольный диаметр ш/в
        /// </summary>
        public bool IsShaftDiameterCircleContact
        {
            get
            {
                return _IsShaftDiameterCircleContact;
            }
            set
            {
                // Nothing in this class links this flag to ShaftDiameterCircleContact. Neither
                // setter touches the other property, and the diameter's 0..3000 range accepts 0
                // whether or not the flag is set.
                _IsShaftDiameterCircleContact = value;
                
                RaisePropertyChanged("IsShaftDiameterCircleContact");
            }
        }

        /// <summary>
        /// Размер контрольного диаметра ш/в 
        /// </summary>
        [Range(0, 3000, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrorOutOfRange")]
        public double ShaftDiameterCircleContact
        {
            get
            {
                return _ShaftDiameterCircleContact;
            }
            set
            {
                _ShaftDiameterCircleContact = value;
                RaisePropertyChanged("ShaftDiameterCircleContact");
            }
        }


        public int ID_Hob
        {
            get
            {
                return _ID_Hob;
            }
            set
            {
                _ID_Hob = value;
                RaisePropertyChanged("ID_Hob");
            }
        }



      
        #endregion Fields
       

        #region User friendly validation
        /// <summary>
        /// Валидатор параметров внутреннего диаметра
        /// </summary>
        /// <param name="value"> Экземпляр проверяемого свойства</param>
        public static ValidationResult ValidateTopLowInternalDeviation(object value, ValidationContext context)
        {
            // Every shaft validator sets both the UI and formatting culture of the calling thread
            // to App.SelectedLanguage before reading Resources, so the message text comes from the
            // selected language. The false argument ignores user overrides of that culture. The
            // change stays on the thread after the method returns.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(App.SelectedLanguage, false);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(App.SelectedLanguage, false);
            // CustomValidationAttribute requires this method to be public and static. The rule
            // needs both fields, so it reads them from context.ObjectInstance. An instance of any
            // other type makes this cast throw InvalidCastException.
            SplinedShaft Shaft_o = (SplinedShaft)context.ObjectInstance;
            // Equal values pass. Top -0.05 with low -0.10 passes, while top -0.10 with low -0.05
            // fails. On failure both member names go into the result, so the error attaches to
            // each field.
            if (Shaft_o.ShaftDiamInternalDeviationTop < Shaft_o.ShaftDiamInternalDeviationLow)
            {
                string errorMessage = Resources.strError_top_must_more_low_internal;
                List<string> source = new List<string>();
                source.Add("ShaftDiamInternalDeviationTop");
                source.Add( "ShaftDiamInternalDeviationLow");

                return new ValidationResult(errorMessage, source);
            }


            return ValidationResult.Success;
        }

        /// <summary>
        /// This mirrors the internal check for the outer-diameter deviation pair, with the same
        /// thread culture setup and the same failure condition of top below low.
        /// </summary>
        public static ValidationResult ValidateTopLowExternalDeviation(object value, ValidationContext context)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(App.SelectedLanguage, false);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(App.SelectedLanguage, false);
            SplinedShaft Shaft_o = (SplinedShaft)context.ObjectInstance;
            if (Shaft_o.ShaftDiamExternalDeviationTop < Shaft_o.ShaftDiamExternalDeviationLow)
            {
                string errorMessage = Resources.strError_top_must_more_low_internal;
                List<string> source = new List<string>();
                source.Add("ShaftDiamExternalDeviationTop");
                source.Add("ShaftDiamExternalDeviationLow");

                return new ValidationResult(errorMessage, source);
            }


            return ValidationResult.Success;
        }
     
        public static ValidationResult ValidateTopLowWideDeviation(object value, ValidationContext context)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(App.SelectedLanguage, false);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(App.SelectedLanguage, false);
            SplinedShaft Shaft_o = (SplinedShaft)context.ObjectInstance;
            // This applies the same ordering rule to the spline width deviations. Top equal to low
            // is accepted.
            if (Shaft_o.ShaftSplineWideDeviationTop < Shaft_o.ShaftSplineWideDeviationLow)
            {
                string errorMessage = Resources.strError_top_must_more_low_internal;
                List<string> source = new List<string>();
                source.Add("ShaftSplineWideDeviationTop");
                source.Add("ShaftSplineWideDeviationLow");

                return new ValidationResult(errorMessage, source);
            }


            return ValidationResult.Success;
        }

        public static ValidationResult ValidateInternalExternalDiameter(object value, ValidationContext context)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(App.SelectedLanguage, false);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(App.SelectedLanguage, false);
            SplinedShaft Shaft_o = (SplinedShaft)context.ObjectInstance;
            // The comparison is strict, so equal diameters such as 14 and 14 are accepted.
            // Internal 15 with external 14 fails and marks both diameters.
            if (Shaft_o.ShaftDiamExternal < Shaft_o.ShaftDiamInternal)
            {
                string errorMessage = Resources.strError_internal_must_less_external;
                List<string> source = new List<string>();
                source.Add("ShaftDiamExternal");
                source.Add("ShaftDiamInternal");

                return new ValidationResult(errorMessage, source);
            }


            return ValidationResult.Success;
        }
      
        public static ValidationResult ValidateHobExternalAndHoleDiam(object value, ValidationContext context)
        {
            // Unlike the shaft validators, this check and the two below cast to HobSplinedShaft
            // and leave the thread culture unchanged. They also use <= or >=, so equality counts
            // as an error: an external diameter equal to the hole diameter fails.
            var model = (HobSplinedShaft)context.ObjectInstance;
            if (model.HobExternalDiam_dao <= model.HobDiamHole_d)
            {
                string errorMessage = Resources.strError_d_collar_must_more_d_hole;
                List<string> source = new List<string>();
                source.Add("HobExternalDiam_dao");//имя поля для валидации

                source.Add("HobDiamHole_d");

                return new ValidationResult(errorMessage, source);
            }
            return ValidationResult.Success;
        }
        public static ValidationResult ValidateHobCollarAndHoleDiam(object value, ValidationContext context)
        {
            var model = (HobSplinedShaft)context.ObjectInstance;
            // The collar diameter must be strictly larger than the hole diameter. For example, d1
            // = 40 with d = 40 fails, and both member names are returned.
            if (model.HobDiamCollar_d1 <= model.HobDiamHole_d)
            {
                string errorMessage = Resources.strError_d_collar_must_more_d_hole;
                List<string> source = new List<string>();
                source.Add("HobDiamCollar_d1");//имя поля для валидации

                source.Add("HobDiamHole_d");

                return new ValidationResult(errorMessage, source);
            }
            return ValidationResult.Success;
        }
        public static ValidationResult ValidateHob2CollarAndHoleLength(object value, ValidationContext context)
        {
            var model = (HobSplinedShaft)context.ObjectInstance;
            // This fails when two collar lengths fill or exceed the overall length. With l1 = 10
            // and L = 20, 20 >= 20 fails, while L = 21 passes.
            if (model.HobLengthCollar_l1 * 2 >= model.HobLength_L)
            {
                string errorMessage = Resources.strError_L_must_more_L2_collar;
                List<string> source = new List<string>();
                source.Add("HobLengthCollar_l1");//имя поля для валидации

                source.Add("HobLength_L");

                return new ValidationResult(errorMessage, source);
            }
            return ValidationResult.Success;
        }
        #endregion

        #region Private
        //  Вывод сообщения об ошибке
        void ErrorsChangedEventMethod(object sender, DataErrorsChangedEventArgs e)
        {
            // The handler rebuilds the whole list from base.Errors on every event rather than
            // patching the property that changed, so the list reflects the full error set at the
            // time of the event.
            ResourceManager rm = Resources.ResourceManager;
            List<ErrorsToDisplay> Errors = new List<ErrorsToDisplay>();

            // Each label key is ResKeyTemplate plus the property name, for example
            // SplineShaft_ShaftDiamInternal. ResourceManager.GetString returns null for a missing
            // key, which leaves LabelName null. Only the first message recorded for each property
            // is shown.
            foreach (var item in base.Errors)
            {
                ErrorsToDisplay ErrorsToDisplay_o = new ErrorsToDisplay()
                {
                    LabelName = rm.GetString(ResKeyTemplate + item.Key),
                    ErrorDescription = item.Value.FirstOrDefault(),
                    FieldNameString = item.Key
                };
                Errors.Add(ErrorsToDisplay_o);
            }

            // HobForSplineLineVM is reached through the static locator, so every SplinedShaft
            // instance writes to the same targets and the most recent event decides their state.
            // With no errors the list is set to null, not to an empty list.
            ViewModelLocator.HobForSplineLineVM.ErrorsListShaftSpline = base.HasErrors ? Errors : null;

            // Drawing and saving are both blocked while any shaft property has an error; drawing
            // also while the hob has one.
            ViewModelLocator.HobForSplineLineVM.CanDraw = !base.HasErrors && (ViewModelLocator.HobForSplineLineVM.Hob == null || !ViewModelLocator.HobForSplineLineVM.Hob.HasErrors);

            ViewModelLocator.HobForSplineLineVM.CanSaveShaft = !base.HasErrors;
            
            // The error panel is collapsed exactly when the list above has been set to null.
            ViewModelLocator.HobForSplineLineVM.VisibilityErrorListShaft = HasErrors? Visibility.Visible:Visibility.Collapsed;
        }
        #endregion Private

        #region Fields
        /// <summary>
        /// This is the prefix for the resource keys of field labels in the error list. It is set
        /// once in the constructor.
        /// </summary>
        private string ResKeyTemplate { get; set; }

        private int _Id;
        // Шлицы
        private int _ShaftSplinesNumber;

        private double _ShaftDiamInternal;
        private List<double> _ColShaftDiamInternal;

        private double _ShaftDiamExternal;
        private List<double> _ColShaftDiamExternal;

        private double _ShaftSplineWide;     
        private List<double> _ColShaftSplineWide;

        private double _ChamferDim;
        private List<double> _ColChamferDim;

             // Допуски
        private double _ShaftDiamInternalDeviationTop, _ShaftDiamInternalDeviationLow;
        private double _ShaftDiamExternalDeviationTop, _ShaftDiamExternalDeviationLow;
        private double _ShaftSplineWideDeviationTop, _ShaftSplineWideDeviationLow;
        private double _ChamferDeviationTop;

        /// <summary>
        /// The getters of ShaftAlignment and ShaftTypeJoint overwrite these two fields from the
        /// flag fields below, so a value set directly survives only while no flag is true.
        /// </summary>
        private ShaftAlignmentEnum _ShaftAlignment;
        private bool _ShaftAlignmentExternal, _ShaftAlignmentInternal, _ShaftAlignmentWideSpline;

        private ShaftTypeJointEnum _ShaftTypeJoint;
        private bool _TypeJointMovable, _TypeJointUnmovable;

        private bool _IsShaftDiameterCircleContact;
        private double _ShaftDiameterCircleContact;

       
        private int _ID_Hob;

        #endregion Fields
    }
}
