/*
 * Declares shared contracts with no logic of their own: three event delegate types that each take
 * a single event-args object, an input-mode enum for text boxes, and IDataService. Each
 * IDataService loader returns nothing and hands back either its result or an Exception through the
 * callback.
 */
using System;
using System.Windows.Forms;
using Freza.Helper;
using Freza.Model;
namespace Freza.Helper
{
    public delegate void ParamIdSelectedEventHandler(ParamIdSelectedEventArgs e);
    public delegate void ParamInputSplineLineEventHandler(ParamInputSplineLineEventArgs e);
    public delegate void SelectedObjectEventHandler(SelectedObjectEventArgs e);
    /// <summary>
    /// None is listed first, so it is the enum's default (0) for unset fields.
    /// </summary>
    public enum TextBoxInputMode
    {
        None,
        DecimalInput,
        DigitInput
    }
    
}
namespace Freza.Model
{
    public interface IDataService
    {
        void GetData(Action<DataItem, Exception> callback);
        void GetHobGearData(Action<HobGearData.HobGear, Exception> callback);
        void GetArchimedWormData(Action<ArchimedWormData, Exception> callback);
        void GetSplineLineInputData(Action<SplinedShaft, Exception> callback);
        void GetDrawingStampData(Action<DrawingStamp, Exception> callback);

    }
}
