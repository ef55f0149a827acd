/*
 * Reads and writes spline shaft, deviation and hob records in an OLE DB database for the view
 * model. Each method builds its own connection from _connectionString and closes it in a finally
 * block or right after each command, so no connection is shared between calls. Saving goes through
 * SplineShaft_Upd, which writes a shaft's dimensions to ShaftSplineLine and its tolerances to
 * tb_DeviationspureSplineLine; for an existing shaft it uses GetNumberOfDeviation to choose
 * between inserting and updating the deviation row for that shaft, alignment and joint type. Most
 * failures are shown in a message box and returned as false, 0, an empty string or default objects
 * instead of being rethrown.
 */
using Freza.Model;
using Freza.View;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Windows;

namespace Freza.ViewModel
{
    public partial class HobForSplineLineViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.INotifyDataErrorInfo
    {
        /// <summary>
        /// Reads every value from the Shaft property, turns each into invariant-culture text and
        /// splices it into SQL. Returns true once its last command runs and false after an
        /// exception. Either way, the finally block resets Shaft's alignment and joint type.
        /// </summary>
        private bool SplineShaft_Upd(SplinedShaft shaft, int shaftAlignment, int shaftTypeJoint, int serviceAlignmentFlag, bool addNew)
        {
            OleDbConnection oleDbConnection = new OleDbConnection(_connectionString);

            bool success = false;
            try
            {
                // Invariant culture keeps the decimal point a dot whatever the user's locale. For
                // example, 0.5 becomes "0.5" rather than "0,5", and a comma would split one value
                // into two inside the comma-separated VALUES list.
                string ShaftSplinesNumber = Shaft.ShaftSplinesNumber.ToString(CultureInfo.InvariantCulture);
                string ShaftDiamInternal = Shaft.ShaftDiamInternal.ToString(CultureInfo.InvariantCulture);
                string ShaftDiamExternal = Shaft.ShaftDiamExternal.ToString(CultureInfo.InvariantCulture);
                string ShaftSplineWide = Shaft.ShaftSplineWide.ToString(CultureInfo.InvariantCulture);
                string ChamferDim = Shaft.ChamferDim.ToString(CultureInfo.InvariantCulture);
                string ShaftDiamInternalDeviationLow = Shaft.ShaftDiamInternalDeviationLow.ToString(CultureInfo.InvariantCulture);
                string ShaftDiamInternalDeviationTop = Shaft.ShaftDiamInternalDeviationTop.ToString(CultureInfo.InvariantCulture);
                string ShaftDiamExternalDeviationLow = Shaft.ShaftDiamExternalDeviationLow.ToString(CultureInfo.InvariantCulture);
                string ShaftDiamExternalDeviationTop = Shaft.ShaftDiamExternalDeviationTop.ToString(CultureInfo.InvariantCulture);
                string ShaftSplineWideDeviationLow = Shaft.ShaftSplineWideDeviationLow.ToString(CultureInfo.InvariantCulture);
                string ShaftSplineWideDeviationTop = Shaft.ShaftSplineWideDeviationTop.ToString(CultureInfo.InvariantCulture);
                string ChamferDeviationTop = Shaft.ChamferDeviationTop.ToString(CultureInfo.InvariantCulture);
                string ShaftAlignment = shaftAlignment.ToString(CultureInfo.InvariantCulture);
                string ShaftTypeJoint = shaftTypeJoint.ToString(CultureInfo.InvariantCulture);
                string ServiceAlignmentFlag = serviceAlignmentFlag.ToString(CultureInfo.InvariantCulture);
                // The shaft id is used only when addNew is true, as the key of the rows being
                // updated.
                string _id = Shaft.Id.ToString(CultureInfo.InvariantCulture);

                // When addNew is false, a new shaft row and its deviation row are inserted. When
                // it is true, the existing shaft with Shaft.Id is updated, and its deviation row
                // is inserted or updated.
                if (!addNew)
                {
                    //Генерируем наименование вала 
                    string _name = GetNextId("ShaftSplineLine");
                    // The value from GetNextId is written both as the shaft's Name and as
                    // DeviationSpureSplineLineName, which links the two new rows. Like the
                    // numbers, it is placed in the SQL without quotes.
                    string Upd = "INSERT INTO [ShaftSplineLine] " +
                    "([Name], [ShaftSplinesNumber], [ShaftDiamInternal], [ShaftDiamExternal], " +
                    "[ShaftSplineWide], [ChamferDim], [ServiceAlignmentFlag]) " +
                    "VALUES (" + _name + "," + ShaftSplinesNumber + "," + ShaftDiamInternal + "," + ShaftDiamExternal + "," + ShaftSplineWide +
                    "," + ChamferDim + "," + ServiceAlignmentFlag + ")";
                    OleDbCommand command = new OleDbCommand(Upd);
                    command.Connection = oleDbConnection;
                    // The connection is opened for this command alone and closed right after it,
                    // so the deviation insert below reopens it.
                    oleDbConnection.Open();
                    command.ExecuteNonQuery();
                    if ((oleDbConnection.State == ConnectionState.Open))
                    {
                        oleDbConnection.Close();
                    }

                    // Вставляем отклонения в табл.отклонений
                    string queryInserttb_Deviation = "INSERT INTO [tb_DeviationspureSplineLine] " +
                        "([DeviationSpureSplineLineName], [ShaftAlignment], [ShaftTypeJoint], [ShaftDiamInternalDeviationLow], [ShaftDiamInternalDeviationTop], [ShaftDiamExternalDeviationLow], " +
                            "[ShaftDiamExternalDeviationTop], [ShaftSplineWideDeviationLow]," +
                            "[ShaftSplineWideDeviationTop], [ChamferDeviationTop]) VALUES (" +
                            _name + "," + ShaftAlignment + ", " + ShaftTypeJoint + ", " +
                            ShaftDiamInternalDeviationLow + ", " +
                            ShaftDiamInternalDeviationTop + ", " +
                            ShaftDiamExternalDeviationLow + ", " +
                            ShaftDiamExternalDeviationTop + ", " +
                            ShaftSplineWideDeviationLow + ", " +
                            ShaftSplineWideDeviationTop + ", " +
                            ChamferDeviationTop + ")";
                    
                    OleDbCommand command1 = new OleDbCommand(queryInserttb_Deviation);
                    command1.Connection = oleDbConnection;
                    oleDbConnection.Open();
                    command1.ExecuteNonQuery();
                    if ((oleDbConnection.State == ConnectionState.Open))
                    {
                        oleDbConnection.Close();
                    }

                    // The finally block still runs before this value is returned.
                    return success = true;
                }
                else
                {
                    //Обновление вала 
                    string Upd = "UPDATE [ShaftSplineLine] SET " + "[ShaftSplinesNumber] = " + ShaftSplinesNumber + ", [ShaftDiamInternal] = " +
                        ShaftDiamInternal + ", [ShaftDiamExternal] = " +
                        ShaftDiamExternal + ", [ShaftSplineWide] = " + ShaftSplineWide + ", " +
                        "[ChamferDim] = " + ChamferDim + " WHERE [Id] = " + _id;
                    OleDbCommand command = new OleDbCommand(Upd);
                    command.Connection = oleDbConnection;
                    oleDbConnection.Open();
                    command.ExecuteNonQuery();
                    oleDbConnection.Close();
                    // A count of 0 comes back both when no row matches and when the count query
                    // fails, and either case leads to an insert.
                    if (GetNumberOfDeviation(_id, ShaftAlignment, ShaftTypeJoint) == 0)
                    {
                        // Its return value is not kept. The inserted deviation row is keyed by the
                        // shaft id instead.
                        GetNextId("ShaftSplineLine");
                        string queryInserttb_Deviation = "INSERT INTO [tb_DeviationspureSplineLine] " +
                            "([DeviationSpureSplineLineName], [ShaftAlignment], [ShaftTypeJoint], [ShaftDiamInternalDeviationLow], [ShaftDiamInternalDeviationTop], [ShaftDiamExternalDeviationLow], " +
                            "[ShaftDiamExternalDeviationTop], [ShaftSplineWideDeviationLow]," +
                            "[ShaftSplineWideDeviationTop], [ChamferDeviationTop]) VALUES (" +
                            _id + "," + ShaftAlignment + ", " + ShaftTypeJoint + ", " +
                            ShaftDiamInternalDeviationLow + ", " +
                            ShaftDiamInternalDeviationTop + ", " +
                            ShaftDiamExternalDeviationLow + ", " +
                            ShaftDiamExternalDeviationTop + ", " +
                            ShaftSplineWideDeviationLow + ", " +
                            ShaftSplineWideDeviationTop + ", " +
                            ChamferDeviationTop + ")";
                        OleDbCommand command1 = new OleDbCommand(queryInserttb_Deviation);
                        command1.Connection = oleDbConnection;
                        oleDbConnection.Open();
                        command1.ExecuteNonQuery();
                        if ((oleDbConnection.State == ConnectionState.Open))
                        {
                            oleDbConnection.Close();
                        }
                        return success = true;
                    }
                    else
                    {
                        // Matches the same three keys that GetNumberOfDeviation counted, so only
                        // the tolerances change. The alignment and joint type columns stay as they
                        // are.
                        string queryUpdatetb_Deviation = "UPDATE [tb_DeviationspureSplineLine] SET " +
                            "[ShaftDiamInternalDeviationTop] = " + ShaftDiamInternalDeviationTop + ", " +
                            "[ShaftDiamInternalDeviationLow] = " + ShaftDiamInternalDeviationLow + ", " +
                            "[ShaftDiamExternalDeviationTop] = " + ShaftDiamExternalDeviationTop + ", " +
                            "[ShaftDiamExternalDeviationLow] = " + ShaftDiamExternalDeviationLow + ", " +
                            "[ShaftSplineWideDeviationTop] = " + ShaftSplineWideDeviationTop + ", " +
                            "[ShaftSplineWideDeviationLow] = " + ShaftSplineWideDeviationLow + ", " +
                            "[ChamferDeviationTop] = " + ChamferDeviationTop +
                            " WHERE [DeviationSpureSplineLineName] = " + _id + " AND [ShaftAlignment] = " + ShaftAlignment + " AND [ShaftTypeJoint] = " + ShaftTypeJoint;
                        
                        OleDbCommand command1 = new OleDbCommand(queryUpdatetb_Deviation);
                        command1.Connection = oleDbConnection;
                        oleDbConnection.Open();
                        command1.ExecuteNonQuery();
                        oleDbConnection.Close();
                        return success = true;
                    }
                }

            }
            catch (Exception e)
            {
                // Each command runs on its own, with no transaction around them. If the deviation
                // write fails after the shaft write succeeded, the shaft change stays in the
                // table.
                MessageBox.Show("Ошибка записи в базу данных!" + e.Message + "\n Обратитесь к производителю программы.",
                 "Ошибка записи", MessageBoxButton.OK, MessageBoxImage.Error);
                return success = false;
            }
            finally
            {
                // Runs on every exit path, including after the returns above and after the catch.
                // Shaft's alignment and joint type are therefore set from the passed codes whether
                // or not the write succeeded.
                Shaft.ShaftAlignment = RadioButtonAlignmentShaft(shaftAlignment);

                Shaft.ShaftTypeJoint = RadioButtonTypeJointShaft(shaftTypeJoint);

                // Closes the connection if an exception left it open between an Open and its
                // Close.
                if ((oleDbConnection.State == ConnectionState.Open))
                {
                    oleDbConnection.Close();
                }
            }
        }

