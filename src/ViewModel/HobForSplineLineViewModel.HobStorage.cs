/*
 * Stores hob records for splined shafts in an OLE DB database and handles the spline line editor's
 * view events. Hob_Save uses Hob_IsExist to choose between insert and update, and Hob_Delete uses
 * Hob_Count so that a shaft size never loses its last hob. Each of these methods creates its own
 * connection and closes it once the command has run. Numbers go into the SQL text formatted with
 * the invariant culture, so the decimal separator is a dot. GetFolderPath builds the paths that
 * BackupAlignImages uses, ShaftSplineLine_BindHob writes hob IDs into spline line rows, and the
 * focus handlers set flags that gate the splines number change handler.
 */
using System;

using System.Windows;

using System.Data.OleDb;





using Freza.Helper;
using Freza.Model;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using Microsoft.Win32;

using System.Globalization;
using System.Data;
using System.Linq;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Freza.ViewModel
{
    /// <summary>
    /// This class contains properties that a View can data bind to.
    /// <para>
    /// See http://www.galasoft.ch/mvvm/getstarted
    /// </para>
    /// </summary>
    public partial class HobForSplineLineViewModel : ViewModelBase
    {
        #region Method

        /// <summary>
        /// Saves a hob and returns true on success, or shows a message box and returns false on any
        /// exception. When Edit is false a new row is always inserted, even if a hob for the same
        /// Z, d and D already exists. When Edit is true and such a row exists, the row whose ID
        /// equals hb.Id is updated; the ID returned by Hob_IsExist only chooses the branch and is
        /// not used as the key.
        /// </summary>
        public bool Hob_Save(HobSplinedShaft hb, bool Edit)
        {
            OleDbConnection conn = new OleDbConnection(_connectionString);

            var Id = hb.Id.ToString();
            var ShaftZ = hb.Shaft_Z.ToString();
            // The invariant culture keeps a dot as the decimal separator, so 23.5 becomes "23.5"
            // rather than "23,5" under a comma locale and stays a single SQL literal.
            var InteriorDiam = hb.Shaft_internal_d.ToString(CultureInfo.InvariantCulture);
            var ExteriorDiam = hb.Shaft_external_D.ToString(CultureInfo.InvariantCulture);
            var NZ = hb.HobChipFlute_zo.ToString(CultureInfo.InvariantCulture);
            var d1 = hb.HobDiamCollar_d1.ToString(CultureInfo.InvariantCulture);
            var d = hb.HobDiamHole_d.ToString(CultureInfo.InvariantCulture);
            var dao = hb.HobExternalDiam_dao.ToString(CultureInfo.InvariantCulture);
            var L = hb.HobLength_L.ToString(CultureInfo.InvariantCulture);
            var l1 = hb.HobLengthCollar_l1.ToString(CultureInfo.InvariantCulture);
            // The accuracy class is the only text value here, and it is passed as a command
            // parameter instead of being concatenated into the SQL.
            var quality_class = hb.HobAccuracyClass;
            var GOST = hb.HobSeria.ToString(CultureInfo.InvariantCulture);
            var WideBulgeToothOuter = hb.HobWideBulgeToothOuter.ToString(CultureInfo.InvariantCulture);

            try
            {
                // Looks up the shaft size only by tooth count and both diameters; the hob's own
                // dimensions play no part in the match.
                var existingId = Hob_IsExist(ShaftZ, InteriorDiam, ExteriorDiam);

                if (existingId == String.Empty || !Edit)
                {
                    // The new ID comes from GetNextId, not from the autonumber of the database.
                    var maxId = GetNextId("HobSplinedShaft");
                    var strSQL = "Insert INTO HobSplinedShaft (ID, Shaft_Z, Shaft_internal_d, Shaft_external_D, HobChipFlute_zo, HobDiamCollar_d1, HobDiamHole_d, HobExternalDiam_dao, HobLength_L, HobLengthCollar_l1, HobAccuracyClass, HobSeria, HobWideBulgeToothOuter) VALUES (" + maxId + "," + ShaftZ + "," + InteriorDiam + "," + ExteriorDiam + "," + NZ + "," + d1 + "," + d + "," + dao + "," + L + "," + l1 + ", ?, " + GOST + "," + WideBulgeToothOuter + ")";
                    OleDbCommand cmd = new OleDbCommand(strSQL) { Connection = conn };
                    // OLE DB parameters are positional, so this value fills the single "?"
                    // placeholder; a null class is stored as an empty string.
                    cmd.Parameters.AddWithValue("?", quality_class ?? string.Empty);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    // The accuracy class again fills the only "?", which lies between
                    // HobLengthCollar_l1 and HobSeria in the SET list.
                    var strSQL = "UPDATE HobSplinedShaft SET Shaft_Z = '" + ShaftZ + "', Shaft_internal_d = '" + InteriorDiam + "', Shaft_external_D = '" + ExteriorDiam + "', HobChipFlute_zo = '" + NZ + "', HobDiamCollar_d1 = '" + d1 + "', HobDiamHole_d = '" + d + "', HobExternalDiam_dao = '" + dao + "', HobLength_L = '" + L + "', HobLengthCollar_l1 = '" + l1 + "', HobAccuracyClass = ?, HobSeria = '" + GOST + "', HobWideBulgeToothOuter = '" + WideBulgeToothOuter + "' WHERE ID = " + Id;
                    OleDbCommand cmd = new OleDbCommand(strSQL) { Connection = conn };
                    cmd.Parameters.AddWithValue("?", quality_class ?? string.Empty);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    return true;
                }

                return true;
            }
            catch (Exception err)
            {
                MessageBox.Show("Ошибка " + err.Message + "\nНе удалось сохранить параметры фрезы!", @"Включение записи в БД", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            finally
            {
                // The check is needed because an exception can be thrown before Open runs, for
                // example while Hob_IsExist or GetNextId is working.
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Deletes the hob with ID IdHob only when more than one hob row shares the shaft's Z, d
        /// and D, so the last hob for a shaft size is kept. Example: a count of 1 returns false
        /// without touching the database. A count of 0, which Hob_Count also returns after an
        /// error, is refused in the same way.
        /// </summary>
        public bool Hob_Delete(int sz, double di, double De, int IdHob)
        {
            OleDbConnection conn = new OleDbConnection(_connectionString);

            var countRec = Hob_Count(sz, di, De);

            if (countRec > 1)
            {
                // The row is picked by IdHob alone; sz, di and De only decide whether deleting is
                // allowed.
                var strSQL = "DELETE FROM HobSplinedShaft WHERE (HobSplinedShaft.ID) = " + IdHob;
                OleDbCommand cmd = new OleDbCommand(strSQL) { Connection = conn };

                try
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();

                    return true;
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message + "\nОшибка при удалении фрезы из БД", @"Удаление из БД", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                finally
                {
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Counts hob rows with the given tooth count and diameters, and returns 0 after showing a
        /// message if the query fails.
        /// </summary>
        int Hob_Count(int z, double di, double de)
        {
            OleDbConnection conn = new OleDbConnection(_connectionString);
            var recoCount = 0;
            var zText = z.ToString(CultureInfo.InvariantCulture);
            var diText = di.ToString(CultureInfo.InvariantCulture);
            var deText = de.ToString(CultureInfo.InvariantCulture);

            try
            {
                // The diameters are formatted with the invariant culture so that 32.0 is written
                // as "32" and 36.5 as "36.5" in the WHERE clause.
                var strSQL = "SELECT COUNT(*) FROM HobSplinedShaft WHERE HobSplinedShaft.Shaft_Z = " + zText + " And  HobSplinedShaft.Shaft_internal_d = " + diText + " And  HobSplinedShaft.Shaft_external_D =" + deText;
                OleDbCommand cmd = new OleDbCommand(strSQL) { Connection = conn };

                conn.Open();
                var reader = cmd.ExecuteReader();

                while (reader.Read())
                {

                    // COUNT(*) returns a single row, so the loop runs once and the value is read
                    // as an Int32.
                    recoCount = (int)reader[0];

                }

                return recoCount;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message + "\nОшибка в процессе подсчета фрез", @"Удаление из БД", MessageBoxButton.OK, MessageBoxImage.Hand);
                return 0;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Returns the ID of the first hob row matching the three values as a string, or an empty
        /// string when no row matches, the ID is 0 or the query fails. Hob_Save treats that empty
        /// string as "no existing hob".
        /// </summary>
        string Hob_IsExist(string z, string di, string de)
        {
            string rez = string.Empty;
            // Commas are replaced with dots so that a value such as "36,5" still reaches the SQL
            // as the number 36.5.
            var strSQL = "SELECT HobSplinedShaft.ID FROM HobSplinedShaft WHERE HobSplinedShaft.Shaft_Z = " + z.Replace(",", ".") + " And  HobSplinedShaft.Shaft_internal_d = " + di.Replace(",", ".") + " And  HobSplinedShaft.Shaft_external_D =" + de.Replace(",", ".");
            OleDbConnection conn = new OleDbConnection(_connectionString);
            OleDbCommand cmd = new OleDbCommand(strSQL) { Connection = conn };
            OleDbDataReader reader;


            try
            {
                conn.Open();
                reader = cmd.ExecuteReader();

                if (reader.Read())
                {
                    int hobId = (int)reader["ID"];
                    // A zero ID is treated like a missing row, so rez stays empty.
                    if (hobId != 0)
                    {
                        rez = reader["ID"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Ошибка " + e.Message + "\nНе удалось сохранить параметры фрезы!", @"Включение записи в БД", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }

            return rez;
        }

        // Имена папок и файлов изображений профилей и их копий
        string D82sCH5fuM, G1bsOtJjMf, QDVsrCU8Nv, c9UsaBMq3t, GQJsytewnB;

        /// <summary>
        /// Maps a key to a folder or file path; an unrecognised key returns an empty string. All
        /// keys except "Align" resolve under the user profile's PPP folder, while "Align" is taken
        /// relative to the directory of the running assembly.
        /// </summary>
        string GetFolderPath(string key)
        {
            string path = "";

            switch (key)
            {
                case "Remote":
                    {
                        path = Environment.GetEnvironmentVariable("UserProfile").ToString() + "\\PPP\\" + D82sCH5fuM;
                        break;
                    }
                case "Align":
                    {
                        path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\..\\TREE\\TREE" + G1bsOtJjMf;
                        break;
                    }
                case "DB":
                    {
                        path = Environment.GetEnvironmentVariable("UserProfile").ToString() + "\\PPP\\" + QDVsrCU8Nv;
                        break;
                    }
                case "BackupDB":
                    {
                        // This path lies inside the "BackupAlign" folder, which is why
                        // BackupAlignImages creates that folder before copying.
                        path = Environment.GetEnvironmentVariable("UserProfile").ToString() + "\\PPP\\" + c9UsaBMq3t + "\\PPP\\" + GQJsytewnB;
                        break;
                    }
                case "BackupAlign":
                    {
                        path = Environment.GetEnvironmentVariable("UserProfile").ToString() + "\\PPP\\" + c9UsaBMq3t;
                        break;
                    }
                case "UserShapes":
                    {
                        path = Environment.GetEnvironmentVariable("UserProfile").ToString() + "\\PPP\\" + "Изображения_Редактора";
                        break;
                    }
            }
            return path;
        }

        /// <summary>
        /// Copies the file at the "Align" path to the "BackupDB" path. Without overwrite an
        /// existing backup is kept untouched; with overwrite it is deleted first and then copied
        /// again. Errors are shown in a message box and are not passed to the caller.
        /// </summary>
        private void BackupAlignImages(bool overwrite = false)
        {
            var sourcePath = GetFolderPath("Align");
            var backupPath = GetFolderPath("BackupDB");
            var backupFolder = GetFolderPath("BackupAlign");
            try
            {
                if (!Directory.Exists(backupFolder))
                {
                    Directory.CreateDirectory(backupFolder);
                }

                if (File.Exists(backupPath))
                {
                    if (overwrite)
                    {
                        File.Delete(backupPath);
                    }
                }

                // This second check covers both the case where no backup existed and the case
                // where it was just deleted.
                if (!File.Exists(backupPath))
                {
                    File.Copy(sourcePath, backupPath);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(@"Ошибка " + err.Message + @" Невозможно создать резервные копии изображений профилей зубьев", @"Включение записи в БД", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// For each hob that a short shaft already refers to, sets ID_Hob and Shaft_Z on every
        /// SplinedSplineLine row with the hob's internal and external diameters. It stops at the
        /// first failed update and returns false; rows updated before that stay changed because no
        /// transaction is used. The connection is opened and closed again for each update.
        /// </summary>
        public bool ShaftSplineLine_BindHob()
        {
            var connection = new OleDbConnection(_connectionString);

            bool isOk = true;

            var lstFrez = GetHobOfSplinedShafts();

            // Task.Run(...).Result blocks the caller until the shaft list is loaded, so the
            // matching below always sees a complete collection.
            ShaftShortCollection = System.Threading.Tasks.Task.Run(() => GetShaftParametersAsync()).Result; // Всегда сначала получаем все доступные короткие шлицевые валы

            foreach (var hob in lstFrez)
            {
                // Only hobs that some short shaft already points to through ID_Hob get an update;
                // the others are skipped.
                var splF = ShaftShortCollection.Where(w => w.ID_Hob == hob.Id).FirstOrDefault();

                if (splF != null)
                {
                    var sql = "UPDATE SplinedSplineLine SET ID_Hob = " +
                                       hob.Id.ToString() +
                                       ", Shaft_Z = " +
                                       hob.Shaft_Z.ToString() +
                                       " WHERE Shaft_internal_d = " +
                                       hob.Shaft_internal_d.ToString(CultureInfo.InvariantCulture) +
                                       " And Shaft_external_D = " +
                                       hob.Shaft_external_D.ToString(CultureInfo.InvariantCulture);

                    try
                    {

                        var cmd = new OleDbCommand(sql) { Connection = connection };

                        connection.Open();
                        cmd.ExecuteNonQuery();

                        if (connection.State == ConnectionState.Open)
                        {
                            connection.Close();
                        }


                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(@"Ошибка " + err.Message + @" Невозможно выполнить привязку шлицевых валов и фрез в БД!",
                            @"Включение записи в БД",
                            MessageBoxButton.OK,
                            MessageBoxImage.Hand);

                        if (connection.State == ConnectionState.Open)
                        {
                            connection.Close();
                        }

                        return false;
                    }
                }
            }        

            return isOk;
        }

        #region Async

        /// <summary>
        /// Completion callback for loading a shaft: on error it returns early and leaves the
        /// current Shaft unchanged.
        /// </summary>
        private void OnShaftLoaded(SplinedShaft e, Exception m)
        {
            if(m != null)
            {
                return;
            }

            Shaft = e;
        }

        #endregion

        #endregion

        #region Event Handler

        /// <summary>
        /// Событие смены выбранного шлицевого вала
        /// </summary>
        private void OnInputSplineLineChanged(object sender, EventArgs e)
        {
            // The direct cast throws InvalidCastException if a different EventArgs type is passed.
            var ShaftEvtArgs = (ParamInputSplineLineEventArgs)e;

            if (ShaftEvtArgs.InputSplineLine != null)
            {
                try
                {
                    Shaft = ShaftLoad(
                        ShaftEvtArgs.InputSplineLine.ID_Shaft,
                        ShaftEvtArgs.InputSplineLine.ShaftTypeAlign,
                        ShaftEvtArgs.InputSplineLine.ShaftTypeJoint);

                    // The alignment and joint type are applied after ShaftLoad, so they replace
                    // whatever the loaded shaft held.
                    Shaft.ShaftAlignment = RadioButtonAlignmentShaft(ShaftEvtArgs.InputSplineLine.ShaftTypeAlign);

                    Shaft.ShaftTypeJoint = RadioButtonTypeJointShaft(ShaftEvtArgs.InputSplineLine.ShaftTypeJoint);

                    // The hob is looked up from the freshly loaded shaft's ID_Hob, so this step
                    // has to follow ShaftLoad.
                    Hob = GetHobById(Shaft.ID_Hob);

                    RadioButtonAccuracyClassHob(ShaftEvtArgs.InputSplineLine.HobAccuracyClass);

                    // Drawing is enabled only after every step above has succeeded; after an
                    // exception CanDraw keeps its previous value.
                    CanDraw = true;
                }
                catch (Exception err)
                {
                    MessageBox.Show(@"Ошибка " + err.Message + @" Невозможно выбрать шлицевый вал!",
                        @"Включение записи в БД",
                        MessageBoxButton.OK,
                        MessageBoxImage.Hand);
                }
            }
        }

        void OnErrorsChanged(object e, DataErrorsChangedEventArgs m)
        {
            // Drawing stays disabled while any validation error remains, here or in the shaft or
            // the hob.
            CanDraw = HasErrors || Shaft.HasErrors || (Hob != null && Hob.HasErrors) ? false : true;
        }

        /// <summary>
        /// Marks the splines number field as focused; OnSplinesNumberChange reacts only while this
        /// flag is set.
        /// </summary>
        private void OnSplinesNumberGotFocus(string text)
        {
            try
            {
                _splinesNumberFocused = true;
            }
            catch(Exception er)
            {
                MessageBox.Show(er.Message + "\nОшибка при редактировании диаметра фрезы", @"Включение записи в БД", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Clears the flag, so changes to the splines number that arrive while the field lacks
        /// focus are ignored.
        /// </summary>
        private void OnSplinesNumberLostFocus(string text)
        {
            try
            {
                _splinesNumberFocused = false;
            }
            catch(Exception er)
            {
                MessageBox.Show(er.Message + "\nОшибка при оставлении поля редактирования диаметра фрезы", @"Включение записи в БД", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// While the field is focused, parses the text as an integer and asks SelectNearestShaft
        /// for a shaft with that spline count and the current shaft's diameters and spline width.
        /// Text that does not parse is ignored.
        /// </summary>
        private void OnSplinesNumberChange(string text)
        {
            try
            {
                if (_splinesNumberFocused)
                {
                    int result = 0;

                    // After the comma is replaced, NumberStyles.Any accepts "8", "8,0" and "8.0"
                    // as 8, while "8.5" fails because an int cannot hold a fraction.
                    if (int.TryParse(text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                    {
                        SelectNearestShaft(result, Shaft.ShaftDiamInternal, Shaft.ShaftDiamExternal, Shaft.ShaftSplineWide);
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message + "\nОпределить помещается ли фреза!", @"Включение записи в БД", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        void OnDiamExternalGotFocus(string text)
        {
            try
            {
                // Same focus guard as for the splines number, for the external diameter field.
                _diamExternalFocused = true;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message + "\nОшибка при редактировании диаметра фрезы", @"Включение записи в БД", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Clears the external diameter focus flag set in OnDiamExternalGotFocus.
        /// </summary>
        private void OnDiamExternalLostFocus(string text)
        {
            try
            {
                _diamExternalFocused = false;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message + "\nОшибка при оставлении поля редактирования диаметра фрезы.", @"Включение записи в БД", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        
        #endregion
    }
}
