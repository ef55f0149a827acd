using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using GalaSoft.MvvmLight;
using Freza.Helper;
using Freza.Model;
using Freza.View;
using System.Windows;

namespace Freza.ViewModel
{
    public partial class HobForSplineLineViewModel : ViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        bool UpdateView(ucDrawing draw)
        {
            // The hob is calculated first: the result set it chooses picks the drawing name.
            UpdateResultsToDisplay();
            // The name built here picks both the drawing and its XML resource. For example,
            // internal alignment with HobAllMinimumModuleOk true gives "ShaftInternal1" and the
            // resource path "Freza.Design.Resources.Drawings.ShaftInternal1.xml".
            string s_typeAlignFileName = DefineTypeAlignFileName();
            string s_typeAlignFileFor = @"Freza.Design.Resources.Drawings." + s_typeAlignFileName + ".xml";
            // The calculated values are stored as the drawing's labels before the drawing is
            // loaded, using the same name that picks the drawing.
            LoadDrawingValues(s_typeAlignFileName);

            // The drawing comes from this resource string, together with the name and resource
            // path built above and the hob-for-spline drawing type. The call after it raises
            // DrawingPrepared with null event data, so subscribers are told only after the drawing
            // has loaded. The method returns true whenever it runs to the end.
            string drawFile = Freza.Properties.Resources.mnuHob_120_HobForSpline;
            draw.LoadDrawingFromResource(drawFile, s_typeAlignFileName, s_typeAlignFileFor, FrezaCommon.DrawingType.HobSplineLine);
            if (null != DrawingPrepared) DrawingPrepared(this, null);
            return true;
        }
        string DefineTypeAlignFileName()
        {
            // Only four names can come out: ShaftInternal1, ShaftInternal2, ShaftExternal1 and
            // ShaftExternal2. Any value of ShaftAlignmentInternal other than true counts as
            // external.
            string s = "Shaft";
            if (Shaft.ShaftAlignmentInternal == true)
            {
                s += "Internal";
            }
            else
            {
                s += "External";
            }
            // The drawing name takes suffix 1 or 2 from the result set the calculation chose;
            // together with the alignment it must match an existing drawing resource.
            if (HobAllMinimumModuleOk == true)
            {
                s += "1";
            }
            else
            {
                s += "2";
            }
            return s;
        }
        double GalletZCalculation(double dZMinus12, double dDE, double dDI, double dTop, double dChamf, double dW, double dZForHob)
        {
            // The result is 2π·L divided by dZForHob, plus Accuracy(). Here L = sqrt(100 + h² −
            // 0.75·w²), w = (base + (dDI − dDE)/4) / (2 + Accuracy()) and base = dZMinus12 + dDE −
            // Accuracy().
            double dBase = dZMinus12 + dDE - Accuracy();
            double dZWidth = (dBase + 0.25 * (dDI - dDE)) / (2.0 + Accuracy());
            // Example: dTop = 10, dChamf = 2 and dW = 1 give h = (10 + 2 − 2) / 2 = 5, so the
            // square root starts from 100 + 25 − 0.75·w².
            double dZHeight = (dTop + dChamf - 2.0 * dW) / 2.0;
            // If 0.75·w² exceeds 100 + h², Math.Sqrt returns NaN and the result is NaN. A dZForHob
            // of zero gives infinity or NaN rather than an exception, because these are double
            // operations.
            double dL = Math.Sqrt(Square(10.0) + dZHeight * dZHeight - 0.75 * dZWidth * dZWidth);
            double ret = 2.0 * Math.PI * dL / dZForHob + Accuracy();
            return ret;
        }
        static double Square(double d)
        {
            return d * d;
        }
        void SelectNearestShaft(int z, double diamInternal, double diamExternal, double splineWide)
        {
            // Nothing happens when ShaftShortCollection is null: the hob stays as it was and the
            // list is not refilled.
            SplinedShaft foundShaft = null;
            if (ShaftShortCollection != null)
            {
                // Each input is first snapped to the nearest value in its own array. z is
                // converted because the lookup works on doubles, and the snapped values are then
                // compared for exact equality with the collection entries.
                var nearZ = CommonValues.NearestArrayValue_Get(_masShaft, Convert.ToDouble(z));
                var nearDiamInternal = CommonValues.NearestArrayValue_Get(_masShaftDiam, diamInternal);
                var nearDiamExternal = CommonValues.NearestArrayValue_Get(_masEd, diamExternal);
                var nearSplineWide = CommonValues.NearestArrayValue_Get(_masShaftSpline, splineWide);
                foundShaft = ShaftShortCollection.Where(s => s.ShaftSplinesNumber == nearZ
                                                             && s.ShaftDiamInternal == nearDiamInternal
                                                             && s.ShaftDiamExternal == nearDiamExternal
                                                             && s.ShaftSplineWide == nearSplineWide).FirstOrDefault();
                // Each later search drops one condition: first the spline width, then the external
                // diameter. Spline count and internal diameter always have to match.
                if (foundShaft == null)
                {
                    foundShaft = ShaftShortCollection.Where(s => s.ShaftSplinesNumber == nearZ
                                                                 && s.ShaftDiamInternal == nearDiamInternal
                                                                 && s.ShaftDiamExternal == nearDiamExternal).FirstOrDefault();
                }
                if (foundShaft == null)
                {
                    foundShaft = ShaftShortCollection.Where(s => s.ShaftSplinesNumber == nearZ
                                                                 && s.ShaftDiamInternal == nearDiamInternal).FirstOrDefault();
                }
                // If no tier matches, Hob keeps its previous value. The hob list is still refilled
                // below.
                if (foundShaft != null)
                {
                    // The hob of the nearest shaft found is loaded.
                    Hob = GetHobById(foundShaft.ID_Hob);
                }
                FillHobForShaftShortList();
            }
        }
        string GetNextId(string tableName)
        {
            string nextId = string.Empty;
            // Any "]" in the table name is doubled so the name stays a single bracketed
            // identifier. A null name becomes empty brackets.
            string szSqlSelect = @"SELECT MAX([AutoID]) AS [MaxAutoID] FROM [" + (tableName ?? string.Empty).Replace("]", "]]") + "]";
            OleDbConnection db = new OleDbConnection(_connectionString);
            try
            {
                OleDbCommand cmd = new OleDbCommand(szSqlSelect);
                cmd.Connection = db;
                db.Open();
                OleDbDataReader rdr = cmd.ExecuteReader();
                // MAX always yields one row; for an empty table MaxAutoID is DBNull and the first id
                // is "1".
                if (rdr.Read() && rdr["MaxAutoID"] != DBNull.Value)
                {
                    // Example: a largest AutoID of 41 gives "42". The unboxing cast needs the
                    // column to come back as Int32; any other type throws, which leads to the
                    // catch.
                    int id = (int)rdr["MaxAutoID"] + 1;
                    nextId = id.ToString();
                }
                else
                {
                    nextId = "1";
                }
            }
            catch (Exception et)
            {
                // After the message the method returns the empty string it started with, not "1",
                // so callers must handle an empty id.
                MessageBox.Show(@"Error occurred in GetNextId" + Environment.NewLine + et.Message, @"Информация", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                if (db.State == ConnectionState.Open) db.Close();
            }
            return nextId;
        }
        void ReadHobForEditing()
        {
            OleDbConnection db = new OleDbConnection(_connectionString);
            // Only the first row of the view whose AutoID equals AutoID_Base is used. If no row is
            // read, a default InputShaftHob is sent to LoadedControlBind.
            string szSqlSelect = @"SELECT * FROM [_FrzHob_SplineAcMill_View_1] WHERE [AutoID] = [AutoID_Base]";
            OleDbCommand cmd = new OleDbCommand(szSqlSelect);
            cmd.Connection = db;
            InputShaftHob model_InputShaftHob;
            model_InputShaftHob = new InputShaftHob();
            try
            {
                db.Open();
                OleDbDataReader rdr = cmd.ExecuteReader();
                if (rdr.Read())
                {
                    Shaft.Id = (int)rdr["AutoID"];

                    // A null Align falls back to external alignment, and a null TypeCombine falls
                    // back to Unmovable.
                    Shaft.ShaftAlignment = (rdr["Align"] != System.DBNull.Value)
                        ? RadioButtonAlignmentShaft((int)rdr["Align"])
                        : SplinedShaft.ShaftAlignmentEnum.ShaftAlignmentExternal;
                    
                    Shaft.ShaftTypeJoint = (rdr["TypeCombine"] != System.DBNull.Value)
                            ? RadioButtonTypeJointShaft((int)rdr["TypeCombine"])
                            : SplinedShaft.ShaftTypeJointEnum.Unmovable;
                    
                    // try and load from table with the correct alignment and shaft link type
                    Shaft.ID_Hob = (int)rdr["AutoID_Hob"];
                    // Shaft is replaced by the object ShaftLoad returns, so the checks that follow
                    // look at the loaded shaft's Id and ID_Hob, not at the values set just above.
                    Shaft = ShaftLoad(Shaft.Id, (int)Shaft.ShaftAlignment, (int)Shaft.ShaftTypeJoint);

                    // if loading isn't working, we will take one of them.
                    if (true == (Shaft.Id <= 0 && Shaft.ID_Hob <= 0 && (ShaftShortCollection != null)))
                    {
                        Shaft = ShaftShortCollection[0];
                    }
                    // Casting a DBNull HobAccuracyClass to string throws InvalidCastException.
                    // That sends control to the catch, which reads the row again.
                    model_InputShaftHob = new InputShaftHob { ID_Shaft = Shaft.Id, ShaftTypeAlign = (int)Shaft.ShaftAlignment, ShaftTypeJoint = (int)Shaft.ShaftTypeJoint, HobAccuracyClass = (string)rdr["HobAccuracyClass"], ID_Hob = Shaft.ID_Hob };
                }
            }
            catch (Exception ex)
            {
                // The model starts as null, so LoadedControlBind receives null unless the second
                // read succeeds.
                model_InputShaftHob = null;
                // The connection is closed before it is reopened, because Open on an already open
                // OleDbConnection throws.
                if (db.State == ConnectionState.Open) db.Close();
                try
                {
                    db.Open();
                    OleDbDataReader rdr = cmd.ExecuteReader();
                    if (rdr.Read())
                    {
                        // This second read uses raw casts and does not change Shaft. A DBNull in
                        // any of the five columns fails it and shows the accuracy-class message,
                        // and the general error message is shown after it in either case.
                        model_InputShaftHob = new InputShaftHob
                        {
                            ID_Shaft = (int)rdr["AutoID"],
                            ShaftTypeAlign = (int)rdr["Align"],
                            ShaftTypeJoint = (int)rdr["TypeCombine"],
                            HobAccuracyClass = (string)rdr["HobAccuracyClass"],
                            ID_Hob = (int)rdr["AutoID_Hob"]
                        };
                    }
                }
                catch (Exception et)
                {
                    System.Windows.MessageBox.Show(et.Message + Environment.NewLine + @"Не могу назначить класс точности. Работа будет продолжена, но нужно будет указать его в ручную", @"Информация", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                System.Windows.MessageBox.Show(@"Error occurred in ReadHobForEditing" + Environment.NewLine + ex.Message + Environment.NewLine + @"Я могу загрузить форму, но без конструктивных параметров шлица. Что бы редактировать свойства шлица - требуется обновить базу данных. См. help.DISPLAY topic", @"Информация", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // Because this runs in finally, LoadedControlBind is raised after a successful
                // load, after a read that found no row, and after a failed load alike.
                if (LoadedControlBind != null)
                    LoadedControlBind(this, new ParamInputSplineLineEventArgs(model_InputShaftHob));
                if (db.State == ConnectionState.Open) db.Close();
            }
        }
        void Shaft_FullDataCatch(int Z, int Align, int Access, string HobType, int Val)
        {
            OleDbConnection db = new OleDbConnection(_connectionString);
            // The row is inserted with AutoID 0 and five positional "?" markers. OleDb ignores
            // parameter names, so the parameters must be added in the same order as the columns.
            string szSqlSelect = @"INSERT INTO [_FrzShaft] ([AutoID],[Z],[Align],[Access],[HobType],[Val]) VALUES (0, ?, ?, ?, ?, ?)";
            try
            {
                OleDbCommand cmd = new OleDbCommand(szSqlSelect);
                cmd.Parameters.AddWithValue("@Z", Z);
                cmd.Parameters.AddWithValue("@Align", Align);
                cmd.Parameters.AddWithValue("@Access", Access);
                // A null HobType is stored as DBNull rather than passed as a null parameter value.
                cmd.Parameters.AddWithValue("@HobType", (object)HobType ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@Val", Val);
                cmd.Connection = db;
                db.Open();
                cmd.ExecuteNonQuery();
                if (db.State == ConnectionState.Open) db.Close();
            }
            catch (Exception et)
            {
                // Errors are shown to the user and swallowed, so the caller cannot tell whether
                // the row was written.
                MessageBox.Show(@"Error occurred in Shaft_FullDataCatch" + Environment.NewLine + et.Message + Environment.NewLine + @" Будет производится фрезерование шлица на вал(хотена вал был не найден). Этот вал нужно будет добавить по форме сообщения", @"Информация", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                if (db.State == ConnectionState.Open) db.Close();
            }
        }
        /// <summary>
        /// The number of rows of _FrzShaft that ShaftLoad's query by Z, Align and TypeCombine finds;
        /// 0 when there are none or the query fails.
        /// </summary>
        int ShaftDefaultCheck(string id, string align, string joint)
        {
            OleDbConnection db = new OleDbConnection(_connectionString);
            OleDbCommand cmd = new OleDbCommand(@"SELECT COUNT(*) FROM [_FrzShaft] WHERE [Z] = ? AND [Align] = ? AND [TypeCombine] = ?", db);
            // The three parameters are positional and bind in the order Z, Align, TypeCombine.
            cmd.Parameters.AddWithValue("?", ToIntParameter(id));
            cmd.Parameters.AddWithValue("?", ToIntParameter(align));
            cmd.Parameters.AddWithValue("?", ToIntParameter(joint));
            try
            {
                db.Open();
                // Returning from inside try still runs the finally, so the connection is closed on
                // this path too. The cast expects COUNT(*) to come back as an Int32; anything else
                // throws and the method reports 0.
                return (int)cmd.ExecuteScalar();
            }
            catch (Exception et)
            {
                MessageBox.Show(@"Error occurred in ShaftDefaultCheck" + Environment.NewLine + et.Message, @"Информация", MessageBoxButton.OK, MessageBoxImage.Error);
                return 0;
            }
            finally
            {
                if (db.State == ConnectionState.Open) db.Close();
            }
        }
        SplinedShaft ShaftLoad(int id, int align, int TypeJoint)
        {
            OleDbConnection db = new OleDbConnection(_connectionString);
            string szSqlSelect;
            object[] sqlParams;
            bool bCheckData = true;
            // A count of zero selects lookup by AutoID. In that mode the tolerances are zero and
            // alignment and joint type come from the arguments. Otherwise the lookup is by Z,
            // Align and TypeCombine, and the tolerances and both enums are read from the row.
            if (ShaftDefaultCheck(id.ToString(), align.ToString(), TypeJoint.ToString()) == 0)
            {
                szSqlSelect = @"SELECT * FROM [_FrzShaft] WHERE [AutoID] = ?";
                sqlParams = new object[] { id };
            }
            else
            {
                bCheckData = false;
                szSqlSelect = @"SELECT * FROM [_FrzShaft] WHERE [Z] = ? AND [Align] = ? AND [TypeCombine] = ?";
                sqlParams = new object[] { id, align, TypeJoint };
            }
            OleDbCommand cmd = new OleDbCommand(szSqlSelect);
            // The "?" markers are bound in array order, so each parameter array must follow its
            // query's column order.
            foreach (object sqlParam in sqlParams)
                cmd.Parameters.AddWithValue("?", sqlParam);
            cmd.Connection = db;
            SplinedShaft model_ShaftLine;
            model_ShaftLine = new SplinedShaft();
            try
            {
                db.Open();
                OleDbDataReader rdr = cmd.ExecuteReader();
                if (rdr.Read())
                {
                    model_ShaftLine.Id = (int)rdr["AutoID"];
                    model_ShaftLine.ShaftSplinesNumber = (int)rdr["Z"];
                    model_ShaftLine.ShaftDiamInternal = (double)rdr["Di"];
                    model_ShaftLine.ShaftDiamExternal = (double)rdr["De"];
                    model_ShaftLine.ShaftSplineWide = (double)rdr["b"];
                    model_ShaftLine.ChamferDim = (double)rdr["ch"];
                    model_ShaftLine.ID_Hob = (int)rdr["AutoID_Hob"];
                    // On the AutoID path the tolerance columns are never read. Such rows therefore
                    // load with every tolerance at 0.0.
                    model_ShaftLine.ShaftDiamInternalDeviationTop = (bCheckData == true) ? 0.0 : (double)rdr["Di_top"];
                    model_ShaftLine.ShaftDiamInternalDeviationLow = (bCheckData == true) ? 0.0 : (double)rdr["Di_low"];
                    model_ShaftLine.ShaftDiamExternalDeviationTop = (bCheckData == true) ? 0.0 : (double)rdr["De_top"];
                    model_ShaftLine.ShaftDiamExternalDeviationLow = (bCheckData == true) ? 0.0 : (double)rdr["De_low"];
                    model_ShaftLine.ShaftSplineWideDeviationTop = (bCheckData == true) ? 0.0 : (double)rdr["b_top"];
                    model_ShaftLine.ShaftSplineWideDeviationLow = (bCheckData == true) ? 0.0 : (double)rdr["b_low"];
                    model_ShaftLine.ChamferDeviationTop = (bCheckData == true) ? 0.0 : (double)rdr["ch_top"];
                    if (bCheckData == true)
                    {
                        model_ShaftLine.ShaftAlignment = RadioButtonAlignmentShaft(align);
                        model_ShaftLine.ShaftTypeJoint = RadioButtonTypeJointShaft(TypeJoint);
                    }
                    else
                    {
                        // An align outside 1 to 3 leaves ShaftAlignment at the SplinedShaft
                        // default. For example, From_Systemready_xls = 2 gives internal alignment,
                        // and a value other than 1, 2 or 3 also leaves the default.
                        if (align >= 1 && align <= 3)
                        {
                            if ((int)rdr["From_Systemready_xls"] == 1) model_ShaftLine.ShaftAlignment = SplinedShaft.ShaftAlignmentEnum.ShaftAlignmentExternal;
                            if ((int)rdr["From_Systemready_xls"] == 2) model_ShaftLine.ShaftAlignment = SplinedShaft.ShaftAlignmentEnum.ShaftAlignmentInternal;
                            if ((int)rdr["From_Systemready_xls"] == 3) model_ShaftLine.ShaftAlignment = SplinedShaft.ShaftAlignmentEnum.ShaftAlignmentWideSpline;
                        }
                        // A TypeJoint of 0 or less leaves the joint type at its default. Otherwise
                        // a column value of 1 gives Unmovable and any other value gives Movable.
                        if (TypeJoint > 0)
                        {
                            model_ShaftLine.ShaftTypeJoint = ((int)rdr["From_Systemready_xls2"] == 1) ?
                                SplinedShaft.ShaftTypeJointEnum.Unmovable : SplinedShaft.ShaftTypeJointEnum.Movable;
                        }
                    }
                }
            }
            catch (Exception et)
            {
                MessageBox.Show(@"Error occurred in ShaftLoad" + Environment.NewLine + et.Message + Environment.NewLine + @"Будет производится фрезерование шлица на вал (так как вал был не найден в базе). Этот вал нужно будет добавить по форме сообщения", @"Информация", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                if (db.State == ConnectionState.Open) db.Close();
            }
            // The model is returned even after an error. It keeps whatever fields were set before
            // the failing cast, or all defaults if no row was read.
            return model_ShaftLine;
        }
    }
}