        /// <summary>
        /// Counts the shafts whose splines number, internal diameter and external diameter all
        /// match. It returns that count as text, for example "2", or an empty string when nothing
        /// matches or the query fails. The alignment and joint type arguments are not part of the
        /// query.
        /// </summary>
        private string GetNameByDimensions(string splinesNumber, string diamInternal, string diamExternal, string shaftAlignment, string shaftTypeJoint)
        {
            string result = string.Empty;
            string query = "SELECT COUNT(*) FROM [ShaftSplineLine]" + " WHERE [ShaftSplinesNumber] = ?" +
                " AND [ShaftDiamInternal] = ?" + 
                " AND [ShaftDiamExternal] = ?";
            OleDbConnection oleDbConnection = new OleDbConnection(_connectionString);
            OleDbCommand command = new OleDbCommand(query);
            // OLE DB binds ? placeholders by position and ignores the names, so these three must
            // stay in the same order as the WHERE clause.
            command.Parameters.AddWithValue("@ShaftSplinesNumber", ToNumberParameter(splinesNumber));
            command.Parameters.AddWithValue("@ShaftDiamInternal", ToNumberParameter(diamInternal));
            command.Parameters.AddWithValue("@ShaftDiamExternal", ToNumberParameter(diamExternal));
            command.Connection = oleDbConnection; ;

            try
            {
                oleDbConnection.Open();
                OleDbDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    // The cast expects the provider to return COUNT(*) as a 32-bit integer; any
                    // other type throws and ends up in the catch.
                    int count = (int)reader[0];
                    if (count != 0)
                        result = reader[0].ToString();

                }
            }
            catch (Exception msg)
            {
                MessageBox.Show("Ошибка записи в базу данных!" + msg.Message + "\n Обратитесь к производителю программы.",
                 "Ошибка записи", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {

                if ((oleDbConnection.State == ConnectionState.Open))
                {
                    oleDbConnection.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Swaps a decimal comma for a dot and parses the result as invariant. "12,5" becomes the
        /// double 12.5 and binds as a number; text that does not parse, such as "abc", is passed on
        /// as the normalized string. A null value throws at the Replace call.
        /// </summary>
        private static object ToNumberParameter(string value)
        {
            string normalized = value.Replace(",", ".");
            double number;
            return double.TryParse(normalized, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? (object)number : normalized;
        }

        /// <summary>
        /// "3" becomes the int 3. Text that is not a whole number, such as "3.0", stays a string,
        /// and the provider must then convert it or fail.
        /// </summary>
        private static object ToIntParameter(string value)
        {
            int number;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? (object)number : value;
        }

        /// <summary>
        /// Deletes one shaft by Id, but only while the table holds more than one row, so the last
        /// shaft can never be removed. The count query runs outside the try block, so a failure
        /// there reaches the caller as an exception.
        /// </summary>
        public bool ShaftSplineLine_Delete(string Id)
        {
            OleDbConnection oleDbConnection = new OleDbConnection(_connectionString);

            string querySplineColoniesCount = "SELECT COUNT(*) FROM [ShaftSplineLine]";
            OleDbCommand command = new OleDbCommand(querySplineColoniesCount);
            command.Connection = oleDbConnection;
            oleDbConnection.Open();
            OleDbDataReader reader = command.ExecuteReader();
            int count = 0;
            if (reader.Read())
            {
                count = (int)reader[0];
            }

            if ((oleDbConnection.State == ConnectionState.Open))
            {
                oleDbConnection.Close();
            }

            // With 0 or 1 rows, nothing is deleted and false is returned without a message.
            if (count > 1)
            {
                string Del = "DELETE FROM [ShaftSplineLine] WHERE [Id] = ?"; // id записи

                command = new OleDbCommand(Del);
                int idValue;
                // A numeric id binds as an int and anything else binds as the raw string. For
                // example, "7" is bound as 7.
                command.Parameters.AddWithValue("@Id", int.TryParse(Id, out idValue) ? (object)idValue : Id);
                command.Connection = oleDbConnection;
                try
                {
                    oleDbConnection.Open();
                    command.ExecuteNonQuery();
                    // Returns true even when no row had that Id, because the affected-row count is
                    // not checked.
                    return true;
                }
                catch (Exception e)
                {
                    MessageBox.Show("Ошибка записи в базу данных!" + e.Message + "\n Обратитесь к производителю программы.",
                        "Ошибка записи", MessageBoxButton.OK, MessageBoxImage.Error);

                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the number of deviation rows of this shaft id, alignment and joint type. It
        /// returns 0 both when none match and when the query fails, after showing the message. The
        /// caller then takes the insert path.
        /// </summary>
        private int GetNumberOfDeviation(string id, string shaftAlignment, string shaftTypeJoint)
        {
            int _result = 0;
            string _query = "SELECT COUNT(*) FROM [tb_DeviationspureSplineLine] " +
                "WHERE [DeviationSpureSplineLineName] = ? AND [ShaftAlignment] = ? AND [ShaftTypeJoint] = ?";
            OleDbConnection oleDbConnection = new OleDbConnection(_connectionString);
            OleDbCommand command = new OleDbCommand(_query);
            // The placeholder order is the shaft id, alignment, then joint type, and these
            // parameters must be added in that order.
            command.Parameters.AddWithValue("@Id", ToIntParameter(id));
            command.Parameters.AddWithValue("@ShaftAlignment", ToIntParameter(shaftAlignment));
            command.Parameters.AddWithValue("@ShaftTypeJoint", ToIntParameter(shaftTypeJoint));
            command.Connection = oleDbConnection;

            try
            {
                oleDbConnection.Open();
                OleDbDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    // Depends on the same Int32 result of COUNT(*) as the other count queries; a
                    // failed cast is caught below and leaves 0.
                    _result = (int)reader[0];
                }
            }
            catch (Exception msg)
            {
                MessageBox.Show("Ошибка записи в базу данных!" + msg.Message + "\n Обратитесь к производителю программы.",
                 "Ошибка записи", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {

                if ((oleDbConnection.State == ConnectionState.Open))
                {
                    oleDbConnection.Close();
                }
            }
            return _result;
        }

        /// <summary>
        /// Loads one hob row by Id. If no row matches, the result is a new HobSplinedShaft with
        /// default values; if several rows match, the last one read fills it.
        /// </summary>
        private HobSplinedShaft GetHobById(int id)
        {
            OleDbConnection oleDbConnection = new OleDbConnection(_connectionString);
            // The id is an int, so only digits and possibly a minus sign go into the SQL.
            string _query = "SELECT * FROM [HobSplinedShaft] WHERE [Id] = " + id.ToString();
            OleDbCommand command = new OleDbCommand(_query);
            command.Connection = oleDbConnection;
            HobSplinedShaft _item = new HobSplinedShaft();

            try
            {
                oleDbConnection.Open();
                var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Columns are read by position 0 to 11, so this depends on the table's column
                    // order. A DBNull or a different stored type in any column throws an
                    // InvalidCastException.
                    _item.Id = (int)reader[0];
                    _item.Shaft_Z = (int)reader[1];
                    _item.Shaft_internal_d = (double)reader[2];
                    _item.Shaft_external_D = (double)reader[3];
                    _item.HobExternalDiam_dao = (double)reader[4];
                    _item.HobLength_L = (double)reader[5];
                    _item.HobDiamHole_d = (double)reader[6];
                    _item.HobDiamCollar_d1 = (double)reader[7];
                    _item.HobLengthCollar_l1 = (double)reader[8];
                    _item.HobChipFlute_zo = (int)reader[9];
                    _item.HobAccuracyClass = (string)reader[10];
                    _item.HobWideBulgeToothOuter = (double)reader[11];
                }
            }
            catch (Exception msg)
            {
                // After a failure, the item keeps whatever fields were set before the exception
                // and is still returned.
                MessageBox.Show("Ошибка записи в базу данных!" + msg.Message + "\n Обратитесь к производителю программы.",
                 "Ошибка записи", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {

                if ((oleDbConnection.State == ConnectionState.Open))
                {
                    oleDbConnection.Close();
                }
            }
            return _item;
        }

        /// <summary>
        /// Loads every hob row with the same ordinal mapping as GetHobById.
        /// </summary>
        private List<HobSplinedShaft> GetHobOfSplinedShafts()
        {
            OleDbConnection oleDbConnection = new OleDbConnection(_connectionString);

            string querySplinedColoniesCount = "SELECT * FROM [HobSplinedShaft]";
            OleDbCommand command = new OleDbCommand(querySplinedColoniesCount);
            command.Connection = oleDbConnection; ;
            List<HobSplinedShaft> _hob = new List<HobSplinedShaft>();
            try
            {
                oleDbConnection.Open();
                OleDbDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    HobSplinedShaft _item = new HobSplinedShaft();
                    _item.Id = (int)reader[0];
                    _item.Shaft_Z = (int)reader[1];
                    _item.Shaft_internal_d = (double)reader[2];
                    _item.Shaft_external_D = (double)reader[3];
                    _item.HobExternalDiam_dao = (double)reader[4];
                    _item.HobLength_L = (double)reader[5];
                    _item.HobDiamHole_d = (double)reader[6];
                    _item.HobDiamCollar_d1 = (double)reader[7];
                    _item.HobLengthCollar_l1 = (double)reader[8];
                    _item.HobChipFlute_zo = (int)reader[9];
                    _item.HobAccuracyClass = (string)reader[10];
                    _item.HobWideBulgeToothOuter = (double)reader[11];
                    // A row is added only after all twelve columns are read, so a row that fails
                    // to convert is never partly in the list.
                    _hob.Add(_item);
                }
            }
            catch (Exception msg)
            {
                // After a failure, the caller gets the rows read before the exception, or an empty
                // list if the query failed first.
                MessageBox.Show("Ошибка записи в базу данных!" + msg.Message + "\n Обратитесь к производителю программы.",
                 "Ошибка записи", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {

                if ((oleDbConnection.State == ConnectionState.Open))
                {
                    oleDbConnection.Close();
                }
            }
            return _hob;
        }
    }
}
