/*
 * Reads a check value from an eight-integer binary file and reads and writes Archimedean worm rows
 * through OleDb. CalculateCheckValue compares two numbers from the file with the first four digits
 * of _MachineId. Its result is 0 when they agree and otherwise a random value no larger than the
 * given bound. Each database method opens its own connection from
 * CommonValues.ConnectionStringArchimedWorm, builds its SQL by string concatenation, shows a
 * message box on an exception and closes the connection in finally. WormArchimedes_Get fills the
 * shared DataArchimedWorm member, WormArchimedes_Save looks up a hob ID first and checks the
 * module before it writes, and WormArchimedesSave writes the shared member keyed by DataHob.Id.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Windows;
using Freza.Model;

namespace Freza.ViewModel
{
    public partial class HobArchimedWormViewModel : ViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Passes 5 as the bound. The result is therefore 0 when the file's numbers match the
        /// machine id; otherwise it is a random non-negative value of at most 5, including when the
        /// file is absent.
        /// </summary>
        private double GetCheckValue()
        {
            return CalculateCheckValue(5d);
        }

        /// <summary>
        /// Works out the result in three steps: it takes a random start, replaces it with a
        /// mismatch sum when the file exists, and then shrinks it below dvmin. A sum of 0 survives
        /// unchanged, and any other outcome becomes random.
        /// </summary>
        private double CalculateCheckValue(double dvmin)
        {
            // The seed is the clock's tick count cast to int. The same generator also supplies the
            // replacement value further down.
            var rand = new Random((int)DateTime.Now.Ticks);
            // This value is kept when the file does not exist, so a missing file gives a random
            // result.
            double randomNumber = rand.Next();

            int key = 8;
            // Holds eight integers from the file. Any slot the reader does not reach stays 0,
            // because the catch below swallows the end-of-stream error.
            int[] regnumber = new int[key];

            string file = GetMdbPath(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(120));
            if (File.Exists(file))
            {
                // FileShare.None blocks other openers while the file is read. ReadInt32 reads four
                // little-endian bytes each time, whatever the encoding.
                BinaryReader reader = new BinaryReader(File.Open(file, FileMode.OpenOrCreate, FileAccess.Read, FileShare.None), System.Text.Encoding.ASCII);
                int i;
                try
                {
                    // A file shorter than 32 bytes stops this loop early through the empty catch.
                    // Only elements 5 and 7 are used afterwards.
                    for (i = 0; i <= 7; i++)
                    {
                        // считать i-й элемент
                        regnumber[i] = reader.ReadInt32();
                    }
                }
                catch
                {
                }
                finally
                {
                    reader.Close();
                }

                // Element 5 is extended at the front with the looked-up string until it has at
                // least 8 characters, so that the four two-character slices below always have text
                // to take.
                int v0 = regnumber[5].ToString().Length;
                string cph = regnumber[5].ToString();
                while (v0 < 8)
                {
                    cph = huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(12) + cph;
                    v0 = cph.Length;
                }

                // Splits the 8 characters into pairs; for element 5 = 12345678, no padding is
                // needed and the pairs are "12", "34", "56", "78".
                string CH00_1 = cph.Substring(0, 2);
                string CH00_2 = cph.Substring(2, 2);
                string CH00_3 = cph.Substring(4, 2);
                string CH00_4 = cph.Substring(6, 2);

                // Element 7 is not padded, so its text must have at least 8 characters. A shorter
                // value makes Substring throw ArgumentOutOfRangeException, and nothing in this
                // method catches it.
                string CH01 = regnumber[7].ToString();
                string CH01_1 = CH01.Substring(0, 2);
                string CH01_2 = CH01.Substring(2, 2);
                string CH01_3 = CH01.Substring(4, 2);
                string CH01_4 = CH01.Substring(6, 2);


                // The first four characters of _MachineId must be digits for Convert.ToInt32 below
                // to succeed.
                string Do1 = _MachineId.Substring(0, 1);
                string Do2 = _MachineId.Substring(1, 1);
                string Do3 = _MachineId.Substring(2, 1);
                string Do4 = _MachineId.Substring(3, 1);

                // mn1 ends up -1 exactly when r1 is negative, meaning the pair from element 7 is
                // smaller than the machine digit; otherwise it stays 1. For example, CH01_1 "47"
                // and Do1 "5" give r1 42 and mn1 1.
                int r1 = Convert.ToInt32(CH01_1) - Convert.ToInt32(Do1);
                int mn1 = 1;
                if (r1 < 10)
                {
                    if (r1 < 0)
                    {
                        mn1 = -1;
                    }
                }

                int r2 = Convert.ToInt32(CH01_2) - Convert.ToInt32(Do2);
                int mn2 = 1;
                if (r2 < 10)
                {
                    if (r2 < 0)
                    {
                        mn2 = -1;
                    }
                }

                int r3 = Convert.ToInt32(CH01_3) - Convert.ToInt32(Do3);
                int mn3 = 1;
                if (r3 < 10)
                {
                    if (r3 < 0)
                    {
                        mn3 = -1;
                    }
                }

                int r4 = Convert.ToInt32(CH01_4) - Convert.ToInt32(Do4);
                int mn4 = 1;
                if (r4 < 10)
                {
                    if (r4 < 0)
                    {
                        mn4 = -1;
                    }
                }

                // Each term is zero when pair(7) = pair(5)·mn + digit. With mn 1: CH00_1 "12", Do1
                // "5", CH01_1 "17" gives 17 − 12 − 5 = 0. With mn −1: CH01_1 "03", Do1 "7", CH00_1
                // "04" gives 3 + 4 − 7 = 0.
                int qwert1 = Convert.ToInt32(CH01_1) - Convert.ToInt32(CH00_1) * mn1 - Convert.ToInt32(Do1);
                int qwert2 = Convert.ToInt32(CH01_2) - Convert.ToInt32(CH00_2) * mn2 - Convert.ToInt32(Do2);
                int qwert3 = Convert.ToInt32(CH01_3) - Convert.ToInt32(CH00_3) * mn3 - Convert.ToInt32(Do3);
                int qwert4 = Convert.ToInt32(CH01_4) - Convert.ToInt32(CH00_4) * mn4 - Convert.ToInt32(Do4);
                // The sum of absolute values is 0 only when all four terms are zero, so a single
                // mismatched pair makes it positive.
                randomNumber = System.Math.Abs(qwert1) + System.Math.Abs(qwert2) + System.Math.Abs(qwert3) + System.Math.Abs(qwert4);
                // On any mismatch the sum is thrown away and replaced by a fresh random integer
                // from the same generator.
                if (randomNumber != 0)
                {
                    randomNumber = rand.Next();
                }
            }
            // Divides by π until the value is at most dvmin. For example, 100 becomes 31.83, then
            // 10.13, then 3.22 with dvmin 5. A value already at or below dvmin, including 0, is
            // returned as it is.
            while (randomNumber > dvmin)
            { randomNumber /= System.Math.PI; }

            return randomNumber;
        }

        #region DataBase

        /// <summary>
        /// Fills the shared DataArchimedWorm member from the first row whose id matches and returns
        /// that same object. If no row matches, or if an error occurs part way, the member keeps
        /// its earlier or partly updated values.
        /// </summary>
        private ArchimedWormData WormArchimedes_Get(int id)
        {
            System.Data.OleDb.OleDbConnection MyConnection = new OleDbConnection(Helper.CommonValues.ConnectionStringArchimedWorm);

            string sql = huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3692) + id.ToString();
            System.Data.OleDb.OleDbCommand myCommand = new OleDbCommand(sql);

            myCommand.Connection = MyConnection;
            OleDbDataReader myReader;
            try
            {
                MyConnection.Open();
                myReader = myCommand.ExecuteReader();

                if (myReader.Read())
                {
                    // The casts need exact provider types: int for Int32 columns and double for
                    // Double columns. A different type, or DBNull in a column with no null check,
                    // throws InvalidCastException, which the catch reports.
                    DataArchimedWorm.Id = (int)myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(44)]; //ID Hob
                    DataArchimedWorm.Modul = (double)myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(48)];
                    DataArchimedWorm.CoefficientWormDiameter_q = (double)myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3696)];
                    DataArchimedWorm.NumberThreadWorm_n = (int)myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3700)];
                    DataArchimedWorm.X = (double)myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(576)];
                    // A null pressure angle falls back to 20.
                    DataArchimedWorm.AnglePressure = myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3704)] != DBNull.Value ? (double)myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3704)] : 20;
                    // A null value falls back to a lookup by module. This relies on Modul having
                    // been assigned a few lines above, so the order of these assignments matters.
                    DataArchimedWorm.TopDeviationThinningTooth_BO = myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(592)] != DBNull.Value ? (double)myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(592)] : _mDB.TopDeviationThinningToothBO_Get(DataArchimedWorm.Modul, huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3196));
                    // Null values for b1, z2 and b2 become 0.
                    DataArchimedWorm.WormWorkFaceWidth_b1 = myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3708)] != DBNull.Value ? (double)myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3708)] : 0;
                    DataArchimedWorm.NumberTeethWormGear_z2 = myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3712)] != DBNull.Value ? (int)myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3712)] : 0;
                    DataArchimedWorm.WormGearWorkFaceWidth_b2 = myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3716)] != DBNull.Value ? (double)myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3716)] : 0;
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3720), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3192), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                MyConnection.Close();
            }
            return DataArchimedWorm;
        }

        /// <summary>
        /// The parameter hides the member of the same name, so this method writes the object passed
        /// in, not the shared one. Numbers are formatted with the invariant culture, so their
        /// decimal separator is '.' whatever the user's locale.
        /// </summary>
        private bool WormArchimedes_Save(ArchimedWormData DataArchimedWorm, bool bCreateNew)
        {
            bool bResult = false;
            OleDbConnection myconnection = new OleDbConnection(Helper.CommonValues.ConnectionStringArchimedWorm);
            string modul = DataArchimedWorm.Modul.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);
            string angle = DataArchimedWorm.AnglePressure.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);
            string CoefHa = DataArchimedWorm.CoefHa.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);
            string CoefH = DataArchimedWorm.CoefH.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);
            string CoefC = DataArchimedWorm.CoefC.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);

            string Coefficient = DataArchimedWorm.CoefficientWormDiameter_q.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);

            // The integer fields go through the same format string as the doubles before they are
            // put into the SQL text.
            string Number = DataArchimedWorm.NumberThreadWorm_n.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);

            string X = DataArchimedWorm.X.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture); //Коэффициент смещения

            string b1 = DataArchimedWorm.WormWorkFaceWidth_b1.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);

            string bo = DataArchimedWorm.TopDeviationThinningTooth_BO.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);

            string z2 = DataArchimedWorm.NumberTeethWormGear_z2.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);

            string b2 = DataArchimedWorm.WormGearWorkFaceWidth_b2.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);

            try
            {
                // The lookup runs in both branches but is used only when bCreateNew is true. A
                // failure inside it shows its own message box and returns an empty string without
                // throwing.
                string HobID = WormArchimedes_Get_HobID(modul, Coefficient, Number);

                // After the row is written, the worm's module is copied into DataHob and the hob
                // is saved through the shared view model from ViewModelLocator.
                if (bCreateNew == false)
                {
                    string query = huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3724) + modul + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(4)
                    + angle + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(4) + CoefHa + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(4) + CoefH + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(4) + CoefC + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(4) + Coefficient +
                        huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(4) + Number + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(4) + X + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(4) + b1 + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(4) + bo + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(4) + z2 + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(4) + b2 + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(344);
                    var myCommand = new OleDbCommand(query);
                    myCommand.Connection = myconnection;

                    myconnection.Open();
                    myCommand.ExecuteNonQuery();

                    DataHob.Modul = DataArchimedWorm.Modul;
                    ViewModelLocator.ucHobViewModelVM.Hob_Save(DataHob, ucHobViewModel.HobTypeEnum.HobArchimedes, false);
                    bResult = true;
                }
                else
                {
                    // This branch writes only when the hob found has the same module as the worm.
                    // When the modules differ, or no hob is found, nothing is written and the
                    // method returns false.
                    double hobmodul = Hob_Modul_Get(HobID); //сравнить модуль улитки и hob
                    // Uses exact double equality. Hob_Modul_Get returns 0 when it finds no row or
                    // fails, so any nonzero worm module then takes the false return.
                    if (DataArchimedWorm.Modul == hobmodul)
                    {
                        string query = huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3728) + modul + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3732)
                            + angle + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3736) + CoefHa + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3740) + CoefH + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3744) + CoefC +
                            huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3748) + Coefficient + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3752) + Number + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3756) + X +
                            huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3760) + b1 + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3764) + bo + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3768) + z2 + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3772) + b2 + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(328) + HobID;

                        var myCommand = new OleDbCommand(query);
                        myCommand.Connection = myconnection;

                        myconnection.Open();
                        myCommand.ExecuteNonQuery();
                    }
                    else
                    {
                        // This early return still runs the finally block, so the connection is
                        // closed.
                        return false;
                    }
                }
                // This line is reached after a row was written in either branch.
                bResult = true;
            }
            catch (Exception ex)
            {
                // An exception thrown by Hob_Save after the worm row has been written also lands
                // here, so false can follow a write that completed.
                System.Windows.MessageBox.Show(ex.Message + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3776), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3192), MessageBoxButton.OK, MessageBoxImage.Hand);
                bResult = false;
            }
            finally
            {
                myconnection.Close();
            }
            return bResult;
        }

        /// <summary>
        /// Returns the id text of the first row that matches the module, coefficient and thread
        /// number. It returns an empty string when no row matches, when the id is 0, or when an
        /// error occurs.
        /// </summary>
        private string WormArchimedes_Get_HobID(string modul, string coefficient, string Number)
        {
            string ReturnValue = String.Empty;
            string sql = huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3780) + modul + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3784) + coefficient + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3788) + Number;

            System.Data.OleDb.OleDbConnection MyConnection = new OleDbConnection(Helper.CommonValues.ConnectionStringArchimedWorm);

            OleDbCommand myCommand = new OleDbCommand(sql);
            myCommand.Connection = MyConnection;
            OleDbDataReader myReader;
            try
            {
                MyConnection.Open();
                myReader = myCommand.ExecuteReader();

                if (myReader.Read())
                {
                    // The id column must hold an Int32 for this cast to work. The second read
                    // below returns the same value as text.
                    int temp = (int)myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(44)];
                    if (temp != 0)
                    {
                        ReturnValue = myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(44)].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(392), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3192), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                // Open may have failed, so the connection is closed only if it actually reached
                // the Open state.
                if (MyConnection.State == System.Data.ConnectionState.Open)
                {
                    MyConnection.Close();
                }
            }
            return ReturnValue;
        }

        /// <summary>
        /// Returns the module of the first row that matches the id, or 0 when no row matches or an
        /// error occurs. It reads through the same worm connection string as the other methods.
        /// </summary>
        private double Hob_Modul_Get(string HobID)
        {
            double ReturnValue = 0;
            string sql = huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3792) + HobID;

            System.Data.OleDb.OleDbConnection MyConnection = new OleDbConnection(Helper.CommonValues.ConnectionStringArchimedWorm);

            OleDbCommand myCommand = new OleDbCommand(sql);
            myCommand.Connection = MyConnection;
            OleDbDataReader myReader;
            try
            {
                MyConnection.Open();
                myReader = myCommand.ExecuteReader();

                if (myReader.Read())
                {
                    ReturnValue = (double)myReader[huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(48)];
                }

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3796), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3192), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                if (MyConnection.State == System.Data.ConnectionState.Open)
                {
                    MyConnection.Close();
                }
            }
            return ReturnValue;
        }

        /// <summary>
        /// Удалить строку из таблицы WormArchimedes
        /// </summary>
        /// <returns></returns>
        public bool WormArchimedes_Delete(string id, double modul)
        {
            // Deletes only when the count query returns more than 1. An error in that query yields
            // 0, so it also leads to false without any delete being attempted.
            OleDbConnection myconnection = new OleDbConnection(Helper.CommonValues.ConnectionStringArchimedWorm);
            int _TableCount = WormArchimedes_TableCount_MainModul_Get();
            if (_TableCount > 1)
            {
                int idValue;
                // The id is parsed to an int before it goes into the SQL text, so a non-integer id
                // returns false without touching the database.
                if (!int.TryParse(id, NumberStyles.Integer, CultureInfo.InvariantCulture, out idValue))
                {
                    return false;
                }
                var query = huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3800) + idValue.ToString(CultureInfo.InvariantCulture);
                System.Data.OleDb.OleDbCommand myCommand = new OleDbCommand(query);
                myCommand.Connection = myconnection;
                try
                {
                    myconnection.Open();
                    myCommand.ExecuteNonQuery();

                    // True means the statement ran, not that a row matched, because the
                    // affected-row count is not checked. The finally block still closes the
                    // connection after this return.
                    return true;
                }

                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3804), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3192), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                finally
                {
                    myconnection.Close();
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the first column of the first row cast to int, which must be an Int32. It
        /// returns 0 when there is no row or an error occurs.
        /// </summary>
        private int WormArchimedes_TableCount_MainModul_Get()
        {
            OleDbConnection con = new OleDbConnection(Helper.CommonValues.ConnectionStringArchimedWorm);
            int returnint = 0;
            try
            {
                string sql = huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3808);
                OleDbCommand oleDbCommand = new OleDbCommand(sql);
                oleDbCommand.Connection = con;
                con.Open();
                OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                if (oleDbDataReader.Read())
                {
                    returnint = (int)oleDbDataReader[0];
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3804), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3192), MessageBoxButton.OK, MessageBoxImage.Hand);
                return 0;
            }
            finally
            {
                con.Close();
            }
            return returnint;
        }

        #endregion

		/// <summary>
		/// Writes the shared DataArchimedWorm member into the row keyed by DataHob.Id, including
		/// accuracy, chamfer and helix direction, which WormArchimedes_Save does not write. Errors
		/// are reported only through a message box, because the method returns nothing.
		/// </summary>
		private void WormArchimedesSave()
        {
            System.Data.OleDb.OleDbConnection MyConnection = new OleDbConnection(Helper.CommonValues.ConnectionStringArchimedWorm); //создаём подключение
            try
            {
                string mod = DataArchimedWorm.Modul.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);
                string ang = DataArchimedWorm.AnglePressure.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);
                string cwd = DataArchimedWorm.CoefficientWormDiameter_q.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);
                string ntw = DataArchimedWorm.NumberThreadWorm_n.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);
                string wwf = DataArchimedWorm.WormWorkFaceWidth_b1.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);
                string td = DataArchimedWorm.TopDeviationThinningTooth_BO.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);
                string ntv = DataArchimedWorm.NumberTeethWormGear_z2.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);
                string wwg = DataArchimedWorm.WormGearWorkFaceWidth_b2.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture);
                // The two booleans are put in through bool.ToString, which gives "True" or
                // "False". DegreeAccuracy is put in as its int value, and DataHob.Id is appended
                // last as the key.
                string sql = huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3812) + mod + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3816)
                     + ang + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3820) + cwd + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3824) + ntw + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3828) + wwf
                    + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3764) + td + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3768) + ntv + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3772) + wwg
                    + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3832) + (int)DataArchimedWorm.DegreeAccuracy + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3836) + DataArchimedWorm.IsHobChamferPresent + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3840) + DataArchimedWorm.IsHobSlopeHelicalLineTeethRight
                    + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3736) + DataArchimedWorm.CoefHa.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture) + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3744) + DataArchimedWorm.CoefC.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture)
                    + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3844) + DataArchimedWorm.X.ToString(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(300), CultureInfo.InvariantCulture) + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3848) + DataHob.Id;

                OleDbCommand myCommand = new OleDbCommand(sql);
                myCommand.Connection = MyConnection; //ссылаемся на подключение database

                MyConnection.Open(); //открыть соединение
                myCommand.ExecuteNonQuery(); //выполнить запрос
                // Closing here and again in finally is harmless, because OleDbConnection.Close on
                // a closed connection does nothing.
                if (MyConnection.State == System.Data.ConnectionState.Open)
                {
                    MyConnection.Close();
                }
                return;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3852), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3192), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                MyConnection.Close();//закрыть соединение
            }
        }
		
		/// <summary>
		/// Holds the combined handlers. It is null until the first handler is added and again after
		/// the last one is removed, so code that raises it must check for null.
		/// </summary>
		private EventHandler _ValueChanged;

		/// <summary>
		/// Subscribers are stored on _ValueChanged, so raising that field notifies them.
		/// </summary>
		private event EventHandler ValueChanged
        {
            // Adding and removing combine delegates in this field. Removing a handler that was
            // never added leaves the field unchanged.
            add { _ValueChanged += value; }
            remove { _ValueChanged -= value; }
        }
    }
}
