/*
 * Handles the commands of the splined-shaft hob screen: it loads lists on a worker thread, reacts
 * to edits of diameters, alignment, joint type and pitch, opens the shaft and hob pick windows,
 * saves both records and draws. Each handler wraps its work in try/catch and reports a failure in
 * a message box, so an exception does not leave a command. The diameter handlers act only while a
 * focus flag set by the focus handlers is on, and they pass the typed value to SelectNearestShaft
 * with the other values taken from the current Shaft. Shaft and Hob are shared state, and saving
 * and drawing first call Shaft_FullDataCatch with the shaft id, alignment, joint type, hob
 * accuracy class and hob id. The pitch typed by the user is kept in _pitchDegUserInputed, which
 * IsValidValue and CheckDeviation10 use to filter deviation records by pitch range.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Freza.Helper;
using Freza.Model;
using Freza.Properties;
using Freza.View;
using GalaSoft.MvvmLight;

namespace Freza.ViewModel
{
    public partial class HobForSplineLineViewModel : ViewModelBase
    {
        #region Load Commands

        /// <summary>
        /// An async void loader: the query runs on the thread pool, and ShaftShortCollection is
        /// assigned once it completes. Callers cannot await it, so a caller such as
        /// OnSaveShaftCommand goes on to its next steps before the list is replaced.
        /// </summary>
        private async void LoadShortShaftCollection()
        {
            // Whatever the delegate yields is assigned after the await, on the context the handler
            // was called from, so the bound property is set from the same context that called the
            // handler.
            ShaftShortCollection = await Task.Run(() => GetShaftParametersAsync());
        }

        /// <summary>
        /// Works the same way as LoadShortShaftCollection, but for the deviation table.
        /// </summary>
        private async void LoadDevationsCollection()
        {
            HobDrawingDeviationsCollection =
                await Task.Run(() => GetHobForSplineLineDeviationAsync());
        }

        #endregion

        #region Update Commands
        /// <summary>
        /// Recalculates only while _diamExternalFocused is set. Text that does not parse is
        /// ignored without a message, and the previous nominal values stay.
        /// </summary>
        private void OnDiamExternalChange(string e)
        {
            // This catch covers SelectNearestShaft, and also a null argument, which throws at
            // Replace.
            try
            {
            if (_diamExternalFocused)
            {
                double value = 0;

                // The comma is turned into a dot before parsing with the invariant culture, so
                // "42,5" and "42.5" both give 42.5, and a bare "," becomes "." and fails to parse.
                if (
                    double.TryParse(e.Replace(",", "."), System.Globalization.NumberStyles.Any,
                        System.Globalization.CultureInfo.InvariantCulture,
                        out value))
                {
                    // The typed external diameter goes in the third argument; the others come from
                    // the shaft as it stands now.
                    SelectNearestShaft(Shaft.ShaftSplinesNumber, Shaft.ShaftDiamInternal, value, Shaft.ShaftSplineWide);
                }
                else
                {
                }
            }
            else
            {
            }
                
            }catch (Exception ex)
            {
                // The message puts the exception text first and then the resource text, under the
                // shared error caption.
                MessageBox.Show(ex.Message+Resources.frmHobForSpline_EError_Change_DiamExternal, Resources.strError,
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Runs only while _diamInternalFocused is true. After the LostFocus handler clears it, edits
        /// do not recalculate until the GotFocus handler sets it again.
        /// </summary>
        private void OnDiamInternalChange(string e)
        {
            try
            {
                // The flag keeps values written into the box by code, for example after
                // SelectNearestShaft updates the shaft, from starting another recalculation.
                if (_diamInternalFocused)
                {
                    double value = 0;

                    if (
                        double.TryParse(e.Replace(",", "."), System.Globalization.NumberStyles.Any,
                            System.Globalization.CultureInfo.InvariantCulture,
                            out value))
                    {
                        // The typed internal diameter goes in the second argument; the others come
                        // from the shaft.
                        SelectNearestShaft(Shaft.ShaftSplinesNumber, value, Shaft.ShaftDiamExternal, Shaft.ShaftSplineWide);
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Resources.frmHobForSpline_EError_Change_DiamInternal, Resources.strError,
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Sets the flag that OnDiamInternalChange checks, so only edits made while the box has
        /// focus recalculate the shaft.
        /// </summary>
        private void OnDiamInternalGotFocus(string e)
        {
            try
            {
            _diamInternalFocused = true;
            }catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Resources.frmHobForSpline_EError_Creating_DiamInternal, Resources.strError,
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Clears the flag, so values pushed into the field after it loses focus do not start a
        /// recalculation.
        /// </summary>
        private void OnDiamInternalLostFocus(string e)
        {
            try
            {
            _diamInternalFocused = false;
            }catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Resources.frmHobForSpline_EError_Loaded_DiamInternal, Resources.strError,
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        #region Drop Down Commands
        /// <summary>
        /// The radio-button index is mapped to an alignment and written to Shaft before ShaftLoad
        /// runs, because ShaftLoad is given the alignment read back from Shaft together with the
        /// current joint type.
        /// </summary>
        private void OnShaftAlignmentChange(int e)
        {
            try
            {
                Shaft.ShaftAlignment = RadioButtonAlignmentShaft(e);
                // Shaft is replaced by the object ShaftLoad returns for the same id, so anything
                // it reloads takes the place of unsaved values on the old object.
                Shaft = ShaftLoad(Shaft.Id, (int) Shaft.ShaftAlignment,
                    (int) Shaft.ShaftTypeJoint);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.msgException + ex.Message + Resources.frmHobForSpline_OnShaftAlignmentChange,
                    Resources.strError, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Mirrors OnShaftAlignmentChange: it maps the index to a joint type, stores it on Shaft,
        /// then reloads the shaft with the current alignment and the new joint type.
        /// </summary>
        private void OnShaftTypeJointChange(int e)
        {
            try
            {

            Shaft.ShaftTypeJoint = RadioButtonTypeJointShaft(e);
            Shaft = ShaftLoad(Shaft.Id, (int) Shaft.ShaftAlignment,
                (int) Shaft.ShaftTypeJoint);
            
            }catch (Exception ex)
            {
                MessageBox.Show(Resources.msgException + ex.Message +Resources.frmHobForSpline_OnShaftTypeChange,
                    Resources.strError, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        #region Drop Down + Text Box Commands

        /// <summary>
        /// A parse failure in UpdatePitchPerimeter surfaces here as a message, and
        /// _pitchDegUserInputed keeps its earlier value because the assignment never runs.
        /// </summary>
        private void OnPitchPerimeterChange(string e)
        {
            try
            {
                // Empty or non-numeric text throws FormatException from double.Parse, and null
                // throws at Replace, so unlike the diameter handlers bad input here does show an
                // error.
                UpdatePitchPerimeter(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.msgException + ex.Message + Resources.frmHobForSpline_OnLeadTypeChange,
                    Resources.strError, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Запоминает шаг в градусах, введенный пользователем, для выбора допусков фрезы
        /// </summary>
        private void UpdatePitchPerimeter(string e)
        {
            // Uses the same comma-to-dot step as the diameter handlers: "7,5" becomes 7.5, and
            // that value is later compared with the inclusive PitchMin..PitchMax ranges of
            // deviation records.
            _pitchDegUserInputed = double.Parse(e.Replace(",", "."), System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Static because it uses no instance state: it opens the help file at App.HelpFilePath
        /// with the command parameter passed as the keyword, with no owner control.
        /// </summary>
        private static void OnShowHelp(string e)
        {
            try
            {
                System.Windows.Forms.Help.ShowHelp(null, App.HelpFilePath, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.msgException + ex.Message + " Help",
                    Resources.strError, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        // Шаг в градусах, введенный пользователем
        private double _pitchDegUserInputed;

        #region "Select Command"
        /// <summary>
        /// The shaft is reloaded from storage before the window opens, so unsaved edits to the
        /// current shaft are replaced by the loaded values.
        /// </summary>
        private void OnOpenInputParameterFormShaft(HobForSplineLineViewModel obj)
        {
            try
            {
                Shaft = ShaftLoad(Shaft.Id, (int) Shaft.ShaftAlignment,
                    (int) Shaft.ShaftTypeJoint);

                // Each call creates a new window and stores it in _shaftSplineWindow, replacing
                // the reference to the previous one.
                _shaftSplineWindow = new winSplineLineShaft();

                //Notice if hob input parameters should be updated if external or internal diameter was changed.
                Hob.IsAutomaticUpdateHobInput = true;
                // The handler must be attached before ShowDialog, because ShowDialog blocks until
                // the window closes and selections made while it is open are raised through this
                // event.
                _shaftSplineWindow.ParamIdSelected += 
            OnSelectedShaftChanged;

                _shaftSplineWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.msgException + ex.Message + Resources.frmHobForSpline_OnOpenInputParameterFormShaft,
                    Resources.strError, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void OnOpenInputParameterFormHob(object obj)
        {
            try
            {
                // Error lists are cleared before the hob window opens, so errors from the earlier
                // hob do not carry over to the one picked next.
                ResetErrorLists();
                _hobSplineWindow = new WinHobShaft();

                _hobSplineWindow.ParamIdSelected +=(OnSelectedHobChanged);

                _hobSplineWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Resources.frmHobForSpline_OnOpenInputParameterFormHob,
                    Resources.strError, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        #region Save Commands

        /// <summary>
        /// The command parameter decides between updating and inserting: Convert.ToBoolean gives
        /// false for null, parses "True" or "False" strings, and throws FormatException for other
        /// text, which the outer catch reports.
        /// </summary>
        private void OnSaveShaftCommand(object obj)
        {
            try
            {

            if (CanSaveShaft)
            {
                // The current shaft, alignment, joint, accuracy class and hob id are captured
                // before the save call.
                Shaft_FullDataCatch(Shaft.Id, (int) Shaft.ShaftAlignment,
                    (int) Shaft.ShaftTypeJoint, Hob.HobAccuracyClass, Hob.Id);
                var isHobUpdate = Convert.ToBoolean(obj);

                // When the save fails, the method returns before any reload, so the screen keeps
                // the values that were not saved.
                if (
                        !SplineShaft_Upd(Shaft, (int) Shaft.ShaftAlignment, (int) Shaft.ShaftTypeJoint,
                        Hob.Id, isHobUpdate))
                {
                    MessageBox.Show(Resources.strError_CannotSave);
                    return;
                }

                // Only after a successful save are the selected ids read back from storage, so the
                // screen shows what was written, and the shaft list is read again with the saved shaft.
                LoadShortShaftCollection();
                // Runs right after the unawaited list load starts, so the success message may
                // appear before the shaft list has been replaced.
                ReadHobForEditing();

                // The caption is the splined-shaft title, which tells this message apart from the
                // hob save message.
                MessageBox.Show(Resources.strSuccess_DataSavedSuccessfully, Resources.frmHobForSplineLine_SplineShaft);
            }
            else
            {
                MessageBox.Show(Resources.msgFixInputErrors, Resources.strError, MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
            }catch (Exception ex)
            {
                MessageBox.Show(Resources.msgException + ex.Message + Resources.strError_CannotSave,
                    Resources.strError, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        /// <summary>
        /// Follows the same gate and capture steps as OnSaveShaftCommand, but stores the hob in
        /// _selectedHob instead of the shaft.
        /// </summary>
        private void OnSaveHobCommand(object obj)
        {
            try
            {

            if (CanSaveHob)
            {
                Shaft_FullDataCatch(Shaft.Id, (int) Shaft.ShaftAlignment,
                    (int) Shaft.ShaftTypeJoint, Hob.HobAccuracyClass, Hob.Id);

                var isHobUpdate = Convert.ToBoolean(obj);

                // The hob being edited is saved for the current shaft, by which the hob list finds it.
                Hob.Shaft_Z = Shaft.ShaftSplinesNumber;
                Hob.Shaft_internal_d = Shaft.ShaftDiamInternal;
                Hob.Shaft_external_D = Shaft.ShaftDiamExternal;
                // After a failed insert (isHobUpdate false) the error lists are cleared, while
                // after a failed update they are kept, and the same error message is shown in both
                // cases.
                if (!Hob_Save(_selectedHob, isHobUpdate))
                {
                    if (!isHobUpdate)
                    {
                        ResetErrorLists();
                    }

                    MessageBox.Show(Resources.strError_CannotSave);
                }
                else
                {
                    // The hob list is refilled only on success, so the hob just saved, which
                    // carries the current shaft's spline count and diameters, shows up in it.
                    FillHobForShaftShortList();
                    MessageBox.Show(Resources.strSuccess_DataSavedSuccessfully, Resources.strHob);
                }
            }
            else
            {
                MessageBox.Show(Resources.msgFixInputErrors, Resources.strError, MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
            }catch (Exception ex)
            {
                MessageBox.Show(Resources.msgException + ex.Message + Resources.strError_CannotSave,
                    Resources.strError, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        #region Private Methods

        /*
         * OnDrawing.
         * */

        private void OnDrawing(object obj)
        {
            try
            {
            // CanDraw gates the whole drawing; when it is false only the fix-input message is
            // shown.
            if (CanDraw)
            {
                string tokenCaption = Resources.strError;

                UiServices.SetBusyState();

                // The current alignment and joint values are cast to int and passed back through
                // the same mappings the radio buttons use, and Shaft stores what those mappings
                // return.
                Shaft.ShaftAlignment = RadioButtonAlignmentShaft((int) Shaft.ShaftAlignment);
                Shaft.ShaftTypeJoint = RadioButtonTypeJointShaft((int) Shaft.ShaftTypeJoint);
                
                bool validatedInternalDiam = true;
                /*Shaft* internal diameter validation.*/
                if (Shaft.ShaftAlignmentInternal)
                {
                    double maxInternalDiam = 0;
                    double minInternalDiam = 0;

                    if (!validatedInternalDiam)
                    {
                        var resMessage = Resources.frmHobForSplineLine_ErrorValidateAlignInternalDiam;

                        resMessage = resMessage.Replace("%err%", maxInternalDiam.ToString());

                        resMessage = resMessage.Replace("%err1%", minInternalDiam.ToString());

                        // Answering Yes goes on to capture and draw with the values as they are;
                        // No returns before any data is captured.
                        var showError = MessageBox.Show(resMessage,
                            Resources.strError,
                            MessageBoxButton.YesNo, MessageBoxImage.Error);

                        if (showError == MessageBoxResult.Yes)
                        {
                            validatedInternalDiam = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // The capture comes before UpdateView, and the argument is cast to ucDrawing; a
                // parameter of another type throws InvalidCastException, which the catch below
                // reports as a drawing error.
                if (validatedInternalDiam)
                {
                    /*1. Save current shaft and alignment and join before the next step.*/

                    Shaft_FullDataCatch(Shaft.Id, (int) Shaft.ShaftAlignment,
                        (int) Shaft.ShaftTypeJoint, Hob.HobAccuracyClass, Hob.Id);


                    /*2. Draw shaft*/

                    UpdateView((ucDrawing) obj);
                }
            }
            else
            {
                MessageBox.Show(Resources.msgFixInputErrors, Resources.strError, MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
            }
            catch (Exception ex)
            {
                // Any failure in mapping, capturing or drawing ends here with the drawing error
                // text added after the exception message.
                MessageBox.Show(Resources.msgException + ex.Message + Resources.frmHobForSplineLine_DrawingException,
                    Resources.strError, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region Make a decision about Hob(Shaft) validity.

        /// <summary>
        /// Check if associated class properties match the current shaft.
        /// </summary>
        /// <param name="hob">hob entity.</param>
        /// <returns>true if none of the properties has been changed</returns>
        private bool IsHobForCurrentShaft(HobSplinedShaft hob)
        {
            // Uses exact double equality, so a hob stored with an external diameter of 26 matches
            // a shaft of 26.0, but not one of 26.0001. OnSaveHobCommand copies these three fields
            // from Shaft just before saving, so a hob that was just saved matches.
            if (
                hob.Shaft_Z == Shaft.ShaftSplinesNumber &&
                hob.Shaft_internal_d == Shaft.ShaftDiamInternal &&
                hob.Shaft_external_D == Shaft.ShaftDiamExternal
                )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check for decison (Allowed to use values from dbase for drawing.)
        /// </summary>
        /// <param name="deviations">instance for controling validation logic.</param>
        /// <returns>true if value is allowed to use in drawing.</returns>
        private bool IsValidValue(HobForSplineLineDeviation deviations)
        {
            // Both pitch bounds are inclusive: with matching accuracy class and a range of 30 to
            // 45, a pitch of 30 or 45 passes, while 45.5 fails.
            if (
                (deviations.AccuracyClass == Hob.HobAccuracyClass) &&
                (_pitchDegUserInputed >= deviations.PitchMin) &&
                (_pitchDegUserInputed <= deviations.PitchMax))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Each CheckDeviation predicate accepts the records of one DeviatType code. The suffix
        /// equals the code up to 9, CheckDeviationType10 tests 10, and from CheckDeviation10 on the
        /// suffix is one less than the code.
        /// </summary>
        private static bool CheckDeviation(HobForSplineLineDeviation e)
        {
            return e.DeviatType == 1;
        }

        /// <summary>
        /// Every GetPitchDeviationMin variant returns PitchMin without looking at DeviatType, so
        /// the variants differ only in name.
        /// </summary>
        private static double GetPitchDeviationMin(HobForSplineLineDeviation e)
        {
            return e.PitchMin;
        }

        private static bool CheckDeviation2(HobForSplineLineDeviation e)
        {
            return e.DeviatType == 2;
        }

        private static double GetPitchDeviationMin2(HobForSplineLineDeviation e)
        {
            return e.PitchMin;
        }

        private static bool CheckDeviation3(HobForSplineLineDeviation e)
        {
            return e.DeviatType == 3;
        }

        private static bool CheckDeviation4(HobForSplineLineDeviation e)
        {
            return e.DeviatType == 4;
        }

        private static double GetPitchDeviationMin4(HobForSplineLineDeviation e)
        {
            return e.PitchMin;
        }

        private static bool CheckDeviation5(HobForSplineLineDeviation e)
        {
            return e.DeviatType == 5;
        }

        private static double GetPitchDeviationMin5(HobForSplineLineDeviation e)
        {
            return e.PitchMin;
        }

        private static bool CheckDeviation6(HobForSplineLineDeviation e)
        {
            return e.DeviatType == 6;
        }

        private static double GetPitchDeviationMin6(HobForSplineLineDeviation e)
        {
            return e.PitchMin;
        }

        private static bool CheckDeviation7(HobForSplineLineDeviation e)
        {
            return e.DeviatType == 7;
        }

        private static double GetPitchDeviationMin7(HobForSplineLineDeviation e)
        {
            return e.PitchMin;
        }

        private static bool CheckDeviation8(HobForSplineLineDeviation e)
        {
            return e.DeviatType == 8;
        }

        private static double GetPitchDeviationMin8(HobForSplineLineDeviation e)
        {
            return e.PitchMin;
        }

        private static bool CheckDeviation9(HobForSplineLineDeviation e)
        {
            return e.DeviatType == 9;
        }

        private static double GetPitchDeviationMin9(HobForSplineLineDeviation e)
        {
            return e.PitchMin;
        }

        private static bool CheckDeviationType10(HobForSplineLineDeviation e)
        {
            return e.DeviatType == 10;
        }

        private static double GetPitchDeviationMinType10(HobForSplineLineDeviation e)
        {
            return e.PitchMin;
        }

        /// <summary>
        /// Unlike the other predicates it is an instance method, because it also reads
        /// _pitchDegUserInputed. It accepts type 11 only when the pitch lies in the inclusive
        /// range, for example 20 in 15..20, and unlike IsValidValue it does not compare the
        /// accuracy class.
        /// </summary>
        private bool CheckDeviation10(HobForSplineLineDeviation e)
        {
            return e.DeviatType == 11 && _pitchDegUserInputed >= e.PitchMin &&
                   _pitchDegUserInputed <= e.PitchMax;
        }

        private static double GetPitchDeviationMin10(HobForSplineLineDeviation e)
        {
            return e.PitchMin;
        }

        /// <summary>
        /// CheckDeviation11 accepts code 12, one more than its suffix.
        /// </summary>
        private static bool CheckDeviation11(HobForSplineLineDeviation e)
        {
            return e.DeviatType == 12;
        }

        private static double GetPitchDeviationMin11(HobForSplineLineDeviation e)
        {
            return e.PitchMin;
        }

        private static bool CheckDeviation12(HobForSplineLineDeviation e)
        {
            return e.DeviatType == 13;
        }

        private static double GetPitchDeviationMin12(HobForSplineLineDeviation e)
        {
            return e.PitchMin;
        }

        private static bool CheckDeviation13(HobForSplineLineDeviation e)
        {
            return e.DeviatType == 14;
        }

        private static double GetPitchDeviationMin13(HobForSplineLineDeviation e)
        {
            return e.PitchMin;
        }

        /// <summary>
        /// CheckDeviation14 accepts code 15.
        /// </summary>
        private static bool CheckDeviation14(HobForSplineLineDeviation e)
        {
            return e.DeviatType == 15;
        }

        private static double GetPitchDeviationMin14(HobForSplineLineDeviation e)
        {
            return e.PitchMin;
        }

        /// <summary>
        /// CheckDeviation15 accepts code 16, the highest code tested by these predicates.
        /// </summary>
        private static bool CheckDeviation15(HobForSplineLineDeviation e)
        {
            return e.DeviatType == 16;
        }

        private static double GetPitchDeviationMin15(HobForSplineLineDeviation e)
        {
            return e.PitchMin;
        }
        #endregion
    }
}
