/*
 * Loads one hob record from an OLE DB database into DataArchimedWorm, takes hob data pushed by
 * ViewModelLocator.ucHobViewModelVM through its HobChanged event, and reacts to text typed into
 * several numeric fields. The load path, the event path and the input handlers all end in
 * FillCommonPartData. Each passes the current DataArchimedWorm values, with at most one of them
 * replaced by a newly typed number. The input handlers share per-field filtering flags: a
 * got-focus handler clears its flag, a lost-focus handler sets it, and the matching preview
 * handler parses text only while the flag is true. GetMdbPath separately turns a key into a file
 * path built from an environment variable, the executable's folder and five string fields.
 */
namespace Freza.ViewModel
{
    using Freza.Helper;
    using Freza.Model;
    using GalaSoft.MvvmLight;
    using System;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Input;
    using System.Linq;
    using System.Text;
    using System.ComponentModel;
    using System.Data.OleDb;

    public partial class HobArchimedWormViewModel : Freza.ViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo

    {
        private ArchimedWormData GetObject()
        {

            var cn = new OleDbConnection(CommonValues.ConnectionStringArchimedWorm);
            var sql = Locales.Resx.GetString("@strSQLgetSQLForQueryArchimedWormHob");
            var cm = new OleDbCommand
            {
                Connection = cn,
                CommandText = sql
            };

            try
            {

                // Opening inside the try means a bad connection string or missing database file
                // ends in the message box, and the finally block still closes the connection.
                cn.Open();
                OleDbDataReader reader = cm.ExecuteReader();

                // Only the first row is read and any extra rows are ignored. With no rows, no
                // field is assigned and DataArchimedWorm keeps its previous values, yet the
                // finally block still raises _ValueChanged.
                if (reader.Read())
                {

                    // The direct casts unbox the column value, so each of these columns must hold
                    // exactly a double and must not be null. A DBNull or a different numeric type
                    // throws InvalidCastException, which jumps to the catch and leaves every later
                    // field in this block unassigned.
                    this.DataArchimedWorm.Modul = (double)reader[Locales.Resx.GetString("@strArchimedWormModul")];                   
                    this.DataArchimedWorm.CoefficientWormDiameter_q = (double)reader[Locales.Resx.GetString("@strArchimedWormCoefficientWormDiameter_q")];
                    // The thread count is cast to short, so this column must hold a 16-bit
                    // integer; an int or double value here throws.
                    this.DataArchimedWorm.NumberThreadWorm_n = (short)reader[Locales.Resx.GetString("@strArchimedWormNumberThreadWorm_n")];
                    // Nullable columns are tested against DBNull first: a null width reads as 0,
                    // while a stored 45.5 is cast to double and kept. The column is looked up
                    // twice, once for the test and once for the value.
                    this.DataArchimedWorm.WormWorkFaceWidth_b1 = (reader[Locales.Resx.GetString("@strArchimedWormWormWorkFaceWidth_b1")] != DBNull.Value) ? (double)reader[Locales.Resx.GetString("@strArchimedWormWormWorkFaceWidth_b1")] : 0;
                    this.DataArchimedWorm.AnglePressure = (double)reader[Locales.Resx.GetString("@strArchimedWormAnglePressure")];
                    this.DataArchimedWorm.TopDeviationThinningTooth_BO = (double)reader[Locales.Resx.GetString("@strArchimedWormTopDeviationThinningTooth_BO")];
                    this.DataArchimedWorm.WormGearWorkFaceWidth_b2 = (reader[Locales.Resx.GetString("@strArchimedWormWormGearWorkFaceWidth_b2")] != DBNull.Value) ? (double)reader[Locales.Resx.GetString("@strArchimedWormWormGearWorkFaceWidth_b2")] : 0;
                    // A null accuracy degree defaults to 8. A stored value goes through
                    // GetAccuracy before it becomes the enum.
                    this.DataArchimedWorm.DegreeAccuracy = (ArchimedWormData.DegreeAccuracyEnum)((reader[Locales.Resx.GetString("@strArchimedWormDegreeAccuracy")] != DBNull.Value) ? (int)GetAccuracy((int)reader[Locales.Resx.GetString("@strArchimedWormDegreeAccuracy")]) : 8);
                    // This column name is a literal rather than a resource lookup, and its value
                    // must be a non-null int.
                    this.DataArchimedWorm.Id_Hob = (int)reader["ID_Zuba"];
                    // Both flags must be non-null booleans. Only the right-hand and
                    // chamfer-present flags are set here; their opposite flags are set by
                    // gearViewModel_HobChanged.
                    this.DataArchimedWorm.IsHobChamferPresent = (bool)reader[Locales.Resx.GetString("@strArchimedWormIsHobChamferPresent")];
                    this.DataArchimedWorm.IsHobSlopeHelicalLineTeethRight = (bool)reader[Locales.Resx.GetString("@strArchimedWormIsHobSlopeHelicalLineTeethRight")];
                    // Same null handling as the widths: a null tooth count becomes 0, otherwise
                    // the value must be an int.
                    this.DataArchimedWorm.NumberTeethWormGear_z2 = (reader[Locales.Resx.GetString("@strArchimedWormNumberTeethWormGear_z2")] != DBNull.Value) ? (int)reader[Locales.Resx.GetString("@strArchimedWormNumberTeethWormGear_z2")] : 0;
                    // The four coefficients have no null guard, so a null in any of them ends the
                    // load at that column.
                    this.DataArchimedWorm.CoefHa = (double)reader[Locales.Resx.GetString("@strArchimedWormCoefHa")];
                    this.DataArchimedWorm.CoefC = (double)reader[Locales.Resx.GetString("@strArchimedWormCoefC")];
                    this.DataArchimedWorm.X = (double)reader[Locales.Resx.GetString("@strArchimedWormX")];
                    this.DataArchimedWorm.CoefH = (double)reader[Locales.Resx.GetString("@strArchimedWormCoefH")];

                }

            }
            catch (Exception ex)
            {
                // The suffix names the form and method so the message shows where it came from.
                // After it, control continues into the finally block and the method returns
                // normally.
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.GetObject", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
                
            }
            finally
            {
                // Raise an event, if attached.
                if (this._ValueChanged != null)
                {                    
                    // The event is raised on success, on failure and when no row was found, so
                    // subscribers receive DataArchimedWorm in whatever state the load left it. It
                    // fires before the connection is closed.
                    this._ValueChanged(this, new ParamArchimedWormHobDataEventArgs(this.DataArchimedWorm));
                }
                // Closing in finally releases the connection on every path; OleDbConnection.Close
                // on a connection that never opened does nothing.
                cn.Close();
            }

            return this.DataArchimedWorm;
        }

