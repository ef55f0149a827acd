/*
 * Shows the hobs for splined shafts from the shared view model's HobForShaftShortCol in a data
 * grid, where the user can pick one or delete one. The constructor converts that collection into a
 * DataTable, and the table's DefaultView becomes the grid's source. Choosing a row reads its Id
 * from the row's first column, sends it through ParamIdSelected and closes the window. Deleting
 * asks for confirmation and then asks the view model to delete the hob. On success it removes the
 * item from the collection and rebuilds the table so the grid follows.
 */
using Freza.Helper;
using Freza.Model;
using Freza.Properties;
using Freza.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace Freza.View
{
    public partial class WinHobShaft : Window
    {
        /// <summary>
        /// Raised only from the choose button, and only if a handler is attached and a row is
        /// selected; the window closes either way.
        /// </summary>
        public event EventHandler<ParamIdSelectedEventArgs> ParamIdSelected;
        
        /// <summary>
        /// Taken from ViewModelLocator; it provides both the hob list and the delete operation.
        /// </summary>
        private HobForSplineLineViewModel vmHobForSplineLineViewModel;
        private int id; // выбранный в датагриде  id       
        /// <summary>
        /// Its DefaultView is the grid's item source; the table is replaced whole after each
        /// successful delete.
        /// </summary>
        private DataTable dt = new DataTable();


        public WinHobShaft()
        {
            InitializeComponent();
            vmHobForSplineLineViewModel = ViewModelLocator.HobForSplineLineVM;

            dt = new DataTable();
            dt = CommonValues.ConvertToDataTable<HobSplinedShaft>(vmHobForSplineLineViewModel.HobForShaftShortCol);
            DGridWindowHobsShaft.ItemsSource = dt.DefaultView;                                 
        }       

        #region Основные Методы

        // выбор записи в датагридгрид
        private void btnChooseHobForSpline_Click(object sender, RoutedEventArgs e)
        {
            if (ParamIdSelected != null && DGridWindowHobsShaft.SelectedItem != null)
            {
                // Column 0 of the row is cast straight to Int32, so the table's first column must
                // hold the integer Id.
                id = (Int32)(((DataRowView)DGridWindowHobsShaft.SelectedItem).Row[0]);                
                ParamIdSelected(this, new ParamIdSelectedEventArgs() { Id = id });
            }
            this.Close();
        }        

        // Удалить запись из базы данных      
        private void btnDeleteHobForSpline_Click(object sender, RoutedEventArgs e)
        {
            string cap = Properties.Resources.strDeleteRow;            
            if (DGridWindowHobsShaft.SelectedItem == null)
                return;
            id = (Int32)(((DataRowView)DGridWindowHobsShaft.SelectedItem).Row[0]);
            // Finds the collection item behind the selected row by matching its Id.
            HobSplinedShaft hobTodel = vmHobForSplineLineViewModel.HobForShaftShortCol.Where(t => t.Id == id).FirstOrDefault();

            string stringRow = string.Concat(Properties.Resources.strDeleteRowQuestion, "\r\n zSh = ", hobTodel.Shaft_Z,
                " dSh = ", hobTodel.Shaft_internal_d, " DSh = ", hobTodel.Shaft_external_D, " dao = ", hobTodel.HobExternalDiam_dao,
                "\r\nL = ", hobTodel.HobLength_L, " d1 = ", hobTodel.HobDiamCollar_d1, " l1 = ", hobTodel.HobLengthCollar_l1,
                " d = ", hobTodel.HobDiamHole_d, " zf = ", hobTodel.HobChipFlute_zo);
            MessageBoxResult messageResult = MessageBox.Show(stringRow, cap, MessageBoxButton.YesNo);
            if (messageResult == MessageBoxResult.Yes)
            {
                // The delete is keyed by shaft tooth count, both shaft diameters and Id. A false
                // result only shows the strForbiddenDeleteLastRow message and leaves the
                // collection and grid as they were.
                bool result = vmHobForSplineLineViewModel.Hob_Delete(hobTodel.Shaft_Z, hobTodel.Shaft_internal_d, hobTodel.Shaft_external_D, hobTodel.Id);
                if (result)
                {                    
                    // The item is removed from the collection first, because the rebuilt table is
                    // converted from that collection.
                    vmHobForSplineLineViewModel.HobForShaftShortCol.Remove(hobTodel);
                    dt = new DataTable();
                    dt = CommonValues.ConvertToDataTable<HobSplinedShaft>(vmHobForSplineLineViewModel.HobForShaftShortCol);
                    DGridWindowHobsShaft.ItemsSource = dt.DefaultView;                    
                }
                else
                {
                    MessageBox.Show(Properties.Resources.strForbiddenDeleteLastRow, cap, MessageBoxButton.OK);
                }
            }
        }

        #endregion

    }
}
