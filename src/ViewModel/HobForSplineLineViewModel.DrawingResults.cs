/*
 * Computes a spline-line hob and turns its results, the stored tolerance and roughness records and
 * the title-block data into the list of labelled text cells shown on its drawing.
 * UpdateResultsToDisplay first passes Shaft and Hob to calculationFrezaSplineLineInvolute, then
 * replaces _results with a new list and appends ResultsToDisplay entries keyed "h" plus a number,
 * each with a label and a value text. Tolerances are looked up in HobDrawingDeviationsCollection
 * by DeviatID, DeviatType and DeviatGroup; all lookups but the end-play one take the record with
 * the smallest DeviatValueNum, and a missing record becomes _strEmptyField. Key-slot sizes come
 * from _keySlotData and the stamp from the shared ucDrawingMainDescriptionVM. Some cells are added
 * only for internal shaft alignment or when HobAllMinimumModuleOk is false, and any exception ends
 * the build with a message box.
 */
#pragma warning disable 0168, 1591, 1573, 0108
namespace Freza.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Freza.Helper;
    using Freza.Model;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Messaging;

    #region HobForSplineLineViewModel

    public partial class HobForSplineLineViewModel : Freza.ViewModelBase, System.ComponentModel.INotifyDataErrorInfo
    {
        #region Строки надписей чертежа
        // Начало имени надписи чертежа; за ним следует номер
        private const string _AngleTable = "h";
        // Разделитель частей надписи
        private const string _BackChar = " ";
        // Запятая и точка: десятичный разделитель в тексте и в числе
        private const string _BadComma = ",";
        private const string _GoodComma = ".";
        // Окончания подписей, отличающие точки профиля друг от друга
        private const string _BadCommaPoint = ",,";
        private const string _BadGoodCommas = ",.";
        private const string _GoodBadCommas = ".,";
        // Пустая подпись
        private const string _NullRecord = "";
        // Двухбуквенное имя русского языка
        private const string _RusLng = "ru";
        // Знак перед отклонениями ширины шпоночного паза
        private const string _StringBadZeroPlus = "+";
        // Знак перед допуском
        private const string _strTolerancePrefix = "±";
        // Части строки маркировки
        private const string _strMarkingPrefix = "12. ";
        /// <summary>
        /// Every separator in the marking is a single space except _strDimensionSeparator, which
        /// joins the spline count and the three shaft sizes in the order spline count, internal
        /// diameter, external diameter, spline width.
        /// </summary>
        private const string _strMarkingSplinesSeparator = " ";
        private const string _strDimensionSeparator = "x";
        private const string _strMarkingClassSeparator = " ";
        private const string _strMarkingSeparator = " ";
        private const string _strMarkingPitchSeparator = " ";
        // Обозначение вала: начало и разделитель числа шлицев и диаметра
        private const string _strShaftDesignationPrefix = "";
        /// <summary>
        /// Joins the spline count and internal diameter in the shaft designation written to cells
        /// h317 and h441.
        /// </summary>
        private const string frmHobForGear_ShaftSplinesNumber = "x";
        // Начала пунктов технических требований, у которых нет своего номера
        private const string _strCircleStepNotePrefix = "";
        private const string _strDirChipFluteNotePrefix = "";
        private const string _strHelicLineNotePrefix = "";
        /// <summary>
        /// Counting the lines of the note text built for cell h393, the strDim4Ref line is the
        /// ninth and the marking line, which starts with _strMarkingPrefix, is the twelfth.
        /// </summary>
        private const string _strDim4RefNotePrefix = "9. ";
        #endregion

        /// <summary>
        /// Вид допуска фрезы (DeviatID)
        /// </summary>
        private enum EnumHobDeviatID { hobdevU = 1, hobdevT2, hobdec, hobdevA, hobdevB, hobdevC, hobdevH, hobdevJK, hobdevR }

        /// <summary>
        /// Тип допуска фрезы (DeviatType); типы 9 и выше проверяют CheckDeviation9, CheckDeviationType10 и следующие
        /// </summary>
        private enum EnumHobDeviatType { hobTypeRadialRunOut = 1, hobTypeSw, hobTypeDiameterClasses, hobTypeFlRFs, hobTypeJsBolts, hobTypeL1, hobTypeR2r1, hobTypeShShb }

        /// <summary>
        /// Reads Shaft, Hob and HobDrawingDeviationsCollection; a null Shaft or Hob throws inside
        /// the try and ends in the message box. The list is rebuilt on each call in a fixed order
        /// that does not follow the numeric suffixes (h413 is added before h361, h335 after h529),
        /// so a cell's position in _results is not its number.
        /// </summary>
        private void UpdateResultsToDisplay()
    	{
    		double dShaftDiamCircleContact;
            string rstrDiamHole_d_minus_Cylinder, ToothThicknessNeed, DifferenceNeighbourSteps_dev, Tooth_profile_then_dev, Do_angle_bolts_dev, HelicLine_dev, AxialPitch_dev, strMarking;
          	List<HobForSplineLineDeviation> collarTapfDev;
          	HobForSplineLineDeviation oHoleDiameter, oRadialRunOut_collars;
          	string RadialRunOut_collars;
            HobForSplineLineDeviation oEnd_play_collar;
            string End_play_collar;
            HobForSplineLineDeviation oRadialRunOut_on_the_outer_of_tooth;
            string RadialRunOut_on_the_outer;
            HobForSplineLineDeviation oChamfer_lead, oDifferenceNeighbourSteps, oTooth_profile_then;
            double Tooth_profile_then_double_tmp;
            string Tooth_profile_then;
            HobForSplineLineDeviation oDo_bolts, oHelicLine, oAxialPitch;
            string strAngleFluteHelix;
            HobForSplineLineDeviation oRough_fit_hole;
            string Rough_fit_hole;
            HobForSplineLineDeviation oRough_fit_hole_dev;
            string Rough_fit_hole_dev;
            HobForSplineLineDeviation oRough_back_side_tooth_surf;
            string Rough_back_surf_tooth;
            HobForSplineLineDeviation oRough_Cilinder_surf_collar;
            string Rough_Cilinder_surf_collar;
            HobForSplineLineDeviation oRough_collar_end;
            string Rough_collar_end;
            HobForSplineLineDeviation oRadiusBottomFlute;
            string RadiusBottomFlute;
            KeySlot oBrocking_key_slot = null;
            string rstrBesselCollarDiameter_1, rstrL_bolt_plus_Cylinder_plus_DeviationTwo;
            // Reused for two wrap widths: 70 or 82 for the technical-requirements text and 28 or
            // 34 for the drawing name.
            int iLineWidth;
          	ucDrawingMainDescriptionViewModel _vmDrawingMainDescription;
            string DrawingMain_DrawingNumber, DrawingMain_Material, DrawingMain_Company, DrawingMain_Developer, DrawingMain_Tester, DrawingMain_TechControl, DrawingMain_NormControl, DrawingMain_Approve;
            double dWeightGear;

    		try {

    			// Stays 0 unless the shaft has the circle-contact option set, so
    			// calculationFrezaSplineLineInvolute receives 0 for shafts without it.
    			dShaftDiamCircleContact = 0;

                if (Shaft.IsShaftDiameterCircleContact)
                {
                    if (Shaft.ShaftDiameterCircleContact.ToString() != string.Empty)
                    {
                        dShaftDiamCircleContact = Shaft.ShaftDiameterCircleContact;
                    }
                }

          		// Runs before _results is replaced, so an exception thrown here leaves the list
          		// from the previous call untouched. The Result values, HobRootDiam_Df1, p_Ke8,
          		// HobOuterDiam and the like are read only after this call returns.
          		calculationFrezaSplineLineInvolute(Shaft.ShaftAlignment, dShaftDiamCircleContact, Shaft, Hob);

                // A fresh list on every call; if an exception occurs further on, the entries added
                // up to that point remain in _results.
                _results = new List<ResultsToDisplay>();

          		// Unlike the notes below this starts as string.Empty, so when
          		// HobDrawingDeviationsCollection is null cell h69 ends with a bare trailing space
          		// instead of _strEmptyField.
          		rstrDiamHole_d_minus_Cylinder = string.Empty;
                // These note values default to _strEmptyField and keep it when the collection is
                // null or the matching record is missing; all of them end up in the h393 note
                // text.
                ToothThicknessNeed = _strEmptyField;
                DifferenceNeighbourSteps_dev = _strEmptyField;
                Tooth_profile_then_dev = _strEmptyField;
                Do_angle_bolts_dev = _strEmptyField;
                HelicLine_dev = _strEmptyField;
                AxialPitch_dev = _strEmptyField;
                strMarking = _strEmptyField;

                #region Calculations.

                // When the collection is null this whole block is skipped: cells h1 to h61 are
                // never added, and strMarking keeps _strEmptyField, to which only the trade-mark
                // text is appended later.
                if (HobDrawingDeviationsCollection != null)
                {
                    // Narrows the collection to the hobdevU and hobdevT2 records. The lookups that
                    // read collarTapfDev search only this subset; those that filter on another
                    // DeviatID search the whole collection.
                    collarTapfDev = HobDrawingDeviationsCollection.Where(dev => dev.DeviatID == (int)EnumHobDeviatID.hobdevU || dev.DeviatID == (int)EnumHobDeviatID.hobdevT2).ToList();
                    // CheckDeviation9 decides which records qualify; among them the smallest
                    // DeviatValueNum wins, and because OrderBy is stable a tie keeps the record
                    // that comes first in the collection. The same rule holds for every lookup
                    // below that uses OrderBy.
                    oHoleDiameter = collarTapfDev.Where(CheckDeviation9).OrderBy(dev => dev.DeviatValueNum).FirstOrDefault();
                    rstrDiamHole_d_minus_Cylinder = oHoleDiameter == null ? _strEmptyField : oHoleDiameter.DeviatValue;
                    // With the enum values this keeps records whose DeviatID is 1 (hobdevU) and
                    // DeviatType is 1 (hobTypeRadialRunOut); cells h1 and h5 then show the same
                    // value.
                    oRadialRunOut_collars = collarTapfDev.Where(dev => dev.DeviatID == (int)EnumHobDeviatID.hobdevU).ToList().Where(dev => dev.DeviatType == (int)EnumHobDeviatType.hobTypeRadialRunOut).OrderBy(dev => dev.DeviatValueNum).FirstOrDefault();
                    RadialRunOut_collars = oRadialRunOut_collars == null ? _strEmptyField : oRadialRunOut_collars.DeviatValue;                    
                    _results.Add(new ResultsToDisplay(_AngleTable + "1", Properties.Resources.frmHobForGear_devRadialRunOutCollars2, RadialRunOut_collars));
                    _results.Add(new ResultsToDisplay(_AngleTable + "5", Properties.Resources.frmHobForGear_devRadialRunOutCollars2, RadialRunOut_collars));
                    // No OrderBy here, so the first hobdevT2 record in collection order is taken,
                    // not the smallest; cells h9 and h13 both show it.
                    oEnd_play_collar = collarTapfDev.Where(dev => dev.DeviatID == (int)EnumHobDeviatID.hobdevT2).FirstOrDefault();
                    End_play_collar = oEnd_play_collar == null ? _strEmptyField : oEnd_play_collar.DeviatValue;
                    _results.Add(new ResultsToDisplay(_AngleTable + "9", Properties.Resources.frmHobForGear_devEndPlayCollars3, End_play_collar));
                    _results.Add(new ResultsToDisplay(_AngleTable + "13", Properties.Resources.frmHobForGear_devEndPlayCollars3, End_play_collar));
                    // Searches the whole collection, so hobdevU records and hobdec records of group
                    // I are both considered.
                    oRadialRunOut_on_the_outer_of_tooth = HobDrawingDeviationsCollection.Where(dev => dev.DeviatID == (int)EnumHobDeviatID.hobdevU || (dev.DeviatID == (int)EnumHobDeviatID.hobdec && dev.DeviatGroup.Trim().ToUpper() == "I")).ToList().Where(dev => dev.DeviatType == (int)EnumHobDeviatType.hobTypeRadialRunOut).OrderBy(dev => dev.DeviatValueNum).FirstOrDefault();
                    RadialRunOut_on_the_outer = oRadialRunOut_on_the_outer_of_tooth == null ? _strEmptyField : oRadialRunOut_on_the_outer_of_tooth.DeviatValue;
                    _results.Add(new ResultsToDisplay(_AngleTable + "17", Properties.Resources.frmHobForGear_devRadialRunOutOnOuterOfTooth4, RadialRunOut_on_the_outer));
                    // Requires DeviatID hobdec, so it searches the whole collection; without such a
                    // record ToothThicknessNeed stays _strEmptyField.
                    oChamfer_lead = HobDrawingDeviationsCollection.Where(dev => dev.DeviatID == (int)EnumHobDeviatID.hobdec && dev.DeviatGroup.Trim().ToUpper() == "I" && dev.DeviatType == (int)EnumHobDeviatType.hobTypeSw).OrderBy(dev => dev.DeviatValueNum).FirstOrDefault();
                    // The unit text from Properties.Resources.strMM is appended straight after the
                    // record's value with no separator; a missing record gets _strEmptyField
                    // without the unit. The same pattern is used for the other notes below.
                    ToothThicknessNeed = oChamfer_lead == null ? _strEmptyField : oChamfer_lead.DeviatValue + Properties.Resources.strMM;
                    // CheckDeviationType10 decides which of the hobdevU and hobdevT2 records
                    // qualify for the difference of neighbouring steps.
                    oDifferenceNeighbourSteps = collarTapfDev.Where(CheckDeviationType10).OrderBy(dev => dev.DeviatValueNum).FirstOrDefault();
                    DifferenceNeighbourSteps_dev = oDifferenceNeighbourSteps == null ? _strEmptyField : oDifferenceNeighbourSteps.DeviatValue + Properties.Resources.strMM;
                    // The group test ignores case and surrounding spaces, so " kg" and "KG" both
                    // pass; a record in the subset with a null DeviatGroup throws here, and the
                    // catch at the end reports it.
                    oTooth_profile_then = collarTapfDev.Where(dev => dev.DeviatGroup.Trim().ToUpper() == "KG" && dev.DeviatType == (int)EnumHobDeviatType.hobTypeJsBolts).OrderBy(dev => dev.DeviatValueNum).FirstOrDefault();
                    // Both are reset before the branch, so with no record the number is 0 and the
                    // text is _strEmptyField.
                    Tooth_profile_then_double_tmp = 0; Tooth_profile_then = _strEmptyField;
                    if (oTooth_profile_then != null) {
                        // Spaces are stripped from the stored text and a comma becomes a dot so it
                        // parses with the invariant culture; " 0,02" becomes "0.02". If parsing
                        // fails the value stays 0, and after scaling the cell text is the
                        // tolerance sign followed by 0.
                        Tooth_profile_then = oTooth_profile_then.DeviatValue.Replace(_BackChar, "").Trim();
                        double.TryParse(Tooth_profile_then.Replace(_BadComma, _GoodComma), NumberStyles.Any, CultureInfo.InvariantCulture, out Tooth_profile_then_double_tmp);
                        // Treats the stored value as a rate per 100 mm and scales it to the
                        // cutting length, rounding to 3 places. For example, 0.02 per 100 mm over
                        // ResultCuttingLength = 80 gives 0.02 × 80 / 100 = 0.016.
                        Tooth_profile_then_double_tmp = Math.Round((ResultCuttingLength * Tooth_profile_then_double_tmp) / 100, 3);
                        // ToString follows the current culture and any dot is then turned into a
                        // comma, so 0.016 is written as ±0,016 whether the culture uses a dot or a
                        // comma.
                        Tooth_profile_then = _strTolerancePrefix + Tooth_profile_then_double_tmp.ToString().Replace(_GoodComma, _BadComma);
                    }
                    Tooth_profile_then_dev = oTooth_profile_then == null ? _strEmptyField : Tooth_profile_then + Properties.Resources.strMM;
                    // Like the tooth-profile lookup this needs group KG, but with DeviatType
                    // hobTypeL1 (6); the value is prefixed with a space before the unit is
                    // appended.
                    oDo_bolts = collarTapfDev.Where(dev => dev.DeviatGroup.Trim().ToUpper() == "KG" && dev.DeviatType == (int)EnumHobDeviatType.hobTypeL1).OrderBy(dev => dev.DeviatValueNum).FirstOrDefault();
                    Do_angle_bolts_dev = oDo_bolts == null ? _strEmptyField : _BackChar + oDo_bolts.DeviatValue + Properties.Resources.strMM;
                    // CheckDeviation11 and CheckDeviation12 pick the helical-line and axial-pitch
                    // records from the hobdevU/hobdevT2 subset; the axial-pitch text gets a
                    // leading space, the helical one does not.
                    oHelicLine = collarTapfDev.Where(CheckDeviation11).OrderBy(dev => dev.DeviatValueNum).FirstOrDefault();
                    HelicLine_dev = oHelicLine == null ? _strEmptyField : oHelicLine.DeviatValue + Properties.Resources.strMM;
                    oAxialPitch = collarTapfDev.Where(CheckDeviation12).OrderBy(dev => dev.DeviatValueNum).FirstOrDefault();
                    AxialPitch_dev = oAxialPitch == null ? _strEmptyField : _BackChar + oAxialPitch.DeviatValue + Properties.Resources.strMM;
                    // Converted to text here only for the marking; cells h65 and h373 call the
                    // same conversion again outside this block.
                    strAngleFluteHelix = FrezaMath.RadToDegMin(ResultHelixAngle, Properties.Resources.strDegree, Properties.Resources.strMinute).ToString();
                    // The marking reads: prefix, drawing-number text, spline count x internal
                    // diameter x external diameter x spline width, class word and accuracy class,
                    // helix angle, lead rounded to _roundDigits, and steel quality. The trade mark
                    // is appended later, after this block.
                    strMarking = _strMarkingPrefix + Properties.Resources.strMarkingDrawingN + _strMarkingSplinesSeparator + Shaft.ShaftSplinesNumber.ToString()
                        + _strDimensionSeparator + Shaft.ShaftDiamInternal.ToString()
                        + _strDimensionSeparator + Shaft.ShaftDiamExternal
                        + _strDimensionSeparator + Shaft.ShaftSplineWide
                        + _strMarkingClassSeparator + Properties.Resources.strClass + _BackChar + Hob.HobAccuracyClass
                        + _strMarkingSeparator + strAngleFluteHelix
                        + _strMarkingPitchSeparator + Math.Round(ResultLead, _roundDigits).ToString()
                        + _strMarkingSeparator + Properties.Resources.strSteelQuality;
                    // hobdevH is not in collarTapfDev, so this lookup and those of hobdevJK,
                    // hobdevC, hobdevA and hobdevB below search the whole collection.
                    oRough_fit_hole = HobDrawingDeviationsCollection.Where(dev => dev.DeviatID == (int)EnumHobDeviatID.hobdevH).ToList().Where(dev => dev.DeviatType == (int)EnumHobDeviatType.hobTypeDiameterClasses).OrderBy(dev => dev.DeviatValueNum).FirstOrDefault();
                    Rough_fit_hole = oRough_fit_hole == null ? _strEmptyField : oRough_fit_hole.DeviatValue;
                    _results.Add(new ResultsToDisplay(_AngleTable + "21", Properties.Resources.frmHobForGear_roughFitHole13, Rough_fit_hole));
                    oRough_fit_hole_dev = HobDrawingDeviationsCollection.Where(dev => dev.DeviatID == (int)EnumHobDeviatID.hobdevJK).ToList().Where(dev => dev.DeviatType == (int)EnumHobDeviatType.hobTypeDiameterClasses).OrderBy(dev => dev.DeviatValueNum).FirstOrDefault();
                    Rough_fit_hole_dev = oRough_fit_hole_dev == null ? _strEmptyField : oRough_fit_hole_dev.DeviatValue;
                    _results.Add(new ResultsToDisplay(_AngleTable + "25", Properties.Resources.frmHobForGear_roughFitHole13, Rough_fit_hole_dev));
                    // For hobdevC the record is chosen by DeviatGroup "H" alone, with no
                    // DeviatType test; its value fills h29, h33 and h37 and, for internal
                    // alignment, h41 and h45.
                    oRough_back_side_tooth_surf = HobDrawingDeviationsCollection.Where(dev => dev.DeviatID == (int)EnumHobDeviatID.hobdevC).ToList().Where(dev => dev.DeviatGroup.Trim().ToUpper() == "H").OrderBy(dev => dev.DeviatValueNum).FirstOrDefault();
                    Rough_back_surf_tooth = oRough_back_side_tooth_surf == null ? _strEmptyField : oRough_back_side_tooth_surf.DeviatValue;
                    _results.Add(new ResultsToDisplay(_AngleTable + "29", Properties.Resources.frmHobForGear_roughBackSideToothSurf15, Rough_back_surf_tooth));
                    _results.Add(new ResultsToDisplay(_AngleTable + "33", Properties.Resources.frmHobForGear_roughBackSurfToothOuter16, Rough_back_surf_tooth));
                    _results.Add(new ResultsToDisplay(_AngleTable + "37", Properties.Resources.frmHobForGear_roughChamferSpline, Rough_back_surf_tooth));
                    // Cells h41 and h45 carry the empty label constant and exist only when
                    // Shaft.ShaftAlignmentInternal is true.
                    if (Shaft.ShaftAlignmentInternal) {
                        _results.Add(new ResultsToDisplay(_AngleTable + "41", _NullRecord, Rough_back_surf_tooth));
                        _results.Add(new ResultsToDisplay(_AngleTable + "45", _NullRecord, Rough_back_surf_tooth));
                    }
                    // hobdevA is matched with type hobTypeShShb (8) and hobdevB below with
                    // hobTypeFlRFs (4); each value is written to two cells.
                    oRough_Cilinder_surf_collar = HobDrawingDeviationsCollection.Where(dev => dev.DeviatID == (int)EnumHobDeviatID.hobdevA).ToList().Where(dev => dev.DeviatType == (int)EnumHobDeviatType.hobTypeShShb).OrderBy(dev => dev.DeviatValueNum).FirstOrDefault();
                    Rough_Cilinder_surf_collar = oRough_Cilinder_surf_collar == null ? _strEmptyField : oRough_Cilinder_surf_collar.DeviatValue;
                    _results.Add(new ResultsToDisplay(_AngleTable + "49", Properties.Resources.frmHobForGear_roughCilinderSurfCollar17, Rough_Cilinder_surf_collar));
                    _results.Add(new ResultsToDisplay(_AngleTable + "53", Properties.Resources.frmHobForGear_roughCilinderSurfCollar17, Rough_Cilinder_surf_collar));
                    oRough_collar_end = HobDrawingDeviationsCollection.Where(dev => dev.DeviatID == (int)EnumHobDeviatID.hobdevB).ToList().Where(dev => dev.DeviatType == (int)EnumHobDeviatType.hobTypeFlRFs).OrderBy(dev => dev.DeviatValueNum).FirstOrDefault();
                    Rough_collar_end = oRough_collar_end == null ? _strEmptyField : oRough_collar_end.DeviatValue;
                    _results.Add(new ResultsToDisplay(_AngleTable + "57", Properties.Resources.frmHobForGear_roughCollarEnd18, Rough_collar_end));
                    _results.Add(new ResultsToDisplay(_AngleTable + "61", Properties.Resources.frmHobForGear_roughCollarEnd18, Rough_collar_end));
                }
        		// From here on cells are added whether or not the deviation collection exists.
        		_results.Add(new ResultsToDisplay(_AngleTable + "65", Properties.Resources.frmHobForGear_AngleFluteHelix, FrezaMath.RadToDegMin(ResultHelixAngle, Properties.Resources.strDegree, Properties.Resources.strMinute)));
        		// Built as space, diameter label, space, HobDiamHole_d, space and the hole
        		// tolerance text; the same space-label-space pattern precedes the other diameters
        		// below.
        		_results.Add(new ResultsToDisplay(_AngleTable + "69", Properties.Resources.lblHobDiamHole_d, _BackChar + Properties.Resources.lblHobDiamHole_d + _BackChar + Hob.HobDiamHole_d + _BackChar + rstrDiamHole_d_minus_Cylinder));
        		_results.Add(new ResultsToDisplay(_AngleTable + "73", Properties.Resources.frmHobForGear_d_neckInHoleFit, _BackChar + Properties.Resources.lblHobDiamHole_d + _BackChar + Math.Round(HobRootDiam_Df1, _roundDigits).ToString()));
                // Math.Round without a mode rounds halves to even, so a HobLengthQuarter of 12.5
                // shows as 12 and 13.5 as 14; h77 and h81 carry the same text.
                _results.Add(new ResultsToDisplay(_AngleTable + "77", Properties.Resources.frmHobForGear_l_beltInHoleFit, Math.Round(HobLengthQuarter, 0).ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "81", Properties.Resources.frmHobForGear_l_beltInHoleFit, Math.Round(HobLengthQuarter, 0).ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "85", Properties.Resources.lblHobDiamCollar_d1, _BackChar + Properties.Resources.lblHobDiamHole_d + _BackChar + Hob.HobDiamCollar_d1));
                _results.Add(new ResultsToDisplay(_AngleTable + "89", Properties.Resources.lblHobExternalDiam_dao, _BackChar + Properties.Resources.lblHobDiamHole_d + _BackChar + Hob.HobExternalDiam_dao));
        		// The hub diameter always uses 3 decimals instead of _roundDigits and is followed
        		// by the calculated marker and a trailing space.
        		_results.Add(new ResultsToDisplay(_AngleTable + "93", Properties.Resources.frmHobForGear_DiameterGeneratedPitch, _BackChar + Properties.Resources.lblHobDiamHole_d + _BackChar + Math.Round(ResultHubDiam, 3).ToString() + _BackChar + Properties.Resources.strCalculated + _BackChar));
        		_results.Add(new ResultsToDisplay(_AngleTable + "97", Properties.Resources.lblHobLengthCollar_l1, Hob.HobLengthCollar_l1.ToString()));
        		_results.Add(new ResultsToDisplay(_AngleTable + "101", Properties.Resources.frmHobForGear_L_cut, Math.Round(ResultCuttingLength, _roundDigits).ToString()));
        		_results.Add(new ResultsToDisplay(_AngleTable + "105", Properties.Resources.lblHobLength_L, Hob.HobLength_L.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "109", Properties.Resources.lblHobDiamCollar_d1, _BackChar + Properties.Resources.lblHobDiamHole_d + _BackChar + Hob.HobDiamCollar_d1));
                // For these descriptive cells the label and the value are the same resource text.
                _results.Add(new ResultsToDisplay(_AngleTable + "113", Properties.Resources.str2Chamfers_desc, Properties.Resources.str2Chamfers_desc));
                _results.Add(new ResultsToDisplay(_AngleTable + "117", Properties.Resources.str2Chamfers_desc, Properties.Resources.str2Chamfers_desc));
        		_results.Add(new ResultsToDisplay(_AngleTable + "121", Properties.Resources.frmHobForGear_ToothProfileNormal, Properties.Resources.frmHobForGear_ToothProfileNormal));
                _results.Add(new ResultsToDisplay(_AngleTable + "125", Properties.Resources.strBaseLine, Properties.Resources.strBaseLine));
                // The two ordinates use _roundDigits, while the land and diameter values from h153
                // to h173 use _roundDigitsFine; changing either constant changes every cell of its
                // group.
                _results.Add(new ResultsToDisplay(_AngleTable + "129", Properties.Resources.frmHobForSplineLine_OrdinatePoint + _BadComma, Math.Round(ResultOrdinateA, _roundDigits).ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "133", Properties.Resources.frmHobForSplineLine_OrdinatePoint + _GoodComma, Math.Round(ResultOrdinateB, _roundDigits).ToString()));
                // Point p_Ke8 is shown only when HobAllMinimumModuleOk is false. Cells 173 to 185
                // below follow the same rule, so with the flag set those suffixes are missing from
                // the list.
                if (HobAllMinimumModuleOk == false) {
                    _results.Add(new ResultsToDisplay(_AngleTable + "137", Properties.Resources.frmHobForSplineLine_OrdinatePoint + _BadCommaPoint, Math.Round(p_Ke8, _roundDigits).ToString()));
                }
                // The fillet height uses _roundDigitsFine, while the fillet coordinates in h145
                // and h149 use _roundDigits.
                _results.Add(new ResultsToDisplay(_AngleTable + "141", Properties.Resources.frmHobForSplineLine_RadiusChangingCircle, Math.Round(ResultFilletHeight, _roundDigitsFine).ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "145", Properties.Resources.frmHobForSplineLine_CoordinateChangingRadius + _BadGoodCommas, Math.Round(ResultFilletRadiusB, _roundDigits).ToString()));
                // The absolute value is shown, so the sign of ResultFilletRadiusA never reaches
                // the drawing.
                _results.Add(new ResultsToDisplay(_AngleTable + "149", Properties.Resources.frmHobForSplineLine_CoordinateChangingRadius + _GoodBadCommas, Math.Round(Math.Abs(ResultFilletRadiusA), _roundDigits).ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "153", Properties.Resources.frmHobForSplineLine_HobDiamMiddle, _BackChar + Properties.Resources.lblHobDiamHole_d + _BackChar + Math.Round(ResultRootDiam, _roundDigitsFine).ToString()));
                // Here the spaced diameter sign is the label itself and the value is D0 without
                // it.
                _results.Add(new ResultsToDisplay(_AngleTable + "157", _BackChar + Properties.Resources.lblHobDiamHole_d + _BackChar, Math.Round(HobDiamForChamferCut_D0, _roundDigitsFine).ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "161", Properties.Resources.frmHobForSplineLine_ToothThicknessHobBaseLine, Math.Round(ResultChord, _roundDigitsFine).ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "165", Properties.Resources.frmHobForSplineLine_ToothThicknessPoint + _BadComma, Math.Round(ResultLandA, _roundDigitsFine).ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "169", Properties.Resources.frmHobForSplineLine_ToothThicknessPoint + _GoodComma, Math.Round(ResultLandB, _roundDigitsFine).ToString()));
                if (HobAllMinimumModuleOk == false) {
                    _results.Add(new ResultsToDisplay(_AngleTable + "173", Properties.Resources.frmHobForSplineLine_ToothThicknessPoint + _GoodBadCommas, Math.Round(ResultLandC, _roundDigitsFine).ToString()));
                    _results.Add(new ResultsToDisplay(_AngleTable + "177", _BackChar + Properties.Resources.frmHobForSplineLine_ToothThicknessBottomRadius, Math.Round(ResultLfR, _roundDigitsFine).ToString()));
                    // h181 and h185 show HobOuterDiam and HobOuterDiam_a with _roundDigits, unlike
                    // the _roundDigitsFine values just above them.
                    _results.Add(new ResultsToDisplay(_AngleTable + "181", Properties.Resources.BackChises, Math.Round(HobOuterDiam, _roundDigits).ToString()));
                    _results.Add(new ResultsToDisplay(_AngleTable + "185", Properties.Resources.str30, Math.Round(HobOuterDiam_a, _roundDigits).ToString()));
                }
                _results.Add(new ResultsToDisplay(_AngleTable + "189", Properties.Resources.frmHobForSplineLine_ToothHeightBeginChamfer, Math.Round(ResultEzf, _roundDigits).ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "193", _BackChar + Properties.Resources.PolyString, Math.Round(ResultDepth, _roundDigits).ToString()));
                // h197 exists only for internal alignment, as do h41, h45 and h221.
                if (Shaft.ShaftAlignmentInternal)
                {
                    _results.Add(new ResultsToDisplay(_AngleTable + "197", _BackChar + Properties.Resources.frmHobForSplineLine_ToothHeightInnerAlignment, Math.Round(ResultHs, _roundDigits).ToString()));
                }
                _results.Add(new ResultsToDisplay(_AngleTable + "201", Properties.Resources.frmHobForSplineLine_High_of_tooth_to_start_line, Math.Round(ResultDepthS6, _roundDigits).ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "205", Properties.Resources.frmHobForGear_ToothHeight, Math.Round(HobToothHeight, _roundDigits).ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "209", Properties.Resources.PolyString, Math.Round(ResultDepthA, _roundDigits).ToString()));
                
                // This reads HobDrawingDeviationsCollection directly, outside the null check
                // above, so a null collection gives no record and cell 213 shows _strEmptyField.
                oRadiusBottomFlute = HobDrawingDeviationsCollection?.Where(dev => dev.DeviatID == (int)EnumHobDeviatID.hobdevR).ToList().Where(dev => dev.DeviatType == (int)EnumHobDeviatType.hobTypeR2r1).OrderBy(dev => dev.DeviatValueNum).FirstOrDefault();
                RadiusBottomFlute = oRadiusBottomFlute == null ? _strEmptyField : oRadiusBottomFlute.DeviatValue;
                _results.Add(new ResultsToDisplay(_AngleTable + "213", Properties.Resources.frmHobForSplineLine_RadiusBottomFlute11, RadiusBottomFlute));
                // h217 reuses the bottom-flute radius label but shows ResultChipFluteWidth.
                _results.Add(new ResultsToDisplay(_AngleTable + "217", Properties.Resources.frmHobForSplineLine_RadiusBottomFlute11, Math.Round(ResultChipFluteWidth, _roundDigits).ToString()));
                if (Shaft.ShaftAlignmentInternal)
                {
                    // A HobAlignmentRadius of exactly 0.0 is treated as not set and shown as
                    // _strEmptyField; any other value is written unrounded in the current culture.
                    _results.Add(new ResultsToDisplay(_AngleTable + "221", Properties.Resources.frmHobForSplineLine_RadiusBottomFlute11, HobAlignmentRadius == 0.0 ? _strEmptyField : HobAlignmentRadius.ToString()));
                }
                _results.Add(new ResultsToDisplay(_AngleTable + "225", Properties.Resources.frmHobForSplineLine_DimTestRing, Properties.Resources.frmHobForSplineLine_DimTestRing));
                // h229 to h273 list the spline count, diameters, width, their top and low
                // deviations and the chamfer; most of the same shaft data is repeated in h317 to
                // h349 and in h441 to h473, so the three groups have to be kept in step.
                _results.Add(new ResultsToDisplay(_AngleTable + "229", Properties.Resources.lblShaftSplinesNumber, Shaft.ShaftSplinesNumber.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "233", Properties.Resources.lblShaftDiamInternalDeviationTop, Shaft.ShaftDiamInternalDeviationTop.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "237", Properties.Resources.lblShaftDiamInternal, _BackChar + Properties.Resources.lblHobDiamHole_d + _BackChar + Shaft.ShaftDiamInternal));
                _results.Add(new ResultsToDisplay(_AngleTable + "241", Properties.Resources.lblShaftDiamInternalDeviationLow, Shaft.ShaftDiamInternalDeviationLow.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "245", Properties.Resources.lblShaftDiamExternalDeviationTop, Shaft.ShaftDiamExternalDeviationTop.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "249", Properties.Resources.lblShaftDiamExternal, _BackChar + Properties.Resources.lblHobDiamHole_d + _BackChar + Shaft.ShaftDiamExternal));
                _results.Add(new ResultsToDisplay(_AngleTable + "253", Properties.Resources.lblShaftDiamExternalDeviationLow, Shaft.ShaftDiamExternalDeviationLow.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "257", Properties.Resources.lblShaftSplineWideDeviationTop, Shaft.ShaftSplineWideDeviationTop.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "261", Properties.Resources.lblShaftSplineWide, Shaft.ShaftSplineWide.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "265", Properties.Resources.lblShaftSplineWideDeviationLow, Shaft.ShaftSplineWideDeviationLow.ToString()));
                // The chamfer top deviation is prefixed by the spaced chamfer label, while h273
                // shows ChamferDim alone.
                _results.Add(new ResultsToDisplay(_AngleTable + "269", Properties.Resources.lblShaftChamferSplineDeviationTop, _BackChar + Properties.Resources.lblChamferDim + _BackChar + Shaft.ChamferDeviationTop));
                _results.Add(new ResultsToDisplay(_AngleTable + "273", Properties.Resources.lblChamferDim, Shaft.ChamferDim.ToString()));
                // The backing value ends with a space and a degree sign; from h277 to h283 the
                // suffixes advance by 2 instead of by 4.
                _results.Add(new ResultsToDisplay(_AngleTable + "277", Properties.Resources.frmHobForGear_BackingValue, Math.Round(ResultZmax, _roundDigits).ToString() + _BackChar + "°"));
                _results.Add(new ResultsToDisplay(_AngleTable + "279", Properties.Resources.frmHobForGear_ChipBreakingFluteDepth, Math.Round(ResultGabaritD2, _roundDigits).ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "281", Properties.Resources.lblChipFlute_zo, Hob.HobChipFlute_zo.ToString()));
                // Rounded to one decimal place and prefixed with "r=". For example, ResultHoleDiam = 1.46 is
                // shown as r=1.5.
                _results.Add(new ResultsToDisplay(_AngleTable + "283", Properties.Resources.frmHobForGear_r_OnBottomChipFlute, "r=" + Math.Round(ResultHoleDiam, 1).ToString()));
                
                // The key slot is looked up by the hob's hole diameter; with no slot, h285, h293,
                // h301, h305 and h309 show _strEmptyField, and h289 and h297 show it after their
                // padding steps.
                oBrocking_key_slot = _keySlotData.KeySlot_Get(Hob.HobDiamHole_d);
                // Built from HobDiamHole_d and the slot's T2, then passed to
                // CommonValues.FillRightBySpaces with width 4 before it is shown in h289.
                rstrBesselCollarDiameter_1 = oBrocking_key_slot == null ? _strEmptyField : (Hob.HobDiamHole_d + oBrocking_key_slot.T2).ToString();
                rstrBesselCollarDiameter_1 = CommonValues.FillRightBySpaces(rstrBesselCollarDiameter_1, 4);
                _results.Add(new ResultsToDisplay(_AngleTable + "285", Properties.Resources.KeySlot_B, oBrocking_key_slot == null ? _strEmptyField : (oBrocking_key_slot.B).ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "289", Properties.Resources.KeySlot_C, rstrBesselCollarDiameter_1));
                _results.Add(new ResultsToDisplay(_AngleTable + "293", Properties.Resources.KeySlot_C_dev_top, oBrocking_key_slot == null ? _strEmptyField : _BackChar + _BackChar + _BackChar + oBrocking_key_slot.T2_dev));
                // R is rounded to one place and prefixed with two spaces; if the trimmed text is
                // shorter than 4 characters, two more spaces are added. R = 1.6 gives "1.6" (3
                // characters) and so four leading spaces, while R = 10.5 gives "10.5" and keeps
                // two.
                rstrL_bolt_plus_Cylinder_plus_DeviationTwo = oBrocking_key_slot == null ? _strEmptyField : (_BackChar + _BackChar + Math.Round(oBrocking_key_slot.R, 1).ToString());
                if (rstrL_bolt_plus_Cylinder_plus_DeviationTwo.Trim().Length < 4) { rstrL_bolt_plus_Cylinder_plus_DeviationTwo = _BackChar + _BackChar + rstrL_bolt_plus_Cylinder_plus_DeviationTwo; }

                _results.Add(new ResultsToDisplay(_AngleTable + "297", Properties.Resources.KeySlot_R, rstrL_bolt_plus_Cylinder_plus_DeviationTwo));
                // Both the top and the bottom B deviation are written with a leading plus sign.
                _results.Add(new ResultsToDisplay(_AngleTable + "301", Properties.Resources.KeySlot_B_dev_top, oBrocking_key_slot == null ? _strEmptyField : _StringBadZeroPlus + oBrocking_key_slot.B_dev_top));
                _results.Add(new ResultsToDisplay(_AngleTable + "305", Properties.Resources.KeySlot_B_dev_bottom, oBrocking_key_slot == null ? _strEmptyField : _StringBadZeroPlus + oBrocking_key_slot.B_dev_bottom));
                _results.Add(new ResultsToDisplay(_AngleTable + "309", Properties.Resources.KeySlot_R_dev_bottom, oBrocking_key_slot == null ? _strEmptyField : _BackChar + oBrocking_key_slot.R_dev_bottom));
                _results.Add(new ResultsToDisplay(_AngleTable + "313", Properties.Resources.frmHobForSplineLine_DetailDescCuttingShaft, Properties.Resources.frmHobForSplineLine_DetailDescCuttingShaft));
                // Label and key are the same text here, as for h393 and h441; the value is the
                // prefix, spline count, "x" and internal diameter.
                _results.Add(new ResultsToDisplay(_AngleTable + "317", _AngleTable + "317", _strShaftDesignationPrefix + Shaft.ShaftSplinesNumber + frmHobForGear_ShaftSplinesNumber + Shaft.ShaftDiamInternal));
                _results.Add(new ResultsToDisplay(_AngleTable + "321", Properties.Resources.lblShaftDiamInternalDeviationTop, Shaft.ShaftDiamInternalDeviationTop.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "325", Properties.Resources.lblShaftDiamInternalDeviationLow, Shaft.ShaftDiamInternalDeviationLow.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "329", Properties.Resources.lblShaftDiamExternal, _BackChar + Properties.Resources.lblHobDiamHole_d + _BackChar + Shaft.ShaftDiamExternal));
                _results.Add(new ResultsToDisplay(_AngleTable + "333", Properties.Resources.lblShaftDiamExternalDeviationTop, Shaft.ShaftDiamExternalDeviationTop.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "337", Properties.Resources.lblShaftDiamExternalDeviationLow, Shaft.ShaftDiamExternalDeviationLow.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "341", Properties.Resources.lblShaftSplineWide, _BackChar + Properties.Resources.lblHobDiamHole_d + _BackChar + Shaft.ShaftSplineWide));
                _results.Add(new ResultsToDisplay(_AngleTable + "345", Properties.Resources.lblShaftSplineWideDeviationTop, Shaft.ShaftSplineWideDeviationTop.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "349", Properties.Resources.lblShaftSplineWideDeviationLow, Shaft.ShaftSplineWideDeviationLow.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "353", Properties.Resources.frmHobForGear_DirectionThread, Properties.Resources.frmHobForGear_DirectionThread));
                _results.Add(new ResultsToDisplay(_AngleTable + "357", Properties.Resources.frmHobForGear_Right, Properties.Resources.frmHobForGear_Right));
                _results.Add(new ResultsToDisplay(_AngleTable + "365", Properties.Resources.frmHobForGear_ChipBreaking, Properties.Resources.frmHobForGear_ChipBreaking));
                _results.Add(new ResultsToDisplay(_AngleTable + "369", Properties.Resources.frmHobForGear_Flute, Properties.Resources.frmHobForGear_Flute));
                // The axial pitch value uses _roundDigitsFine; its caption cell h361 is added
                // after it.
                _results.Add(new ResultsToDisplay(_AngleTable + "413", Properties.Resources.frmHobForGear_AxialPitch, Math.Round(ResultPitch, _roundDigitsFine).ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "361", Properties.Resources.frmHobForGear_AxialPitch, Properties.Resources.frmHobForGear_AxialPitch));
                // Same helix-angle text as h65, repeated for h373.
                _results.Add(new ResultsToDisplay(_AngleTable + "373", Properties.Resources.frmHobForGear_AngleFluteHelix, FrezaMath.RadToDegMin(ResultHelixAngle, Properties.Resources.strDegree, Properties.Resources.strMinute)));
                _results.Add(new ResultsToDisplay(_AngleTable + "377", Properties.Resources.frmHobForGear_HelixAngle, Properties.Resources.frmHobForGear_HelixAngle));
                _results.Add(new ResultsToDisplay(_AngleTable + "381", Properties.Resources.frmHobForGear_Direction, Properties.Resources.frmHobForGear_Direction));
                _results.Add(new ResultsToDisplay(_AngleTable + "385", Properties.Resources.frmHobForGear_Left, Properties.Resources.frmHobForGear_Left));
                _results.Add(new ResultsToDisplay(_AngleTable + "389", Properties.Resources.frmHobForGear_Pitch, Properties.Resources.frmHobForGear_Pitch));
                // The lead is rounded with _roundDigits, as in the marking text, so both show the
                // same number.
                _results.Add(new ResultsToDisplay(_AngleTable + "421", Properties.Resources.frmHobForGear_SpiralFlutePitch, Math.Round(ResultLead, _roundDigits).ToString()));
                iLineWidth = 70;
                // The test reads CurrentCulture, so the wider width follows the regional setting
                // rather than CurrentUICulture.
                if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == _RusLng) {
                    iLineWidth = 82;
                }

                // Appended after the deviation block, so the trade mark is present even when
                // strMarking kept _strEmptyField.
                strMarking += Properties.Resources.strMarkTradeMark;
                // Twelve note lines are joined with carriage returns, each ending with '\r'
                // including the last; the first line and the strDim4Ref line go in unwrapped, the
                // other ten pass through FrezaCommon.Wrap with iLineWidth. A note whose tolerance
                // was not found ends with a space and _strEmptyField.
                _results.Add(new ResultsToDisplay(_AngleTable + "393", _AngleTable + "393",
                        Properties.Resources.frmHobForGear_HardHeatTreatment1_desc + '\r' +
                        FrezaCommon.Wrap(Properties.Resources.frmHobForSplineLine_ThicknessIncompleteFlight2, iLineWidth) + '\r' +
                        FrezaCommon.Wrap(Properties.Resources.frmHobForSplineLine_devFronBezelFromRadial3 + _BackChar + ToothThicknessNeed, iLineWidth) + '\r' +
                        FrezaCommon.Wrap(Properties.Resources.frmHobForSplineLine_devDifferenceNeighbourCircleSteps4 + _BackChar + DifferenceNeighbourSteps_dev, iLineWidth) + '\r' +
                        FrezaCommon.Wrap(_strCircleStepNotePrefix + Properties.Resources.frmHobForGear_devCircleStepChipFlute4 + _BackChar + Tooth_profile_then_dev, iLineWidth) + '\r' +
                        FrezaCommon.Wrap(_strDirChipFluteNotePrefix + Properties.Resources.frmHobForGear_devDirChipFlute5 + _BackChar + Do_angle_bolts_dev, iLineWidth) + '\r' +
                        FrezaCommon.Wrap(_strHelicLineNotePrefix + Properties.Resources.frmHobForGear_devHelicLineHob1Revolut8 + _BackChar + HelicLine_dev, iLineWidth) + '\r' +
                        FrezaCommon.Wrap(Properties.Resources.frmHobForSplineLine_devAxialPitch2Teeth8 + _BackChar + AxialPitch_dev, iLineWidth) + '\r' +
                        _strDim4RefNotePrefix + Properties.Resources.strDim4Ref + '\r' +
                        FrezaCommon.Wrap(Properties.Resources.frmHobForGear_UndesignatedMaxDeviation10, iLineWidth) + '\r' +
                        FrezaCommon.Wrap(Properties.Resources.frmHobForGear_RemainingTechReq11, iLineWidth) + '\r' +
                        FrezaCommon.Wrap(strMarking, iLineWidth) + '\r'
                    ));
                
                // The narrower width, 28 or 34 under the same culture test, applies only to the
                // drawing name in h409.
                iLineWidth = 28;
                if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == _RusLng) {
                    iLineWidth = 34;
                }

                _results.Add(new ResultsToDisplay(_AngleTable + "409", Properties.Resources.stamp_DrawingName_desc,
                        FrezaCommon.Wrap(Properties.Resources.btnHob_121_HobForSplineLine, iLineWidth)));

                // Third copy of the shaft designation and tolerances, keyed h441 to h473.
                _results.Add(new ResultsToDisplay(_AngleTable + "441", _AngleTable + "441",
                            _strShaftDesignationPrefix + Shaft.ShaftSplinesNumber + frmHobForGear_ShaftSplinesNumber + Shaft.ShaftDiamInternal));
                _results.Add(new ResultsToDisplay(_AngleTable + "445", Properties.Resources.lblShaftDiamInternalDeviationTop, Shaft.ShaftDiamInternalDeviationTop.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "449", Properties.Resources.lblShaftDiamInternalDeviationLow, Shaft.ShaftDiamInternalDeviationLow.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "453", Properties.Resources.lblShaftDiamExternal, _BackChar + Properties.Resources.lblHobDiamHole_d + _BackChar + Shaft.ShaftDiamExternal));
                _results.Add(new ResultsToDisplay(_AngleTable + "457", Properties.Resources.lblShaftDiamExternalDeviationTop, Shaft.ShaftDiamExternalDeviationTop.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "461", Properties.Resources.lblShaftDiamExternalDeviationLow, Shaft.ShaftDiamExternalDeviationLow.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "465", Properties.Resources.lblShaftSplineWide, _BackChar + Properties.Resources.lblHobDiamHole_d + _BackChar + Shaft.ShaftSplineWide));
                _results.Add(new ResultsToDisplay(_AngleTable + "469", Properties.Resources.lblShaftSplineWideDeviationTop, Shaft.ShaftSplineWideDeviationTop.ToString()));
                _results.Add(new ResultsToDisplay(_AngleTable + "473", Properties.Resources.lblShaftSplineWideDeviationLow, Shaft.ShaftSplineWideDeviationLow.ToString()));
                #endregion

                #region ucDrawingMainDescriptionVM

                // Title-block values come from the shared description view model; a null
                // ucDrawingMainDescriptionVM or DrwStamp throws and is reported by the catch.
                _vmDrawingMainDescription = ViewModelLocator.ucDrawingMainDescriptionVM;
                // Each stamp field is replaced by _strEmptyField when it is null or exactly empty;
                // a value made only of spaces is kept as it is.
                DrawingMain_DrawingNumber = (_vmDrawingMainDescription.DrwStamp.DrawingNumber == null || _vmDrawingMainDescription.DrwStamp.DrawingNumber == "") ? _strEmptyField : _vmDrawingMainDescription.DrwStamp.DrawingNumber;
                DrawingMain_Material = (_vmDrawingMainDescription.DrwStamp.Material == null || _vmDrawingMainDescription.DrwStamp.Material == "") ? _strEmptyField : _vmDrawingMainDescription.DrwStamp.Material;
                DrawingMain_Company = (_vmDrawingMainDescription.DrwStamp.Company == null || _vmDrawingMainDescription.DrwStamp.Company == "") ? _strEmptyField : _vmDrawingMainDescription.DrwStamp.Company;
                DrawingMain_Developer = (_vmDrawingMainDescription.DrwStamp.Developer == null || _vmDrawingMainDescription.DrwStamp.Developer == "") ? _strEmptyField : _vmDrawingMainDescription.DrwStamp.Developer;
                DrawingMain_Tester = (_vmDrawingMainDescription.DrwStamp.Tester == null || _vmDrawingMainDescription.DrwStamp.Tester == "") ? _strEmptyField : _vmDrawingMainDescription.DrwStamp.Tester;
                DrawingMain_TechControl = (_vmDrawingMainDescription.DrwStamp.TechTester == null || _vmDrawingMainDescription.DrwStamp.TechTester == "") ? _strEmptyField : _vmDrawingMainDescription.DrwStamp.TechTester;
                DrawingMain_NormControl = (_vmDrawingMainDescription.DrwStamp.NormTester == null || _vmDrawingMainDescription.DrwStamp.NormTester == "") ? _strEmptyField : _vmDrawingMainDescription.DrwStamp.NormTester;
                DrawingMain_Approve = (_vmDrawingMainDescription.DrwStamp.Approver == null || _vmDrawingMainDescription.DrwStamp.Approver == "") ? _strEmptyField : _vmDrawingMainDescription.DrwStamp.Approver;

                _results.Add(new ResultsToDisplay(_AngleTable + "477", Properties.Resources.stampDrawingNumber, DrawingMain_DrawingNumber));
                _results.Add(new ResultsToDisplay(_AngleTable + "481", Properties.Resources.stampMaterial, DrawingMain_Material));
                _results.Add(new ResultsToDisplay(_AngleTable + "485", Properties.Resources.stampCompany, DrawingMain_Company));
                _results.Add(new ResultsToDisplay(_AngleTable + "489", Properties.Resources.stampDeveloper, DrawingMain_Developer));
                _results.Add(new ResultsToDisplay(_AngleTable + "493", Properties.Resources.stampTester, DrawingMain_Tester));
                _results.Add(new ResultsToDisplay(_AngleTable + "497", Properties.Resources.stampTechTester, DrawingMain_TechControl));
                _results.Add(new ResultsToDisplay(_AngleTable + "501", Properties.Resources.stampNormTester, DrawingMain_NormControl));
                _results.Add(new ResultsToDisplay(_AngleTable + "505", Properties.Resources.stampApprover, DrawingMain_Approve));

                // For h513 to h529 and the stamp captions below, the label and the value are the
                // same resource text.
                _results.Add(new ResultsToDisplay(_AngleTable + "513", Properties.Resources.stampDeveloper, Properties.Resources.stampDeveloper));
                _results.Add(new ResultsToDisplay(_AngleTable + "517", Properties.Resources.stampTester, Properties.Resources.stampTester));
                _results.Add(new ResultsToDisplay(_AngleTable + "521", Properties.Resources.stampTechTester, Properties.Resources.stampTechTester));
                _results.Add(new ResultsToDisplay(_AngleTable + "525", Properties.Resources.stampNormTester, Properties.Resources.stampNormTester));
                _results.Add(new ResultsToDisplay(_AngleTable + "529", Properties.Resources.stampApprover, Properties.Resources.stampApprover));

                // These caption keys fall between numbers used earlier, for example h335 between
                // h333 and h337, though they are added last.
                _results.Add(new ResultsToDisplay(_AngleTable + "335", Properties.Resources.stampChange_desc, Properties.Resources.stampChange_desc));
                _results.Add(new ResultsToDisplay(_AngleTable + "375", Properties.Resources.stampPage_desc, Properties.Resources.stampPage_desc));
                _results.Add(new ResultsToDisplay(_AngleTable + "363", Properties.Resources.stampNDoc_desc, Properties.Resources.stampNDoc_desc));
                _results.Add(new ResultsToDisplay(_AngleTable + "387", Properties.Resources.stampSignature_desc, Properties.Resources.stampSignature_desc));
                _results.Add(new ResultsToDisplay(_AngleTable + "343", Properties.Resources.stampDate_desc, Properties.Resources.stampDate_desc));
                _results.Add(new ResultsToDisplay(_AngleTable + "355", Properties.Resources.stampLiter_desc, Properties.Resources.stampLiter_desc));
                _results.Add(new ResultsToDisplay(_AngleTable + "403", Properties.Resources.stampWeight_desc, Properties.Resources.stampWeight_desc));
                _results.Add(new ResultsToDisplay(_AngleTable + "383", Properties.Resources.stampScale_desc, Properties.Resources.stampScale_desc));
                _results.Add(new ResultsToDisplay(_AngleTable + "371", Properties.Resources.stampNoScale_desc, Properties.Resources.stampNoScale_desc));
                _results.Add(new ResultsToDisplay(_AngleTable + "379", Properties.Resources.stampPage1_desc, Properties.Resources.stampPage1_desc));
                _results.Add(new ResultsToDisplay(_AngleTable + "399", Properties.Resources.stampTotalPages1_desc, Properties.Resources.stampTotalPages1_desc));

                // The weight is computed from ResultHubDiam with the hob's length, collar length,
                // hole and collar diameters, and shown to one decimal; with round-half-to-even a
                // computed 2.25 shows as 2.2.
                dWeightGear = FrezaMath.HobGear_GetWeight(ResultHubDiam, Hob.HobLength_L, Hob.HobLengthCollar_l1, Hob.HobDiamHole_d, Hob.HobDiamCollar_d1);
                _results.Add(new ResultsToDisplay(_AngleTable + "397", Properties.Resources.frmHobForGear_Weight, Math.Round(dWeightGear, 1).ToString()));
    			#endregion

    		} catch (Exception ex) {
    			// Only the first failure is reported, with the method name appended to its
    			// message; the method returns without rethrowing, and _results keeps whatever it
    			// held at that moment.
    			MessageBox.Show(ex.Message + " (UpdateResultsToDisplay)", CommonValues.NameProgram, MessageBoxButton.OK, MessageBoxImage.Error);
    		}
        }
    }
    #endregion
}