        /// <summary>
        /// Path fragments for GetMdbPath. Each is appended after a base folder and a separator, and
        /// PPcwTSIiQA is used by two keys.
        /// </summary>
        private string RrswBko5WT, zS0wsBWNAV, IwwwSk80Vy, PPcwTSIiQA, aNQwf10dA4;

        private string GetMdbPath(string Key)
        {
            string mdbPath = "";
            switch (Key)
            {
                case "MdbPathPersonalFileDataReduce":
                    // Shared root, separator, then RrswBko5WT. For a root R and fragment F the
                    // result is R + separator + F, with no check that the file exists.
                    mdbPath = Environment.GetEnvironmentVariable(Locales.Resx.GetString("@strSharedFiles")).ToString() + Locales.Resx.GetString("@strSlash") + this.RrswBko5WT;
                    break;
                case "MdbPathPersonalFileDataReduceSecond":
                    // Same shape as the case above, with zS0wsBWNAV as the fragment.
                    mdbPath = Environment.GetEnvironmentVariable(Locales.Resx.GetString("@strSharedFiles")).ToString() + Locales.Resx.GetString("@strSlash") + this.zS0wsBWNAV;
                    break;
                case "MdbPathPersonalConstFileDataReduce":
                    // This key ignores the environment variable. It takes the folder of the
                    // executing assembly's first module, since GetDirectoryName drops the file
                    // name from FullyQualifiedName, and joins it with the @strBackwardSlash
                    // resource instead of @strSlash.
                    mdbPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + Locales.Resx.GetString("@strBackwardSlash") + this.IwwwSk80Vy;
                    break;
                case "MdbPathPersonalPathCommonDataBase":
                    // Two fragments: PPcwTSIiQA as a folder under the root and aNQwf10dA4 inside
                    // it. The result equals the MdbPathPersonalPathCommonUserDataBase result plus
                    // a separator and aNQwf10dA4.
                    mdbPath = Environment.GetEnvironmentVariable(Locales.Resx.GetString("@strSharedFiles")).ToString() + Locales.Resx.GetString("@strSlash") + this.PPcwTSIiQA + Locales.Resx.GetString("@strSlash") + this.aNQwf10dA4;                    
                    break;
                case "MdbPathPersonalPathCommonUserDataBase":
                    mdbPath = Environment.GetEnvironmentVariable(Locales.Resx.GetString("@strSharedFiles")).ToString() + Locales.Resx.GetString("@strSlash") + this.PPcwTSIiQA;
                    break;
                case "MdbPathUserDataBase":
                    // Unlike the other keys, this one yields only the root followed by a
                    // separator, with no file or folder name after it.
                    mdbPath = Environment.GetEnvironmentVariable(Locales.Resx.GetString("@strSharedFiles")).ToString() + Locales.Resx.GetString("@strSlash");
                    break;
                default:
                    // An unmatched key falls through to the empty string set at the start, so a
                    // misspelled key gives no exception.
                    break;
            }
            return mdbPath;
        }

