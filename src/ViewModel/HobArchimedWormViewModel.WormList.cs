/*
 * Loads every row of the ArchimedesWorm table through OleDb into a list of ArchimedesWorm objects
 * for the view model. The query, reading and mapping all run synchronously before the method's
 * only await, and a failure shows a message box instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data.OleDb;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Freza.Properties;
using Freza.Model;


namespace Freza.ViewModel
{
    public partial class HobArchimedWormViewModel : ViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Async

        private async Task<List<ArchimedesWorm>> GetAsyncArchimedesWorm()
        {
            OleDbConnection conn = new OleDbConnection(Helper.CommonValues.ConnectionStringArchimedWorm);
            string sqlExpression = "SELECT * FROM ArchimedesWorm";
            OleDbCommand dbCommand = new OleDbCommand(sqlExpression);
            dbCommand.Connection = conn;


            // This list is returned even after a failure, so callers get an empty or partly filled
            // list rather than an exception.
            var colResult = new List<ArchimedesWorm>();

            try
            {
                conn.Open();

                OleDbDataReader reader = dbCommand.ExecuteReader();

                while (reader.Read())
                {
                    ArchimedesWorm worm = new ArchimedesWorm();
                    // Unboxing casts need each column's stored type to match exactly, Integer for
                    // ID and Double for Modul; otherwise InvalidCastException jumps to the catch,
                    // keeping only rows already added.
                    worm.ID = (int)reader["ID"];
                    worm.Modul = (double)reader["Modul"];
                    worm.NumberThreadWorm_n = (int)reader["NumberThreadWorm_n"];
                    worm.CoefficientWormDiameter_q = (double)reader["CoefficientWormDiameter_q"];
                    worm.WormWorkFaceWidth_b1 = (double)reader["WormWorkFaceWidth_b1"];
                    worm.X = (double)reader["X"];
                    worm.NumberTeethWormGear_z2 = (int)reader["NumberTeethWormGear_z2"];
                    worm.WormGearWorkFaceWidth_b2 = (double)reader["WormGearWorkFaceWidth_b2"];
                    colResult.Add(worm);

                }
            }
            catch(Exception e)
            {
                // The error is reported to the user here and not rethrown.
                MessageBox.Show(e.Message + "Ошибка соединения ...(102)", "Freza. Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);

            }
            finally
            {
                // Runs on both the success and failure paths.
                conn.Close();
            }
            

            // Task.Run only returns the finished list.
            return await Task.Run(() => colResult);
        }
        #endregion Async
    }
}
