/*
 * Drives the Archimedes-worm hob page: its commands, option flags and the loading of the hob
 * drawing. Lazily built commands route saving and the chamfer and thread-hand options to handlers.
 * The hand and chamfer options set both the drawing number and the drawing name. Loading first
 * builds the result table, then fills labels keyed by that number, shows the drawing and raises
 * DrawingPrepared. Worm parameters go out separately as one '^'-joined message.
 */
using Freza.Model;
using Freza.Helper;
using Freza.View;
using System.Windows;
using System;
using System.ComponentModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Freza.Properties;
using System.Linq;
using System.Globalization;

namespace Freza.ViewModel
{
    public partial class HobArchimedWormViewModel : ViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        public RelayCommand<object> SaveWormCommand
        {
            get
            {
                // Built on the first get and cached in the field, so bindings always receive the
                // same command instance.
                return _SaveWormCommand ?? (_SaveWormCommand = new RelayCommand<object>(SaveDataRequest));
            }
        }

        public RelayCommand<bool> RbHobChamferCommand
        {
            get
            {
                // The chamfer command is cached in _CheckedBoolCommand.
                return _CheckedBoolCommand ?? (_CheckedBoolCommand = new RelayCommand<bool>(OptChamferCheckBox_Changed));
            }
        }

        public RelayCommand<bool> RbRightSlopeCommand
        {
            get
            {
                // The thread-hand command is cached in _UncheckedBoolCommand.
                return _UncheckedBoolCommand ?? (_UncheckedBoolCommand = new RelayCommand<bool>(OptSlopeRight_Changed));
            }
        }

        /// <summary>
        /// Clears all six flags first so that at most one stays set. 6 through 10 map directly, and
        /// any other value, such as 5 or 12, falls through to accuracy11. Example: 8 sets only
        /// Accuracy8 and returns accuracy8.
        /// </summary>
        private ArchimedWormData.DegreeAccuracyEnum GetAccuracy(int degreeAccuracy)
        {
            DataArchimedWorm.Accuracy6 = false;
            DataArchimedWorm.Accuracy7 = false;
            DataArchimedWorm.Accuracy8 = false;
            DataArchimedWorm.Accuracy9 = false;
            DataArchimedWorm.Accuracy10 = false;
            DataArchimedWorm.Accuracy11 = false;
            if (degreeAccuracy == 6) { DataArchimedWorm.Accuracy6 = true; return ArchimedWormData.DegreeAccuracyEnum.accuracy6; }
            if (degreeAccuracy == 7) { DataArchimedWorm.Accuracy7 = true; return ArchimedWormData.DegreeAccuracyEnum.accuracy7; }
            if (degreeAccuracy == 8) { DataArchimedWorm.Accuracy8 = true; return ArchimedWormData.DegreeAccuracyEnum.accuracy8; }
            if (degreeAccuracy == 9) { DataArchimedWorm.Accuracy9 = true; return ArchimedWormData.DegreeAccuracyEnum.accuracy9; }
            if (degreeAccuracy == 10) { DataArchimedWorm.Accuracy10 = true; return ArchimedWormData.DegreeAccuracyEnum.accuracy10; }
            DataArchimedWorm.Accuracy11 = true;
            return ArchimedWormData.DegreeAccuracyEnum.accuracy11;
        }