        /// <summary>
        /// Takes a result and an error. A non-null error leaves DataArchimedWorm untouched and
        /// discards the result. Otherwise the whole object is replaced, unlike GetObject and
        /// gearViewModel_HobChanged, which assign fields on the existing object.
        /// </summary>
        private void GetObjectCompleted(ArchimedWormData result, Exception error)
        {           
            if (error != null)
                return;
            this.DataArchimedWorm = result;
            

        }


        /// <summary>
        /// Copies hob data from ParamArchimedWormHobDataEventArgs into the existing
        /// DataArchimedWorm and marks the view as drawable. It may then refresh the common part
        /// data, and it re-subscribes _SetHobDataShortForm to HobChanged. Events with a null
        /// payload do nothing.
        /// </summary>
        private void gearViewModel_HobChanged(object sender, EventArgs e)
        {
            // A direct cast: arguments of any other EventArgs type throw InvalidCastException
            // here, which this handler does not catch. A null e casts to null and is stopped by
            // the check below.
            ParamArchimedWormHobDataEventArgs param = (ParamArchimedWormHobDataEventArgs)e;
            if (param != null && param.Input != null)
            {
                // No value check here; the Modul range of 0.1 to 100 used by
                // TxtModul_PreviewTextInput does not apply to values arriving through this event.
                this.DataArchimedWorm.Modul = param.Input.Modul;
                this.DataArchimedWorm.AnglePressure = param.Input.AnglePressure;
                this.DataArchimedWorm.CoefficientWormDiameter_q = param.Input.CoefficientWormDiameter_q;
                this.DataArchimedWorm.NumberThreadWorm_n = param.Input.NumberThreadWorm_n;
                this.DataArchimedWorm.TopDeviationThinningTooth_BO = param.Input.TopDeviationThinningTooth_BO;
                this.DataArchimedWorm.WormWorkFaceWidth_b1 = param.Input.WormWorkFaceWidth_b1;
                // The accuracy degree passes through GetAccuracy here as well, so both load
                // paths store it the same way.
                this.DataArchimedWorm.DegreeAccuracy = GetAccuracy((int)param.Input.DegreeAccuracy);
                this.DataArchimedWorm.Id_Hob = param.Input.Id_Hob;
                this.DataArchimedWorm.IsHobSlopeHelicalLineTeethRight = param.Input.IsHobSlopeHelicalLineTeethRight;
                // The left flag is set to the negation of the right flag, so exactly one of the
                // pair is true after this; the chamfer pair below follows the same rule.
                this.DataArchimedWorm.IsHobSlopeHelicalLineTeethLeft = !param.Input.IsHobSlopeHelicalLineTeethRight;
                this.DataArchimedWorm.IsHobChamferPresent = param.Input.IsHobChamferPresent;
                this.DataArchimedWorm.IsHobChamferNo = !param.Input.IsHobChamferPresent;
                this.DataArchimedWorm.NumberTeethWormGear_z2 = param.Input.NumberTeethWormGear_z2;
                this.DataArchimedWorm.CoefHa = param.Input.CoefHa;
                this.DataArchimedWorm.CoefH = param.Input.CoefH;
                this.DataArchimedWorm.CoefC = param.Input.CoefC;
                this.DataArchimedWorm.X = param.Input.X;
                // CanDraw is set after all fields are copied, and only when the payload and its
                // Input were non-null.
                this.CanDraw = true;
                // FillCommonPartData runs only while the hob view model reports
                // IsMessenger_Register as true. Otherwise the copied values are stored but not
                // passed on.
                if (ViewModelLocator.ucHobViewModelVM.IsMessenger_Register == true)
                {
                    // Unlike the other callers, which pass 0, this call passes the hob's Id_Hob as
                    // the last argument.
                    this.FillCommonPartData(this.DataArchimedWorm.Modul, this.DataArchimedWorm.CoefficientWormDiameter_q, this.DataArchimedWorm.NumberThreadWorm_n
                                  , this.DataArchimedWorm.WormWorkFaceWidth_b1, (int)this.DataArchimedWorm.DegreeAccuracy, this.DataArchimedWorm.NumberTeethWormGear_z2
                                  , this.DataArchimedWorm.CoefHa, this.DataArchimedWorm.CoefC, this.DataArchimedWorm.X, this.DataArchimedWorm.CoefH, this.DataArchimedWorm.Id_Hob);
                }
                
                // The handler is removed before it is added, so each accepted event leaves one
                // subscription, not one more.
                ViewModelLocator.ucHobViewModelVM.HobChanged -= new EventHandler(this._SetHobDataShortForm);
                ViewModelLocator.ucHobViewModelVM.HobChanged += new EventHandler(this._SetHobDataShortForm);
                
            }
        }
       
