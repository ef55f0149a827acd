/*
 * Code-behind of a window that lists splined shafts from
 * HobForSplineLineViewModel.ShaftShortCollection in a grid and lets the user pick, delete or
 * filter them. The collection is copied into a DataTable whose DefaultView feeds the grid.
 * Selecting and deleting read the id from the first column of the selected row, and filtering sets
 * that view's RowFilter. After a successful delete, the table is rebuilt from the collection so
 * the grid matches it again.
 */
using DynamicGeometry;
using Freza.Helper;
using Freza.Model;
using Freza.ViewModel;
using GalaSoft.MvvmLight;
using GuiLabs.Undo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
namespace Freza.View
{
    /// <summary>
    /// Логика взаимодействия для winSplineLineShaft.xaml
    /// </summary>
    public partial class winSplineLineShaft
    {
        /// <summary>
        /// Raised only when the user picks a row with the select button, carrying the id from the
        /// first column of that row. The handler and the selected row are checked for null, so a
        /// window with no subscriber or no selected row just closes.
        /// </summary>
        public event EventHandler<ParamIdSelectedEventArgs> ParamIdSelected;
        private SplinedShaft shaftToDelete;
        private HobForSplineLineViewModel myViewModel;
        int selectedShaftId;
        /// <summary>
        /// Table copy of the shaft collection; the grid shows its DefaultView, and both filtering
        /// and the refresh after a delete work on this table, not on the collection.
        /// </summary>
        DataTable dt_All;
        public winSplineLineShaft()
        {
            InitializeComponent();
            // DataContext must be a HobForSplineLineViewModel once InitializeComponent has run;
            // otherwise the cast yields null and the next access to myViewModel throws.
            myViewModel = DataContext as HobForSplineLineViewModel;

            dt_All = new DataTable();
            dt_All = CommonValues.ConvertToDataTable<SplinedShaft>(myViewModel.ShaftShortCollection);
            dgShafts.ItemsSource = dt_All.DefaultView;
        }
        private void SelectButton_Click(object sender, RoutedEventArgs e)
        {
            if (ParamIdSelected != null && dgShafts.SelectedItem != null)
            {
                // Row[0] must hold a boxed int, so the first column produced by ConvertToDataTable
                // has to be the shaft id; any other type makes this cast throw.
                selectedShaftId = (int)((System.Data.DataRowView)dgShafts.SelectedItem).Row[0];
                ParamIdSelected(this, new ParamIdSelectedEventArgs() { Id = selectedShaftId });
            }
            // The window closes whether or not an id was sent.
            Close();
        }
        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            string caption = Properties.Resources.strDeleteRow;
            // With no row selected the button does nothing, and no confirmation is shown.
            if (dgShafts.SelectedItem == null)
                return;
            selectedShaftId = (int)((System.Data.DataRowView)dgShafts.SelectedItem).Row[0];
            // The shaft is looked up in the collection by id because the grid rows are DataRowView
            // copies in a separate table, while Remove below needs the collection's own object.
            shaftToDelete = myViewModel.ShaftShortCollection.Where(h => h.Id == selectedShaftId).FirstOrDefault();
            string message = Properties.Resources.strDeleteRowQuestion + $@"
Количество зубьев: {shaftToDelete.ShaftSplinesNumber}  Di: {shaftToDelete.ShaftDiamInternal}  De: {shaftToDelete.ShaftDiamExternal}  b: {shaftToDelete.ShaftSplineWide}  faskA = {shaftToDelete.ChamferDim}";
            MessageBoxButton button = MessageBoxButton.YesNo;
            MessageBoxResult result = System.Windows.MessageBox.Show(message, caption, button);
            if (result == MessageBoxResult.Yes)
            {
                // User pressed Yes button
                bool isDeleted = myViewModel.ShaftSplineLine_Delete(shaftToDelete.Id.ToString());
                if (isDeleted)
                {
                    myViewModel.ShaftShortCollection.Remove(shaftToDelete);
                    // The table is a copy that does not follow Remove, so it is rebuilt from the
                    // updated collection and rebound.
                    dt_All = new DataTable();
                    dt_All = CommonValues.ConvertToDataTable<SplinedShaft>(myViewModel.ShaftShortCollection);
                    dgShafts.ItemsSource = dt_All.DefaultView;
                }
                else
                {
                    System.Windows.MessageBox.Show(Properties.Resources.strForbiddenDeleteLastRow, caption, MessageBoxButton.OK);
                }
            }
        }
        private void OffFilter_Click(object sender, RoutedEventArgs e)
        {
            // Clears the three filter boxes; the view's RowFilter is changed only in
            // FilterTextChange, which sets it to null when all three boxes are empty.
            tbSplinesNumber.Text = "";
            tbDiamInternal.Text = "";
            tbSplineWide.Text = "";
        }
        private void FilterTextChange(object sender, TextChangedEventArgs e)
        {
            // Commas become dots so either decimal separator can be typed. Only the splines-number
            // text is trimmed, so spaces in the other two boxes become part of their patterns.
            string splinesNumber = tbSplinesNumber.Text.Trim().Replace(',', '.');
            string diamInternal = tbDiamInternal.Text.Replace(',', '.');
            string splineWide = tbSplineWide.Text.Replace(',', '.');
            // Each non-empty box becomes a substring match on the column converted to text; for
            // example, 6 matches 6 and 16, and 3.5 matches 3.5 and 13.5.
            var searchCriterias = new string[]
            {
                splinesNumber == "" ? "" : string.Format(@"Convert(ShaftSplinesNumber, 'System.String') Like '%{0}%'", EscapeLikeValue(splinesNumber)),
                diamInternal == "" ? "" : string.Format(@"Convert(ShaftDiamInternal, 'System.String') Like '%{0}%'", EscapeLikeValue(diamInternal)),
                splineWide == "" ? "" : string.Format(@"Convert(ShaftSplineWide, 'System.String') Like '%{0}%'", EscapeLikeValue(splineWide)),
            };
            var rowFilter = "";
            for (int i = 0; i < searchCriterias.Length; i++)
            {
                // Empty criteria are skipped, and each kept criterion gets a trailing AND. With
                // splines 8 and width 3,5, the loop yields the splines and width conditions joined
                // by AND plus one trailing AND, which RemoveLastAND receives next.
                rowFilter += string.IsNullOrWhiteSpace(searchCriterias[i].Trim()) ? string.Empty : searchCriterias[i].Trim() + " AND ";
            }
            rowFilter = CommonValues.RemoveLastAND(rowFilter);
            // When all three boxes are empty, the filter is set to null and every row is shown.
            if (string.IsNullOrEmpty(splinesNumber) &&
                string.IsNullOrEmpty(diamInternal) &&
                string.IsNullOrEmpty(splineWide))
            {
                dt_All.DefaultView.RowFilter = null;
            }
            else
            {
                dt_All.DefaultView.RowFilter = rowFilter;
            }

        }
        /// <summary>
        /// Makes user text literal inside a LIKE pattern: [, ], % and * are wrapped in brackets so
        /// they are not read as wildcards, and a single quote is doubled so it stays inside the
        /// quoted literal. For example, 5% becomes 5[%] and a'b becomes a''b.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            var sb = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '[':
                    case ']':
                    case '%':
                    case '*':
                        sb.Append('[').Append(c).Append(']');
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
    }

}
