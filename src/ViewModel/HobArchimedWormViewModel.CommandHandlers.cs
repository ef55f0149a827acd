/*
 * Handles the worm page's input events and commands. Leaving the z2 or b1 field, or picking
 * another accuracy degree, rebuilds the shared part data through FillCommonPartData: one value is
 * swapped in and every other argument comes from the stored DataArchimedWorm. The EP field's focus
 * handlers set and clear the flag that gates the b1 rebuild. Checkbox handlers write paired
 * opposite flags, recompute the drawing name and raise HobKoneChanged. Saving and drawing first
 * pass the CanSaveWorm or CanDraw checks, and a successful save reloads the worm list in the
 * background.
 */
namespace Freza.ViewModel
{
    public partial class HobArchimedWormViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.INotifyDataErrorInfo
    {

        /// <summary>
        /// Rebuilds the matching-worm list with the entered tooth count z2 in place of the stored
        /// one, and only while the _IsNumberThreadWormFiltering flag is set; otherwise leaving the
        /// field changes nothing here.
        /// </summary>
        private void NumericTextBoxZ2_LostFocus(string e)
        {
            try
            {
                if (_IsNumberThreadWormFiltering)
                {
                    int z2 = 0;
                    // Every occurrence of the string from WD0bVtBmlv(4) is replaced with the
                    // string from WD0bVtBmlv(8) before parsing with NumberStyles.Any and the
                    // invariant culture. If parsing fails, nothing is rebuilt and no message is
                    // shown.
                    if (int.TryParse(e.Replace(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(4), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(8)), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out z2))
                    {
                        // Only the tooth count differs from the stored data. The accuracy degree
                        // is cast to int, and the last argument is 0, as in every
                        // FillCommonPartData call in this file.
                        FillCommonPartData(DataArchimedWorm.Modul,
                            DataArchimedWorm.CoefficientWormDiameter_q,
                            DataArchimedWorm.NumberThreadWorm_n,
                            DataArchimedWorm.WormWorkFaceWidth_b1,
                            (int)(DataArchimedWorm.DegreeAccuracy),
                            z2,
                            DataArchimedWorm.CoefHa,
                            DataArchimedWorm.CoefC,
                            DataArchimedWorm.X,
                            DataArchimedWorm.CoefH,
                            0);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The exception message is followed by the string from WD0bVtBmlv(3964). Each
                // handler here passes its own index for that part, while the caption index 3192 is
                // shared by every such catch.
                System.Windows.MessageBox.Show(ex.Message + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3964), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3192), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// The EP field sets _IsWormWorkFaceWidth_b1Filtering on focus and clears it on leaving, so
        /// the flag is true only while that field has focus.
        /// </summary>
        private void NumericTextBoxEP_GotFocus(string e)
        {
            try
            {
                _IsWormWorkFaceWidth_b1Filtering = true;
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3968), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3192), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Once this runs, any later B1 focus loss finds the flag false and skips the rebuild until
        /// EP gains focus again.
        /// </summary>
        private void NumericTextBoxEP_LostFocus(string e)
        {
            try
            {
                _IsWormWorkFaceWidth_b1Filtering = false;
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3972), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3192), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// The worm list is rebuilt from the new face width b1 only when
        /// _IsWormWorkFaceWidth_b1Filtering is true at the moment this field loses focus.
        /// </summary>
        private void NumericTextBoxB1_LostFocus(string e)
        {
            try
            {
                if (_IsWormWorkFaceWidth_b1Filtering)
                {
                    double b1 = 0.0;
                    // The same replacement and invariant-culture parse as for z2 is used, and no
                    // range check is applied to b1 before the rebuild.
                    if (double.TryParse(e.Replace(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(4), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(8)), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out b1))
                    {
                        // Only the face width is swapped in. z2 is the stored
                        // NumberTeethWormGear_z2, so a z2 value typed but not yet applied is not
                        // used.
                        FillCommonPartData(DataArchimedWorm.Modul,
                            DataArchimedWorm.CoefficientWormDiameter_q,
                            DataArchimedWorm.NumberThreadWorm_n,
                                b1,
                            (int)(DataArchimedWorm.DegreeAccuracy),
                            DataArchimedWorm.NumberTeethWormGear_z2,
                            DataArchimedWorm.CoefHa,
                            DataArchimedWorm.CoefC,
                            DataArchimedWorm.X,
                            DataArchimedWorm.CoefH,
                            0);
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3976), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3192), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        private void FromDBCheckBoxBO_Checked(string e)
        {
            try
            {
                // The BO value is looked up by the current module and the key from
                // WD0bVtBmlv(3196), then written before IsValueBO_FromDB is set. If the lookup
                // throws, the flag keeps its old value and the error box appears.
                DataArchimedWorm.TopDeviationThinningTooth_BO = _mDB.TopDeviationThinningToothBO_Get(DataArchimedWorm.Modul, huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3196));
                IsValueBO_FromDB = true;
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3980), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3192), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        private void FromDBCheckBoxBO_Unchecked(string e)
        {
            try
            {
                // Unchecking only clears the flag; the BO value fetched earlier stays in
                // DataArchimedWorm.
                IsValueBO_FromDB = false;
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3984), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3192), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        private static void Help_request(string e)
        {
            try
            {
                // Windows Forms help opens the file at App.HelpFilePath with no parent control and
                // uses e as the keyword to look up.
                System.Windows.Forms.Help.ShowHelp(null, App.HelpFilePath, e);
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3988), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3192), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        private void Draw_Data_Send(object e)
        {
            try
            {
                // Drawing needs both this page's CanDraw and the hob page's CanSaveHob. If either
                // is false, the fix-input-errors message is shown and nothing is saved or drawn.
                if (CanDraw && ViewModelLocator.ucHobViewModelVM.CanSaveHob)
                {
                    // The busy state is set before the save and the drawing load that follow it.
                    Helper.UiServices.SetBusyState();
                    // The worm on screen is stored with its hob before drawing, so the page
                    // opens with it next time.
                    WormArchimedesSave();
                    // e is cast to View.ucDrawing. Any other object makes the cast throw into the
                    // catch below, and by then the save has already run.
                    LoadDrawingHobForArchimedesWorm((View.ucDrawing)e);
                }
                else
                {
                    System.Windows.MessageBox.Show(Properties.Resources.msgFixInputErrors, Properties.Resources.strError, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3992), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3192), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        private void Find_Worm_Request(HobArchimedWormViewModel e)
        {
            try
            {
                // A new library window is built on each request. ParamIdSelected is wired to
                // _ShowWorms_OnGetId before ShowDialog, which blocks until the window closes, so a
                // selection raised from the window arrives while the dialog is still open.
                _WormLibraryWindow = new View.winArchimedWorms();
                _WormLibraryWindow.ParamIdSelected += _ShowWorms_OnGetId;
                _WormLibraryWindow.ShowDialog();
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3996), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3192), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        private void AcceptClassDamage_Changed(int e)
        {
            // Reselecting the stored degree does nothing. For example, stored 7 and e = 7 skips
            // everything, while e = 8 runs GetAccuracy first and then rebuilds with 8 in place of
            // the stored degree.
            if (e != (int)DataArchimedWorm.DegreeAccuracy)
            {
                GetAccuracy(e);
                FillCommonPartData(DataArchimedWorm.Modul,
                 DataArchimedWorm.CoefficientWormDiameter_q,
                 DataArchimedWorm.NumberThreadWorm_n,
                 DataArchimedWorm.WormWorkFaceWidth_b1,
                 e,
                 DataArchimedWorm.NumberTeethWormGear_z2,
                 DataArchimedWorm.CoefHa,
                 DataArchimedWorm.CoefC,
                 DataArchimedWorm.X,
                 DataArchimedWorm.CoefH,
                 0);
            }
        }

        private void SaveDataRequest(object e)
        {
            try
            {
                // Saving is refused while the input has errors; WormArchimedesSave runs only after
                // this check.
                if (CanSaveWorm)
                {
                    WormArchimedesSave();
                    // Convert.ToBoolean turns a null parameter into false and accepts a bool or a
                    // string such as "True". A value that cannot convert throws into the catch
                    // after WormArchimedesSave has already run.
                    bool createNew = System.Convert.ToBoolean(e);
                    // Only a true result from WormArchimedes_Save reloads the worm list and
                    // reports success; false shows the cannot-save message instead.
                    if (WormArchimedes_Save(DataArchimedWorm, createNew))
                    {
                        // The reload is async void and not awaited, so the success box can appear
                        // before WormsShortCol is replaced.
                        GetCollectiveDataAsync();
                        System.Windows.MessageBox.Show(Properties.Resources.strSuccess_DataSavedSuccessfully, Properties.Resources.frmHobForArchimedesWorm_Worm, System.Windows.MessageBoxButton.OK);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(Properties.Resources.strError_CannotSave, huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(24), System.Windows.MessageBoxButton.OK);
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show(Properties.Resources.msgFixInputErrors, Properties.Resources.strError, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(4000), huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3192), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        private void OptChamferCheckBox_Changed(bool e)
        {
            // Both flags are written from e, so they always hold opposite values, and the drawing
            // name is recomputed only after both are set.
            DataArchimedWorm.IsHobChamferPresent = e;
            DataArchimedWorm.IsHobChamferNo = !e;

            DrawindName = GetDrawingName();

            // HobKoneChanged is raised with null event arguments, and only when it has at least
            // one subscriber.
            if (HobKoneChanged != null)
            {
                HobKoneChanged(this, null);
            }
        }

        private void OptSlopeRight_Changed(bool e)
        {
            // Right and left slope are kept as opposites in the same way as the chamfer flags,
            // followed by the same name refresh and event.
            DataArchimedWorm.IsHobSlopeHelicalLineTeethRight = e;
            DataArchimedWorm.IsHobSlopeHelicalLineTeethLeft = !e;

            DrawindName = GetDrawingName();

            if (HobKoneChanged != null)
            {
                HobKoneChanged(this, null);
            }
        }

        private System.Threading.Tasks.Task<System.Collections.Generic.List<Model.ArchimedesWorm>> FindWormsShortColAsync()
        {
            // This wrapper lets GetAsyncArchimedesWorm be handed to Task.Run as a task-returning
            // delegate. Task.Run unwraps it, so the caller awaits the list itself.
            return GetAsyncArchimedesWorm();
        }

        private System.Threading.Tasks.Task<System.Collections.Generic.List<Model.HobGearData.HobForGearDeviation>> GetEksplicitDeviationsAsync()
        {
            return _mDB.DeviationsForGearAndWorm_GetAsync();
        }

        private System.Threading.Tasks.Task<double[]> GetModulesAsync()
        {
            // The module array is requested with the key from WD0bVtBmlv(3036).
            return _mDB.Modules_GetAsync(huSmCbO0Ah2Yc0p2ZZ.akjyu5mrjT9s0QdtTo.WD0bVtBmlv(3036));
        }

        private async void GetCollectiveDataAsync()
        {
            // As an async void method, it cannot be awaited by its callers, and WormsShortCol
            // changes only after the load completes.
            WormsShortCol = await System.Threading.Tasks.Task.Run(FindWormsShortColAsync);
        }

        private async void GetDeviationForHobGear()
        {
            // _TabDevMod keeps its previous value until the deviation list has loaded.
            _TabDevMod = await System.Threading.Tasks.Task.Run(GetEksplicitDeviationsAsync);
        }

        private async void GetModulesAsync_Col()
        {
            // CoefFactors is replaced only when the module array arrives, and it keeps its old
            // value until then.
            CoefFactors = await System.Threading.Tasks.Task.Run(GetModulesAsync);
        }
    }
}
