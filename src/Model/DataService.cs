/*
 * Supplies a new default object for each kind of data. Each method builds a new instance and
 * passes it to the callback at once, on the caller's thread, with a null exception, so callers
 * never get an error from here.
 */
using System;
using GalaSoft.MvvmLight;

namespace Freza.Model
{
    public class DataService : IDataService
    {
        public void GetData(Action<DataItem, Exception> callback)
        {
            // Unlike the other methods, this one passes a fixed description string to the item's
            // constructor.
            var item = new DataItem("DataService_desc");
            callback(item, null);
        }

        public void GetHobGearData(Action<HobGearData.HobGear, Exception> callback)
        {
            HobGearData.HobGear item = new HobGearData.HobGear();
            callback(item, null);
        }

        public void GetArchimedWormData(Action<ArchimedWormData, Exception> callback)
        {
            ArchimedWormData item = new ArchimedWormData();
            callback(item, null);
        }

        public void GetSplineLineInputData(Action<SplinedShaft, Exception> callback)
        {
            SplinedShaft item = new SplinedShaft();
            callback(item, null);
        }

        public void GetDrawingStampData(Action<Helper.DrawingStamp, Exception> callback)
        {
            Helper.DrawingStamp item = new Helper.DrawingStamp();
            callback(item, null);
        }


    }
}