        private void CheckHelicalLineWormRightLeft()
        {
            // Modul cancels out, so the angle is atan(n / q). With n 1 and q 10, atan(0.1) is
            // about 5.71 degrees and gives no warning. With n 2 and q 10, atan(0.2) is about 11.31
            // degrees and shows the warning.
            double leadAngle = FrezaMath.RadToDeg(Math.Atan(DataArchimedWorm.Modul * DataArchimedWorm.NumberThreadWorm_n / (DataArchimedWorm.CoefficientWormDiameter_q * DataArchimedWorm.Modul)));
            if (leadAngle > 8)
            {
                MessageBox.Show(Resources.AngleHelicalLineWormMoreThen8 + Environment.NewLine + Resources.RecomendedKoneHobTangentialFeed, Resources.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private string GetNumberForDrawingByOptions()
        {
            string number = Resources.mnuHob_13_HobForArchimedesWorm;
            // The hand letter is always appended and "C" only with a chamfer. A right-hand hob
            // with a chamfer gets the base text plus "RC". A left-hand hob without one gets the
            // base text plus "L".
            number = DataArchimedWorm.IsHobSlopeHelicalLineTeethRight ? number + "R" : number + "L";
            number = DataArchimedWorm.IsHobChamferPresent ? number + "C" : number;
            return number;
        }

        private string GetDrawingName()
        {
            // The name of the page's description picture and text: HobArchimedWorm plus Right or
            // Left for thread hand, then Kone if a chamfer (entry cone) is present.
            string name = DataArchimedWorm.IsHobSlopeHelicalLineTeethRight ? "HobArchimedWormRight" : "HobArchimedWormLeft";
            name = DataArchimedWorm.IsHobChamferPresent ? name + "Kone" : name;
            return name;
        }

        private void FillCommonPartData(double modul, double q, int n, double b1, int accuracy, double z2, double coefHa, double coefC, double x, double coefH, int idHob = 0)
        {
            // Stays null when WormsShortCol is null or no worm matches, and then b2 below becomes
            // 0.
            ArchimedesWorm wormOrigin = null;
            if (WormsShortCol != null)
            {
                // The worm is looked up by its number of threads. The first match in collection
                // order wins.
                wormOrigin = WormsShortCol.Where(b => (b.NumberThreadWorm_n== DataArchimedWorm.NumberThreadWorm_n)).FirstOrDefault();
            }

            DataArchimedWorm.WormGearWorkFaceWidth_b2 = wormOrigin != null ? wormOrigin.WormGearWorkFaceWidth_b2 : 0;
            // Listeners split this message on '^' and rely on the field order; the hob type code
            // stands at position 5. Invariant culture keeps the decimal point a dot, so a
            // comma-decimal culture can't break the split. Example: m 2.5, q 10, n 1, b1 40
            // gives "2.5^10^1^40^...".
            string a = Convert.ToString(modul, CultureInfo.InvariantCulture) + "^" +
                           Convert.ToString(q, CultureInfo.InvariantCulture) + "^" +
                           Convert.ToString(n, CultureInfo.InvariantCulture) + "^" +
                           Convert.ToString(b1, CultureInfo.InvariantCulture) + "^" +
                           Convert.ToString(accuracy, CultureInfo.InvariantCulture) + "^" +
                           (int)ucHobViewModel.HobTypeEnum.HobArchimedes + "^" +
                           Convert.ToString(z2, CultureInfo.InvariantCulture) + "^" +
                          Convert.ToString(coefHa, CultureInfo.InvariantCulture) + "^" +
                          Convert.ToString(coefC, CultureInfo.InvariantCulture) + "^" +
                          Convert.ToString(x, CultureInfo.InvariantCulture) + "^" +
                          Convert.ToString(coefH, CultureInfo.InvariantCulture) + "^" +
                          idHob.ToString();
            // Sent through the MvvmLight messenger, so it reaches every recipient registered for
            // NotificationMessage.
            MessengerInstance.Send<NotificationMessage>(new NotificationMessage(a));
        }

        /// <summary>
        /// Загрузка рисунка зубьев Червяка
        /// </summary>
        private bool LoadDrawingHobForArchimedesWorm(ucDrawing ucd)
        {
            // The results are computed first; when they cannot be, no drawing is loaded.
            if (!GenerateResultTable())
                return false;
            // The same number keys both the label values below and the drawing resource, so both
            // describe the same variant.
            string strNumberHobDrawing = GetNumberForDrawingByOptions();
            // The number replaces the "##" placeholder in the caption text.
            string drawingCaption = Resources.CaptionRackForHobForArchimedesWorm.Replace("##", strNumberHobDrawing);
            // Drawing values are stored for this number before the drawing itself is shown.
            GetHobParameters(strNumberHobDrawing);
            ucd.LoadDrawingFromResource(Resources.mnuHob_13_HobForArchimedesWorm, strNumberHobDrawing, drawingCaption, FrezaCommon.DrawingType.HobArchimedWorm);
            // Raised only after a successful load; the check skips the call when nothing is
            // subscribed, and the event args are null.
            if (DrawingPrepared != null)
            {
                DrawingPrepared(this, null);
            }
            return true;
        }

        /// <summary>
        /// Заполнение данных параметров червячного шнека
        /// </summary>       
        private void GetHobParameters(string drawingNumber)
        {
            // A new CommonDB is created on every call. The drawing values for the number are read
            // from it and written, with resultsToDisplay, into the labels.
            CommonDB db = new CommonDB();
            db.InsertDataToLabels(drawingNumber, resultsToDisplay, db.Labels_GetDrawingValues(drawingNumber), db);
        }

        private long GetUid()
        {
            var got = string.Empty;
            return Convert.ToInt64(got.Substring(0, 18));
        }
    }
}
