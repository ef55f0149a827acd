/*
 * Reads and writes Jet (Access .mdb) databases through OLE DB: a working FrezaDB.mdb under an
 * application-data folder, a reference FrezaDB.mdb beside the assembly that supplies table
 * schemas, and a separate settings database. The constructor builds the three connection strings
 * into static fields, so every instance, and the static ChangeTableColumns, use the strings set by
 * the most recent constructor call. Each method opens its own connection, runs one query or a list
 * of statements, maps rows onto helper types, and closes the connection in a finally block where
 * one exists. On an exception, most methods show a message box and return a fallback: an empty
 * string, false, -1, 0, null or a partly filled collection. The Labels methods work together:
 * InsertDataToLabels builds SQL text that the two batch methods run, and
 * Labels_UpdateVariableNames resets RemainDot table-wide before it renames variables.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.IO;
using System.Reflection;
using System.Data.OleDb;
using ADOX;
using Freza.Helper; //KeySlot, DrawingStamp, ResultsToDrawing, ResultsToDisplay

using static Freza.Model.HobGearData;

namespace Freza.Model
{
    /// <summary>
    /// Keeps no connection open between calls. Its only instance state is the folder names that
    /// DocumentFoldersPaths combines into paths.
    /// </summary>
    public class CommonDB
    {

        #region attributes and constructor
        
        /// <summary>
        /// Path segments set once in the constructor. For example, AppDataFolder lookups resolve to
        /// "&lt;value of the FilesPaths.AppDataPath variable&gt;\FrezaData\Database".
        /// </summary>
        private string DocumentsFolder, CommonDocumentsFolder, AppDataFolder, CommonAppDataFolder, DBFolderName;

        /// <summary>
        /// Static, so each new CommonDB overwrites them for all instances. Static members read
        /// them, which requires at least one constructor call first.
        /// </summary>
        private static string connectionString, connectionString2, connectionStringSettings;
        
        public CommonDB()
        {
            // The folder names must be assigned before the connection strings below, because
            // DocumentFoldersPaths reads these fields.
            DocumentsFolder = "Freza";
            CommonDocumentsFolder = "Freza Common";
            AppDataFolder = "DB";
            CommonAppDataFolder = "FrezaData";
            DBFolderName = "Database";
            // The working database: "<app data>\FrezaData\Database\FrezaDB.mdb". All methods
            // except ChangeTableColumns and Settings_GetStringParam use it.
            connectionString = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + DocumentFoldersPaths(DocPath.AppDataFolder) + @"\FrezaDB.mdb;";
            // The reference database: "<assembly directory>\DB\FrezaDB.mdb". Only
            // ChangeTableColumns reads it, as the schema to copy columns from.
            connectionString2 = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + DocumentFoldersPaths(DocPath.DLLPath) + @"\FrezaDB.mdb;";
            // The program's settings (language, toolbar) are those MainMenu writes to tblConfiguration
            // in its Prj.mdb on the system drive.
            connectionStringSettings = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + Environment.GetEnvironmentVariable("SYSTEMDRIVE") + @"\uspm_base_db\Prj.mdb;";
        }

        #endregion

        #region Common DB functions

        /// <summary>
        /// Gets the ID of the newly inserted element from a particular DB table.
        /// </summary>
        /// <param name="tableName">the name of the DB table</param>
        /// <returns>the ID of the newly inserted element</returns>
        public string GetNewId(string tableName)
        {
            string text = string.Empty;
            // The table name is concatenated into the SQL text rather than bound as a parameter.
            // The result is MAX+1 read at call time: for example, MAX(ID)=41 gives "42".
            string cmdText = "SELECT MAX(ID) FROM " + tableName + ";";
            OleDbConnection conn = new OleDbConnection(connectionString);
            try
            {
                OleDbCommand cmd = new OleDbCommand(cmdText)
                {
                    Connection = conn                };
                conn.Open();
                OleDbDataReader dr = cmd.ExecuteReader();
                // An empty table yields "1". An error yields an empty string. The MAX column has
                // no name of its own (Jet calls it Expr1000), so it is read by position.
                if (dr.Read() && dr[0] != DBNull.Value)
                {
                    // The cast requires ID to be a Jet Long Integer. Any other numeric type
                    // throws, goes to the message box, and leaves the result empty.
                    text = ((int)dr[0] + 1).ToString();
                }
                else
                    text = "1";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ GetNewId()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                conn.Close();
            }
            return text;
        }
        
        /// <summary>
        /// Adds to the table the columns which exist in the same table of the database beside the application and not in the current database.
        /// </summary>
        public static void ChangeTableColumns(string tableName)
        {
            // The first catalog reads the reference database beside the assembly. Nothing in it is
            // changed.
            ADOX.Catalog catalog2 = new ADOX.Catalog();
            catalog2.let_ActiveConnection(CommonDB.connectionString2);
            ADOX.Table table2 = catalog2.Tables[tableName];
            List<string> strSource2 = new List<string>();

            foreach (ADOX.Column column in table2.Columns)
            {
                strSource2.Add(column.Name);
            }

            // The second catalog is the working database, whose table receives the appended
            // columns.
            ADOX.Catalog catalog = new ADOX.Catalog();
            catalog.let_ActiveConnection(CommonDB.connectionString);

            ADOX.Table table = catalog.Tables[tableName];

            List<string> strSource = new List<string>();

            foreach (ADOX.Column column in table.Columns)
            {
                strSource.Add(column.Name);
            }

            // Except yields names in the reference table but not in the working table, compared
            // case-sensitively. Columns that exist only in the working table stay untouched.
            // Example: reference A, B, C and working A give B and C.
            List<string> list = strSource2.Except(strSource).ToList();

            // Walking the reference columns in catalog order appends the new columns in that same
            // order. The method has no try/catch, so ADOX errors, such as a missing table, reach
            // the caller.
            foreach (ADOX.Column columnSource in table2.Columns)
            {
                //look for a string in the list of missing columns that equals a name of a column
                string text = list.FirstOrDefault(e => e == columnSource.Name);
                if (text != null)
                {
                    //if so, we create a new column
                    ADOX.Column column = new ADOX.ColumnClass
                    {
                        Name = columnSource.Name,
                        Type = columnSource.Type,
                        DefinedSize = columnSource.DefinedSize
                    };
                    // Only name, type and defined size are copied. Any other column properties of
                    // the reference column are not carried over.
                    table.Columns.Append(column, column.Type, column.DefinedSize);
                    // Removing the name ensures each missing column is appended at most once.
                    list.Remove(columnSource.Name);
                }
            }
        }

        #endregion

        #region KeySlot teeth DB functions

        /// <summary>
        /// Reads from the settings database, not the working FrezaDB.mdb.
        /// </summary>
        public string Settings_GetStringParam(string param)
        {
            string paramOut = string.Empty;
            OleDbConnection conn = new OleDbConnection(CommonDB.connectionStringSettings);
            try
            {
                // Only the value of the first row whose settingkey matches is returned. If
                // nothing matches, the result is an empty string.
                string cmdText = "SELECT settingvalue FROM tblConfiguration WHERE settingkey=?";
                OleDbCommand cmd = new OleDbCommand(cmdText)
                {
                    Connection = conn
                };
                cmd.Parameters.AddWithValue("?", param ?? string.Empty);
                conn.Open();
                OleDbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // The direct string cast requires the value to be text and non-null;
                    // otherwise the error goes to the message box.
                    paramOut = (string)dr[0];
                }
                // Closing here and again in finally is harmless: OleDbConnection.Close may be
                // called on a closed connection.
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ Settings_GetStringParam()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                conn.Close();
            }


            return paramOut;
        }



        #region Drawings: Labels

        /// <summary>
        /// Inserts one Labels row with positional parameters. OLE DB binds "?" markers by the order
        /// they are added, so the AddWithValue calls must follow the column list. [Value] is
        /// bracketed because Value is a reserved word in Jet SQL.
        /// </summary>
        public bool Labels_InsertDrawingValues(ResultsToDrawing res)
        {
            string insertQuery =    "Insert Into Labels (Drawing, LabelName, VariableName, [Value], RemainDot, Description)" +
                                    "Values(?, ?, ?, ?, ?, ?)";
            OleDbConnection conn = new OleDbConnection(connectionString);

            try
            {
                OleDbCommand cmd = new OleDbCommand(insertQuery)
                {
                    Connection = conn
                };
                // Null strings are stored as empty strings. RemainDot is passed as-is.
                cmd.Parameters.AddWithValue("?", res.Drawing ?? string.Empty);
                cmd.Parameters.AddWithValue("?", res.LabelName ?? string.Empty);
                cmd.Parameters.AddWithValue("?", res.VariableName ?? string.Empty);
                cmd.Parameters.AddWithValue("?", res.Value ?? string.Empty);
                cmd.Parameters.AddWithValue("?", res.RemainDot);
                cmd.Parameters.AddWithValue("?", res.Description ?? string.Empty);
                conn.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ Insert_DrawingValues()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            finally
            {
                conn.Close();
            }
        }
        
        /// <summary>
        /// Runs the prepared SQL strings in list order over one connection. There is no
        /// transaction: the first failure stops the loop and earlier statements stay applied. An
        /// empty list returns true without opening the connection.
        /// </summary>
        public bool Labels_InsertDrawingValuesBatch(List<string> lstInsertQueries)
        {
            OleDbConnection conn = new OleDbConnection(connectionString);
            try
            {
                foreach (string insertQuery in lstInsertQueries)
                {
                    OleDbCommand cmd = new OleDbCommand(insertQuery)
                    {
                        Connection = conn
                    };
                    // The connection opens lazily on the first statement and then stays open for
                    // the rest of the list.
                    if (conn.State == ConnectionState.Closed)
                        conn.Open();
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ Insert_DrawingValuesBatch()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Same flow as the insert batch. Statements run in order, the first error stops the run,
        /// and an empty list returns true.
        /// </summary>
        public bool Labels_UpdateDrawingValuesBatch(List<string> lstUpdateQueries)
        {
            OleDbConnection conn = new OleDbConnection(connectionString);
            try
            {
                foreach (string updQuery in lstUpdateQueries)
                {
                    OleDbCommand cmd = new OleDbCommand(updQuery)
                    {
                        Connection = conn
                    };
                    if (conn.State == ConnectionState.Closed)
                        conn.Open();
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ Update_DrawingValuesBatch()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            finally
            {
                conn.Close();
            }
        }


        /// <summary>
        /// Rewrites RemainDot for every row of every drawing. Rows with VariableName DrawingNumber
        /// on either stamp drawing-number label get 0, and all others get 1. InsertDataToLabels
        /// reads RemainDot 0 as "replace commas with dots".
        /// </summary>
        public bool Labels_UpdateRemainDotForStamp()
        {
            string cmdText =
                "UPDATE Labels" +
                " SET RemainDot = IIF((VariableName = \"DrawingNumber\" AND (LabelName = \"LblStampDrawingNumber\" OR LabelName = \"LblStampDrawingNumber2\")), 0, 1)";

            OleDbConnection conn = new OleDbConnection(connectionString);
            try
            {
                OleDbCommand cmd = new OleDbCommand(cmdText);
                cmd.Connection = conn;
                conn.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ Labels_UpdateRemainDotForStamp()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            finally
            {
                conn.Close();
            }
        }


        public List<ResultsToDrawing> Labels_GetDrawingValues(string drawingName)
        {
            OleDbConnection conn = new OleDbConnection(connectionString);
            // Rows whose LabelName is MeasuringAddiction are left out. Only rows of the given
            // drawing are returned.
            string cmdText = "SELECT * FROM Labels WHERE LabelName<>'MeasuringAddiction' AND Drawing=?";
            OleDbCommand cmd = new OleDbCommand(cmdText);
            cmd.Connection = conn;
            cmd.Parameters.AddWithValue("?", drawingName ?? string.Empty);

            List<ResultsToDrawing> lstResDraw = new List<ResultsToDrawing>();

            try
            {
                conn.Open();
                OleDbDataReader dr = cmd.ExecuteReader();
                
                // These locals live outside the loop, so a DBNull field keeps the value read from
                // the previous row. Only the first row falls back to an empty string or 0.
                string Drawing = string.Empty, LabelName = string.Empty, VariableName = string.Empty, Value = string.Empty, Description = string.Empty;
                int RemainDot = 0;
                while (dr.Read())
                {
                    if (dr["Drawing"] != DBNull.Value) Drawing = dr["Drawing"].ToString();
                    if (dr["LabelName"] != DBNull.Value) LabelName = dr["LabelName"].ToString();
                    if (dr["VariableName"] != DBNull.Value) VariableName = dr["VariableName"].ToString();
                    if (dr["Value"] != DBNull.Value) Value = dr["Value"].ToString();
                    if (dr["Description"] != DBNull.Value) Description = dr["Description"].ToString();
                    // The direct int cast requires RemainDot to be a Long Integer column. Any
                    // other type ends the read in the message box, and the rows read so far are
                    // returned.
                    if (dr["RemainDot"] != DBNull.Value) RemainDot = (int)dr["RemainDot"];
                    ResultsToDrawing resDraw = new ResultsToDrawing(Drawing, LabelName, VariableName, Value, Description, RemainDot);
                    lstResDraw.Add(resDraw);
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ Labels_GetDrawingValues()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                conn.Close();
            }

            return lstResDraw;
        }

        public List<string> Labels_GetDrawingNames()
        {
            OleDbConnection conn = new OleDbConnection(connectionString);
            // Reads every DrawingList row in reader order. Null names become empty strings, so the
            // list has one entry per row.
            string cmdText = "SELECT Drawing FROM DrawingList";
            OleDbCommand cmd = new OleDbCommand(cmdText);
            cmd.Connection = conn;

            List<string> lstDraws = new List<string>();

            try
            {
                conn.Open();
                OleDbDataReader dr = cmd.ExecuteReader();

                string drawingName = string.Empty;
                while (dr.Read())
                {
                    drawingName = (dr["Drawing"] != DBNull.Value) ? dr["Drawing"].ToString() : string.Empty;
                    lstDraws.Add(drawingName);
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ Labels_GetDrawingNames()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                conn.Close();
            }

            return lstDraws;
        }


        /// <summary>
        /// Sets VariableName to LabelName for each row of the drawing, and returns the total rows
        /// updated or -1 on error. Example: rows (L1, m) and (L2, m). The first pass renames both
        /// to L1, and the second finds no remaining "m", giving 2. ORDER BY LabelName makes the
        /// alphabetically first label win.
        /// </summary>
        public int Labels_UpdateVariableNames(string drawing)
        {
            // Runs first, so the RemainDot values read below are the reset 0/1 values. Its return
            // value is ignored.
            Labels_UpdateRemainDotForStamp();

            string cmdText = "SELECT LabelName, VariableName, [Value], RemainDot FROM Labels WHERE (Drawing=?) ORDER BY LabelName";
            OleDbConnection conn = new OleDbConnection(connectionString);
            OleDbCommand cmd = new OleDbCommand(cmdText);
            int countOut = 0;
            int rowsAffected = 0;
            cmd.Connection = conn;
            cmd.Parameters.AddWithValue("?", drawing ?? string.Empty);

            try
            {
                conn.Open();
                // The rows are read in full first: the connection runs no update while a reader
                // is open on it.
                DataTable rows = new DataTable();
                new OleDbDataAdapter(cmd).Fill(rows);
                foreach (DataRow dr in rows.Rows)
                {
                    string labelName = (dr["LabelName"] != DBNull.Value) ? dr["LabelName"].ToString() : string.Empty;
                    string variableName = (dr["VariableName"] != DBNull.Value) ? dr["VariableName"].ToString() : string.Empty;
                    // Convert.ToInt32 accepts any numeric column type, unlike the direct casts
                    // elsewhere in this class.
                    int remainDot = (dr["RemainDot"] != DBNull.Value) ? Convert.ToInt32(dr["RemainDot"]) : 0;

                    // Only rows of this drawing with that VariableName are renamed.
                    string updateQuery = "Update Labels SET [VariableName]=?, [RemainDot]=? WHERE VariableName=? AND Drawing=?";
                    try
                    {
                        OleDbCommand cmd3 = new OleDbCommand(updateQuery);
                        cmd3.Connection = conn;
                        cmd3.Parameters.AddWithValue("?", labelName);
                        cmd3.Parameters.AddWithValue("?", remainDot);
                        cmd3.Parameters.AddWithValue("?", variableName);
                        cmd3.Parameters.AddWithValue("?", drawing ?? string.Empty);
                        rowsAffected = cmd3.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + " ~ Labels_UpdateVariableNames()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                        // Returns at once. Updates already run are kept, and finally still closes
                        // the connection.
                        return -1;
                    }

                    countOut += rowsAffected;

                }
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ Labels_UpdateVariableNames()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return -1;
            }
            finally
            {
                conn.Close();
            }

            return countOut;
        }

        public int Labels_CountUnchangedVariableNames(string drawing)
        {
            int count = 0;
            // Counts the drawing's rows whose LabelName equals VariableName. Jet returns Count as
            // a Long, which fits the int cast below. On error the result is 0.
            string cmdText = "SELECT Count(LabelName) as sm FROM Labels WHERE (Drawing=?) AND (LabelName=VariableName)";
            OleDbConnection conn = new OleDbConnection(connectionString);
            OleDbCommand cmd = new OleDbCommand(cmdText);
            cmd.Connection = conn;
            cmd.Parameters.AddWithValue("?", drawing ?? string.Empty);
            
            try
            {
                conn.Open();
                OleDbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    count = (int)dr[0];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ Labels_CountUnchangedVariableNames()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                conn.Close();
            }

            return count;
        }


        public int Labels_CountLabelsForDrawing(string drawing)
        {
            int count = 0;
            // Counts all Labels rows of the drawing. It returns 0 both when none exist and after
            // an error.
            string cmdText = "SELECT Count(LabelName) as sm FROM Labels WHERE Drawing=?";
            OleDbConnection conn = new OleDbConnection(connectionString);
            OleDbCommand cmd = new OleDbCommand(cmdText);
            cmd.Connection = conn;
            cmd.Parameters.AddWithValue("?", drawing ?? string.Empty);

            try
            {
                conn.Open();
                OleDbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    count = (int)dr[0];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ Labels_CountLabelsForDrawing()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                conn.Close();
            }

            return count;
        }

        public int Labels_DeleteForDrawing(string drawingName)
        {
            

            // A null or whitespace-only name deletes nothing and returns 0.
            if (drawingName != null && drawingName.Trim() != string.Empty)
            {
                OleDbConnection conn = new OleDbConnection(connectionString);

                // This count query runs outside any try block, so its errors propagate to the
                // caller instead of showing a message box.
                string cmdText = "SELECT Count(LabelName) FROM Labels WHERE Drawing=?";
                OleDbCommand cmd = new OleDbCommand(cmdText)
                {
                    Connection = conn
                };
                cmd.Parameters.AddWithValue("?", drawingName);
                conn.Open();
                OleDbDataReader dr = cmd.ExecuteReader();
                int count = 0;
                if (dr.Read())
                {
                    count = (int)dr[0];
                }
                conn.Close();



                // Deletes only when there are two or more rows, and returns the number deleted.
                // Example: 5 rows return 5, 1 row returns 0, and a delete error returns -1.
                if (count > 1)
                {
                    cmdText = "DELETE FROM Labels WHERE Drawing=?";
                    cmd = new OleDbCommand(cmdText)
                    {
                        Connection = conn
                    };
                    cmd.Parameters.AddWithValue("?", drawingName);
                    try
                    {
                        conn.Open();
                        return cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + " ~ Labels_DeleteForDrawing()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                        return -1;
                    }
                }
                else
                    return 0; //if there is only one label - do not clear it!
            }
            else
                return 0; //if empty name - do not clear anything!
            
        }


        #endregion



        public KeySlot KeySlot_Get(double indent)
        {
            OleDbConnection conn = new OleDbConnection(connectionString);
            // "#.##" with the invariant culture writes at most two decimals and a dot separator:
            // 7.5 gives "7.5" and 0.5 gives ".5". For 0 it yields an empty string, so the provider
            // rejects the query and the method returns null after the message box.
            string indent_s = indent.ToString("#.##", System.Globalization.CultureInfo.InvariantCulture);
            // The first row whose [R_indentmin, R_indentmax] range holds the indent is used. If no
            // row matches, null is returned.
            string cmdText = "SELECT * FROM KeySlots WHERE R_indentmin <= " + indent_s + " AND " + indent_s + " <= R_indentmax";
            OleDbCommand cmd = new OleDbCommand(cmdText);
            cmd.Connection = conn;
            KeySlot slot = null;
            try
            {
                conn.Open();
                OleDbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    slot = new KeySlot();
                    // D and B must be Long Integer columns and the rest Double. A type mismatch
                    // goes to the message box and returns null.
                    slot.D = (int)dr["D"];
                    slot.B = (int)dr["B"];
                    slot.B_dev_top = (double)dr["B_dev_top"];
                    slot.B_dev_bottom = (double)dr["B_dev_bottom"];
                    slot.R = (double)dr["R"];
                    // Holds R minus the stored R_dev_bottom rather than the raw column value:
                    // R=2.5 and R_dev_bottom=0.2 give 2.3.
                    slot.R_dev_bottom = (double)dr["R"] - (double)dr["R_dev_bottom"];
                    slot.T2 = (double)dr["T2"];
                    slot.T2_dev = (double)dr["T2_dev"];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ KeySlot_Get()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                conn.Close();
            }
            return slot;
        }

        #endregion

        #region DrawingStamp DB functions

        public ObservableCollection<DrawingStamp> DrawingStamp_GetData()
        {
            OleDbConnection conn = new OleDbConnection(connectionString);
            // Returns every DrawingStamp row in reader order.
            string cmdText = "SELECT * FROM DrawingStamp";
            OleDbCommand cmd = new OleDbCommand(cmdText);
            cmd.Connection = conn;
            ObservableCollection<DrawingStamp> col = new ObservableCollection<DrawingStamp>();
            try
            {
                conn.Open();
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    DrawingStamp stm = new DrawingStamp
                    {
                        ID = (int)dr["ID"],
                        DrawingNumber = (string)dr["DrawingNumber"],
                        Material = (string)dr["Material"],
                        Company = (string)dr["Company"],
                        Developer = (string)dr["Developer"],
                        Tester = (string)dr["Tester"],
                        TechTester = (string)dr["TechTester"],
                        NormTester = (string)dr["NormTester"],
                        Approver = (string)dr["Approver"]
                    };
                    col.Add(stm);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ DrawingStamp_GetData()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                conn.Close();
            }
            return col;
        }

        /// <summary>
        /// The query runs synchronously on the caller's thread. Task.Run only wraps the already
        /// filled collection. Error handling and partial results match DrawingStamp_GetData.
        /// </summary>
        public async Task<ObservableCollection<DrawingStamp>> DrawingStamp_GetAsync()
        {
            OleDbConnection conn = new OleDbConnection(connectionString);
            string cmdText = "SELECT * FROM DrawingStamp";
            OleDbCommand cmd = new OleDbCommand(cmdText);
            cmd.Connection = conn;
            ObservableCollection<DrawingStamp> col = new ObservableCollection<DrawingStamp>();
            try
            {
                conn.Open();
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    DrawingStamp stm = new DrawingStamp
                    {
                        ID = (int)dr["ID"],
                        DrawingNumber = (string)dr["DrawingNumber"],
                        Material = (string)dr["Material"],
                        Company = (string)dr["Company"],
                        Developer = (string)dr["Developer"],
                        Tester = (string)dr["Tester"],
                        TechTester = (string)dr["TechTester"],
                        NormTester = (string)dr["NormTester"],
                        Approver = (string)dr["Approver"]
                    };
                    col.Add(stm);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ DrawingStamp_GetData()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                conn.Close();
            }
            return await Task.Run(() => col);
        }

        public bool DrawingStamp_Delete(string rowID)
        {
            OleDbConnection conn = new OleDbConnection(connectionString);
            string cmdText = "DELETE FROM DrawingStamp WHERE ID = ?";
            OleDbCommand cmd = new OleDbCommand(cmdText);
            cmd.Connection = conn;
            try
            {
                // Parsing inside the try sends a non-numeric rowID to the message box, returning
                // false. True is returned even when no row has that ID.
                cmd.Parameters.AddWithValue("?", int.Parse(rowID));
                conn.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ DrawingStamp_Delete()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
        }

        #endregion

        #region Common DB functions

        /// <summary>
        /// Maps a DocPath value to a folder path, and returns an empty string for any other value.
        /// If the environment variable named by FilesPaths.AppDataPath is unset,
        /// GetEnvironmentVariable returns null and the ToString call throws.
        /// </summary>
        private string DocumentFoldersPaths(string folderType)
        {
            string path = "";
            if (folderType == DocPath.DocumentsFolder)
            {
                path = Environment.GetEnvironmentVariable(FilesPaths.AppDataPath).ToString() + "\\" + DocumentsFolder;
            }
            else if (folderType == DocPath.CommonDocumentsFolder)
            {
                path = Environment.GetEnvironmentVariable(FilesPaths.AppDataPath).ToString() + "\\" + CommonDocumentsFolder;
            }
            else if (folderType == DocPath.DLLPath)
            {
                // Uses the directory of the executing assembly's first module file, plus the DB
                // folder.
                path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\" + AppDataFolder;
            }
            else if (folderType == DocPath.AppDataFolder)
            {
                path = Environment.GetEnvironmentVariable(FilesPaths.AppDataPath).ToString() + "\\" + CommonAppDataFolder + "\\" + DBFolderName;
            }
            else if (folderType == DocPath.CommonAppDataFolder)
            {
                path = Environment.GetEnvironmentVariable(FilesPaths.AppDataPath).ToString() + "\\" + CommonAppDataFolder;
            }
            else if (folderType == DocPath.DBFolderName)
            {
                path = Environment.GetEnvironmentVariable(FilesPaths.AppDataPath).ToString() + "\\" + DBFolderName;
            }
            return path;
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a '...' SQL literal: "a'b" becomes
        /// "a''b". Null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value == null) ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// For each result, finds the drawing's label whose VariableName equals the result's
        /// DescriptionShort. A match queues an UPDATE of [Value] keyed by Drawing and LabelName. No
        /// match queues an INSERT whose label and variable names both equal DescriptionShort. The
        /// batches run on dBModel, updates before inserts, and their results are ignored.
        /// </summary>
        public void InsertDataToLabels(string drawingName, List<ResultsToDisplay> cRes, List<ResultsToDrawing> labelList, CommonDB dBModel)
        {
            List<string> lstInsertQueries = new List<string>();
            List<string> lstUpdateQueries = new List<string>();
            foreach (ResultsToDisplay item in cRes)
            {
                // FirstOrDefault picks the first matching label in the list, so only that label
                // receives the value.
                ResultsToDrawing labelItem = labelList.Where((ResultsToDrawing e) => e.Drawing == drawingName && e.VariableName == item.DescriptionShort).FirstOrDefault();
                ResultsToDrawing resDraw = new ResultsToDrawing();
                if (labelItem != null)
                {
                    resDraw.Drawing = labelItem.Drawing;
                    resDraw.LabelName = labelItem.LabelName;
                    // With RemainDot 0 the decimal comma becomes a dot: "1,25" becomes "1.25". Any
                    // other RemainDot keeps the text unchanged.
                    resDraw.Value = ((labelItem.RemainDot == 0) ? item.InputValue.Replace(",", ".") : item.InputValue);

                    string updateQuery = "UPDATE Labels SET [Value]='" + SqlText(resDraw.Value) + "' WHERE Drawing='" + SqlText(resDraw.Drawing) + "' AND LabelName='" + SqlText(resDraw.LabelName) + "'";
                    lstUpdateQueries.Add(updateQuery);
                    continue;
                }
                resDraw.Drawing = drawingName;
                resDraw.LabelName = item.DescriptionShort;
                resDraw.VariableName = item.DescriptionShort;
                // New rows always get the comma replaced by a dot.
                resDraw.Value = item.InputValue.Replace(",", ".");
                resDraw.Description = item.DescriptionLong;
                
                // All values go into quoted literals through SqlText. RemainDot is also written
                // quoted, and Jet converts it to the column's type.
                string insertQuery = "Insert Into Labels (Drawing, LabelName, VariableName, [Value], RemainDot, Description)Values('" + SqlText(resDraw.Drawing) + "', '" + SqlText(resDraw.LabelName) + "', '" + SqlText(resDraw.VariableName) + "', '" + SqlText(resDraw.Value) + "', '" + resDraw.RemainDot + "', '" + SqlText(resDraw.Description) + "')";
                lstInsertQueries.Add(insertQuery);
            }
            // Each batch is skipped when its list is empty, so no connection opens for it.
            if (lstUpdateQueries.Count > 0)
                dBModel.Labels_UpdateDrawingValuesBatch(lstUpdateQueries);
            if (lstInsertQueries.Count > 0)
                dBModel.Labels_InsertDrawingValuesBatch(lstInsertQueries);
        }

        public double TopDeviationThinningToothBO_Get(double indent, string ttbName)
        {
            double result = 0.0;
            // Formatted like the indent in KeySlot_Get: two decimals at most, a dot separator, and
            // an empty string for 0.
            string text = indent.ToString("#.##", System.Globalization.CultureInfo.InvariantCulture);
            OleDbConnection conn = new OleDbConnection(connectionString);
            // The range bounds are literal text, and only TTBName is bound, so the command has
            // exactly one "?".
            string cmdText = "SELECT * FROM ThinningToothOB WHERE R_BelowMin <= " + text + " AND " + text + " <= R_BelowMax AND TTBName = ?";
            OleDbCommand cmd = new OleDbCommand(cmdText)
            {
                Connection = conn
            };
            cmd.Parameters.AddWithValue("?", ttbName ?? string.Empty);
            try
            {
                conn.Open();
                OleDbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // B_Top of the first matching row. The result stays 0.0 when no row matches or
                    // an error occurs.
                    result = (double)dr["B_Top"];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ TopDeviationThinningToothBO_Get()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                conn.Close();
            }
            return result;
        }

        public async Task<List<HobForGearDeviation>> DeviationsForGearAndWorm_GetAsync()
        {
            OleDbConnection conn = new OleDbConnection(connectionString);
            // Rows come sorted by HobFT. An error part-way returns the rows read before it.
            string cmdText = "SELECT Deviations.ID, Deviations.Module, Deviations.HobFT, Deviations.Ball, Deviations.ModToleranceLetter, Deviations.ModToleranceNumber FROM Deviations ORDER BY Deviations.HobFT";
            OleDbCommand cmd = new OleDbCommand(cmdText)
            {
                Connection = conn
            };
            List<HobForGearDeviation> colHobForGearDeviation = new List<HobForGearDeviation>();
            try
            {
                conn.Open();
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Module is cast to int here, HobFT and Ball to double, and the tolerance
                    // fields to string. A null or mismatched field ends the read in the message
                    // box.
                    HobForGearDeviation data = new HobForGearDeviation((int)dr["ID"], (int)dr["Module"], (double)dr["HobFT"], (double)dr["Ball"], (string)dr["ModToleranceLetter"], (string)dr["ModToleranceNumber"]);
                    colHobForGearDeviation.Add(data);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ DeviationsForGearAndWorm_GetAsync()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                conn.Close();
            }
            // The reading is synchronous, and Task.Run only wraps the finished list.
            return await Task.Run(() => colHobForGearDeviation);
        }

        public async Task<double[]> Modules_GetAsync(string tableName)
        {
            double[] resArray = new double[0];
            OleDbConnection conn = new OleDbConnection(connectionString);
            // Returns the Module values whose TableName matches, in reader order.
            string cmdText = "SELECT Modules.Module FROM Modules WHERE Modules.TableName=?";
            OleDbCommand cmd = new OleDbCommand(cmdText)
            {
                Connection = conn
            };
            cmd.Parameters.AddWithValue("?", tableName ?? string.Empty);
            List<double> colModules = new List<double>();
            try
            {
                conn.Open();
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    colModules.Add((double)dr["Module"]);
                }
                // The array is built only after the loop. An error part-way therefore returns an
                // empty array, not the values read so far.
                resArray = colModules.ToArray();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ Modules_GetAsync()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                conn.Close();
            }
            // The query runs on the caller's thread. Task.Run only wraps the finished array.
            return await Task.Run(() => resArray);
        }

        /// <summary>
        /// Synchronous twin of Modules_GetAsync with the same query. An error leaves the result as
        /// an empty array.
        /// </summary>
        public double[] Modules_Get(string tableName)
        {
            double[] resArray = new double[0];
            OleDbConnection conn = new OleDbConnection(connectionString);
            string cmdText = "SELECT Modules.Module FROM Modules WHERE Modules.TableName=?";
            OleDbCommand cmd = new OleDbCommand(cmdText)
            {
                Connection = conn
            };
            cmd.Parameters.AddWithValue("?", tableName ?? string.Empty);
            List<double> colModules = new List<double>();
            try
            {
                conn.Open();
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    colModules.Add((double)dr["Module"]);
                }
                resArray = colModules.ToArray();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " ~ Modules_Get()", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                conn.Close();
            }
            return resArray;
        }

        #endregion
    }
}
