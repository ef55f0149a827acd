/*
 * Holds one row of deviation data: a deviation type, an accuracy class, a pitch range given as
 * PitchMin and PitchMax, and the deviation value as text. Every property has a public setter, and
 * only the five passed to the constructor are filled there.
 */
using GalaSoft.MvvmLight;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Freza.Model
{
    public class HobForSplineLineDeviation: ViewModelBase, INotifyDataErrorInfo, INotifyPropertyChanged
    {
        public HobForSplineLineDeviation(int DeviatType, string AccuracyClass, double PitchMin, double PitchMax, string DeviatValue)
        {
            this.DeviatType = DeviatType;
            this.AccuracyClass = AccuracyClass;
            this.PitchMin = PitchMin;
            this.PitchMax = PitchMax;
            this.DeviatValue = DeviatValue;

        }

        public int DeviatType { get; set; }
        public string AccuracyClass { get; set; }
        public double PitchMin { get; set; }
        public double PitchMax { get; set; }
        public string DeviatValue { get; set; }
        /// <summary>
        /// The constructor does not set these three, so they stay 0, null and 0.0 until assigned.
        /// </summary>
        public int DeviatID { get; set; }
        public string DeviatGroup { get; set; }
        public double DeviatValueNum { get; set; }
    }
}
