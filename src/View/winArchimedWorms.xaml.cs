/*
 * Lists Archimedes worms from the view model's WormsShortCol in a data grid and lets the user
 * choose one, delete one, or filter the rows by module, ID and diameter coefficient. The view
 * model is read from DataContext right after InitializeComponent. The collection is converted into
 * a DataTable, and that table's DefaultView is both the grid's source and the carrier of the
 * RowFilter built from the three text boxes. Deleting relies on the shared id field: it is set
 * from the selected row before ScanID is used to find the matching collection item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Freza.Helper;
using Freza.ViewModel;
using Freza.Model;
using Freza.Properties;

namespace Freza.View
{
    public partial class winArchimedWorms : Window
    {
        /// <summary>
        /// Raised only from the choose button, and only if a handler is attached and a row is
        /// selected; the window closes either way.
        /// </summary>
        public event EventHandler<ParamIdSelectedEventArgs> ParamIdSelected;

        /// <summary>
        /// An as-cast, so it is null unless DataContext is already a HobArchimedWormViewModel when
        /// the constructor runs. In that case the table build in the constructor fails.
        /// </summary>
        private HobArchimedWormViewModel HobArchimedWormVM;            
        /// <summary>
        /// Holds the worm found for deletion from the confirmation step through to its removal from
        /// the collection.
        /// </summary>
        private ArchimedesWorm ArchimedesWormForDelete;
        private int id; // выбранный в датагриде  id       
        /// <summary>
        /// A rebuilt table starts with no RowFilter, so the grid is unfiltered after a delete even
        /// if the filter boxes still hold text.
        /// </summary>
        private DataTable dt = new DataTable();
       

        public winArchimedWorms()
        {
            InitializeComponent();

            HobArchimedWormVM = this.DataContext as HobArchimedWormViewModel;

            dt = new DataTable();
            dt = CommonValues.ConvertToDataTable<ArchimedesWorm>(HobArchimedWormVM.WormsShortCol);
            DGridWindowArchimedWorms.ItemsSource = dt.DefaultView;

        }  

        private void btnChooseWorm_Click(object sender, RoutedEventArgs e)
        {
            if (ParamIdSelected != null && DGridWindowArchimedWorms.SelectedItem != null)
            {
                // The first column of the row must hold the integer ID for this cast to succeed.
                id = (Int32)(((DataRowView)DGridWindowArchimedWorms.SelectedItem).Row[0]);                
                ParamIdSelected(this, new ParamIdSelectedEventArgs() { Id = id });
            }
            this.Close();
        }

        private void btnDeleteWorm_Click(object sender, RoutedEventArgs e)
        {
            string cap = Properties.Resources.strDeleteRow;
            if (DGridWindowArchimedWorms.SelectedItem == null)
                return;
            // The id has to be set before the lookup below, since ScanID compares against this
            // field.
            id = (Int32)(((DataRowView)DGridWindowArchimedWorms.SelectedItem).Row[0]);
            ArchimedesWormForDelete = HobArchimedWormVM.WormsShortCol.Where(ScanID).FirstOrDefault();
            string stringRow = string.Concat(Properties.Resources.strDeleteRowQuestion, "\r\n модуь = ", ArchimedesWormForDelete.Modul,
               "\r\nКоэффициент диаметра червяка =   ", ArchimedesWormForDelete.CoefficientWormDiameter_q,
               "\r\nЧисло заходов = ", ArchimedesWormForDelete.NumberThreadWorm_n,
               "\r\nРабочая высота червяка = ", ArchimedesWormForDelete.WormWorkFaceWidth_b1,
               "\r\nЧисло зубьев колеса = ", ArchimedesWormForDelete.NumberTeethWormGear_z2,
               "\r\nРабочая ширина колеса = ", ArchimedesWormForDelete.WormGearWorkFaceWidth_b2);

            
            MessageBoxResult messageResult = MessageBox.Show(stringRow, cap, MessageBoxButton.YesNo);
            if (messageResult == MessageBoxResult.Yes)
            {
                // The view model deletes by the ID as a string together with the module.
                bool result = HobArchimedWormVM.WormArchimedes_Delete(ArchimedesWormForDelete.ID.ToString(), ArchimedesWormForDelete.Modul);
                if (result)
                {                    
                    // The item is removed from the collection before the table is rebuilt from
                    // that collection.
                    HobArchimedWormVM.WormsShortCol.Remove(ArchimedesWormForDelete);
                    dt = new DataTable();
                    dt = CommonValues.ConvertToDataTable<ArchimedesWorm>(HobArchimedWormVM.WormsShortCol);
                    DGridWindowArchimedWorms.ItemsSource = dt.DefaultView;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.strForbiddenDeleteLastRow, cap, MessageBoxButton.OK);
                }
            }
        }

        private void btnClearFilter_Click(object sender, RoutedEventArgs e)
        {
            // Only empties the three boxes; RowFilter itself is not touched here.
            tbxModul.Text = "";
            tbxId.Text = "";
            tbxCoefficient_q.Text = "";
        }

        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // One slot per filter box; an empty slot adds no condition.
                string[] masRowFind = new string[3];

                // Only the module text is trimmed; the ID and coefficient texts are used as typed
                // apart from the comma swap.
                string modul = tbxModul.Text.Trim().Replace(',', '.');
                // Only a leading wildcard is used here, so the module must end with the typed
                // text; "2" matches "12" but not "2.5". Commas become dots to match decimal
                // text.
                masRowFind[0] = modul == "" ? "" : string.Format("convert( [Modul], 'System.String') like '%{0}'", modul.Replace("'", "''"));

                string number = tbxId.Text.Replace(',', '.');
                // Each value is converted to a string and matched anywhere, so typing 5 matches
                // IDs 5, 15 and 51. Single quotes are doubled so they stay inside the literal.
                masRowFind[1] = number == "" ? "" : string.Format("convert( [ID], 'System.String') like '%{0}%'", number.Replace("'", "''"));

                string coefficient = tbxCoefficient_q.Text.Replace(',', '.');
                masRowFind[2] = coefficient == "" ? "" : string.Format("convert( [CoefficientWormDiameter_q], 'System.String') like '%{0}%'", coefficient.Replace("'", "''"));

                string rowFind = "";
                // For module 2 and coefficient 10 this builds "...like '%2' AND ...like '%10%' AND
                // ". The trailing AND is handed to RemoveLastAND.
                for (int i = 0; i < masRowFind.Length; i++)
                {
                    rowFind += masRowFind[i].Trim() == "" ? "" : masRowFind[i].Trim() + " AND ";
                }
                rowFind = CommonValues.RemoveLastAND(rowFind);

                // When all three texts are empty, the filter is set to null and every row shows
                // again.
                if (string.IsNullOrEmpty(modul) && string.IsNullOrEmpty(number) && string.IsNullOrEmpty(coefficient))
                {
                    dt.DefaultView.RowFilter = null;
                }
                else
                {
                    dt.DefaultView.RowFilter = rowFind;
                }
            }
            catch (Exception ex)
            {
                // Any error while building or applying the filter, such as an expression the
                // DataView rejects, is shown in a message box instead of propagating.
                MessageBox.Show(ex.Message + "\nn WinHobShaft->btnSortField_Click", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        // поиск ID записи для удаление 
        private bool ScanID(ArchimedesWorm i)
        {
            // Reads the field set in btnDeleteWorm_Click rather than taking the ID as a parameter,
            // so it is only meaningful after that assignment.
            return i.ID == id;
        }

    }
}
