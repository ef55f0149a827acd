/*
 * Shows the hob list from the shared hob view model in a data grid and lets the user pick one or
 * delete one. The grid is bound to a DataTable built from HobsShortCol, so the first column must
 * hold the integer hob id that both buttons read back. Selecting raises ParamIdSelected with that
 * id and closes the window. Deleting asks for confirmation and calls Hob_Delete on the view model;
 * on success it removes the hob from the collection and rebuilds the table.
 */
using Freza.Helper;
using Freza.Model;
using Freza.Properties;
using Freza.ViewModel;
using System.Data;
using System.Linq;
using System.Windows;

namespace Freza.View
{
    /// <summary>
    /// Interaction logic for winHobs.xaml
    /// </summary>
    public partial class WinHobs
    {
        #region Member Variables

        HobData _selectedHob;
        ucHobViewModel _ucHobVm;
        ucHobViewModel.HobTypeEnum _currentHobType;
        int _selectedId;
        /// <summary>
        /// Raised by btnSelect_Click with the id from the first column of the selected grid row.
        /// </summary>
        public event System.EventHandler<ParamIdSelectedEventArgs> ParamIdSelected;

        /// <summary>
        /// Local modifiable copy of the hob table
        /// </summary>
        DataTable _localHobTable;
        #endregion

        #region constructors
        public WinHobs()
        {
            InitializeComponent();

            _ucHobVm = ViewModelLocator.ucHobViewModelVM;
            // The hob type is captured once here and passed to Hob_Delete, so a later change in
            // the view model does not affect this window.
            _currentHobType = _ucHobVm.CurrentHobType;

            // Convert the hob collection into a DataTable
            _localHobTable = new DataTable();
            // Replaces the empty table created on the line above.
            _localHobTable = _ucHobVm.HobsShortCol.ConvertToDataTable();
            dgHobs.ItemsSource = _localHobTable.DefaultView;
        }

        #endregion

        #region event handler
        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber or no selection nothing is raised, but the window still closes.
            if (ParamIdSelected != null && dgHobs.SelectedItem != null)
            {
                // Column 0 must hold a boxed int, otherwise the cast throws.
                _selectedId = (int)((DataRowView)dgHobs.SelectedItem).Row[0];
                ParamIdSelected(this, new ParamIdSelectedEventArgs { Id = _selectedId });
            }
            this.Close();
        }
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            string strCaption= Properties.Resources.strDeleteRow;
            if (dgHobs.SelectedItem == null)
                return;
            _selectedId = (int)((DataRowView)dgHobs.SelectedItem).Row[0];
            // The hob is looked up by id in the collection so its full details can be shown and so
            // it can be removed after deletion.
            _selectedHob = _ucHobVm.HobsShortCol.Where(r => r.Id == _selectedId).FirstOrDefault();
            string strMessage = string.Format("{0}\nModel: {1}\nD_ext {2}mm\nL {3}mm\nD_col {4}mm\nL_col {5}mm\nD_hole {6}mm\nN {7}", Properties.Resources.strDeleteRowQuestion,_selectedHob.Modul, _selectedHob.HobExternalDiam_dao, _selectedHob.HobLength_L,
                _selectedHob.HobDiamCollar_d1, _selectedHob.HobLengthCollar_l1, _selectedHob.HobDiamHole_d, _selectedHob.ChipFlute_zo);

            if (MessageBox.Show(strMessage, strCaption, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                // A false result means the view model refused the deletion, which the message
                // below reports as removing the last row.
                bool result= _ucHobVm.Hob_Delete(_currentHobType,_selectedHob.Modul, 
                    _selectedHob.Id, _ucHobVm.DataHob.QualityDegree);
                if(result)
                {
                    _ucHobVm.HobsShortCol.Remove(_selectedHob);
                    // The table is rebuilt from the collection instead of removing a row, so the
                    // grid shows exactly what remains in HobsShortCol.
                    _localHobTable = new DataTable();
                    _localHobTable = _ucHobVm.HobsShortCol.ConvertToDataTable();
                    dgHobs.ItemsSource = _localHobTable.DefaultView;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.strForbiddenDeleteLastRow, strCaption, MessageBoxButton.OK);
                }
            }
        }

        #endregion
    }
}
