/*
 * Reads reference data for the spline-line hob view model from an OLE DB source given by
 * _connectionString. The shaft rows become SplinedShaft objects, the tooth-thickness tolerance
 * rows become HobForSplineLineDeviation objects, and single shaft columns become sorted arrays of
 * distinct doubles. Each reader opens its own connection, reads synchronously, shows a message box
 * on any error and still returns what it gathered, which may be empty or partial. The Init methods
 * store those column arrays in the _mas fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Threading.Tasks;
using System.Windows;
using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Freza.ViewModel
{
    public partial class HobForSplineLineViewModel : ViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// The query and the reading run on the calling thread before the first await; Task.Run
        /// only hands back the finished collection.
        /// </summary>
        public async Task<ObservableCollection<Model.SplinedShaft>> GetShaftParametersAsync()
        {
            OleDbConnection connection = new OleDbConnection(this._connectionString);
            string sql = "SELECT * FROM [ШПОНОЧНЫЙ ВАЛ]";
            OleDbCommand command = new OleDbCommand(sql, connection);
            ObservableCollection<Model.SplinedShaft> colResult = new ObservableCollection<Model.SplinedShaft>();
            try
            {
                connection.Open();
                OleDbDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    Model.SplinedShaft shaftparam = new Model.SplinedShaft();

                    // These are direct unboxing casts, so a DBNull or a column stored as another
                    // numeric type throws InvalidCastException, and the catch turns it into a
                    // message box; rows added before that stay in the result.
                    shaftparam.Id = (int)reader["Код Элемента"];
                    shaftparam.ShaftSplinesNumber = (int)reader["Количество Шлицев (Z)"];
                    shaftparam.ShaftDiamInternal = (double)reader["Внутренний диаметр (d)"];
                    shaftparam.ShaftDiamExternal = (double)reader["Внешний диаметр (D)"];
                    shaftparam.ShaftSplineWide = (double)reader["Ширина шлица"];
                    shaftparam.ChamferDim = (double)reader["Фаска"];
                    // The deviation fields and the chamfer top deviation are not read from the
                    // table; each shaft starts with them at zero.
                    shaftparam.ShaftDiamInternalDeviationLow = 0;
                    shaftparam.ShaftDiamInternalDeviationTop = 0;
                    shaftparam.ShaftSplineWideDeviationLow = 0;
                    shaftparam.ShaftSplineWideDeviationTop = 0;
                    shaftparam.ShaftDiamExternalDeviationLow = 0;
                    shaftparam.ShaftDiamExternalDeviationTop = 0;
                    shaftparam.ChamferDeviationTop = 0;
                    shaftparam.ID_Hob = (int)reader["ID Фрезы"];
                    colResult.Add(shaftparam);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка при открытии базы данных" + ex.Message + "\n" + "Не удалось получить данные из таблицы ШПОНОЧНЫЙ ВАЛ ", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // Closing only when open also covers the case where Open itself threw.
                if (connection.State == ConnectionState.Open)
                { connection.Close(); }
            }

            // Errors are reported only by the message box, so a caller cannot tell an empty table
            // from a failed read.
            return await Task.Run(() => colResult);
        }

        /// <summary>
        /// One deviation object is built per row, with the id, accuracy class, the two
        /// tooth-thickness tolerances and the class designation passed to the constructor in that
        /// order.
        /// </summary>
        public async Task<ObservableCollection<Model.HobForSplineLineDeviation>> GetHobForSplineLineDeviationAsync()
        {
            OleDbConnection connection = new OleDbConnection(this._connectionString);
            string sql = "Select * from [Допуск по толщине зубьев у новых фрез]";

            OleDbCommand command = new OleDbCommand(sql, connection);
            ObservableCollection<Model.HobForSplineLineDeviation> colHobForGearDeviation = new ObservableCollection<Model.HobForSplineLineDeviation>();
            try
            {
                connection.Open();

                OleDbDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    Model.HobForSplineLineDeviation hobDev = new Model.HobForSplineLineDeviation((int)reader["Код элемента"],
                        (string)reader["Класс точности фрезы"], (double)reader["Допуск по толщине зубьев Fvwml"],
                        (double)reader["Допуск по толщине зубьев Fvwm2"], (string)reader["Принятое обозначение класса точности фрез"]);
                    colHobForGearDeviation.Add(hobDev);
                }

            }

            catch (Exception ex)
            {
                MessageBox.Show("Ошибка при открытии базы данных" + ex.Message + "\n" + "Не удалось получить данные из таблицы Допуск по толщине зубьев у новых фрез ", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);

            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                { connection.Close(); }
            }

            return await Task.Run(() => colHobForGearDeviation);
        }

        public async Task<double[]> ReadColumnDataAsync(string fieldName)
        {
            double[] resArray = new double[0];
            OleDbConnection connection = new OleDbConnection(this._connectionString);
            // The name is bracketed with any closing bracket doubled, so "a]b" becomes "[a]]b]"
            // and stays one identifier; a null name becomes "[]".
            string column = "[" + (fieldName ?? string.Empty).Replace("]", "]]") + "]";
            // DISTINCT with ORDER BY yields ascending values without repeats, e.g. stored 8, 6, 8,
            // 10 give {6, 8, 10}.
            string sql = "SELECT DISTINCT " + column + " FROM [ШПОНОЧНЫЙ ВАЛ] " + "ORDER BY " + column;

            OleDbCommand command = new OleDbCommand(sql, connection);
            List<double> result = new List<double>();
            try
            {
                connection.Open();

                OleDbDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    result.Add(Convert.ToDouble(reader[fieldName]));
                }

                resArray = result.ToArray();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message + "\n" + "Не удалось получить данные из таблицы ШПОНОЧНЫЙ ВАЛ", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);

            }
            finally
            {
                // Close on a connection that never opened does nothing, so no state check is
                // needed here.
                connection.Close();
            }

            return await Task.Run(() => resArray);
        }

        /// <summary>
        /// Заполнение массивов значений вала из БД для поиска ближайшего вала: число шлицев, диаметры и ширина шлица
        /// </summary>
        private async void InitComboShaftSplinesNumberZ()
        {
            // As async void this cannot be awaited, so _masShaft keeps its previous value until
            // the read completes; read errors are already caught inside ReadColumnDataAsync.
            _masShaft = await ReadColumnDataAsync("Количество Шлицев (Z)");
        }

        private async void InitComboShaftDiamInternal_d()
        {
            _masShaftDiam = await ReadColumnDataAsync("Внутренний диаметр (d)");
        }

        private async void InitComboShaftDiamExternal_D()
        {
            // _masEd receives the distinct external diameters in ascending order.
            _masEd = await ReadColumnDataAsync("Внешний диаметр (D)");
        }

        private async void InitComboShaftSplineWide_b()
        {
            // _masShaftSpline receives the distinct spline widths in ascending order.
            _masShaftSpline = await ReadColumnDataAsync("Ширина шлица");
        }
    }
}
