/*
 * Supplies fixed placeholder data through the IDataService callbacks. Each method builds a new
 * default object, or a DataItem titled "Design mode", and invokes the callback synchronously on
 * the calling thread with a null exception, so no error path is exercised.
 */
namespace Freza.Design
{
    using System;
    using Model;

    public class DesignDataService : IDataService
    {
        public void GetData(Action<DataItem, Exception> callback)
        {
            var item = new DataItem("Design mode");
            callback(item, null);
        }

        public void GetHobGearData(Action<HobGearData.HobGear, Exception> callback)
        {
            callback(new HobGearData.HobGear(), null);
        }

        public void GetArchimedWormData(Action<ArchimedWormData, Exception> callback)
        {
            callback(new ArchimedWormData(), null);
        }

        public void GetSplineLineInputData(Action<SplinedShaft, Exception> callback)
        {
            callback(new SplinedShaft(), null);
        }

        public void GetDrawingStampData(Action<Helper.DrawingStamp, Exception> callback)
        {
            callback(new Helper.DrawingStamp(), null);
        }
    }
}