        /// <summary>
        /// The argument is ignored. The method loads the record with GetObject, then feeds the
        /// loaded values to FillCommonPartData with 0 as the hob id, even though GetObject read
        /// Id_Hob. The order matters, since FillCommonPartData reads DataArchimedWorm after the
        /// load. If the load failed it still runs, with whatever values the object held.
        /// </summary>
        private void WormLoad(object unused)
        {
            this.GetObject();
            this.FillCommonPartData(this.DataArchimedWorm.Modul, this.DataArchimedWorm.CoefficientWormDiameter_q, this.DataArchimedWorm.NumberThreadWorm_n
                                , this.DataArchimedWorm.WormWorkFaceWidth_b1, (int)this.DataArchimedWorm.DegreeAccuracy, this.DataArchimedWorm.NumberTeethWormGear_z2
                                , this.DataArchimedWorm.CoefHa, this.DataArchimedWorm.CoefC, this.DataArchimedWorm.X, this.DataArchimedWorm.CoefH, 0);
        }

        /// <summary>
        /// Focus loss turns filtering on for the modulus field, so later preview text is parsed;
        /// the Tag argument is not used. The try only wraps a field assignment.
        /// </summary>
        private void TxtModul_ToLostFocus(string Tag)
        {
            try
            {
                _IsModuleFiltering = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtModul_ToLostFocus", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Focus gain turns filtering off, so text arriving between this handler and the lost-focus
        /// handler is not parsed by TxtModul_PreviewTextInput.
        /// </summary>
        private void TxtModul_ToGotFocus(string Tag)
        {
            try
            {
                _IsModuleFiltering = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtModul_ToGotFocus", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Parses replacementText only while _IsModuleFiltering is true. Text that fails to parse,
        /// or a value outside the range below, is dropped silently: no message is shown and nothing
        /// is updated.
        /// </summary>
        private void TxtModul_PreviewTextInput(string replacementText)
        {
            try
            {
                if (this._IsModuleFiltering == true)
                {
                    double result = 0;
                    // The resource string @strDecimalSeparatorInverse is replaced by
                    // @strDecimalSeparator before parsing with the invariant culture and
                    // NumberStyles.Any, so the result does not depend on the user's regional
                    // settings.
                    if (double.TryParse(replacementText.Replace(Locales.Resx.GetString("@strDecimalSeparatorInverse"), Locales.Resx.GetString("@strDecimalSeparator")), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result))
                    {
                        // Only the modulus has a range check, inclusive at both ends: 0.1 and 100
                        // pass, 0.05 and 150 are dropped.
                        if (result >= 0.1 && result <= 100.0)
                        {
                            // The typed value goes only into FillCommonPartData's first argument;
                            // DataArchimedWorm.Modul itself is not assigned here, and the hob id
                            // is passed as 0.
                            this.FillCommonPartData(result, this.DataArchimedWorm.CoefficientWormDiameter_q, this.DataArchimedWorm.NumberThreadWorm_n
                               , this.DataArchimedWorm.WormWorkFaceWidth_b1, (int)this.DataArchimedWorm.DegreeAccuracy, this.DataArchimedWorm.NumberTeethWormGear_z2
                               , this.DataArchimedWorm.CoefHa, this.DataArchimedWorm.CoefC, this.DataArchimedWorm.X, this.DataArchimedWorm.CoefH, 0);
                        }
                        
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtModul_PreviewTextInput", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Same lost-focus rule as the modulus field, for the diameter coefficient flag.
        /// </summary>
        private void TxtCoefficientWormDiameter_q_ToLostFocus(string Tag)
        {
            try
            {
                this._IsCoefficientWormDiameter_qFiltering = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtCoefficientWormDiameter_q_ToLostFocus", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Clears the diameter coefficient flag on focus gain, mirroring TxtModul_ToGotFocus.
        /// </summary>
        private void TxtCoefficientWormDiameter_q_ToGotFocus(string Tag)
        {
            try
            {
                this._IsCoefficientWormDiameter_qFiltering = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtCoefficientWormDiameter_q_ToGotFocus", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Same parse and normalisation as TxtModul_PreviewTextInput, but with no range check. Any
        /// value that parses, including 0 or a negative number, is passed on.
        /// </summary>
        private void TxtCoefficientWormDiameter_q_PreviewTextInput(string replacementText)
        {
            try
            {
                if (this._IsCoefficientWormDiameter_qFiltering == true)
                {
                    double result = 0;
                    if (double.TryParse(replacementText.Replace(Locales.Resx.GetString("@strDecimalSeparatorInverse"), Locales.Resx.GetString("@strDecimalSeparator")), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result))
                    {
                        // The typed value replaces the second argument, CoefficientWormDiameter_q;
                        // the stored field keeps its old value.
                        this.FillCommonPartData(this.DataArchimedWorm.Modul, result, this.DataArchimedWorm.NumberThreadWorm_n
                               , this.DataArchimedWorm.WormWorkFaceWidth_b1, (int)this.DataArchimedWorm.DegreeAccuracy, this.DataArchimedWorm.NumberTeethWormGear_z2
                               , this.DataArchimedWorm.CoefHa, this.DataArchimedWorm.CoefC, this.DataArchimedWorm.X, this.DataArchimedWorm.CoefH, 0);                        
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtCoefficientWormDiameter_q_PreviewTextInput", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Sets the thread-count flag on focus loss, following the same pattern as the other
        /// fields.
        /// </summary>
        private void TxtNumberThreadWorm_n_ToLostFocus(string Tag)
        {
            try
            {
                this._IsNumberThreadWormFiltering = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtNumberThreadWorm_n_ToLostFocus", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Clears the thread-count flag on focus gain.
        /// </summary>
        private void TxtNumberThreadWorm_n_ToGotFocus(string Tag)
        {
            try
            {
                this._IsNumberThreadWormFiltering = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtNumberThreadWorm_n_ToGotFocus", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Sets the CoefHa flag on focus loss so the preview handler starts parsing.
        /// </summary>
        private void TxtCoefHa_ToLostFocus(string Tag)
        {
            try
            {
                this._IsCoefHaFiltering = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtCoefHa_ToLostFocus", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Clears the CoefHa flag on focus gain.
        /// </summary>
        private void TxtCoefHa_ToGotFocus(string Tag)
        {
            try
            {
                this._IsCoefHaFiltering = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtCoefHa_ToGotFocus", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Unchecked like the diameter coefficient: any parsed value, for example 1.0 or -1.0, is
        /// passed on as CoefHa.
        /// </summary>
        private void TxtCoefHa_PreviewTextInput(string replacementText)
        {
            try
            {
                if (this._IsCoefHaFiltering == true)
                {
                    double result = 0;
                    if (double.TryParse(replacementText.Replace(Locales.Resx.GetString("@strDecimalSeparatorInverse"), Locales.Resx.GetString("@strDecimalSeparator")), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result))
                    {
                        // The typed value goes into the CoefHa argument position. The argument
                        // order must match FillCommonPartData exactly, because neighbouring double
                        // parameters would accept a swapped value without a compile error.
                        this.FillCommonPartData(this.DataArchimedWorm.Modul, this.DataArchimedWorm.CoefficientWormDiameter_q, this.DataArchimedWorm.NumberThreadWorm_n
                               , this.DataArchimedWorm.WormWorkFaceWidth_b1, (int)this.DataArchimedWorm.DegreeAccuracy, this.DataArchimedWorm.NumberTeethWormGear_z2
                               , result, this.DataArchimedWorm.CoefC, this.DataArchimedWorm.X, this.DataArchimedWorm.CoefH, 0);                        
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtCoefHa_PreviewTextInput", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Sets the CoefC flag on focus loss.
        /// </summary>
        private void TxtCoefC_ToLostFocus(string Tag)
        {
            try
            {
                this._IsCoefCFiltering = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtCoefC_ToLostFocus", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Clears the CoefC flag on focus gain.
        /// </summary>
        private void TxtCoefC_ToGotFocus(string Tag)
        {
            try
            {
                this._IsCoefCFiltering = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtCoefC_ToGotFocus", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Parses as the other handlers do, with no range check on the value.
        /// </summary>
        private void TxtCoefC_PreviewTextInput(string replacementText)
        {
            try
            {
                if (this._IsCoefCFiltering == true)
                {
                    double result = 0;
                    if (double.TryParse(replacementText.Replace(Locales.Resx.GetString("@strDecimalSeparatorInverse"), Locales.Resx.GetString("@strDecimalSeparator")), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result))
                    {
                        // The typed value takes the eighth argument, CoefC, after CoefHa and
                        // before X.
                        this.FillCommonPartData(this.DataArchimedWorm.Modul, this.DataArchimedWorm.CoefficientWormDiameter_q, this.DataArchimedWorm.NumberThreadWorm_n
                               , this.DataArchimedWorm.WormWorkFaceWidth_b1, (int)this.DataArchimedWorm.DegreeAccuracy, this.DataArchimedWorm.NumberTeethWormGear_z2
                               , this.DataArchimedWorm.CoefHa, result, this.DataArchimedWorm.X, this.DataArchimedWorm.CoefH, 0);                        
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtCoefC_PreviewTextInput", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Sets the X flag on focus loss.
        /// </summary>
        private void TxtX_ToLostFocus(string Tag)
        {
            try
            {
                this._IsXFiltering = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtX_ToLostFocus", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Clears the X flag on focus gain.
        /// </summary>
        private void TxtX_ToGotFocus(string Tag)
        {
            try
            {
                this._IsXFiltering = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtX_ToGotFocus", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Same parse rule; a value that parses goes on unchecked.
        /// </summary>
        private void TxtX_PreviewTextInput(string replacementText)
        {
            try
            {
                if (this._IsXFiltering == true)
                {
                    double result = 0;
                    if (double.TryParse(replacementText.Replace(Locales.Resx.GetString("@strDecimalSeparatorInverse"), Locales.Resx.GetString("@strDecimalSeparator")), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result))
                    {
                        // The typed value is the ninth argument, X; as in the other handlers,
                        // DataArchimedWorm.X is not changed here.
                        this.FillCommonPartData(this.DataArchimedWorm.Modul, this.DataArchimedWorm.CoefficientWormDiameter_q, this.DataArchimedWorm.NumberThreadWorm_n
                               , this.DataArchimedWorm.WormWorkFaceWidth_b1, (int)this.DataArchimedWorm.DegreeAccuracy, this.DataArchimedWorm.NumberTeethWormGear_z2
                               , this.DataArchimedWorm.CoefHa, this.DataArchimedWorm.CoefC, result, this.DataArchimedWorm.CoefH, 0);                        
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtX_PreviewTextInput", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Sets the CoefH flag on focus loss.
        /// </summary>
        private void TxtCoefH_ToLostFocus(string Tag)
        {
            try
            {
                this._IsCoefHFiltering = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtCoefH_ToLostFocus", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Clears the CoefH flag on focus gain.
        /// </summary>
        private void TxtCoefH_ToGotFocus(string Tag)
        {
            try
            {
                this._IsCoefHFiltering = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtCoefH_ToGotFocus", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// The last of the input handlers, with the same parse rule and no range check.
        /// </summary>
        private void TxtCoefH_PreviewTextInput(string replacementText)
        {
            try
            {
                if (this._IsCoefHFiltering == true)
                {
                    double result = 0;
                    if (double.TryParse(replacementText.Replace(Locales.Resx.GetString("@strDecimalSeparatorInverse"), Locales.Resx.GetString("@strDecimalSeparator")), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result))
                    {
                        // The typed value is the tenth argument, CoefH, just before the hob id of
                        // 0.
                        this.FillCommonPartData(this.DataArchimedWorm.Modul, this.DataArchimedWorm.CoefficientWormDiameter_q, this.DataArchimedWorm.NumberThreadWorm_n
                               , this.DataArchimedWorm.WormWorkFaceWidth_b1, (int)this.DataArchimedWorm.DegreeAccuracy, this.DataArchimedWorm.NumberTeethWormGear_z2
                               , this.DataArchimedWorm.CoefHa, this.DataArchimedWorm.CoefC, this.DataArchimedWorm.X, result, 0);                        
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the other handlers, the message names the handler so errors can be told
                // apart, and the exception is not rethrown.
                MessageBox.Show(ex.Message + "\r\nSub=frmHobArchimedWorm.TxtCoefH_PreviewTextInput", Locales.Resx.GetString("@strErrorCaption"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }
    }
}
