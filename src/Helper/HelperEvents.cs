/*
 * Defines the EventArgs payloads that carry data between view models: input parameters, hob data,
 * keyway and spline tables, the chosen hob type, a selected id or object, and an update flag. Each
 * class only stores what it is given and neither validates nor copies it, so a handler works on
 * the sender's own object or collection. Most take their payload in the constructor, while
 * ParamIdSelectedEventArgs and SelectedObjectEventArgs start empty and are filled through their
 * setters.
 */
using Freza.Model;
using Freza.ViewModel;
using System;
using System.Collections.ObjectModel;

namespace Freza.Helper
{
    public class ParamInputSplineLineEventArgs : System.EventArgs
    {
        private InputShaftHob _InputSplineLine;

        public InputShaftHob InputSplineLine
        {
            get
            {
                return this._InputSplineLine;
            }
            set
            {
                this._InputSplineLine = value;
            }
        }
        public ParamInputSplineLineEventArgs(InputShaftHob inputSplineLine)
        {
            InputSplineLine = inputSplineLine;
        }
    }

    
    /// <summary>
    /// The input is typed as object, so the handler must cast it to the type the sender used, and a
    /// wrong cast fails only at run time.
    /// </summary>
    public class ParamInputEventArgs : System.EventArgs
    {
        private object _Input;

        public object Input
        {
            get
            {
                return this._Input;
            }
            set
            {
                this._Input = value;
            }
        }
        public ParamInputEventArgs(object input)
        {
            Input = input;
        }
    }

    public class ParamArchimedWormHobDataEventArgs : System.EventArgs
    {
        private ArchimedWormData _Input;

        public ArchimedWormData Input
        {
            get
            {
                return this._Input;
            }
            set
            {
                this._Input = value;
            }
        }
        public ParamArchimedWormHobDataEventArgs(ArchimedWormData input)
        {
            Input = input;
        }
    }
    public class ParamHobDataEventArgs : System.EventArgs
    {
        private HobData _Input;

        public HobData Input
        {
            get
            {
                return this._Input;
            }
            set
            {
                this._Input = value;
            }
        }
        public ParamHobDataEventArgs(HobData input)
        {
            Input = input;
        }
    }

    
    public class ParamHobGearInputDataEventArgs : System.EventArgs
    {
        private HobGearData.InputGear _Input;

        public HobGearData.InputGear Input
        {
            get
            {
                return this._Input;
            }
            set
            {
                this._Input = value;
            }
        }
        public ParamHobGearInputDataEventArgs(HobGearData.InputGear input)
        {
            Input = input;
        }
    }

    /// <summary>
    /// Only the collection reference is passed on, so items a handler adds or removes also change
    /// the sender's collection and raise its CollectionChanged.
    /// </summary>
    public class ParamKeySlotEventArgs : System.EventArgs
    {
        private ObservableCollection<KeySlot> _colKeySlot;

        public ObservableCollection<KeySlot> colKeySlot
        {
            get
            {
                return this._colKeySlot;
            }
            set
            {
                this._colKeySlot = value;
            }
        }
        /// <summary>
        /// The parameter hides the field of the same name, so the body assigns the argument through
        /// the property rather than the field to itself.
        /// </summary>
        public ParamKeySlotEventArgs(ObservableCollection<KeySlot> _colKeySlot)
        {
            this.colKeySlot = _colKeySlot;
        }
    }

    /// <summary>
    /// The collection behind colShaftStraightSided holds SplinedShaft items, and it is shared with
    /// the sender just as in ParamKeySlotEventArgs.
    /// </summary>
    public class ParamShaftSplineLineEventArgs : System.EventArgs
    {
        private ObservableCollection<SplinedShaft> _colShaftStraightSided;

        public ObservableCollection<SplinedShaft> colShaftStraightSided
        {
            get
            {
                return this._colShaftStraightSided;
            }
            set
            {
                this._colShaftStraightSided = value;
            }
        }
        public ParamShaftSplineLineEventArgs(ObservableCollection<SplinedShaft> _colShaftStraightSided)
        {
            this.colShaftStraightSided = _colShaftStraightSided;
        }
    }

    /// <summary>
    /// The enum type is nested in ucHobViewModel, which is why this file uses the ViewModel
    /// namespace.
    /// </summary>
    public class ParamHobTypeEnumEventArgs : System.EventArgs
    {
        private ucHobViewModel.HobTypeEnum _HobType;

        public ucHobViewModel.HobTypeEnum HobType
        {
            get
            {
                return this._HobType;
            }
            set
            {
                this._HobType = value;
            }
        }
        public ParamHobTypeEnumEventArgs(ucHobViewModel.HobTypeEnum hobType)
        {
            HobType = hobType;
        }
    }

    public class ParamIdSelectedEventArgs : System.EventArgs
    {
        private int _Id;

        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
            }
        }
        /// <summary>
        /// Id stays 0 until it is set after construction, so a handler cannot tell an unset id from
        /// an id of 0.
        /// </summary>
        public ParamIdSelectedEventArgs()
        {
        }
    }
    public class SelectedObjectEventArgs : System.EventArgs
    {
        private object _SelectedObject;

        public object SelectedObject
        {
            get
            {
                return this._SelectedObject;
            }
            set
            {
                this._SelectedObject = value;
            }
        }
        /// <summary>
        /// SelectedObject stays null until it is assigned after construction.
        /// </summary>
        public SelectedObjectEventArgs()
        {
        }
    }

    /// <summary>
    /// There is no parameterless constructor, so every sender must state true or false.
    /// </summary>
    public class ParamIsUpdateEventArgs : System.EventArgs
    {
        private bool _IsUpdate;

        public bool IsUpdate
        {
            get
            {
                return this._IsUpdate;
            }
            set
            {
                this._IsUpdate = value;
            }
        }
        public ParamIsUpdateEventArgs(bool isUpdate)
        {
            IsUpdate = isUpdate;
        }
    }
}
