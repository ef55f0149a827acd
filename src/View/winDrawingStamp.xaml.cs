/*
 * Lets the user pick or delete a DrawingStamp record loaded from CommonDB, then reports the chosen
 * record to subscribers through ParamObjectSelected. Load fills dsList and publishes it as the
 * "DrawingStamp" resource, sorted by Developer then DrawingNumber; the constructor does not call
 * it. The grid's SelectionChanged handler keeps dsSeleted and pID in step, and the select and
 * delete handlers read both.
 */
using Freza.Helper;
using Freza.Model;
using Freza.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Freza.View
{
    /// <summary>
    /// Interaction logic for winDrawingStamp.xaml
    /// </summary>
    public partial class winDrawingStamp : Window
    {
        private int pID = 0;
        private CommonDB DB;
        private ObservableCollection<DrawingStamp> dsList;
        private DrawingStamp dsSeleted = null;

        //Событие, возникающее при выборе фильтра параметра
        public event EventHandler<SelectedObjectEventArgs> ParamObjectSelected;
        protected void RaiseObjectSelected()
        {
            if (ParamObjectSelected != null)
            {
                // dsSeleted can be null here, for example when Load found no rows.
                ParamObjectSelected(this, new SelectedObjectEventArgs()
                { SelectedObject = dsSeleted });
            }
        }

        public winDrawingStamp()
        {
            InitializeComponent();
            DB = new CommonDB();
            dsList = new ObservableCollection<Helper.DrawingStamp>();
        }

        /// <summary>
        /// Загрузка данных
        /// </summary>
        public void Load()
        {
            dsList = DB.DrawingStamp_GetData();

            if (dsList == null) return;
            // The sorted resource is added only when absent, so a later Load replaces dsList but
            // not the published sequence.
            if (!Resources.Contains("DrawingStamp"))
                Resources.Add("DrawingStamp", dsList.OrderBy(ds => ds.Developer).ThenBy(ds => ds.DrawingNumber));

            if (dsList.Count > 0)
                dsSeleted = dsList[0];
        }

        /// <summary>
        /// Загрузка данных
        /// </summary>
        private async void LoadAsync()
        {
            // Only dsList is replaced; the resource and dsSeleted stay as they were.
            dsList = await Task.Run(() => DB.DrawingStamp_GetAsync());
        }

        /// <summary>
        /// Обработчик кнопки - выбор
        /// </summary>
        private void PhysParams_Select_Click(object sender, RoutedEventArgs e)
        {
            RaiseObjectSelected();

            Close();
        }

        /// <summary>
        /// Обработчик кнопки - удалить
        /// </summary>
        private void PhysParamDelete_Click(object sender, RoutedEventArgs e)
        {
            string title = Properties.Resources.strDeleteRow;
            string message = Properties.Resources.strDeleteRowQuestion;
            MessageBoxButton btn = MessageBoxButton.YesNo;

            MessageBoxResult result = MessageBox.Show(message, title, btn);
            if (result == MessageBoxResult.Yes)
            {
                // pID comes from the last non-null selection and stays 0 until a row has been
                // selected.
                bool res = DB.DrawingStamp_Delete(pID.ToString());
                if (res)
                {
                    dsList.Remove(dsSeleted);
                    
                    // The resource is replaced with a freshly sorted sequence that no longer holds
                    // the deleted row.
                    Resources.Remove("DrawingStamp");
                    Resources.Add("DrawingStamp", dsList.OrderBy(ds => ds.Developer).ThenBy(ds => ds.DrawingNumber));

                    // Setting the index raises SelectionChanged, which moves dsSeleted and pID to
                    // the first row before the event below reports it.
                    PhysParams_DataGrid.SelectedIndex = 0;

                    RaiseObjectSelected();
                }
                else
                {
                    // A false result from the delete call is reported with the message about the
                    // last row.
                    MessageBox.Show(Properties.Resources.strForbiddenDeleteLastRow, title, MessageBoxButton.OK);
                }
            }
        }

        /// <summary>
        /// Обработчик изменения. Выбранная строка должна быть видна на экране.
        /// </summary>
        private void PhysParams_DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            dsSeleted = PhysParams_DataGrid.SelectedItem as DrawingStamp;

            // A null selection keeps the previous pID.
            if (dsSeleted != null) pID = dsSeleted.ID;
        }

        /// <summary>
        /// Выделяет выбранную строку в таблице
        /// </summary>
        private void PhysParams_DataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            if (dsSeleted == null || PhysParams_DataGrid.ItemsSource == null) return;

            /* Находим порядковой номер и делаем его текущим */
            int n = 0;
            // Finds the selected stamp's position in the sorted source: if it is third, n ends at
            // 2. If its ID is absent, n ends at the item count.
            foreach (DrawingStamp stamp in PhysParams_DataGrid.ItemsSource)
            {
                if (stamp.ID == dsSeleted.ID) break;

                n++;
            }
            PhysParams_DataGrid.SelectedIndex = n;

            if (dsSeleted != null)
                PhysParams_DataGrid.ScrollIntoView(dsSeleted);
        }
    }
}
