/*
 * Stores and checks an activation record on disk and also supports the spline-shaft hob form: it
 * fills the hob short list, resets the error lists, writes drawing labels and tests internal
 * centering. CreateLoaderFiles writes two files. One holds ten padded ints with the key in slot 5
 * and a volume-derived code in slot 7. The other holds length-prefixed ASCII codes shifted by 32.
 * CheckLoaderValue reads slots back, compares them digit by digit with what ReadLoaderInfo
 * decodes, and returns zero only on a full match. Otherwise it returns a random number not above
 * the limit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Freza.Helper;
using Freza.Model;
using GalaSoft.MvvmLight;
using System.Text;
using System.IO;

namespace Freza.ViewModel
{
    public partial class HobForSplineLineViewModel : ViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Проверка загрузчика и расчет числа, использующегося в проверке программы
        /// </summary>
        double CheckLoaderValue(double limit)
        {
            // The result starts as a random number, so a missing loader file usually yields a
            // nonzero value instead of a match.
            Random random = new Random((int)DateTime.Now.Ticks);
            double result = random.Next();
            int count = 8;
            int[] loaderValues = new int[count];

            string loaderPath = GetFolderPath(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(120));
            if (File.Exists(loaderPath))
            {
                // FileShare.None holds the file exclusively while the ints are read.
                BinaryReader reader = new BinaryReader(new FileStream(loaderPath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.None), Encoding.ASCII);
                try
                {
                    // Only the first eight ints are read. A short file leaves later slots at zero,
                    // because the empty catch swallows the read error and the reader is still
                    // closed in finally.
                    for (int i = 0; i <= 7; i++)
                        loaderValues[i] = reader.ReadInt32();
                }
                catch
                { }
                finally
                {
                    reader.Close();
                }
                // Проверка целостности загрузчика
                int keyLength = loaderValues[5].ToString().Length;
                string keyText = (loaderValues[5]).ToString();
                // Left-pads the key text until it has at least eight characters, so the four
                // two-character parts below can be cut.
                while (keyLength < 8)
                {
                    keyText = huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(12) + keyText;
                    keyLength = keyText.Length;
                }
                string keyPart1 = keyText.Substring(0, 2);
                string keyPart2 = keyText.Substring(2, 2);
                string keyPart3 = keyText.Substring(4, 2);
                string keyPart4 = keyText.Substring(6, 2);

                // Slot 7 is split into four two-digit pairs, so it must have at least eight digits
                // or Substring throws.
                string volumeText = (loaderValues[7]).ToString();
                string volumePart1 = volumeText.Substring(0, 2);
                string volumePart2 = volumeText.Substring(2, 2);
                string volumePart3 = volumeText.Substring(4, 2);
                string volumePart4 = volumeText.Substring(6, 2);
                // Each info character is used as one decimal digit paired with a volume pair.
                string infoPart1 = ReadLoaderInfo().Substring(0, 1);
                string infoPart2 = ReadLoaderInfo().Substring(1, 1);
                string infoPart3 = ReadLoaderInfo().Substring(2, 1);
                string infoPart4 = ReadLoaderInfo().Substring(3, 1);
                // The sign of volume pair minus info digit decides whether the key pair is added
                // or subtracted in the check below.
                int difference1 = Convert.ToInt32(volumePart1) - Convert.ToInt32(infoPart1);
                int sign1 = 1;
                if (difference1 < 0)
                    sign1 = -1;
                int difference2 = Convert.ToInt32(volumePart2) - Convert.ToInt32(infoPart2);
                int sign2 = 1;
                if (difference2 < 0)
                    sign2 = -1;
                int difference3 = Convert.ToInt32(volumePart3) - Convert.ToInt32(infoPart3);
                int sign3 = 1;
                if (difference3 < 0)
                    sign3 = -1;
                int difference4 = Convert.ToInt32(volumePart4) - Convert.ToInt32(infoPart4);
                int sign4 = 1;
                if (difference4 < 0)
                    sign4 = -1;
                // The check is zero when the key pair equals |volume − info|. For example, volume
                // 57, info 3 and key 54 give 57 − 54 − 3 = 0; volume 02, info 5 (sign −1) and key
                // 03 give 2 + 3 − 5 = 0.
                int check1 = Convert.ToInt32(volumePart1) - Convert.ToInt32(keyPart1) * sign1 - Convert.ToInt32(infoPart1);
                int check2 = Convert.ToInt32(volumePart2) - Convert.ToInt32(keyPart2) * sign2 - Convert.ToInt32(infoPart2);
                int check3 = Convert.ToInt32(volumePart3) - Convert.ToInt32(keyPart3) * sign3 - Convert.ToInt32(infoPart3);
                int check4 = Convert.ToInt32(volumePart4) - Convert.ToInt32(keyPart4) * sign4 - Convert.ToInt32(infoPart4);
                // The sum is zero only if all four checks are zero; any mismatch replaces it with
                // a fresh random number.
                result = Math.Abs(check1) + Math.Abs(check2) + Math.Abs(check3) + Math.Abs(check4);
                if (result != 0)
                    result = random.Next();
            }
            // Divides by π until the value is not above the limit, and zero stays zero. For limit
            // 10, a result of 100 becomes 31.83, then 10.13, then 3.22.
            for (; result > limit; result /= Math.PI) ;

            return result;
        }

        /// <summary>
        /// Создание загрузчика и блока с ключом активации на компьютере
        /// </summary>
        void CreateLoaderFiles(string key, string info)
        {
            string loaderPath = GetFolderPath(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(120));
            string infoPath = GetFolderPath(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(124));
            // Creates empty files and closes their handles so the write streams below open
            // existing files.
            if (!File.Exists(loaderPath))
                File.Create(loaderPath).Close();
            if (!File.Exists(infoPath))
                File.Create(infoPath).Close();

            Encoding encoding = Encoding.ASCII;
            // infoCodes holds the byte count first, then each byte plus 32. "12" becomes [2, 81,
            // 82], which ReadLoaderInfo reverses.
            byte[] infoBytes = encoding.GetBytes(info);
            int[] infoCodes = new int[infoBytes.GetLength(0) + 1];
            int index = 0;
            infoCodes[index] = infoBytes.GetLength(0);
            ++index;
            for (; index <= infoBytes.GetLength(0); ++index)
                infoCodes[index] = infoBytes[index - 1] + 32;
            Random random = new Random((int)DateTime.Now.Ticks);
            // Slots 5 and 7 carry data; every other slot is random filler.
            int[] loaderValues = new int[10];
            loaderValues[0] = random.Next();
            loaderValues[1] = random.Next();
            loaderValues[2] = random.Next();
            loaderValues[3] = random.Next();
            loaderValues[4] = random.Next();
            // A blank key is replaced by a random number. Convert.ToInt32 throws if the key is not
            // an integer in Int32 range.
            key = key.Trim();
            if (key.Length == 0)
                key = random.Next().ToString();
            int keyValue = Convert.ToInt32(key);
            loaderValues[5] = keyValue;
            loaderValues[6] = random.Next();
            // Расчет проверки на соответствие компьютерам
            string volumeCode = this.GetVolumeCode();
            int length;
            // Left-pads the volume code to at least eight characters.
            for (length = volumeCode.Length; length < 8; length++)
                volumeCode = huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(468) + volumeCode;
            string shortCode = volumeCode.Substring(1, 8);
            // Slot 7 takes the first eight characters of a fresh GetVolumeCode result, parsed as
            // an int, which CheckLoaderValue later splits into pairs.
            loaderValues[7] = Convert.ToInt32(this.GetVolumeCode().Substring(0, 8));
            loaderValues[8] = random.Next();
            loaderValues[9] = random.Next();
            // Запись загрузчика
            FileStream loaderStream = new FileStream(loaderPath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);
            BinaryWriter loaderWriter = new BinaryWriter(loaderStream, Encoding.ASCII);
            try
            {
                // Writes the ten ints followed by -100 as an extra int.
                for (int i = 0; i <= 9; i++)
                    loaderWriter.Write(loaderValues[i]);
                loaderWriter.Write(-100);
            }
            catch
            { }
            finally
            {
                loaderWriter.Close();
            }
            FileStream infoStream = new FileStream(infoPath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);
            BinaryWriter infoWriter = new BinaryWriter(infoStream, Encoding.ASCII);
            try
            {
                // Each code is written as a single byte, followed by -100 as a four-byte int.
                // ReadLoaderInfo reads only count + 1 bytes, so it does not read that trailing
                // int.
                for (index = 0; index <= infoCodes.GetLength(0) - 1; ++index)
                    infoWriter.Write((byte)infoCodes[index]);
                infoWriter.Write(-100);
            }
            catch
            { }
            finally
            {
                infoWriter.Close();
            }
        }

        /// <summary>
        /// Расчет проверки на соответствие компьютерам
        /// </summary>
        string GetVolumeCode()
        {
            string rootPath = null;
            StringBuilder volumeName = new StringBuilder(256);
            StringBuilder fileSystemName = new StringBuilder("", 256);
            int serialNumber = 0;
            int maxComponentLength = 0;
            int fileSystemFlags = 0;
            // With a null root path, GetVolumeInformation reports the volume of the current
            // directory; only its serial number is used.
            GetVolumeInformation(rootPath, volumeName, 256, ref serialNumber, ref maxComponentLength, ref fileSystemFlags, fileSystemName, 256);
            // XOR with _selectedIndex makes the code depend on both the volume serial and the
            // selected index. It is returned as a decimal string without sign.
            return Math.Abs(serialNumber ^ _selectedIndex).ToString();
        }

        /// <summary>
        /// Чтение строки с информацией о загрузчике
        /// </summary>
        string ReadLoaderInfo()
        {
            string infoPath = GetFolderPath(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(124));
            string info = "";
            if (File.Exists(infoPath))
            {
                BinaryReader reader = new BinaryReader(new FileStream(infoPath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.None), Encoding.ASCII);
                try
                {
                    byte[] header = new byte[1];
                    // The first byte is the character count written by CreateLoaderFiles.
                    reader.Read(header, 0, 1);
                    int length = header[0] + 1;
                    byte[] buffer = new byte[length];
                    // Rewinds and reads the header together with the characters, so decoding
                    // starts at index 1.
                    reader.BaseStream.Seek(0L, SeekOrigin.Begin);
                    reader.Read(buffer, 0, length);
                    int index = 1;
                    for (; index < length; ++index)
                    {
                        // Subtracts the 32 added when writing. For example, 81 and 82 decode to
                        // "12".
                        char symbol = (char)(buffer[index] - 32);
                        info += symbol.ToString();
                    }
                }
                catch
                { }
                finally
                {
                    reader.Close();
                }
            }
            // Returns an empty string if the file is missing; a failed read returns whatever was
            // decoded before the error.
            return info;
        }

        /// <summary>
        /// Заполнение списка червячных фрез для показа на форме расчетов шлицевого вала
        /// </summary>
        void FillHobForShaftShortList()
        {
            HobForShaftShortCol = this.GetHobOfSplinedShafts();
            // Keeps only hobs that suit the current shaft. The list button is shown only when more
            // than one hob remains.
            HobForShaftShortCol = HobForShaftShortCol.Where(this.IsHobForCurrentShaft).ToList();
            this.HobListButtonVisibslity = this.HobForShaftShortCol.Count > 1 ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Назначение списка ошибок и свойства показа списка, в значения по умолчанию
        /// </summary>
        void ResetErrorLists()
        {
            // Replaces both error lists with new empty ones and hides both list panels.
            ErrorsListShaftSpline = new List<ErrorsToDisplay>();
            VisibilityErrorListShaft = Visibility.Collapsed;

            ErrorsListHobSpline = new List<ErrorsToDisplay>();
            VisibilityErrorListHob = Visibility.Collapsed;
        }

        /// <summary>
        /// Записывает рассчитанные значения в надписи чертежа с этим обозначением в БД
        /// </summary>
        void LoadDrawingValues(string designation)
        {
            var _common = new CommonDB();
            // Fills the labels of the drawing with this designation from _results, using the
            // current label values read for it.
            _common.InsertDataToLabels(designation, _results, _common.Labels_GetDrawingValues(designation), _common);
        }

        /// <summary>
        /// Проверка дополнительных возможностей для внутреннего центрирования
        /// </summary>
        bool CheckInternalAlignment(SplinedShaft shaft, HobSplinedShaft hob, SplinedShaft.ShaftAlignmentEnum alignment, double value, ref double clearance,
            ref double minClearance)
        {
            // Non-internal centering needs no extra test and counts as possible without running
            // any calculation.
            if (alignment != SplinedShaft.ShaftAlignmentEnum.ShaftAlignmentInternal)
                return true;

            // Runs the involute calculation and refreshes the displayed results first, because
            // ResultChord and ResultHs are read below.
            calculationFrezaSplineLineInvolute(alignment, value, shaft, hob);
            UpdateResultsToDisplay();

            bool isPossible = false;
            double diameter = shaft.ShaftDiamInternal; // Диаметрические размеры вала
            double deviationTop = shaft.ShaftDiamInternalDeviationTop;
            double deviationLow = shaft.ShaftDiamInternalDeviationLow;
            // The gap width comes from the spline angle and the pitch angle π/n. For D 46, width 9
            // and 8 splines, the gap angle is 0.3927 − 0.1969 = 0.1958 rad, the gap width is 8.95,
            // the minimum clearance is 4.46 and the radius is 0.8.
            double splineAngle = Math.Asin(shaft.ShaftSplineWide / shaft.ShaftDiamInternal);
            double pitchAngle = Math.PI / shaft.ShaftSplinesNumber;
            double gapAngle = pitchAngle - splineAngle;
            double gapWidth = shaft.ShaftDiamInternal * Math.Sin(gapAngle);
            minClearance = Math.Round(0.4988 * gapWidth, 3);    // минимально допустимое значение Fdp2
            // Расчет радиуса закругления головки зуба 
            this.HobAlignmentRadius = Math.Round(0.09 * gapWidth, 1);
            double halfThickness = this.ResultChord / 2;
            double offset = halfThickness - this.ResultHs;
            double offsetSquared = offset * offset;
            // Averages the largest and smallest allowed diameters and halves the result to get a
            // mean radius.
            double meanRadius = (diameter + deviationTop + (diameter + deviationLow)) / 4;
            double meanRadiusSquared = meanRadius * meanRadius;
            double difference = meanRadiusSquared - offsetSquared;
            double halfThicknessSquared = halfThickness * halfThickness;
            double root = Math.Sqrt(difference);
            double angle = Math.Sqrt(difference / halfThicknessSquared);
            double projection = root * Math.Cos(angle);
            double offsetProjection = offset * Math.Sin(angle);
            double distance = projection - offsetProjection;
            double toothSize = 2 * distance + HobAlignmentRadius;
            double doubleToothSize = 2 * toothSize;
            // Both ref outputs are set whether or not the test passes.
            clearance = Math.Round(gapWidth - doubleToothSize, 3);
            // Centering is possible only when the gap exceeds twice the tooth size plus the
            // minimum clearance.
            if (gapWidth > doubleToothSize + minClearance)
                isPossible = true;
            return isPossible;
        }
    }
}
