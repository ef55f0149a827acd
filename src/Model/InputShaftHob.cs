/*
 * Holds a shaft ID, two integer shaft type codes, a hob accuracy class string and a hob ID as
 * properties that a view can bind to. Each setter stores the value in its private field and then
 * raises PropertyChanged with the property's own name. It does this even when the new value equals
 * the old one. No validation or derived values are computed here.
 */
using GalaSoft.MvvmLight;
using Freza.Properties;
using System.ComponentModel;

namespace Freza.Model
{
  
    /// <summary>
    /// INotifyDataErrorInfo members are not declared in this class, so the compiler requires the
    /// base class to supply them.
    /// </summary>
    public class InputShaftHob : ViewModelBase, INotifyDataErrorInfo
    {
        public InputShaftHob()
        {
        }


        public int ID_Shaft
        {
            get
            {
                return _ID_Shaft;
            }
            set
            {                
                    _ID_Shaft = value;
                    RaisePropertyChanged("ID_Shaft");
                
            }
        }

        public int ShaftTypeAlign
        {
            get
            {
                return _ShaftTypeAlign;
            }
            set
            {
                _ShaftTypeAlign = value;
                RaisePropertyChanged("ShaftTypeAlign");
            }
        }

        public int ShaftTypeJoint
        {
            get
            {
                return _ShaftTypeJoint;
            }
            set
            {
                _ShaftTypeJoint = value;
                RaisePropertyChanged("ShaftTypeJoint");
            }
        }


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



        /// <summary>
        /// No constructor logic sets these, so a new instance starts with every ID and code at 0
        /// and the accuracy class at null.
        /// </summary>
        int _ID_Shaft, _ShaftTypeAlign, _ShaftTypeJoint;
        string _HobAccuracyClass;
        int _ID_Hob;
    }
}
