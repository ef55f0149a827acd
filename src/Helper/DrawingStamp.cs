/*
 * Holds the names, drawing number, material and company for a drawing's title block as a bindable
 * object. Each string property raises PropertyChanged through the MvvmLight base class, but only
 * when the new value differs, so bindings refresh on real edits only. ID and DrwStamp just store
 * the value and notify nobody. DataService hands an instance built with the parameterless
 * constructor, with nothing filled in, to its callback.
 */
using GalaSoft.MvvmLight;
using System.ComponentModel;

namespace Freza.Helper
{
    public class DrawingStamp : ViewModelBase, 
        INotifyDataErrorInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields start as 0 and null, and the parameterless constructor sets nothing, so
        /// every text property reads null until it is assigned.
        /// </summary>
        int _Id;
        string _Developer;
        string _Tester;
        string _TechTester;
        string _NormTester;
        string _Approver;
        string _DrawingNumber;
        string _Material;
        string _Company;

        /// <summary>
        /// Reference to another DrawingStamp, exposed through DrwStamp. It is null until set, and
        /// assigning it stores the reference, not a copy.
        /// </summary>
        DrawingStamp dst;
        public DrawingStamp()
        {
        }

        /// <summary>
        /// Setting ID stores the value without raising PropertyChanged, so a view bound to ID won't
        /// see later changes.
        /// </summary>
        public int ID
        {
            get { return _Id; }
            set
            {
                _Id = value;
            }
        }

        public string Developer
        {
            get { return _Developer; }
            set
            {
                // The string != operator compares by value, so assigning equal text, or null over
                // null, raises no event. The name passed to RaisePropertyChanged must match the
                // property name for bindings to update.
                if (_Developer != value)
                {
                    _Developer = value;
                    RaisePropertyChanged("Developer");
                }
            }
        }

        public string Tester
        {
            get { return _Tester; }
            set
            {
                if (_Tester != value)
                {
                    _Tester = value;
                    RaisePropertyChanged("Tester");
                }
            }
        }

        public string TechTester
        {
            get { return _TechTester; }
            set
            {
                if (_TechTester != value)
                {
                    _TechTester = value;
                    RaisePropertyChanged("TechTester");
                }
            }
        }

        public string NormTester
        {
            get { return _NormTester; }
            set
            {
                if (_NormTester != value)
                {
                    _NormTester = value;
                    RaisePropertyChanged("NormTester");
                }
            }
        }

        public string Approver
        {
            get { return _Approver; }
            set
            {
                if (_Approver != value)
                {
                    _Approver = value;
                    RaisePropertyChanged("Approver");
                }
            }
        }

        public string DrawingNumber
        {
            get { return _DrawingNumber; }
            set
            {
                if (_DrawingNumber != value)
                {
                    _DrawingNumber = value;
                    RaisePropertyChanged("DrawingNumber");
                }
            }
        }

        public string Material
        {
            get { return _Material; }
            set
            {
                if (_Material != value)
                {
                    _Material = value;
                    RaisePropertyChanged("Material");
                }
            }
        }

        public string Company
        {
            get { return _Company; }
            set
            {
                if (_Company != value)
                {
                    _Company = value;
                    RaisePropertyChanged("Company");
                }
            }
        }

        /// <summary>
        /// Replacing this reference raises no PropertyChanged, unlike the string properties above.
        /// </summary>
        public DrawingStamp DrwStamp
        {
            get { return dst; }
            set
            {
                dst = value;
            }
        }


    }
}
