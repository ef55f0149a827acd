/*
 * Computes the geometry of a hob for an Archimedean worm from DataArchimedWorm and DataHob, looks
 * up tolerances for the module in _TabDevMod, and fills resultsToDisplay with keyed caption/value
 * pairs for the drawing. Derived values feed each other in order: the lead angle gives the flute
 * lead, the outside diameter gives the relief, and the relief plus flute lead give the flank
 * angles. The tolerance lookups feed table entries and a wrapped technical-requirements text.
 * Title-block values come from the shared drawing description view model. Any exception shows a
 * message box and makes the method return false.
 */
using DynamicGeometry;
using Freza.Helper;
using Freza.Model;
using static Freza.Model.HobGearData;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.CommandWpf;
using CommonServiceLocator;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media.Effects;

namespace Freza.ViewModel
{
    public partial class HobArchimedWormViewModel
    {
        /// <summary>
        /// Returns true once the whole table is built. Returns false when the chamfer length check
        /// fails, which happens before the list is replaced, so the previous table stays. Also
        /// returns false when any step throws, in which case resultsToDisplay holds only the
        /// entries added before the failure.
        /// </summary>
        private bool GenerateResultTable()
        {
            try
            {
                // Shown in place of any value that has no matching tolerance row or key slot.
                string placeholder = "-";
                double modul = DataArchimedWorm.Modul;
                double anglePressure = DataArchimedWorm.AnglePressure;
                // Pitch diameter d = q·m. It is the divisor of the lead angle and the base of the
                // flute lead, the outside diameter and the weight.
                double pitchDiameter = DataArchimedWorm.CoefficientWormDiameter_q * modul;
                int numberThreadWormN = DataArchimedWorm.NumberThreadWorm_n;
                double zoChipFlute = DataHob.ChipFlute_zo;
                double topDeviationThinningToothBO = DataArchimedWorm.TopDeviationThinningTooth_BO;
                // Lead angle of the thread: atan(m·n / d). For example, m = 4, n = 1, q = 10 gives
                // d = 40 and atan(0.1) ≈ 0.0997 rad ≈ 5°43'. It is in radians and is reused for
                // the flute helix angle, the pitch and tooth thickness in the normal section and
                // the flute lead.
                double leadAngle = Math.Atan((modul * numberThreadWormN) / pitchDiameter - GetCheckValue());
                // Axial pitch and helix lead are π·m and π·m·n. For m = 4, n = 1 both are about
                // 12.566.
                double axialPitch = 3.1415926535897931 * modul;
                double helixLead = 3.1415926535897931 * modul * numberThreadWormN;
                // Axial tooth thickness is half the axial pitch plus the thinning deviation BO.
                // With m = 4 and BO = 0 that gives about 6.283. It becomes about 6.252 in the
                // normal section after the cos(leadAngle) of the next line.
                double axialToothThickness = (3.1415926535897931 * modul) / 2 + topDeviationThinningToothBO + GetCheckValue();
                double normalToothThickness = axialToothThickness * Math.Cos(leadAngle);
                // Flute lead = cot(leadAngle)·π·d. With cot = d/(m·n) = 10 and d = 40 this is
                // 10·40·π ≈ 1256.64.
                double fluteLead = 1 / Math.Tan(leadAngle) * pitchDiameter * 3.1415926535897931;
                // Addendum 1.3·m and whole tooth height 2.5·m. For m = 4 these are 5.2 and 10. The
                // outside diameter is then 2·5.2 + 40 = 50.4.
                double addendum = 1.3 * modul;
                double toothHeight = 2.5 * modul;
                double outsideDiameter = addendum * 2 + pitchDiameter + GetCheckValue();
                // Relief = π·D·tan(0.17453… rad, which is 10°) / zo. For D = 50.4 and zo = 12:
                // 158.34·0.1763 / 12 ≈ 2.327. Modules of 10 and above floor this to a whole
                // number. Smaller modules round it to one decimal, so 2.327 becomes 2.3.
                double reliefCalculated = (3.1415926535897931 * outsideDiameter * Math.Tan(0.17453292519943295)) / zoChipFlute + GetCheckValue();
                double relief = Math.Floor(reliefCalculated);
                if (modul < 10)
                {
                    relief = Math.Round(reliefCalculated, 1);
                }
                // Flute depth is tooth height plus relief plus 1. With the example values that is
                // 10 + 2.3 + 1 = 13.3.
                double fluteDepth = toothHeight + relief + 1 + GetCheckValue();
                // Cotangent correction zo·relief / flute lead. It makes the two axial flank angles
                // differ. Example: 12·2.3 / 1256.64 ≈ 0.022.
                double cotChange = (zoChipFlute * relief) / fluteLead + GetCheckValue();
                double radians = (anglePressure * 3.1415926535897931) / 180;
                // The pressure angle is converted from degrees to radians first. For 20°, cot ≈
                // 2.7475.
                double cotPressureAngle = 1 / Math.Tan(radians);
                // Right flank uses cot − correction and left flank uses cot + correction. With the
                // example, atan(1/2.7255) ≈ 20.15° on the right and atan(1/2.7695) ≈ 19.85° on the
                // left. A correction equal to cot would make the right divisor zero.
                double rightFlankAngle = Math.Atan(1 / (cotPressureAngle - cotChange + GetCheckValue()));
                double leftFlankAngle = Math.Atan(1 / (cotPressureAngle + cotChange - GetCheckValue()));
                // Smallest outside diameter after resharpening, which is 0.2·m below the
                // calculated one. For m = 4 that is 50.4 − 0.8 = 49.6.
                double minOutsideDiameter = outsideDiameter - 0.2 * modul;
                // Math.Round without digits rounds midpoints to even. With the example, 2.5·12.566
                // = 31.416 becomes 31.
                double chamferLength = Math.Round(2.5 * axialPitch);
                if (DataArchimedWorm.IsHobChamferPresent)
                {
                    // With a chamfer the hob must be at least chamfer length plus one axial pitch
                    // long. With the example that is 31 + 12.57 = 43.57. A shorter HobLength_L
                    // stops the method with a message before any table is built.
                    double minHobLength = chamferLength + Math.Round(axialPitch, 2);
                    if (DataHob.HobLength_L < minHobLength)
                    {
                        MessageBox.Show(string.Concat(new object[] { Properties.Resources.LengthSuctionConeCannotBeLessThen, " - ", minHobLength, " - ", Properties.Resources.strMM }), Properties.Resources.strError, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return false;
                    }
                }
                else
                {
                    this.CheckHelicalLineWormRightLeft();
                }
                // 12° in radians. It is shown only as entry 322 when the hob has a chamfer.
                double chamferAngle = FrezaMath.DegToRad(12);
                // The list is replaced on every call. Each entry pairs a drawing placeholder key
                // with a caption and a value.
                this.resultsToDisplay = new List<ResultsToDisplay>();
                // Keys with circled digits and the numbered keys below identify drawing
                // placeholders. Many entries repeat their caption as the value, so the caption
                // text itself appears on the drawing.
                this.resultsToDisplay.Add(new ResultsToDisplay("①", Properties.Resources.lblModulTable, DataArchimedWorm.Modul.ToString()));
                this.resultsToDisplay.Add(new ResultsToDisplay("②", Properties.Resources.lblModulTable, Properties.Resources.lblModulTable));
                this.resultsToDisplay.Add(new ResultsToDisplay("③", Properties.Resources.lblAnglePressure, string.Concat(new object[] { DataArchimedWorm.AnglePressure, Properties.Resources.strDegree })));
                this.resultsToDisplay.Add(new ResultsToDisplay("④", Properties.Resources.lblAnglePressure, Properties.Resources.lblAnglePressure));
                this.resultsToDisplay.Add(new ResultsToDisplay("⑤", Properties.Resources.frmHobForGear_DirectionThread, Properties.Resources.frmHobForGear_DirectionThread));
                this.resultsToDisplay.Add(new ResultsToDisplay("⑥", Properties.Resources.frmHobForGear_Right, Properties.Resources.frmHobForGear_Right));
                this.resultsToDisplay.Add(new ResultsToDisplay("⑦", Properties.Resources.frmHobForGear_AxialPitch, Properties.Resources.frmHobForGear_AxialPitch));
                this.resultsToDisplay.Add(new ResultsToDisplay("⑧", Properties.Resources.frmHobForGear_ChipBreaking, Properties.Resources.frmHobForGear_ChipBreaking));
                this.resultsToDisplay.Add(new ResultsToDisplay("⑨", Properties.Resources.frmHobForGear_Flute, Properties.Resources.frmHobForGear_Flute));
                // The flute helix angle shown is the lead angle itself, as degrees and minutes.
                // The same text is used again for key 36 and in the marking.
                this.resultsToDisplay.Add(new ResultsToDisplay("⑩", Properties.Resources.frmHobForGear_AngleFluteHelix, FrezaMath.RadToDegMin(leadAngle, Properties.Resources.strDegree, Properties.Resources.strMinute)));
                this.resultsToDisplay.Add(new ResultsToDisplay("11", Properties.Resources.frmHobForGear_HelixAngle, Properties.Resources.frmHobForGear_HelixAngle));
                this.resultsToDisplay.Add(new ResultsToDisplay("12", Properties.Resources.frmHobForGear_Direction, Properties.Resources.frmHobForGear_Direction));
                this.resultsToDisplay.Add(new ResultsToDisplay("13", Properties.Resources.frmHobForGear_Left, Properties.Resources.frmHobForGear_Left));
                this.resultsToDisplay.Add(new ResultsToDisplay("14", Properties.Resources.frmHobForGear_Pitch, Properties.Resources.frmHobForGear_Pitch));
                // Normal-section pitch is the axial pitch times cos(leadAngle). The example gives
                // 12.566·0.995 ≈ 12.504.
                this.resultsToDisplay.Add(new ResultsToDisplay("15", Properties.Resources.frmHobForGear_PitchNormalSection, Math.Round(axialPitch * Math.Cos(leadAngle), 3).ToString()));
                this.resultsToDisplay.Add(new ResultsToDisplay("16", Properties.Resources.frmHobForGear_ToothThicknessNormalSection, Math.Round(normalToothThickness, 3).ToString()));
                this.resultsToDisplay.Add(new ResultsToDisplay("17", Properties.Resources.frmHobForGear_ToothProfileNormal, Properties.Resources.frmHobForGear_ToothProfileNormal));
                this.resultsToDisplay.Add(new ResultsToDisplay("18", Properties.Resources.frmHobForGear_ToothHeadHeight, Math.Round(addendum, 3).ToString()));
                this.resultsToDisplay.Add(new ResultsToDisplay("19", Properties.Resources.frmHobForGear_ToothHeight, Math.Round(toothHeight, 3).ToString()));
                // The flank angles are written with degrees, minutes and seconds and prefixed with
                // "~ ".
                string str1 = string.Concat("~ ", FrezaMath.RadToDegString(rightFlankAngle, Properties.Resources.strDegree, Properties.Resources.strMinute, Properties.Resources.strSec));
                this.resultsToDisplay.Add(new ResultsToDisplay("110", Properties.Resources.frmHobForGear_ApexAngleAxialSectionRight, str1));
                string str2 = string.Concat("~ ", FrezaMath.RadToDegString(leftFlankAngle, Properties.Resources.strDegree, Properties.Resources.strMinute, Properties.Resources.strSec));
                this.resultsToDisplay.Add(new ResultsToDisplay("111", Properties.Resources.frmHobForGear_ApexAngleAxialSectionLeft, str2));
                this.resultsToDisplay.Add(new ResultsToDisplay("112", Properties.Resources.lblAnglePressure, string.Concat(new object[] { DataArchimedWorm.AnglePressure, Properties.Resources.strDegree })));
                this.resultsToDisplay.Add(new ResultsToDisplay("113", Properties.Resources.lblAnglePressure, string.Concat(new object[] { DataArchimedWorm.AnglePressure, Properties.Resources.strDegree })));
                // The tooth point radius is rounded to one decimal here and again when shown. For
                // m = 4, 0.38·4 = 1.52 becomes 1.5.
                double toothPointRadius = Math.Round(0.38 * DataArchimedWorm.Modul, 1);
                this.resultsToDisplay.Add(new ResultsToDisplay("114", Properties.Resources.frmHobForArchimedesWorm_RadiusEdgeToothPoint, string.Concat("~ 0,7", Math.Round(toothPointRadius, 1).ToString())));
                double toothSpaceRadius = 0.3 * DataArchimedWorm.Modul;
                this.resultsToDisplay.Add(new ResultsToDisplay("115", Properties.Resources.frmHobForGear_r_InToothSpace, string.Concat("~ 0,7", Math.Round(toothSpaceRadius, 1).ToString())));
                // The module used for the tolerance lookup is clamped to the range 1..25, so 0.5
                // looks up 1 and 30 looks up 25. Matching is by exact equality, so a module with
                // no row of its own finds nothing, and every tolerance below falls back to the
                // placeholder.
                double modulSearch = DataArchimedWorm.Modul;
                if (DataArchimedWorm.Modul < 1)
                {
                    modulSearch = 1;
                }
                if (DataArchimedWorm.Modul > 25)
                {
                    modulSearch = 25;
                }
                // All tolerance rows for this module. Each lookup below filters this list by norm
                // table and takes the row with the lowest Accuracy value.
                List<HobForGearDeviation> list = (
                    from t in this._TabDevMod
                    where t.Modul == modulSearch
                    select t).ToList<HobForGearDeviation>();
                HobForGearDeviation hobForGearDeviation = (
                    from t in list
                    where t.NormTable == "Табл. 2"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                // The hole tolerance from this table is used only in entry 37.
                string holeDeviation = (hobForGearDeviation == null ? placeholder : hobForGearDeviation.DeviatValue);
                HobForGearDeviation hobForGearDeviation1 = (
                    from t in list
                    where t.NormTable == "Табл. 3"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                string deviatValue = (hobForGearDeviation1 == null ? placeholder : hobForGearDeviation1.DeviatValue);
                this.resultsToDisplay.Add(new ResultsToDisplay("22", Properties.Resources.frmHobForGear_devRadialRunOutCollars2, deviatValue));
                this.resultsToDisplay.Add(new ResultsToDisplay("23", Properties.Resources.frmHobForGear_devRadialRunOutCollars2, deviatValue));
                // This lookup matches on NormName rather than NormTable and has no ordering, so it
                // takes the first match in list order.
                HobForGearDeviation hobForGearDeviation2 = (
                    from t in list
                    where t.NormName == HobArchimedWormViewModel.nnDevNd4
                    select t).FirstOrDefault<HobForGearDeviation>();
                string str3 = (hobForGearDeviation2 == null ? placeholder : hobForGearDeviation2.DeviatValue);
                this.resultsToDisplay.Add(new ResultsToDisplay("24", Properties.Resources.frmHobForGear_devEndPlayCollars3, str3));
                this.resultsToDisplay.Add(new ResultsToDisplay("25", Properties.Resources.frmHobForGear_devEndPlayCollars3, str3));
                HobForGearDeviation hobForGearDeviation3 = (
                    from t in list
                    where t.NormTable == "Табл. 4"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                string deviatValue1 = (hobForGearDeviation3 == null ? placeholder : hobForGearDeviation3.DeviatValue);
                this.resultsToDisplay.Add(new ResultsToDisplay("26", Properties.Resources.frmHobForGear_devRadialRunOutOnOuterOfTooth4, deviatValue1));
                HobForGearDeviation hobForGearDeviation4 = (
                    from t in list
                    where t.NormTable == "Табл. 5"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                // The deviations from the next few tables are not table entries. They are
                // appended, with the millimetre unit, to lines of the technical-requirements text.
                string str4 = (hobForGearDeviation4 == null ? placeholder : string.Concat(hobForGearDeviation4.DeviatValue, Properties.Resources.strMM));
                HobForGearDeviation hobForGearDeviation5 = (
                    from t in list
                    where t.NormTable == "Табл. 6"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                string str5 = (hobForGearDeviation5 == null ? placeholder : string.Concat(hobForGearDeviation5.DeviatValue, Properties.Resources.strMM));
                HobForGearDeviation hobForGearDeviation6 = (
                    from t in list
                    where t.NormTable == "Табл. 7"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                string str6 = placeholder;
                // Cutting length is the hob length minus both collars. For L = 100 and l1 = 5 that
                // is 90. It is shown as entry 316 and scales the next tolerance.
                double cuttingLength = DataHob.HobLength_L - 2 * DataHob.HobLengthCollar_l1;
                if (hobForGearDeviation6 != null)
                {
                    // This table's value is a tolerance per 100 mm of length with an optional "±"
                    // sign. For example, "±0,05" with a cutting length of 90 gives 90·0.05/100 =
                    // 0.045, shown as "± 0.045". A value that cannot be parsed throws
                    // FormatException, which the catch block reports.
                    str6 = hobForGearDeviation6.DeviatValue.Replace("±", "").Trim();
                    // A decimal comma becomes a point, the separator of the invariant culture the
                    // parse uses, so "0,1" and "0.1" are both read as 0.1.
                    str6 = str6.Replace(",", ".");
                    double tolerance = Convert.ToDouble(str6, CultureInfo.InvariantCulture);
                    tolerance = Math.Round((cuttingLength * tolerance) / 100, 3);
                    // ToString uses the current culture, so a decimal comma is turned back into a
                    // point here.
                    str6 = string.Concat("± ", tolerance.ToString().Replace(",", "."));
                }
                string fluteDirectionDeviation = (hobForGearDeviation6 == null ? placeholder : string.Concat(str6, Properties.Resources.strMM));
                HobForGearDeviation hobForGearDeviation7 = (
                    from t in list
                    where t.NormTable == "Табл. 8"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                string deviatValue2 = (hobForGearDeviation7 == null ? placeholder : string.Concat(hobForGearDeviation7.DeviatValue, Properties.Resources.strMM));
                HobForGearDeviation hobForGearDeviation8 = (
                    from t in list
                    where t.NormTable == "Табл. 9"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                string str7 = (hobForGearDeviation8 == null ? placeholder : string.Concat(hobForGearDeviation8.DeviatValue, Properties.Resources.strMM));
                HobForGearDeviation hobForGearDeviation9 = (
                    from t in list
                    where t.NormTable == "Табл. 10"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                string str8 = (hobForGearDeviation9 == null ? placeholder : string.Concat(hobForGearDeviation9.DeviatValue, Properties.Resources.strMM));
                HobForGearDeviation hobForGearDeviation10 = (
                    from t in list
                    where t.NormTable == "Табл. 11"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                string str9 = (hobForGearDeviation10 == null ? placeholder : string.Concat(hobForGearDeviation10.DeviatValue, Properties.Resources.strMM));
                HobForGearDeviation hobForGearDeviation12 = (
                    from t in list
                    where t.NormTable == "Табл. 13"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                // Thickness deviation and the roughness values below go straight into table
                // entries without a unit.
                string deviatValue3 = (hobForGearDeviation12 == null ? placeholder : hobForGearDeviation12.DeviatValue);
                this.resultsToDisplay.Add(new ResultsToDisplay("27", Properties.Resources.frmHobForGear_devTickToothNormalSection, deviatValue3));
                HobForGearDeviation hobForGearDeviation13 = (
                    from t in list
                    where t.NormTable == "Табл. 14"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                string deviatValue4 = (hobForGearDeviation13 == null ? placeholder : hobForGearDeviation13.DeviatValue);
                this.resultsToDisplay.Add(new ResultsToDisplay("28", Properties.Resources.frmHobForGear_roughFitHole13, deviatValue4));
                HobForGearDeviation hobForGearDeviation14 = (
                    from t in list
                    where t.NormTable == "Табл. 15"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                string deviatValue5 = (hobForGearDeviation14 == null ? placeholder : hobForGearDeviation14.DeviatValue);
                this.resultsToDisplay.Add(new ResultsToDisplay("29", Properties.Resources.frmHobForGear_roughFrontSurf14, deviatValue5));
                HobForGearDeviation hobForGearDeviation15 = (
                    from t in list
                    where t.NormTable == "Табл. 16"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                string deviatValue6 = (hobForGearDeviation15 == null ? placeholder : hobForGearDeviation15.DeviatValue);
                this.resultsToDisplay.Add(new ResultsToDisplay("210", Properties.Resources.frmHobForGear_roughBackSideToothSurf15, deviatValue6));
                HobForGearDeviation hobForGearDeviation16 = (
                    from t in list
                    where t.NormTable == "Табл. 17"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                string deviatValue7 = (hobForGearDeviation16 == null ? placeholder : hobForGearDeviation16.DeviatValue);
                this.resultsToDisplay.Add(new ResultsToDisplay("211", Properties.Resources.frmHobForGear_roughBackSurfToothOuter16, deviatValue7));
                HobForGearDeviation hobForGearDeviation17 = (
                    from t in list
                    where t.NormTable == "Табл. 18"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                string deviatValue8 = (hobForGearDeviation17 == null ? placeholder : hobForGearDeviation17.DeviatValue);
                // Some values fill two placeholders each, such as the collar roughness for 212 and
                // 213.
                this.resultsToDisplay.Add(new ResultsToDisplay("212", Properties.Resources.frmHobForGear_roughCilinderSurfCollar17, deviatValue8));
                this.resultsToDisplay.Add(new ResultsToDisplay("213", Properties.Resources.frmHobForGear_roughCilinderSurfCollar17, deviatValue8));
                HobForGearDeviation hobForGearDeviation18 = (
                    from t in list
                    where t.NormTable == "Табл. 19"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                string deviatValue9 = (hobForGearDeviation18 == null ? placeholder : hobForGearDeviation18.DeviatValue);
                this.resultsToDisplay.Add(new ResultsToDisplay("214", Properties.Resources.frmHobForGear_roughCollarEnd18, deviatValue9));
                this.resultsToDisplay.Add(new ResultsToDisplay("215", Properties.Resources.frmHobForGear_roughCollarEnd18, deviatValue9));
                HobForGearDeviation hobForGearDeviation19 = (
                    from t in list
                    where t.NormTable == "Табл. 20"
                    orderby t.Accuracy
                    select t).FirstOrDefault<HobForGearDeviation>();
                // This table supplies the quality class string rather than a deviation. It is used
                // in the marking and in the title-block accuracy line.
                string qualityClassString = (hobForGearDeviation19 == null ? placeholder : hobForGearDeviation19.QualityClassString);
                // The "3x" entries are dimensions: pitches, thickness, diameters and lengths, all
                // rounded to three decimals and formatted with the current culture.
                this.resultsToDisplay.Add(new ResultsToDisplay("31", Properties.Resources.frmHobForGear_AxialPitch, Math.Round(axialPitch, 3).ToString()));
                this.resultsToDisplay.Add(new ResultsToDisplay("32", Properties.Resources.frmHobForArchimedesWorm_PitchHelix, Math.Round(helixLead, 3).ToString()));
                this.resultsToDisplay.Add(new ResultsToDisplay("33", Properties.Resources.frmHobForGear_SpiralFlutePitch, Math.Round(fluteLead, 3).ToString()));
                this.resultsToDisplay.Add(new ResultsToDisplay("34", Properties.Resources.frmHobForArchimedesWorm_ToothThicknessAxialSection, Math.Round(axialToothThickness, 3).ToString()));
                this.resultsToDisplay.Add(new ResultsToDisplay("35", Properties.Resources.frmHobForArchimedesWorm_ExternalDiamHobResharp, Math.Round(minOutsideDiameter, 3).ToString()));
                this.resultsToDisplay.Add(new ResultsToDisplay("36", Properties.Resources.frmHobForGear_AngleFluteHelix, FrezaMath.RadToDegMin(leadAngle, Properties.Resources.strDegree, Properties.Resources.strMinute)));
                // The hole diameter entry combines the entered diameter with the hole tolerance
                // found above. Its neck diameter is that diameter plus 2.
                this.resultsToDisplay.Add(new ResultsToDisplay("37", Properties.Resources.lblHobDiamHole_d, string.Concat(new object[] { "9-0,058", DataHob.HobDiamHole_d, " - ", holeDeviation })));
                double neckDiameter = DataHob.HobDiamHole_d + 2;
                this.resultsToDisplay.Add(new ResultsToDisplay("38", Properties.Resources.frmHobForGear_d_neckInHoleFit, string.Concat("9-0,058", Math.Round(neckDiameter, 3).ToString())));
                // Belt length is a quarter of the hob length, rounded to a whole number, and fills
                // both 39 and 310. For L = 100 it is 25.
                double beltLength = DataHob.HobLength_L / 4;
                this.resultsToDisplay.Add(new ResultsToDisplay("39", Properties.Resources.frmHobForGear_l_beltInHoleFit, Math.Round(beltLength, 0).ToString()));
                this.resultsToDisplay.Add(new ResultsToDisplay("310", Properties.Resources.frmHobForGear_l_beltInHoleFit, Math.Round(beltLength, 0).ToString()));
                this.resultsToDisplay.Add(new ResultsToDisplay("311", Properties.Resources.lblHobDiamCollar_d1, string.Concat("9-0,058", DataHob.HobDiamCollar_d1.ToString())));
                this.resultsToDisplay.Add(new ResultsToDisplay("312", Properties.Resources.lblHobDiamCollar_d1, string.Concat("9-0,058", DataHob.HobDiamCollar_d1.ToString())));
                this.resultsToDisplay.Add(new ResultsToDisplay("313", Properties.Resources.lblHobLengthCollar_l1, DataHob.HobLengthCollar_l1.ToString()));
                this.resultsToDisplay.Add(new ResultsToDisplay("314", Properties.Resources.lblHobExternalDiamCalculated_dao, Math.Round(outsideDiameter, 3).ToString()));
                this.resultsToDisplay.Add(new ResultsToDisplay("315", Properties.Resources.lblHobExternalDiam_dao, string.Concat("9-0,058", DataHob.HobExternalDiam_dao.ToString())));
                this.resultsToDisplay.Add(new ResultsToDisplay("316", Properties.Resources.frmHobForGear_L_cut, Math.Round(cuttingLength, 3).ToString()));
                this.resultsToDisplay.Add(new ResultsToDisplay("317", Properties.Resources.lblHobLength_L, DataHob.HobLength_L.ToString()));
                this.resultsToDisplay.Add(new ResultsToDisplay("318", Properties.Resources.frmHobForGear_DiameterGeneratedPitch, string.Concat(new object[] { "9-0,058", Math.Round(pitchDiameter, 3), "(h13) - ", Properties.Resources.strCalculated, "" })));
                this.resultsToDisplay.Add(new ResultsToDisplay("319", Properties.Resources.str2Chamfers_desc, Properties.Resources.str2Chamfers_desc));
                this.resultsToDisplay.Add(new ResultsToDisplay("320", Properties.Resources.str2Chamfers_desc, Properties.Resources.str2Chamfers_desc));
                // Entries 321 and 322 exist only for a hob with a chamfer. Without one those keys
                // are not in the list at all.
                if (DataArchimedWorm.IsHobChamferPresent)
                {
                    this.resultsToDisplay.Add(new ResultsToDisplay("321", placeholder, Math.Round(chamferLength, 1).ToString()));
                    this.resultsToDisplay.Add(new ResultsToDisplay("322", "-", FrezaMath.RadToDegMin(chamferAngle, Properties.Resources.strDegree, Properties.Resources.strMinute)));
                }
                // The relief value is written with a fit designation appended.
                this.resultsToDisplay.Add(new ResultsToDisplay("323", Properties.Resources.frmHobForGear_BackingValue, string.Concat(Math.Round(relief, 3).ToString(), "H12")));
                this.resultsToDisplay.Add(new ResultsToDisplay("324", Properties.Resources.frmHobForGear_ChipBreakingFluteDepth, Math.Round(fluteDepth, 3).ToString()));
                // A fixed chip flute angle. It is not taken from the input data.
                double chipFluteAngle = 25;
                this.resultsToDisplay.Add(new ResultsToDisplay("325", Properties.Resources.frmHobForGear_anglePressureChipFlute, string.Concat(new object[] { Math.Round(chipFluteAngle, 1).ToString(), Properties.Resources.strDegree })));
                this.resultsToDisplay.Add(new ResultsToDisplay("326", Properties.Resources.lblChipFlute_zo, Math.Round(zoChipFlute, 0).ToString()));
                // Math.Round without digits makes this a whole number. With the example, π·((50.4
                // − 2·13.3)/10)/12 ≈ 0.62 becomes 1.
                double fluteBottomRadius = Math.Round(3.1415926535897931 * ((outsideDiameter - 2 * fluteDepth) / 10) / zoChipFlute);
                this.resultsToDisplay.Add(new ResultsToDisplay("327", Properties.Resources.frmHobForGear_r_OnBottomChipFlute, string.Concat("~ 0,7", Math.Round(fluteBottomRadius, 1).ToString())));
                // Key slot dimensions come from the database by hole diameter. When no slot is
                // found, each key slot entry shows the placeholder.
                KeySlot keySlotGet = _mDB.KeySlot_Get(DataHob.HobDiamHole_d);
                this.resultsToDisplay.Add(new ResultsToDisplay("328", Properties.Resources.KeySlot_B, keySlotGet == null ? placeholder : keySlotGet.B.ToString()));
                // The slot depth dimension is hole diameter plus T2, added as numbers before it
                // becomes text. For example, d = 32 and T2 = 3.3 give "35.3" or "35,3", depending
                // on the culture.
                string keySlotDepth = (keySlotGet != null ? string.Concat(DataHob.HobDiamHole_d + keySlotGet.T2) : placeholder);
                string empty = CommonValues.FillRightBySpaces(keySlotDepth, 3);
                this.resultsToDisplay.Add(new ResultsToDisplay("329", Properties.Resources.KeySlot_C, empty));
                this.resultsToDisplay.Add(new ResultsToDisplay("330", Properties.Resources.KeySlot_C_dev_top, keySlotGet == null ? placeholder : string.Concat("+", keySlotGet.T2_dev)));
                empty = (keySlotGet != null ? string.Concat("~ ", Math.Round(keySlotGet.R, 1)) : placeholder);
                // Short radius texts are pushed right by four spaces. For example, "~ 1" has
                // length 3 and becomes "    ~ 1".
                if (empty.Trim().Length < 4)
                {
                    empty = string.Concat("    ", empty);
                }
                this.resultsToDisplay.Add(new ResultsToDisplay("331", Properties.Resources.KeySlot_R, empty));
                this.resultsToDisplay.Add(new ResultsToDisplay("332", Properties.Resources.KeySlot_B_dev_top, keySlotGet == null ? placeholder : string.Concat("+", keySlotGet.B_dev_top)));
                this.resultsToDisplay.Add(new ResultsToDisplay("333", Properties.Resources.KeySlot_B_dev_bottom, keySlotGet == null ? placeholder : string.Concat("+", keySlotGet.B_dev_bottom)));
                this.resultsToDisplay.Add(new ResultsToDisplay("334", Properties.Resources.KeySlot_R_dev_bottom, keySlotGet == null ? placeholder : string.Concat(" ", keySlotGet.R_dev_bottom)));
                // Wrap width in characters for the technical requirements. It is wider when the UI
                // language is Kazakh ("kk").
                int wrapLength = 70;
                if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "kk")
                {
                    wrapLength = 82;
                }
                // Each requirement line ends with CRLF. Those that take a tolerance append it
                // after " - ", so a missing row shows " - -".
                string strHardHeatTreatment1Descr = string.Concat(Properties.Resources.frmHobForGear_HardHeatTreatment1_desc, "\r\n");
                string thicknessIncompleteFlight = string.Concat(FrezaCommon.Wrap(Properties.Resources.frmHobForGear_ThicknessIncompleteFlight2, wrapLength), "\r\n");
                string devProfileFaceSurf = string.Concat(FrezaCommon.Wrap(string.Concat(Properties.Resources.frmHobForGear_devPofileFaceSurfToothOuter3, " - ", str4), wrapLength), "\r\n");
                string devCircleStep = string.Concat(FrezaCommon.Wrap(string.Concat("9-0,072", Properties.Resources.frmHobForGear_devCircleStepChipFlute4, " - ", str5), wrapLength), "\r\n");
                string devDirChipFlute = string.Concat(FrezaCommon.Wrap(string.Concat("9-0,072", Properties.Resources.frmHobForGear_devDirChipFlute5, " - ", fluteDirectionDeviation), wrapLength), "\r\n");
                string devToothProfile = string.Concat(FrezaCommon.Wrap(string.Concat("9-0,110", Properties.Resources.frmHobForGear_devToothProfileLineDimen6, " - ", deviatValue2), wrapLength), "\r\n");
                string devHelicToothTooth = string.Concat(FrezaCommon.Wrap(string.Concat(Properties.Resources.frmHobForGear_devHelicLineHobTooothTooth7, " - ", str7), wrapLength), "\r\n");
                string devHelicOneRevolution = string.Concat(FrezaCommon.Wrap(string.Concat("9-0,072", Properties.Resources.frmHobForGear_devHelicLineHob1Revolut8, " - ", str8), wrapLength), "\r\n");
                string devMaxHelicThreeRevolutions = string.Concat(FrezaCommon.Wrap(string.Concat(Properties.Resources.frmHobForGear_devMaxHelicLineHob3Revolut9, " - ", str9), wrapLength), "\r\n");
                string undesignatedMaxDeviation = string.Concat(FrezaCommon.Wrap(Properties.Resources.frmHobForGear_UndesignatedMaxDeviation10, wrapLength), "\r\n");
                string remainingTechReq = string.Concat(FrezaCommon.Wrap(Properties.Resources.frmHobForGear_RemainingTechReq11, wrapLength), "\r\n");
                string radDegMinTeta = FrezaMath.RadToDegMin(leadAngle, Properties.Resources.strDegree, Properties.Resources.strMinute);
                string str12 = string.Concat(anglePressure, Properties.Resources.strDegree);
                // The marking block joins the module, pressure angle, quality class, lead angle,
                // flute lead and steel quality on separate lines, then the trade mark text. The
                // whole block is then wrapped like the other requirements.
                string marking = string.Concat(new object[] { "", Properties.Resources.strMarkingDrawingN, " ", modul, "\r\n", str12, "\r\n", Properties.Resources.strClass, " - ", qualityClassString, "\r\n", radDegMinTeta, "\r\n", Math.Round(fluteLead, 3).ToString(), "\r\n", Properties.Resources.strSteelQuality });
                marking += Properties.Resources.strMarkTradeMark;
                string markingWrapped = string.Concat(FrezaCommon.Wrap(marking, wrapLength), "\r\n");
                string dim4Ref = string.Concat("", Properties.Resources.strDim4Ref, "\r\n");
                // minOutsideDiameter is written unrounded here, unlike entry 35 which rounds it to
                // three places.
                string minDaoResharp = string.Concat("", FrezaCommon.Wrap(string.Concat(new string[] { Properties.Resources.techTrebMinDaoResharp, " - ", minOutsideDiameter.ToString(), " - ", Properties.Resources.strMM }), wrapLength), "\r\n");
                // The requirement lines are joined in this order into one string, stored as a
                // single entry with an empty key and caption.
                string techRequirements = string.Concat(new string[]
                    {
                        strHardHeatTreatment1Descr,
                        thicknessIncompleteFlight,
                        devProfileFaceSurf,
                        devCircleStep,
                        devDirChipFlute,
                        devToothProfile,
                        devHelicToothTooth,
                        devHelicOneRevolution,
                        devMaxHelicThreeRevolutions,
                        undesignatedMaxDeviation,
                        remainingTechReq,
                        markingWrapped,
                        dim4Ref,
                        minDaoResharp
                    }
                );
                this.resultsToDisplay.Add(new ResultsToDisplay("", "", techRequirements));
                string t1 = string.Concat(Properties.Resources.frmHobForGear_WormFinishingCutter, " ", modul.ToString());
                string t2 = Properties.Resources.stamp_ForArchimedesWorm_row2;
                string t3 = "-";
                // The accuracy line ends with the quality class and the pressure angle in
                // current-culture format.
                string accuracyClass = string.Concat(new string[] { " ", qualityClassString, " ", anglePressure.ToString() });
                t3 = string.Concat(new string[] { t3, " - ", Properties.Resources.frmHobForGear_AccuracyClassHob, accuracyClass });
                // The drawing name uses a narrower wrap width than the requirements, again wider
                // for Kazakh.
                wrapLength = 28;
                if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "kk")
                {
                    wrapLength = 34;
                }
                string drawingName = string.Concat(new string[]
                    {
                        t1,
                        " - ",
                        t2,
                        " - ",
                        t3
                    }
                );
                this.resultsToDisplay.Add(new ResultsToDisplay("96", Properties.Resources.stamp_DrawingName_desc, FrezaCommon.Wrap(drawingName, wrapLength)));
                // Title-block fields are read from the shared drawing description view model. Each
                // field that is null or empty shows "-".
                ucDrawingMainDescriptionViewModel locator = ViewModelLocator.ucDrawingMainDescriptionVM;
                string drawingNumber = (locator.DrwStamp.DrawingNumber == null || locator.DrwStamp.DrawingNumber == "" ? "-" : locator.DrwStamp.DrawingNumber);
                string material = (locator.DrwStamp.Material == null || locator.DrwStamp.Material == "" ? "-" : locator.DrwStamp.Material);
                string company = (locator.DrwStamp.Company == null || locator.DrwStamp.Company == "" ? "-" : locator.DrwStamp.Company);
                string developer = (locator.DrwStamp.Developer == null || locator.DrwStamp.Developer == "" ? "-" : locator.DrwStamp.Developer);
                string tester = (locator.DrwStamp.Tester == null || locator.DrwStamp.Tester == "" ? "-" : locator.DrwStamp.Tester);
                string techTester = (locator.DrwStamp.TechTester == null || locator.DrwStamp.TechTester == "" ? "-" : locator.DrwStamp.TechTester);
                string normTester = (locator.DrwStamp.NormTester == null || locator.DrwStamp.NormTester == "" ? "-" : locator.DrwStamp.NormTester);
                string approver = (locator.DrwStamp.Approver == null || locator.DrwStamp.Approver == "" ? "-" : locator.DrwStamp.Approver);
                this.resultsToDisplay.Add(new ResultsToDisplay("97", Properties.Resources.stampDrawingNumber, drawingNumber));
                this.resultsToDisplay.Add(new ResultsToDisplay("98", Properties.Resources.stampMaterial, material));
                this.resultsToDisplay.Add(new ResultsToDisplay("99", Properties.Resources.stampCompany, company));
                this.resultsToDisplay.Add(new ResultsToDisplay("910", Properties.Resources.stampDeveloper, developer));
                this.resultsToDisplay.Add(new ResultsToDisplay("911", Properties.Resources.stampTester, tester));
                this.resultsToDisplay.Add(new ResultsToDisplay("912", Properties.Resources.stampTechTester, techTester));
                this.resultsToDisplay.Add(new ResultsToDisplay("913", Properties.Resources.stampNormTester, normTester));
                this.resultsToDisplay.Add(new ResultsToDisplay("914", Properties.Resources.stampApprover, approver));
                // Hob weight from the pitch diameter, lengths and diameters, rounded to two places
                // for key 915.
                double weight = FrezaMath.HobGear_GetWeight(pitchDiameter, DataHob.HobLength_L, DataHob.HobLengthCollar_l1, DataHob.HobDiamHole_d, DataHob.HobDiamCollar_d1);
                this.resultsToDisplay.Add(new ResultsToDisplay("915", Properties.Resources.frmHobForGear_Weight, Math.Round(weight, 2).ToString()));
                // The remaining title-block entries have keys from CommonValues and carry their
                // own captions as values.
                this.resultsToDisplay.Add(new ResultsToDisplay("916", Properties.Resources.stampDeveloper, Properties.Resources.stampDeveloper));
                this.resultsToDisplay.Add(new ResultsToDisplay("917", Properties.Resources.stampTester, Properties.Resources.stampTester));
                this.resultsToDisplay.Add(new ResultsToDisplay("918", Properties.Resources.stampTechTester, Properties.Resources.stampTechTester));
                this.resultsToDisplay.Add(new ResultsToDisplay("919", Properties.Resources.stampNormTester, Properties.Resources.stampNormTester));
                this.resultsToDisplay.Add(new ResultsToDisplay("920", Properties.Resources.stampApprover, Properties.Resources.stampApprover));
                this.resultsToDisplay.Add(new ResultsToDisplay(CommonValues.PropertyStampChange, Properties.Resources.stampChange_desc, Properties.Resources.stampChange_desc));
                this.resultsToDisplay.Add(new ResultsToDisplay(CommonValues.PropertyStampPage, Properties.Resources.stampPage_desc, Properties.Resources.stampPage_desc));
                this.resultsToDisplay.Add(new ResultsToDisplay(CommonValues.PropertyStampNDoc, Properties.Resources.stampNDoc_desc, Properties.Resources.stampNDoc_desc));
                this.resultsToDisplay.Add(new ResultsToDisplay(CommonValues.PropertyStampSignature, Properties.Resources.stampSignature_desc, Properties.Resources.stampSignature_desc));
                this.resultsToDisplay.Add(new ResultsToDisplay(CommonValues.PropertyStampDate, Properties.Resources.stampDate_desc, Properties.Resources.stampDate_desc));
                this.resultsToDisplay.Add(new ResultsToDisplay(CommonValues.PropertyStampLiter, Properties.Resources.stampLiter_desc, Properties.Resources.stampLiter_desc));
                this.resultsToDisplay.Add(new ResultsToDisplay(CommonValues.PropertyStampWeight, Properties.Resources.stampWeight_desc, Properties.Resources.stampWeight_desc));
                this.resultsToDisplay.Add(new ResultsToDisplay(CommonValues.PropertyStampScale, Properties.Resources.stampScale_desc, Properties.Resources.stampScale_desc));
                this.resultsToDisplay.Add(new ResultsToDisplay(CommonValues.PropertyStampNoScale, Properties.Resources.stampNoScale_desc, Properties.Resources.stampNoScale_desc));
                this.resultsToDisplay.Add(new ResultsToDisplay(CommonValues.PropertyStampPage1, Properties.Resources.stampPage1_desc, Properties.Resources.stampPage1_desc));
                this.resultsToDisplay.Add(new ResultsToDisplay(CommonValues.PropertyStampTotalPages1, Properties.Resources.stampTotalPages1_desc, Properties.Resources.stampTotalPages1_desc));
                return true;
            }
            catch (Exception exception)
            {
                // Any exception in the calculation, the lookups or the parsing ends up here. The
                // method shows the message with the method name and falls through to return false.
                MessageBox.Show(string.Concat(exception.Message, "\r\nmethod: GenerateResultTable"), "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            return false;
        }
    }
}
