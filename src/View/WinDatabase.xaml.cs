/*
 * Code-behind for a settings window that works with two data sources: label records per drawing,
 * reached through CommonDB, and a cutting-data file with Materials and Feeds tables kept in the
 * user's roaming folder. The constructor runs InitializeWindow, which resolves paths with
 * ConstructPath, copies the bundled data file to the user location when needed and fills the
 * drawing list. The label handlers take a drawing name from a text box or the combo box and write
 * the counts that CommonDB returns into text boxes. btn_UpdateDb_Click tests the user's data file
 * over OleDb by writing and then removing test rows, and reports through tb_status and
 * tb_description.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Freza.Model;
using System.Windows.Threading;
using System.Data.OleDb;
using System.Data;
using System.Windows.Controls;
using Freza.ViewModel;

namespace Freza.View
{
    /// <summary>
    /// Interaction logic for WinDatabase.xaml; Database settings, view and edit database used for labels, txt for Materials, Feeds
    /// </summary>
    public partial class WinDatabase
    {
        /// <summary>
        /// These fragments are joined in ConstructPath, mostly after the roaming profile folder, so
        /// each keeps its leading backslash.
        /// </summary>
        string rcp_mdb = "\\mdb_Databases\\RoutineControl.mdb";
        string id_mdb = "\\mdb_Databases\\hrdrgde.mdb";
        string cutting_data = "CuttingData7.2.6.txt";
        string appfolder = "\\Freza";
        string appdata_file = "\\TxtDataSources\\CuttingData7.2.6.txt";

        /// <summary>
        /// InitializeWindow replaces this instance on every run, and every label handler uses
        /// whichever instance is current at that moment.
        /// </summary>
        CommonDB _labelDB = new CommonDB();

        public WinDatabase()
        {
            // The XAML controls must exist before InitializeWindow writes to the text boxes and
            // the combo box.
            InitializeComponent();
            InitializeWindow();
        }

        private void InitializeWindow()
        {

            // "default" points next to the executable and "appdata" points into the user profile,
            // so the first box shows the bundled source and the second shows the user's copy.
            tb_usedPath.Text = ConstructPath("default");
            tb_idPath.Text =ConstructPath("appdata");

            // The Database tab works on the user's copy, made on first use from the one next to the
            // executable.
            if (!System.IO.File.Exists(tb_idPath.Text) && System.IO.File.Exists(tb_usedPath.Text))
            {
                // CreateDirectory does nothing when the folder already exists, and File.Copy
                // without overwrite is reached only when the target is missing, so an existing
                // user copy is never replaced.
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(tb_idPath.Text));
                System.IO.File.Copy(tb_usedPath.Text, tb_idPath.Text);
            }

            _labelDB = new CommonDB();

            List<string> availableDrawings = _labelDB.Labels_GetDrawingNames();
            
            // Clearing ItemsSource first makes the combo box rebuild its items even when the new
            // list is unchanged, since the method also runs after a delete.
            cb_drawings.ItemsSource = null;
            cb_drawings.ItemsSource = availableDrawings;

        }


        /// <summary>
        /// Builds a file or folder path from a fixed key; an unknown key falls through the switch
        /// and returns the empty string.
        /// </summary>
        private string ConstructPath(string parameter)
        {
            string path ="";

            switch (parameter)
            {
                case "user":

                    path = Environment.GetEnvironmentVariable("USERPROFILE").ToString() + "\\AppData\\Roaming" + rcp_mdb;
    
                    break;

                case "common":

                    path = Environment.GetEnvironmentVariable("USERPROFILE").ToString() + "\\AppData\\Roaming" + id_mdb;
                    
                    break;


                case "default":
                    // The folder of the running assembly's first module is used, so this path
                    // follows wherever the program is installed.
                    path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\TxtDataSources\\" + cutting_data;

                    break;

                case "appdata":
                    // Traced through the fields, the result is
                    // USERPROFILE\AppData\Roaming\Freza\AppData\Roaming\TxtDataSources\CuttingData7.2.6.txt,
                    // so the roaming segment appears twice.
                    path = Environment.GetEnvironmentVariable("USERPROFILE").ToString() + "\\AppData\\Roaming" + appfolder + "\\AppData\\Roaming" + appdata_file;

                    break;

                case "appfolder":
                    path = Environment.GetEnvironmentVariable("USERPROFILE").ToString() + "\\AppData\\Roaming" + appfolder;

                    break;

                case "allusers":
                    // Unlike the other cases, this one returns a folder ending in a backslash
                    // rather than a file.
                    path = Environment.GetEnvironmentVariable("USERPROFILE").ToString()  + "\\Freza\\TxtDataSources\\";

                    break;

            }


            return path;
        }



        private void uc_CountUnchanged(object sender, RoutedEventArgs e)
        {
            // Blank or whitespace-only input is ignored, and the trimmed name is what CommonDB
            // receives.
            if (tb_usedDrawing.Text.Trim() != String.Empty)
            {
              

                int count = _labelDB.Labels_CountUnchangedVariableNames(tb_usedDrawing.Text.Trim());

                tb_unchangedLabels.Text = count.ToString();
            }
        }

        private void uc_CountUpdate(object sender, RoutedEventArgs e)
        {

            // Both fields stay hidden unless the update below succeeds, so an earlier count is not
            // shown after a failure.
            tb_info.Visibility = Visibility.Hidden;
            tb_providedLabels.Visibility = Visibility.Hidden;

            if (tb_usedDrawing.Text.Trim() != String.Empty)
            {

                int count = _labelDB.Labels_UpdateVariableNames(tb_usedDrawing.Text.Trim());

                // In this code, -1 from CommonDB marks a failed save rather than a count.
                if (count == -1)
                {
                    MessageBox.Show(Freza.Properties.Resources.strError_CannotSave, "", MessageBoxButton.OK);
                    return;
                }

                tb_info.Visibility = Visibility.Visible;
                tb_providedLabels.Visibility = Visibility.Visible;

                tb_providedLabels.Text = count.ToString();
            }
        }

        private void uc_ActionWithProvided(object sender, RoutedEventArgs e)
        {
            // The name is read before InitializeWindow rebuilds the list, so the count below is
            // taken for the drawing that was just deleted.
            string currentDrawing = (string)cb_drawings.SelectedItem;

            int count = _labelDB.Labels_DeleteForDrawing(currentDrawing);
            tb_deletedLabels.Text = count.ToString();

            // Reloads the drawing list so that a drawing whose labels are now gone is handled
            // through a freshly loaded list.
            InitializeWindow();
            
            
            cb_currentUsed.Text = CountProvided(currentDrawing);
        }


        private void uc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cb_currentUsed.Text = CountProvided((string)cb_drawings.SelectedItem);

        }


        private string CountProvided(string drawingName)
        {
            int count = _labelDB.Labels_CountLabelsForDrawing(drawingName);

            return count.ToString(); 
        }

        /// <summary>
        /// The window holds no gear state and only forwards the request to the shared view model
        /// through the locator.
        /// </summary>
        private void UC_ShowGears(object sender, RoutedEventArgs e)
        {
            ViewModelLocator.HobForSplineLineVM.ShaftSplineLine_BindHob();
        }



        private void btn_UpdateDb_Click(object sender, RoutedEventArgs e)
        {
            // The Jet 4.0 OleDb provider opens the user's copy at the "appdata" path, not the
            // bundled file.
            string dbpath = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + ConstructPath("appdata") + ";";

            // A single connection object serves every step; each step opens and closes it, which
            // allows it to be opened again.
            OleDbConnection connection = new OleDbConnection(dbpath);

            OleDbCommand command;


            bool noErrors = false;
            int userTable = 0;

            string isMaterial = "SELECT Count(*) FROM Materials";
            
            OleDbCommand myCommand = new OleDbCommand(isMaterial);
            myCommand.Connection = connection;
            
            try
            {
                connection.Open();
                OleDbDataReader rdr = myCommand.ExecuteReader();

                if (rdr.Read())
                {
                    // Count(*) comes back as a 32-bit integer, which the cast relies on.
                    userTable = (Int32)rdr[0];
                }
            }
            catch (Exception exceptions)
            {
                // A missing file or table is shown like a failed step, and no step runs.
                tb_status.Visibility = Visibility.Hidden;
                tb_description.Visibility = Visibility.Visible;
                tb_description.Content = exceptions.Message;
                connection.Close();
                return;
            }

            // The reader is never closed, so the connection is closed here before the insert steps
            // open it again.
            if (connection.State == ConnectionState.Open)
            {
                connection.Close();
            }


            // The test inserts run only when Materials already holds more than one row. With zero
            // or one row they are skipped, noErrors stays false and the deletes below still run.
            if (userTable > 1)
            {
                string sqlExpression = "INSERT INTO Materials (MaterialGroup, MaterialName, Qty, Value, Q1, Q2, Q3, Q4, Q5, Q6, Q7, Q8, Q9, LinkTo, GroupTo, Comment) VALUES ('Stahl', 'C45', -48, 1.00, 100, 50, 0, 0, 0, 0, 0, 0, 0, 100, 100,'Test data material')";
                command = new OleDbCommand(sqlExpression);
                command.Connection = connection;

                try
                {
                    connection.Open();
                    command.ExecuteNonQuery();
                }
                catch (Exception exceptions)
                {
                    tb_status.Visibility = Visibility.Hidden;
                    Console.WriteLine(exceptions.Message);
                    tb_description.Visibility = Visibility.Visible;
                    tb_description.Content = exceptions.Message;
                    noErrors = true;

                }
                finally
                {
                    if (connection.State == System.Data.ConnectionState.Open)
                    {
                        connection.Close();
                    }
                }


                // This insert still runs after a failed Materials insert; that failure only blocks
                // the deletes.
                string sqlExpression2 = "INSERT INTO Feeds (FeedGroup, Bezeichnung, Qty, Value, V1, V2, V3, V4, V5, V6, V7, V8, V9) VALUES ('Schnitt', 'Test', -32, 1.00, 0.4, 0, 0, 0, 0, 0, 0, 0, 0)";
                command = new OleDbCommand(sqlExpression2);
                command.Connection = connection;


                try
                {
                    connection.Open();
                    command.ExecuteNonQuery();
                }
                catch (Exception exceptions)
                {
                    tb_status.Visibility = Visibility.Hidden;
                    Console.WriteLine(exceptions.Message);
                    tb_description.Visibility = Visibility.Visible;
                    tb_description.Content = exceptions.Message;
                    noErrors = true;
                }
                finally
                {
                    if (connection.State == System.Data.ConnectionState.Open)
                    {
                        connection.Close();
                    }
                }
            }


            // noErrors is set to true when either insert fails, so the deletes run only when both
            // inserts succeeded or were skipped.
            if (!noErrors)
            {
                try
                {
                    // This removes only the test rows inserted above, known by their comment and
                    // name, so the user's own C45 and Feeds rows stay.
                    string sqlExpression2 = "DELETE FROM Materials Where MaterialName='C45' AND [Comment]=?";
                    command = new OleDbCommand(sqlExpression2);
                    // OleDb binds parameters by position, not by name, so the order of
                    // AddWithValue calls must match the order of the question marks.
                    command.Parameters.AddWithValue("?", "Test data material");
                    command.Connection = connection;

                    connection.Open();
                    command.ExecuteNonQuery();
                    // The connection opened for the Materials delete is still open, so this
                    // command runs on it without another Open.
                    command = new OleDbCommand("DELETE FROM Feeds WHERE FeedGroup=? AND Bezeichnung=? AND Qty=?", connection);
                    command.Parameters.AddWithValue("?", "Schnitt");
                    command.Parameters.AddWithValue("?", "Test");
                    command.Parameters.AddWithValue("?", -32);
                    command.ExecuteNonQuery();
                    // The status label appears only when both deletes finish without an exception.
                    tb_status.Visibility = Visibility.Visible;

                }
                catch (Exception exceptions)
                {
                    tb_status.Visibility = Visibility.Hidden;
                    tb_description.Visibility = Visibility.Visible;
                    tb_description.Content = exceptions.Message;

                }
                finally
                {
                    if (connection.State == System.Data.ConnectionState.Open)
                    {
                        connection.Close();
                    }
                }
            }
        }
    }
}
