#pragma warning disable 1591

namespace Freza.Properties {
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Freza.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AddendumModificationCoeff {
            get {
                return ResourceManager.GetString("AddendumModificationCoeff", resourceCulture);
            }
        }
        
        public static string AngleHelicalLineWormMoreThen8 {
            get {
                return ResourceManager.GetString("AngleHelicalLineWormMoreThen8", resourceCulture);
            }
        }
        
        public static string btnAdd {
            get {
                return ResourceManager.GetString("btnAdd", resourceCulture);
            }
        }
        
        public static string btnCalculate {
            get {
                return ResourceManager.GetString("btnCalculate", resourceCulture);
            }
        }
        
        public static string btnCalculateToolTip {
            get {
                return ResourceManager.GetString("btnCalculateToolTip", resourceCulture);
            }
        }
        
        public static string btnClear {
            get {
                return ResourceManager.GetString("btnClear", resourceCulture);
            }
        }
        
        public static string btnClose {
            get {
                return ResourceManager.GetString("btnClose", resourceCulture);
            }
        }
        
        public static string btnDelete {
            get {
                return ResourceManager.GetString("btnDelete", resourceCulture);
            }
        }
        
        public static string btnDeleteRow {
            get {
                return ResourceManager.GetString("btnDeleteRow", resourceCulture);
            }
        }
        
        public static string btnDraw {
            get {
                return ResourceManager.GetString("btnDraw", resourceCulture);
            }
        }
        
        public static string btnHelp {
            get {
                return ResourceManager.GetString("btnHelp", resourceCulture);
            }
        }
        
        public static string btnHob_11_HobForGear {
            get {
                return ResourceManager.GetString("btnHob_11_HobForGear", resourceCulture);
            }
        }
        
        public static string btnHob_121_HobForSplineLine {
            get {
                return ResourceManager.GetString("btnHob_121_HobForSplineLine", resourceCulture);
            }
        }
        
        public static string btnHob_122_HobForSplineEvolvent {
            get {
                return ResourceManager.GetString("btnHob_122_HobForSplineEvolvent", resourceCulture);
            }
        }
        
        public static string btnHob_13_HobForArchimedesWorm {
            get {
                return ResourceManager.GetString("btnHob_13_HobForArchimedesWorm", resourceCulture);
            }
        }
        
        public static string btnList {
            get {
                return ResourceManager.GetString("btnList", resourceCulture);
            }
        }
        
        public static string btnNew {
            get {
                return ResourceManager.GetString("btnNew", resourceCulture);
            }
        }
        
        public static string btnNewToolTip {
            get {
                return ResourceManager.GetString("btnNewToolTip", resourceCulture);
            }
        }
        
        public static string btnOpen {
            get {
                return ResourceManager.GetString("btnOpen", resourceCulture);
            }
        }
        
        public static string btnPrint {
            get {
                return ResourceManager.GetString("btnPrint", resourceCulture);
            }
        }
        
        public static string btnSave {
            get {
                return ResourceManager.GetString("btnSave", resourceCulture);
            }
        }
        
        public static string btnSaveAddNewHobToolTip {
            get {
                return ResourceManager.GetString("btnSaveAddNewHobToolTip", resourceCulture);
            }
        }
        
        public static string btnSaveAddNewShaftToolTip {
            get {
                return ResourceManager.GetString("btnSaveAddNewShaftToolTip", resourceCulture);
            }
        }
        
        public static string btnSaveAddNewWormToolTip {
            get {
                return ResourceManager.GetString("btnSaveAddNewWormToolTip", resourceCulture);
            }
        }
        
        public static string btnSaveDrawing {
            get {
                return ResourceManager.GetString("btnSaveDrawing", resourceCulture);
            }
        }
        
        public static string btnSaveExistingHobToolTip {
            get {
                return ResourceManager.GetString("btnSaveExistingHobToolTip", resourceCulture);
            }
        }
        
        public static string btnSaveNew {
            get {
                return ResourceManager.GetString("btnSaveNew", resourceCulture);
            }
        }
        
        public static string btnSaveUpdateHobToolTip {
            get {
                return ResourceManager.GetString("btnSaveUpdateHobToolTip", resourceCulture);
            }
        }
        
        public static string btnSaveUpdateShaftToolTip {
            get {
                return ResourceManager.GetString("btnSaveUpdateShaftToolTip", resourceCulture);
            }
        }
        
        public static string btnSaveUpdateWormToolTip {
            get {
                return ResourceManager.GetString("btnSaveUpdateWormToolTip", resourceCulture);
            }
        }
        
        public static string btnSourceValues {
            get {
                return ResourceManager.GetString("btnSourceValues", resourceCulture);
            }
        }
        
        public static string Error_ShouldBeMore0 {
            get {
                return ResourceManager.GetString("Error_ShouldBeMore0", resourceCulture);
            }
        }
        
        public static string ErrorNotInRange_AngleProfile {
            get {
                return ResourceManager.GetString("ErrorNotInRange_AngleProfile", resourceCulture);
            }
        }
        
        public static string ErrorNotInRange_CoefC {
            get {
                return ResourceManager.GetString("ErrorNotInRange_CoefC", resourceCulture);
            }
        }
        
        public static string ErrorNotInRange_CoefH {
            get {
                return ResourceManager.GetString("ErrorNotInRange_CoefH", resourceCulture);
            }
        }
        
        public static string ErrorNotInRange_DiamHoleHob {
            get {
                return ResourceManager.GetString("ErrorNotInRange_DiamHoleHob", resourceCulture);
            }
        }
        
        public static string ErrorNotInRange_GeneratedPitchDiamWorm {
            get {
                return ResourceManager.GetString("ErrorNotInRange_GeneratedPitchDiamWorm", resourceCulture);
            }
        }
        
        public static string ErrorNotInRange_LengthHob {
            get {
                return ResourceManager.GetString("ErrorNotInRange_LengthHob", resourceCulture);
            }
        }
        
        public static string ErrorNotInRange_Modul {
            get {
                return ResourceManager.GetString("ErrorNotInRange_Modul", resourceCulture);
            }
        }
        
        public static string ErrorNotInRange_NumberThreadWorm {
            get {
                return ResourceManager.GetString("ErrorNotInRange_NumberThreadWorm", resourceCulture);
            }
        }
        
        public static string ErrorNotInRange_ThicknessWormTooth {
            get {
                return ResourceManager.GetString("ErrorNotInRange_ThicknessWormTooth", resourceCulture);
            }
        }
        
        public static string ErrorNotInRange_TopDeviationThinningTooth {
            get {
                return ResourceManager.GetString("ErrorNotInRange_TopDeviationThinningTooth", resourceCulture);
            }
        }
        
        public static string ErrorOutOfRange {
            get {
                return ResourceManager.GetString("ErrorOutOfRange", resourceCulture);
            }
        }
        
        public static string frmActivation_Activate {
            get {
                return ResourceManager.GetString("frmActivation_Activate", resourceCulture);
            }
        }
        
        public static string frmActivation_ActivationRequest {
            get {
                return ResourceManager.GetString("frmActivation_ActivationRequest", resourceCulture);
            }
        }
        
        public static string frmActivation_Caption {
            get {
                return ResourceManager.GetString("frmActivation_Caption", resourceCulture);
            }
        }
        
        public static string frmActivation_email {
            get {
                return ResourceManager.GetString("frmActivation_email", resourceCulture);
            }
        }
        
        public static string frmActivation_NumberForActivation {
            get {
                return ResourceManager.GetString("frmActivation_NumberForActivation", resourceCulture);
            }
        }
        
        public static string frmHobArchimedWorm_WormList {
            get {
                return ResourceManager.GetString("frmHobArchimedWorm_WormList", resourceCulture);
            }
        }
        
        public static string frmHobForArchimedesWorm_ExternalDiamHobResharp {
            get {
                return ResourceManager.GetString("frmHobForArchimedesWorm_ExternalDiamHobResharp", resourceCulture);
            }
        }
        
        public static string frmHobForArchimedesWorm_GeneratedPitchDiamWorm {
            get {
                return ResourceManager.GetString("frmHobForArchimedesWorm_GeneratedPitchDiamWorm", resourceCulture);
            }
        }
        
        public static string frmHobForArchimedesWorm_PitchHelix {
            get {
                return ResourceManager.GetString("frmHobForArchimedesWorm_PitchHelix", resourceCulture);
            }
        }
        
        public static string frmHobForArchimedesWorm_RadiusEdgeToothPoint {
            get {
                return ResourceManager.GetString("frmHobForArchimedesWorm_RadiusEdgeToothPoint", resourceCulture);
            }
        }
        
        public static string frmHobForArchimedesWorm_ThicknessWormTooth {
            get {
                return ResourceManager.GetString("frmHobForArchimedesWorm_ThicknessWormTooth", resourceCulture);
            }
        }
        
        public static string frmHobForArchimedesWorm_ToothRootHeight {
            get {
                return ResourceManager.GetString("frmHobForArchimedesWorm_ToothRootHeight", resourceCulture);
            }
        }
        
        public static string frmHobForArchimedesWorm_ToothThicknessAxialSection {
            get {
                return ResourceManager.GetString("frmHobForArchimedesWorm_ToothThicknessAxialSection", resourceCulture);
            }
        }
        
        public static string frmHobForArchimedesWorm_Worm {
            get {
                return ResourceManager.GetString("frmHobForArchimedesWorm_Worm", resourceCulture);
            }
        }
        
        public static string frmHobForGear_AccuracyClassHob {
            get {
                return ResourceManager.GetString("frmHobForGear_AccuracyClassHob", resourceCulture);
            }
        }
        
        public static string frmHobForGear_AdditionalSourceData {
            get {
                return ResourceManager.GetString("frmHobForGear_AdditionalSourceData", resourceCulture);
            }
        }
        
        public static string frmHobForGear_AngleFluteHelix {
            get {
                return ResourceManager.GetString("frmHobForGear_AngleFluteHelix", resourceCulture);
            }
        }
        
        public static string frmHobForGear_anglePressureChipFlute {
            get {
                return ResourceManager.GetString("frmHobForGear_anglePressureChipFlute", resourceCulture);
            }
        }
        
        public static string frmHobForGear_ApexAngleAxialSectionLeft {
            get {
                return ResourceManager.GetString("frmHobForGear_ApexAngleAxialSectionLeft", resourceCulture);
            }
        }
        
        public static string frmHobForGear_ApexAngleAxialSectionRight {
            get {
                return ResourceManager.GetString("frmHobForGear_ApexAngleAxialSectionRight", resourceCulture);
            }
        }
        
        public static string frmHobForGear_ApexAngleLineFlute {
            get {
                return ResourceManager.GetString("frmHobForGear_ApexAngleLineFlute", resourceCulture);
            }
        }
        
        public static string frmHobForGear_Assembled {
            get {
                return ResourceManager.GetString("frmHobForGear_Assembled", resourceCulture);
            }
        }
        
        public static string frmHobForGear_AxialPitch {
            get {
                return ResourceManager.GetString("frmHobForGear_AxialPitch", resourceCulture);
            }
        }
        
        public static string frmHobForGear_BackingValue {
            get {
                return ResourceManager.GetString("frmHobForGear_BackingValue", resourceCulture);
            }
        }
        
        public static string frmHobForGear_ChipBreaking {
            get {
                return ResourceManager.GetString("frmHobForGear_ChipBreaking", resourceCulture);
            }
        }
        
        public static string frmHobForGear_ChipBreakingFluteDepth {
            get {
                return ResourceManager.GetString("frmHobForGear_ChipBreakingFluteDepth", resourceCulture);
            }
        }
        
        public static string frmHobForGear_d_neckInHoleFit {
            get {
                return ResourceManager.GetString("frmHobForGear_d_neckInHoleFit", resourceCulture);
            }
        }
        
        public static string frmHobForGear_DegreeAccuracy {
            get {
                return ResourceManager.GetString("frmHobForGear_DegreeAccuracy", resourceCulture);
            }
        }
        
        public static string frmHobForGear_devCircleStepChipFlute4 {
            get {
                return ResourceManager.GetString("frmHobForGear_devCircleStepChipFlute4", resourceCulture);
            }
        }
        
        public static string frmHobForGear_devDiamHole1 {
            get {
                return ResourceManager.GetString("frmHobForGear_devDiamHole1", resourceCulture);
            }
        }
        
        public static string frmHobForGear_devDirChipFlute5 {
            get {
                return ResourceManager.GetString("frmHobForGear_devDirChipFlute5", resourceCulture);
            }
        }
        
        public static string frmHobForGear_devEndPlayCollars3 {
            get {
                return ResourceManager.GetString("frmHobForGear_devEndPlayCollars3", resourceCulture);
            }
        }
        
        public static string frmHobForGear_devHelicLineHob1Revolut8 {
            get {
                return ResourceManager.GetString("frmHobForGear_devHelicLineHob1Revolut8", resourceCulture);
            }
        }
        
        public static string frmHobForGear_devHelicLineHobTooothTooth7 {
            get {
                return ResourceManager.GetString("frmHobForGear_devHelicLineHobTooothTooth7", resourceCulture);
            }
        }
        
        public static string frmHobForGear_devMaxHelicLineHob3Revolut9 {
            get {
                return ResourceManager.GetString("frmHobForGear_devMaxHelicLineHob3Revolut9", resourceCulture);
            }
        }
        
        public static string frmHobForGear_devPofileFaceSurfToothOuter3 {
            get {
                return ResourceManager.GetString("frmHobForGear_devPofileFaceSurfToothOuter3", resourceCulture);
            }
        }
        
        public static string frmHobForGear_devRadialRunOutCollars2 {
            get {
                return ResourceManager.GetString("frmHobForGear_devRadialRunOutCollars2", resourceCulture);
            }
        }
        
        public static string frmHobForGear_devRadialRunOutOnOuterOfTooth4 {
            get {
                return ResourceManager.GetString("frmHobForGear_devRadialRunOutOnOuterOfTooth4", resourceCulture);
            }
        }
        
        public static string frmHobForGear_devTickToothNormalSection {
            get {
                return ResourceManager.GetString("frmHobForGear_devTickToothNormalSection", resourceCulture);
            }
        }
        
        public static string frmHobForGear_devToothProfileLineDimen6 {
            get {
                return ResourceManager.GetString("frmHobForGear_devToothProfileLineDimen6", resourceCulture);
            }
        }
        
        public static string frmHobForGear_DiameterGeneratedPitch {
            get {
                return ResourceManager.GetString("frmHobForGear_DiameterGeneratedPitch", resourceCulture);
            }
        }
        
        public static string frmHobForGear_DimeterRootCircle {
            get {
                return ResourceManager.GetString("frmHobForGear_DimeterRootCircle", resourceCulture);
            }
        }
        
        public static string frmHobForGear_Direction {
            get {
                return ResourceManager.GetString("frmHobForGear_Direction", resourceCulture);
            }
        }
        
        public static string frmHobForGear_DirectionThread {
            get {
                return ResourceManager.GetString("frmHobForGear_DirectionThread", resourceCulture);
            }
        }
        
        public static string frmHobForGear_Flute {
            get {
                return ResourceManager.GetString("frmHobForGear_Flute", resourceCulture);
            }
        }
        
        public static string frmHobForGear_FluteType {
            get {
                return ResourceManager.GetString("frmHobForGear_FluteType", resourceCulture);
            }
        }
        
        public static string frmHobForGear_FontSize {
            get {
                return ResourceManager.GetString("frmHobForGear_FontSize", resourceCulture);
            }
        }
        
        public static string frmHobForGear_Gear {
            get {
                return ResourceManager.GetString("frmHobForGear_Gear", resourceCulture);
            }
        }
        
        public static string frmHobForGear_HardHeatTreatment1_desc {
            get {
                return ResourceManager.GetString("frmHobForGear_HardHeatTreatment1_desc", resourceCulture);
            }
        }
        
        public static string frmHobForGear_HelicalFlute {
            get {
                return ResourceManager.GetString("frmHobForGear_HelicalFlute", resourceCulture);
            }
        }
        
        public static string frmHobForGear_HelixAngle {
            get {
                return ResourceManager.GetString("frmHobForGear_HelixAngle", resourceCulture);
            }
        }
        
        public static string frmHobForGear_HelixAngleThread {
            get {
                return ResourceManager.GetString("frmHobForGear_HelixAngleThread", resourceCulture);
            }
        }
        
        public static string frmHobForGear_Hob {
            get {
                return ResourceManager.GetString("frmHobForGear_Hob", resourceCulture);
            }
        }
        
        public static string frmHobForGear_HobChamfer {
            get {
                return ResourceManager.GetString("frmHobForGear_HobChamfer", resourceCulture);
            }
        }
        
        public static string frmHobForGear_HobType {
            get {
                return ResourceManager.GetString("frmHobForGear_HobType", resourceCulture);
            }
        }
        
        public static string frmHobForGear_l_beltInHoleFit {
            get {
                return ResourceManager.GetString("frmHobForGear_l_beltInHoleFit", resourceCulture);
            }
        }
        
        public static string frmHobForGear_L_cut {
            get {
                return ResourceManager.GetString("frmHobForGear_L_cut", resourceCulture);
            }
        }
        
        public static string frmHobForGear_Left {
            get {
                return ResourceManager.GetString("frmHobForGear_Left", resourceCulture);
            }
        }
        
        public static string frmHobForGear_Left_he {
            get {
                return ResourceManager.GetString("frmHobForGear_Left_he", resourceCulture);
            }
        }
        
        public static string frmHobForGear_LeftEntry {
            get {
                return ResourceManager.GetString("frmHobForGear_LeftEntry", resourceCulture);
            }
        }
        
        public static string frmHobForGear_Modification {
            get {
                return ResourceManager.GetString("frmHobForGear_Modification", resourceCulture);
            }
        }
        
        public static string frmHobForGear_No {
            get {
                return ResourceManager.GetString("frmHobForGear_No", resourceCulture);
            }
        }
        
        public static string frmHobForGear_NoModification {
            get {
                return ResourceManager.GetString("frmHobForGear_NoModification", resourceCulture);
            }
        }
        
        public static string frmHobForGear_Pitch {
            get {
                return ResourceManager.GetString("frmHobForGear_Pitch", resourceCulture);
            }
        }
        
        public static string frmHobForGear_PitchNormalSection {
            get {
                return ResourceManager.GetString("frmHobForGear_PitchNormalSection", resourceCulture);
            }
        }
        
        public static string frmHobForGear_Present {
            get {
                return ResourceManager.GetString("frmHobForGear_Present", resourceCulture);
            }
        }
        
        public static string frmHobForGear_r_InToothSpace {
            get {
                return ResourceManager.GetString("frmHobForGear_r_InToothSpace", resourceCulture);
            }
        }
        
        public static string frmHobForGear_r_OnBottomChipFlute {
            get {
                return ResourceManager.GetString("frmHobForGear_r_OnBottomChipFlute", resourceCulture);
            }
        }
        
        public static string frmHobForGear_RemainingTechReq11 {
            get {
                return ResourceManager.GetString("frmHobForGear_RemainingTechReq11", resourceCulture);
            }
        }
        
        public static string frmHobForGear_Right {
            get {
                return ResourceManager.GetString("frmHobForGear_Right", resourceCulture);
            }
        }
        
        public static string frmHobForGear_Right_he {
            get {
                return ResourceManager.GetString("frmHobForGear_Right_he", resourceCulture);
            }
        }
        
        public static string frmHobForGear_RightEntry {
            get {
                return ResourceManager.GetString("frmHobForGear_RightEntry", resourceCulture);
            }
        }
        
        public static string frmHobForGear_roughBackSideToothSurf15 {
            get {
                return ResourceManager.GetString("frmHobForGear_roughBackSideToothSurf15", resourceCulture);
            }
        }
        
        public static string frmHobForGear_roughBackSurfToothOuter16 {
            get {
                return ResourceManager.GetString("frmHobForGear_roughBackSurfToothOuter16", resourceCulture);
            }
        }
        
        public static string frmHobForGear_roughChamferSpline {
            get {
                return ResourceManager.GetString("frmHobForGear_roughChamferSpline", resourceCulture);
            }
        }
        
        public static string frmHobForGear_roughCilinderSurfCollar17 {
            get {
                return ResourceManager.GetString("frmHobForGear_roughCilinderSurfCollar17", resourceCulture);
            }
        }
        
        public static string frmHobForGear_roughCollarEnd18 {
            get {
                return ResourceManager.GetString("frmHobForGear_roughCollarEnd18", resourceCulture);
            }
        }
        
        public static string frmHobForGear_roughFitHole13 {
            get {
                return ResourceManager.GetString("frmHobForGear_roughFitHole13", resourceCulture);
            }
        }
        
        public static string frmHobForGear_roughFrontSurf14 {
            get {
                return ResourceManager.GetString("frmHobForGear_roughFrontSurf14", resourceCulture);
            }
        }
        
        public static string frmHobForGear_ShapeBottomToothSpace {
            get {
                return ResourceManager.GetString("frmHobForGear_ShapeBottomToothSpace", resourceCulture);
            }
        }
        
        public static string frmHobForGear_ShapeFlat {
            get {
                return ResourceManager.GetString("frmHobForGear_ShapeFlat", resourceCulture);
            }
        }
        
        public static string frmHobForGear_ShapeRounded {
            get {
                return ResourceManager.GetString("frmHobForGear_ShapeRounded", resourceCulture);
            }
        }
        
        public static string frmHobForGear_SketchHob {
            get {
                return ResourceManager.GetString("frmHobForGear_SketchHob", resourceCulture);
            }
        }
        
        public static string frmHobForGear_SlopeLineTeethGear {
            get {
                return ResourceManager.GetString("frmHobForGear_SlopeLineTeethGear", resourceCulture);
            }
        }
        
        public static string frmHobForGear_Solid {
            get {
                return ResourceManager.GetString("frmHobForGear_Solid", resourceCulture);
            }
        }
        
        public static string frmHobForGear_SpiralFlutePitch {
            get {
                return ResourceManager.GetString("frmHobForGear_SpiralFlutePitch", resourceCulture);
            }
        }
        
        public static string frmHobForGear_stamp_HelicalModifFlat_row2 {
            get {
                return ResourceManager.GetString("frmHobForGear_stamp_HelicalModifFlat_row2", resourceCulture);
            }
        }
        
        public static string frmHobForGear_stamp_HelicalModifRound_row2 {
            get {
                return ResourceManager.GetString("frmHobForGear_stamp_HelicalModifRound_row2", resourceCulture);
            }
        }
        
        public static string frmHobForGear_stamp_HelicalNoModifFlat_row2 {
            get {
                return ResourceManager.GetString("frmHobForGear_stamp_HelicalNoModifFlat_row2", resourceCulture);
            }
        }
        
        public static string frmHobForGear_stamp_HelicalNoModifFlatKone_row2 {
            get {
                return ResourceManager.GetString("frmHobForGear_stamp_HelicalNoModifFlatKone_row2", resourceCulture);
            }
        }
        
        public static string frmHobForGear_stamp_HelicalNoModifRound_row2 {
            get {
                return ResourceManager.GetString("frmHobForGear_stamp_HelicalNoModifRound_row2", resourceCulture);
            }
        }
        
        public static string frmHobForGear_stamp_HelicalNoModifRoundKone_row2 {
            get {
                return ResourceManager.GetString("frmHobForGear_stamp_HelicalNoModifRoundKone_row2", resourceCulture);
            }
        }
        
        public static string frmHobForGear_stamp_StraightNoModifFlat_row2 {
            get {
                return ResourceManager.GetString("frmHobForGear_stamp_StraightNoModifFlat_row2", resourceCulture);
            }
        }
        
        public static string frmHobForGear_stamp_StraightNoModifRound_row2 {
            get {
                return ResourceManager.GetString("frmHobForGear_stamp_StraightNoModifRound_row2", resourceCulture);
            }
        }
        
        public static string frmHobForGear_StraightFlute {
            get {
                return ResourceManager.GetString("frmHobForGear_StraightFlute", resourceCulture);
            }
        }
        
        public static string frmHobForGear_Structurally {
            get {
                return ResourceManager.GetString("frmHobForGear_Structurally", resourceCulture);
            }
        }
        
        public static string frmHobForGear_TeethProfile {
            get {
                return ResourceManager.GetString("frmHobForGear_TeethProfile", resourceCulture);
            }
        }
        
        public static string frmHobForGear_ThicknessIncompleteFlight2 {
            get {
                return ResourceManager.GetString("frmHobForGear_ThicknessIncompleteFlight2", resourceCulture);
            }
        }
        
        public static string frmHobForGear_ToothHeadHeight {
            get {
                return ResourceManager.GetString("frmHobForGear_ToothHeadHeight", resourceCulture);
            }
        }
        
        public static string frmHobForGear_ToothHeight {
            get {
                return ResourceManager.GetString("frmHobForGear_ToothHeight", resourceCulture);
            }
        }
        
        public static string frmHobForGear_ToothProfileNormal {
            get {
                return ResourceManager.GetString("frmHobForGear_ToothProfileNormal", resourceCulture);
            }
        }
        
        public static string frmHobForGear_ToothThicknessNormalSection {
            get {
                return ResourceManager.GetString("frmHobForGear_ToothThicknessNormalSection", resourceCulture);
            }
        }
        
        public static string frmHobForGear_Type {
            get {
                return ResourceManager.GetString("frmHobForGear_Type", resourceCulture);
            }
        }
        
        public static string frmHobForGear_UndesignatedMaxDeviation10 {
            get {
                return ResourceManager.GetString("frmHobForGear_UndesignatedMaxDeviation10", resourceCulture);
            }
        }
        
        public static string frmHobForGear_ValueFromDB {
            get {
                return ResourceManager.GetString("frmHobForGear_ValueFromDB", resourceCulture);
            }
        }
        
        public static string frmHobForGear_Weight {
            get {
                return ResourceManager.GetString("frmHobForGear_Weight", resourceCulture);
            }
        }
        
        public static string frmHobForGear_WormCutter {
            get {
                return ResourceManager.GetString("frmHobForGear_WormCutter", resourceCulture);
            }
        }
        
        public static string frmHobForGear_WormCutterLeft {
            get {
                return ResourceManager.GetString("frmHobForGear_WormCutterLeft", resourceCulture);
            }
        }
        
        public static string frmHobForGear_WormFinishingCutter {
            get {
                return ResourceManager.GetString("frmHobForGear_WormFinishingCutter", resourceCulture);
            }
        }
        
        public static string frmHobForGear_WormFinishingCutterLeft {
            get {
                return ResourceManager.GetString("frmHobForGear_WormFinishingCutterLeft", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_AcceptValueDeviat {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_AcceptValueDeviat", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_b {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_b", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_BO {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_BO", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_C {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_C", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_CalcValueDeviat {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_CalcValueDeviat", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_CheckCalculationAnotherWay {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_CheckCalculationAnotherWay", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_CoordinateChangingRadius {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_CoordinateChangingRadius", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_CoordinateSecondChangingRadius {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_CoordinateSecondChangingRadius", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_d {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_d", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_D_big {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_D_big", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_Dao {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_Dao", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_DescriptionShort {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_DescriptionShort", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_DetailDescCuttingShaft {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_DetailDescCuttingShaft", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_devAxialPitch2Teeth8 {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_devAxialPitch2Teeth8", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_devDifferenceNeighbourCircleSteps4 {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_devDifferenceNeighbourCircleSteps4", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_devFronBezelFromRadial3 {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_devFronBezelFromRadial3", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_DiamInternalTolerance {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_DiamInternalTolerance", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_DimTestRing {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_DimTestRing", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_E1 {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_E1", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_E2 {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_E2", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_ErrorValidateAlignInternalDiam {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_ErrorValidateAlignInternalDiam", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_GearToothNumber {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_GearToothNumber", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_h {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_h", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_HeixAngle {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_HeixAngle", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_HeixAngleRadian {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_HeixAngleRadian", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_High {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_High", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_High_of_tooth_to_start_line {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_High_of_tooth_to_start_line", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_HO {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_HO", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_HO1 {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_HO1", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_HobDiamMiddle {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_HobDiamMiddle", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_HobHeightNib {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_HobHeightNib", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_Normal {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_Normal", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_OrdinatePoint {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_OrdinatePoint", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_PitchBaseLine {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_PitchBaseLine", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_ProfileQualityTopTooth {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_ProfileQualityTopTooth", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_RadiusBottomFlute11 {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_RadiusBottomFlute11", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_RadiusChangingCircle {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_RadiusChangingCircle", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_RadiusSecondChangingCircle {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_RadiusSecondChangingCircle", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_Rough {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_Rough", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_ShaftAlign {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_ShaftAlign", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_ShaftAlignExternal {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_ShaftAlignExternal", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_ShaftAlignInternal {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_ShaftAlignInternal", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_ShaftAlignWideSpline {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_ShaftAlignWideSpline", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_ShaftList {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_ShaftList", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_ShaftList_Show {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_ShaftList_Show", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_SplineShaft {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_SplineShaft", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_SplineWideTolerance {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_SplineWideTolerance", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_ThicknessIncompleteFlight2 {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_ThicknessIncompleteFlight2", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_ToothHeightBeginChamfer {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_ToothHeightBeginChamfer", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_ToothThicknessHobBaseLine {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_ToothThicknessHobBaseLine", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_ToothThicknessPoint {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_ToothThicknessPoint", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_TypeJoint {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_TypeJoint", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_TypeJointMovable {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_TypeJointMovable", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_TypeJointUnmovable {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_TypeJointUnmovable", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_UseForCalc {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_UseForCalc", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_Z {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_Z", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_Zo {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_Zo", resourceCulture);
            }
        }
        
        public static string frmSaveDrawing_FileFilter_HobGear {
            get {
                return ResourceManager.GetString("frmSaveDrawing_FileFilter_HobGear", resourceCulture);
            }
        }
        
        public static string frmSaveDrawing_FileName_HobGear {
            get {
                return ResourceManager.GetString("frmSaveDrawing_FileName_HobGear", resourceCulture);
            }
        }
        
        public static string groupBasicData {
            get {
                return ResourceManager.GetString("groupBasicData", resourceCulture);
            }
        }
        
        public static string groupGear {
            get {
                return ResourceManager.GetString("groupGear", resourceCulture);
            }
        }
        
        public static string groupWormGearing {
            get {
                return ResourceManager.GetString("groupWormGearing", resourceCulture);
            }
        }
        
        public static string groupWormWheel {
            get {
                return ResourceManager.GetString("groupWormWheel", resourceCulture);
            }
        }
        
        public static string HobArchimedWormLeft {
            get {
                return ResourceManager.GetString("HobArchimedWormLeft", resourceCulture);
            }
        }
        
        public static string HobArchimedWormLeftKone {
            get {
                return ResourceManager.GetString("HobArchimedWormLeftKone", resourceCulture);
            }
        }
        
        public static string HobArchimedWormRight {
            get {
                return ResourceManager.GetString("HobArchimedWormRight", resourceCulture);
            }
        }
        
        public static string HobArchimedWormRightKone {
            get {
                return ResourceManager.GetString("HobArchimedWormRightKone", resourceCulture);
            }
        }
        
        public static string HobGearSolidLeftHelicalNoModifFlat {
            get {
                return ResourceManager.GetString("HobGearSolidLeftHelicalNoModifFlat", resourceCulture);
            }
        }
        
        public static string HobGearSolidLeftHelicalNoModifFlatKone {
            get {
                return ResourceManager.GetString("HobGearSolidLeftHelicalNoModifFlatKone", resourceCulture);
            }
        }
        
        public static string HobGearSolidLeftHelicalNoModifRound {
            get {
                return ResourceManager.GetString("HobGearSolidLeftHelicalNoModifRound", resourceCulture);
            }
        }
        
        public static string HobGearSolidLeftHelicalNoModifRoundKone {
            get {
                return ResourceManager.GetString("HobGearSolidLeftHelicalNoModifRoundKone", resourceCulture);
            }
        }
        
        public static string HobGearSolidLeftStraightNoModifFlat {
            get {
                return ResourceManager.GetString("HobGearSolidLeftStraightNoModifFlat", resourceCulture);
            }
        }
        
        public static string HobGearSolidLeftStraightNoModifRound {
            get {
                return ResourceManager.GetString("HobGearSolidLeftStraightNoModifRound", resourceCulture);
            }
        }
        
        public static string HobGearSolidRightHelicalModifFlat {
            get {
                return ResourceManager.GetString("HobGearSolidRightHelicalModifFlat", resourceCulture);
            }
        }
        
        public static string HobGearSolidRightHelicalModifRound {
            get {
                return ResourceManager.GetString("HobGearSolidRightHelicalModifRound", resourceCulture);
            }
        }
        
        public static string HobGearSolidRightHelicalNoModifFlat {
            get {
                return ResourceManager.GetString("HobGearSolidRightHelicalNoModifFlat", resourceCulture);
            }
        }
        
        public static string HobGearSolidRightHelicalNoModifFlatKone {
            get {
                return ResourceManager.GetString("HobGearSolidRightHelicalNoModifFlatKone", resourceCulture);
            }
        }
        
        public static string HobGearSolidRightHelicalNoModifRound {
            get {
                return ResourceManager.GetString("HobGearSolidRightHelicalNoModifRound", resourceCulture);
            }
        }
        
        public static string HobGearSolidRightHelicalNoModifRoundKone {
            get {
                return ResourceManager.GetString("HobGearSolidRightHelicalNoModifRoundKone", resourceCulture);
            }
        }
        
        public static string HobGearSolidRightStraightNoModifFlat {
            get {
                return ResourceManager.GetString("HobGearSolidRightStraightNoModifFlat", resourceCulture);
            }
        }
        
        public static string HobGearSolidRightStraightNoModifRound {
            get {
                return ResourceManager.GetString("HobGearSolidRightStraightNoModifRound", resourceCulture);
            }
        }
        
        public static string HobList {
            get {
                return ResourceManager.GetString("HobList", resourceCulture);
            }
        }
        
        public static string HobListForSplineLineToolTip {
            get {
                return ResourceManager.GetString("HobListForSplineLineToolTip", resourceCulture);
            }
        }
        
        public static string HobListToolTip {
            get {
                return ResourceManager.GetString("HobListToolTip", resourceCulture);
            }
        }
        
        public static string KeySlot_B {
            get {
                return ResourceManager.GetString("KeySlot_B", resourceCulture);
            }
        }
        
        public static string KeySlot_B_dev_bottom {
            get {
                return ResourceManager.GetString("KeySlot_B_dev_bottom", resourceCulture);
            }
        }
        
        public static string KeySlot_B_dev_top {
            get {
                return ResourceManager.GetString("KeySlot_B_dev_top", resourceCulture);
            }
        }
        
        public static string KeySlot_C {
            get {
                return ResourceManager.GetString("KeySlot_C", resourceCulture);
            }
        }
        
        public static string KeySlot_C_dev_top {
            get {
                return ResourceManager.GetString("KeySlot_C_dev_top", resourceCulture);
            }
        }
        
        public static string KeySlot_R {
            get {
                return ResourceManager.GetString("KeySlot_R", resourceCulture);
            }
        }
        
        public static string KeySlot_R_dev_bottom {
            get {
                return ResourceManager.GetString("KeySlot_R_dev_bottom", resourceCulture);
            }
        }
        
        public static string lblAnglePressure {
            get {
                return ResourceManager.GetString("lblAnglePressure", resourceCulture);
            }
        }
        
        public static string lblChamferDim {
            get {
                return ResourceManager.GetString("lblChamferDim", resourceCulture);
            }
        }
        
        public static string lblChipFlute_zo {
            get {
                return ResourceManager.GetString("lblChipFlute_zo", resourceCulture);
            }
        }
        
        public static string lblCoefC {
            get {
                return ResourceManager.GetString("lblCoefC", resourceCulture);
            }
        }
        
        public static string lblCoefficientWormDiameter_q {
            get {
                return ResourceManager.GetString("lblCoefficientWormDiameter_q", resourceCulture);
            }
        }
        
        public static string lblCoefH {
            get {
                return ResourceManager.GetString("lblCoefH", resourceCulture);
            }
        }
        
        public static string lblCoefH_worm {
            get {
                return ResourceManager.GetString("lblCoefH_worm", resourceCulture);
            }
        }
        
        public static string lblCoefHa_worm {
            get {
                return ResourceManager.GetString("lblCoefHa_worm", resourceCulture);
            }
        }
        
        public static string lblDimensionForReference {
            get {
                return ResourceManager.GetString("lblDimensionForReference", resourceCulture);
            }
        }
        
        public static string lblHobChipFlute_zo {
            get {
                return ResourceManager.GetString("lblHobChipFlute_zo", resourceCulture);
            }
        }
        
        public static string lblHobDiamCollar_d1 {
            get {
                return ResourceManager.GetString("lblHobDiamCollar_d1", resourceCulture);
            }
        }
        
        public static string lblHobDiamHole_d {
            get {
                return ResourceManager.GetString("lblHobDiamHole_d", resourceCulture);
            }
        }
        
        public static string lblHobExternalDiam_dao {
            get {
                return ResourceManager.GetString("lblHobExternalDiam_dao", resourceCulture);
            }
        }
        
        public static string lblHobExternalDiamCalculated_dao {
            get {
                return ResourceManager.GetString("lblHobExternalDiamCalculated_dao", resourceCulture);
            }
        }
        
        public static string lblHobLength_L {
            get {
                return ResourceManager.GetString("lblHobLength_L", resourceCulture);
            }
        }
        
        public static string lblHobLengthCollar_l1 {
            get {
                return ResourceManager.GetString("lblHobLengthCollar_l1", resourceCulture);
            }
        }
        
        public static string lblModul {
            get {
                return ResourceManager.GetString("lblModul", resourceCulture);
            }
        }
        
        public static string lblModulTable {
            get {
                return ResourceManager.GetString("lblModulTable", resourceCulture);
            }
        }
        
        public static string lblNumberTeethWormGear_z2 {
            get {
                return ResourceManager.GetString("lblNumberTeethWormGear_z2", resourceCulture);
            }
        }
        
        public static string lblNumberThreadWorm_n {
            get {
                return ResourceManager.GetString("lblNumberThreadWorm_n", resourceCulture);
            }
        }
        
        public static string lblShaftChamferSplineDeviationTop {
            get {
                return ResourceManager.GetString("lblShaftChamferSplineDeviationTop", resourceCulture);
            }
        }
        
        public static string lblShaftDiameterCircleContact {
            get {
                return ResourceManager.GetString("lblShaftDiameterCircleContact", resourceCulture);
            }
        }
        
        public static string lblShaftDiamExternal {
            get {
                return ResourceManager.GetString("lblShaftDiamExternal", resourceCulture);
            }
        }
        
        public static string lblShaftDiamExternalDeviationLow {
            get {
                return ResourceManager.GetString("lblShaftDiamExternalDeviationLow", resourceCulture);
            }
        }
        
        public static string lblShaftDiamExternalDeviationTop {
            get {
                return ResourceManager.GetString("lblShaftDiamExternalDeviationTop", resourceCulture);
            }
        }
        
        public static string lblShaftDiamInternal {
            get {
                return ResourceManager.GetString("lblShaftDiamInternal", resourceCulture);
            }
        }
        
        public static string lblShaftDiamInternalDeviationLow {
            get {
                return ResourceManager.GetString("lblShaftDiamInternalDeviationLow", resourceCulture);
            }
        }
        
        public static string lblShaftDiamInternalDeviationTop {
            get {
                return ResourceManager.GetString("lblShaftDiamInternalDeviationTop", resourceCulture);
            }
        }
        
        public static string lblShaftSplinesNumber {
            get {
                return ResourceManager.GetString("lblShaftSplinesNumber", resourceCulture);
            }
        }
        
        public static string lblShaftSplineWide {
            get {
                return ResourceManager.GetString("lblShaftSplineWide", resourceCulture);
            }
        }
        
        public static string lblShaftSplineWideDeviationLow {
            get {
                return ResourceManager.GetString("lblShaftSplineWideDeviationLow", resourceCulture);
            }
        }
        
        public static string lblShaftSplineWideDeviationTop {
            get {
                return ResourceManager.GetString("lblShaftSplineWideDeviationTop", resourceCulture);
            }
        }
        
        public static string lblTopDeviationThinningTooth_BO {
            get {
                return ResourceManager.GetString("lblTopDeviationThinningTooth_BO", resourceCulture);
            }
        }
        
        public static string lblWormGearWorkFaceWidth_b2 {
            get {
                return ResourceManager.GetString("lblWormGearWorkFaceWidth_b2", resourceCulture);
            }
        }
        
        public static string lblWormWorkFaceWidth_b1 {
            get {
                return ResourceManager.GetString("lblWormWorkFaceWidth_b1", resourceCulture);
            }
        }
        
        public static string LengthSuctionConeCannotBeLessThen {
            get {
                return ResourceManager.GetString("LengthSuctionConeCannotBeLessThen", resourceCulture);
            }
        }
        
        public static string mnuAppTitle {
            get {
                return ResourceManager.GetString("mnuAppTitle", resourceCulture);
            }
        }
        
        public static string mnuAppTitleDemo {
            get {
                return ResourceManager.GetString("mnuAppTitleDemo", resourceCulture);
            }
        }
        
        public static string mnuDolbiak_1_Dolbiak {
            get {
                return ResourceManager.GetString("mnuDolbiak_1_Dolbiak", resourceCulture);
            }
        }
        
        public static string mnuHob_1 {
            get {
                return ResourceManager.GetString("mnuHob_1", resourceCulture);
            }
        }
        
        public static string mnuHob_11_HobForGear {
            get {
                return ResourceManager.GetString("mnuHob_11_HobForGear", resourceCulture);
            }
        }
        
        public static string mnuHob_12_HobForSpline {
            get {
                return ResourceManager.GetString("mnuHob_12_HobForSpline", resourceCulture);
            }
        }
        
        public static string mnuHob_120_HobForSpline {
            get {
                return ResourceManager.GetString("mnuHob_120_HobForSpline", resourceCulture);
            }
        }
        
        public static string mnuHob_121_HobForSplineLine {
            get {
                return ResourceManager.GetString("mnuHob_121_HobForSplineLine", resourceCulture);
            }
        }
        
        public static string mnuHob_122_HobForSplineEvolvent {
            get {
                return ResourceManager.GetString("mnuHob_122_HobForSplineEvolvent", resourceCulture);
            }
        }
        
        public static string mnuHob_13_HobForArchimedesWorm {
            get {
                return ResourceManager.GetString("mnuHob_13_HobForArchimedesWorm", resourceCulture);
            }
        }
        
        public static string mnuHob_14_ExitApp {
            get {
                return ResourceManager.GetString("mnuHob_14_ExitApp", resourceCulture);
            }
        }
        
        public static string mnuModulCutter_1 {
            get {
                return ResourceManager.GetString("mnuModulCutter_1", resourceCulture);
            }
        }
        
        public static string mnuModulCutter_12_ModulCutterSideMill {
            get {
                return ResourceManager.GetString("mnuModulCutter_12_ModulCutterSideMill", resourceCulture);
            }
        }
        
        public static string mnuModulCutter_13_ModulCutterEndMill {
            get {
                return ResourceManager.GetString("mnuModulCutter_13_ModulCutterEndMill", resourceCulture);
            }
        }
        
        public static string mnuRack_1_Rack {
            get {
                return ResourceManager.GetString("mnuRack_1_Rack", resourceCulture);
            }
        }
        
        public static string mnuTuning_1_TuningApp {
            get {
                return ResourceManager.GetString("mnuTuning_1_TuningApp", resourceCulture);
            }
        }
        
        public static string mnuTuning_11_Language {
            get {
                return ResourceManager.GetString("mnuTuning_11_Language", resourceCulture);
            }
        }
        
        public static string mnuTuning_112_LngRussian {
            get {
                return ResourceManager.GetString("mnuTuning_112_LngRussian", resourceCulture);
            }
        }
        
        public static string mnuTuning_113_LngEnglish {
            get {
                return ResourceManager.GetString("mnuTuning_113_LngEnglish", resourceCulture);
            }
        }
        
        public static string mnuTuning_114_ShowMainToolbar {
            get {
                return ResourceManager.GetString("mnuTuning_114_ShowMainToolbar", resourceCulture);
            }
        }
        
        public static string mnuTuning_12_Activation {
            get {
                return ResourceManager.GetString("mnuTuning_12_Activation", resourceCulture);
            }
        }
        
        public static string mnuTuning_13_About {
            get {
                return ResourceManager.GetString("mnuTuning_13_About", resourceCulture);
            }
        }
        
        public static string mnuTuning_Database {
            get {
                return ResourceManager.GetString("mnuTuning_Database", resourceCulture);
            }
        }
        
        public static string mnuTuning_Database_Caption {
            get {
                return ResourceManager.GetString("mnuTuning_Database_Caption", resourceCulture);
            }
        }
        
        public static string msgFixInputErrors {
            get {
                return ResourceManager.GetString("msgFixInputErrors", resourceCulture);
            }
        }
        
        public static string RecomendedKoneHobTangentialFeed {
            get {
                return ResourceManager.GetString("RecomendedKoneHobTangentialFeed", resourceCulture);
            }
        }
        
        public static string stamp_DrawingName_desc {
            get {
                return ResourceManager.GetString("stamp_DrawingName_desc", resourceCulture);
            }
        }
        
        public static string stamp_ForArchimedesWorm_row2 {
            get {
                return ResourceManager.GetString("stamp_ForArchimedesWorm_row2", resourceCulture);
            }
        }
        
        public static string stamp_Name_row1_desc {
            get {
                return ResourceManager.GetString("stamp_Name_row1_desc", resourceCulture);
            }
        }
        
        public static string stamp_Name_row2_desc {
            get {
                return ResourceManager.GetString("stamp_Name_row2_desc", resourceCulture);
            }
        }
        
        public static string stamp_Name_row3_desc {
            get {
                return ResourceManager.GetString("stamp_Name_row3_desc", resourceCulture);
            }
        }
        
        public static string stampApprover {
            get {
                return ResourceManager.GetString("stampApprover", resourceCulture);
            }
        }
        
        public static string stampCaption {
            get {
                return ResourceManager.GetString("stampCaption", resourceCulture);
            }
        }
        
        public static string stampChange_desc {
            get {
                return ResourceManager.GetString("stampChange_desc", resourceCulture);
            }
        }
        
        public static string stampCompany {
            get {
                return ResourceManager.GetString("stampCompany", resourceCulture);
            }
        }
        
        public static string stampDate_desc {
            get {
                return ResourceManager.GetString("stampDate_desc", resourceCulture);
            }
        }
        
        public static string stampDeveloper {
            get {
                return ResourceManager.GetString("stampDeveloper", resourceCulture);
            }
        }
        
        public static string stampDrawingNumber {
            get {
                return ResourceManager.GetString("stampDrawingNumber", resourceCulture);
            }
        }
        
        public static string stampLiter_desc {
            get {
                return ResourceManager.GetString("stampLiter_desc", resourceCulture);
            }
        }
        
        public static string stampMaterial {
            get {
                return ResourceManager.GetString("stampMaterial", resourceCulture);
            }
        }
        
        public static string stampNDoc_desc {
            get {
                return ResourceManager.GetString("stampNDoc_desc", resourceCulture);
            }
        }
        
        public static string stampNormTester {
            get {
                return ResourceManager.GetString("stampNormTester", resourceCulture);
            }
        }
        
        public static string stampNoScale_desc {
            get {
                return ResourceManager.GetString("stampNoScale_desc", resourceCulture);
            }
        }
        
        public static string stampPage_desc {
            get {
                return ResourceManager.GetString("stampPage_desc", resourceCulture);
            }
        }
        
        public static string stampPage1_desc {
            get {
                return ResourceManager.GetString("stampPage1_desc", resourceCulture);
            }
        }
        
        public static string stampScale_desc {
            get {
                return ResourceManager.GetString("stampScale_desc", resourceCulture);
            }
        }
        
        public static string stampSignature_desc {
            get {
                return ResourceManager.GetString("stampSignature_desc", resourceCulture);
            }
        }
        
        public static string stampTechTester {
            get {
                return ResourceManager.GetString("stampTechTester", resourceCulture);
            }
        }
        
        public static string stampTester {
            get {
                return ResourceManager.GetString("stampTester", resourceCulture);
            }
        }
        
        public static string stampTotalPages1_desc {
            get {
                return ResourceManager.GetString("stampTotalPages1_desc", resourceCulture);
            }
        }
        
        public static string stampWeight_desc {
            get {
                return ResourceManager.GetString("stampWeight_desc", resourceCulture);
            }
        }
        
        public static string str_finishing {
            get {
                return ResourceManager.GetString("str_finishing", resourceCulture);
            }
        }
        
        public static string str2Chamfers_desc {
            get {
                return ResourceManager.GetString("str2Chamfers_desc", resourceCulture);
            }
        }
        
        public static string strAllFiles {
            get {
                return ResourceManager.GetString("strAllFiles", resourceCulture);
            }
        }
        
        public static string strAppDeveloper {
            get {
                return ResourceManager.GetString("strAppDeveloper", resourceCulture);
            }
        }
        
        public static string strBaseLine {
            get {
                return ResourceManager.GetString("strBaseLine", resourceCulture);
            }
        }
        
        public static string strCalculated {
            get {
                return ResourceManager.GetString("strCalculated", resourceCulture);
            }
        }
        
        public static string strClass {
            get {
                return ResourceManager.GetString("strClass", resourceCulture);
            }
        }
        
        public static string strClearDrawing {
            get {
                return ResourceManager.GetString("strClearDrawing", resourceCulture);
            }
        }
        
        public static string strClearDrawingTitle {
            get {
                return ResourceManager.GetString("strClearDrawingTitle", resourceCulture);
            }
        }
        
        public static string strDegree {
            get {
                return ResourceManager.GetString("strDegree", resourceCulture);
            }
        }
        
        public static string strDeleteRow {
            get {
                return ResourceManager.GetString("strDeleteRow", resourceCulture);
            }
        }
        
        public static string strDeleteRowQuestion {
            get {
                return ResourceManager.GetString("strDeleteRowQuestion", resourceCulture);
            }
        }
        
        public static string strDim4Ref {
            get {
                return ResourceManager.GetString("strDim4Ref", resourceCulture);
            }
        }
        
        public static string strError {
            get {
                return ResourceManager.GetString("strError", resourceCulture);
            }
        }
        
        public static string strError_CannotSave {
            get {
                return ResourceManager.GetString("strError_CannotSave", resourceCulture);
            }
        }
        
        public static string strError_d_collar_must_more_d_hole {
            get {
                return ResourceManager.GetString("strError_d_collar_must_more_d_hole", resourceCulture);
            }
        }
        
        public static string strError_DegreeAccuracyNotSelected {
            get {
                return ResourceManager.GetString("strError_DegreeAccuracyNotSelected", resourceCulture);
            }
        }
        
        public static string strError_expect_positive {
            get {
                return ResourceManager.GetString("strError_expect_positive", resourceCulture);
            }
        }
        
        public static string strError_external_must_more_d_collar {
            get {
                return ResourceManager.GetString("strError_external_must_more_d_collar", resourceCulture);
            }
        }
        
        public static string strError_internal_must_less_external {
            get {
                return ResourceManager.GetString("strError_internal_must_less_external", resourceCulture);
            }
        }
        
        public static string strError_L_must_more_L2_collar {
            get {
                return ResourceManager.GetString("strError_L_must_more_L2_collar", resourceCulture);
            }
        }
        
        public static string strError_top_must_more_low_internal {
            get {
                return ResourceManager.GetString("strError_top_must_more_low_internal", resourceCulture);
            }
        }
        
        public static string strError_ValueCannotBeEmpty {
            get {
                return ResourceManager.GetString("strError_ValueCannotBeEmpty", resourceCulture);
            }
        }
        
        public static string strErrorDescription {
            get {
                return ResourceManager.GetString("strErrorDescription", resourceCulture);
            }
        }
        
        public static string strErrorDrawingNotYetCreated {
            get {
                return ResourceManager.GetString("strErrorDrawingNotYetCreated", resourceCulture);
            }
        }
        
        public static string strExitAppAnswer {
            get {
                return ResourceManager.GetString("strExitAppAnswer", resourceCulture);
            }
        }
        
        public static string strFilter {
            get {
                return ResourceManager.GetString("strFilter", resourceCulture);
            }
        }
        
        public static string strForbiddenDeleteLastRow {
            get {
                return ResourceManager.GetString("strForbiddenDeleteLastRow", resourceCulture);
            }
        }
        
        public static string strForbiddenSaveIncorrectData {
            get {
                return ResourceManager.GetString("strForbiddenSaveIncorrectData", resourceCulture);
            }
        }
        
        public static string strFrezaDrawingFiles {
            get {
                return ResourceManager.GetString("strFrezaDrawingFiles", resourceCulture);
            }
        }
        
        public static string strHob {
            get {
                return ResourceManager.GetString("strHob", resourceCulture);
            }
        }
        
        public static string strIllegalDecimal {
            get {
                return ResourceManager.GetString("strIllegalDecimal", resourceCulture);
            }
        }
        
        public static string strIllegalInteger {
            get {
                return ResourceManager.GetString("strIllegalInteger", resourceCulture);
            }
        }
        
        public static string strInvalidParameter {
            get {
                return ResourceManager.GetString("strInvalidParameter", resourceCulture);
            }
        }
        
        public static string strMarkingDrawingN {
            get {
                return ResourceManager.GetString("strMarkingDrawingN", resourceCulture);
            }
        }
        
        public static string strMarkTradeMark {
            get {
                return ResourceManager.GetString("strMarkTradeMark", resourceCulture);
            }
        }
        
        public static string strMinute {
            get {
                return ResourceManager.GetString("strMinute", resourceCulture);
            }
        }
        
        public static string strMM {
            get {
                return ResourceManager.GetString("strMM", resourceCulture);
            }
        }
        
        public static string strNotInRange {
            get {
                return ResourceManager.GetString("strNotInRange", resourceCulture);
            }
        }
        
        public static string strSave {
            get {
                return ResourceManager.GetString("strSave", resourceCulture);
            }
        }
        
        public static string strSec {
            get {
                return ResourceManager.GetString("strSec", resourceCulture);
            }
        }
        
        public static string strSteelQuality {
            get {
                return ResourceManager.GetString("strSteelQuality", resourceCulture);
            }
        }
        
        public static string strSuccess_DataSavedSuccessfully {
            get {
                return ResourceManager.GetString("strSuccess_DataSavedSuccessfully", resourceCulture);
            }
        }
        
        public static string strTechDeveloper {
            get {
                return ResourceManager.GetString("strTechDeveloper", resourceCulture);
            }
        }
        
        public static string strTo {
            get {
                return ResourceManager.GetString("strTo", resourceCulture);
            }
        }
        
        public static string tabDrawing {
            get {
                return ResourceManager.GetString("tabDrawing", resourceCulture);
            }
        }
        
        public static string tabInputData {
            get {
                return ResourceManager.GetString("tabInputData", resourceCulture);
            }
        }
        
        public static string tabResults {
            get {
                return ResourceManager.GetString("tabResults", resourceCulture);
            }
        }
        
        public static string tabTechRequirements {
            get {
                return ResourceManager.GetString("tabTechRequirements", resourceCulture);
            }
        }
        
        public static string techTrebMinDaoResharp {
            get {
                return ResourceManager.GetString("techTrebMinDaoResharp", resourceCulture);
            }
        }
        
        public static string ToolbarDrawingHint_circle {
            get {
                return ResourceManager.GetString("ToolbarDrawingHint_circle", resourceCulture);
            }
        }
        
        public static string ToolbarDrawingHint_line_or_circle {
            get {
                return ResourceManager.GetString("ToolbarDrawingHint_line_or_circle", resourceCulture);
            }
        }
        
        public static string ToolbarDrawingHint_LineRaySegment {
            get {
                return ResourceManager.GetString("ToolbarDrawingHint_LineRaySegment", resourceCulture);
            }
        }
        
        public static string ToolbarDrawingHint_point {
            get {
                return ResourceManager.GetString("ToolbarDrawingHint_point", resourceCulture);
            }
        }
        
        public static string ToolbarDrawingHint_Select_a {
            get {
                return ResourceManager.GetString("ToolbarDrawingHint_Select_a", resourceCulture);
            }
        }
        
        public static string ucDrawingMainDescriptionFiller_btnListTooltip {
            get {
                return ResourceManager.GetString("ucDrawingMainDescriptionFiller_btnListTooltip", resourceCulture);
            }
        }
        
        public static string ucDrawingMainDescriptionFiller_ListRowsDrawingStamp {
            get {
                return ResourceManager.GetString("ucDrawingMainDescriptionFiller_ListRowsDrawingStamp", resourceCulture);
            }
        }
        
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        public static string winDatabaseSplineLine {
            get {
                return ResourceManager.GetString("winDatabaseSplineLine", resourceCulture);
            }
        }
        
        public static string winSplineLineShaft_ChooseSplineShaft {
            get {
                return ResourceManager.GetString("winSplineLineShaft_ChooseSplineShaft", resourceCulture);
            }
        }
        
        public static string winSplineLineShaft_Select {
            get {
                return ResourceManager.GetString("winSplineLineShaft_Select", resourceCulture);
            }
        }
        
        public static string WormListToolTip {
            get {
                return ResourceManager.GetString("WormListToolTip", resourceCulture);
            }
        }
            
        public static string BackChises {
            get {
                return ResourceManager.GetString("BackChises", resourceCulture);
            }
        }
        
        public static string CaptionRackForHobForArchimedesWorm {
            get {
                return ResourceManager.GetString("CaptionRackForHobForArchimedesWorm", resourceCulture);
            }
        }
        
        public static string PolyString {
            get {
                return ResourceManager.GetString("PolyString", resourceCulture);
            }
        }
        
        public static string String_Straight {
            get {
                return ResourceManager.GetString("String_Straight", resourceCulture);
            }
        }
        
        public static string frmHobForGear_modif_af {
            get {
                return ResourceManager.GetString("frmHobForGear_modif_af", resourceCulture);
            }
        }
        
        public static string frmHobForGear_modif_hfo {
            get {
                return ResourceManager.GetString("frmHobForGear_modif_hfo", resourceCulture);
            }
        }
        
        public static string frmHobForGear_modif_m {
            get {
                return ResourceManager.GetString("frmHobForGear_modif_m", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_DrawingException {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_DrawingException", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_ToothHeightInnerAlignment {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_ToothHeightInnerAlignment", resourceCulture);
            }
        }
        
        public static string frmHobForSplineLine_ToothThicknessBottomRadius {
            get {
                return ResourceManager.GetString("frmHobForSplineLine_ToothThicknessBottomRadius", resourceCulture);
            }
        }
        
        public static string frmHobForSpline_EError_Change_DiamExternal {
            get {
                return ResourceManager.GetString("frmHobForSpline_EError_Change_DiamExternal", resourceCulture);
            }
        }
        
        public static string frmHobForSpline_EError_Change_DiamInternal {
            get {
                return ResourceManager.GetString("frmHobForSpline_EError_Change_DiamInternal", resourceCulture);
            }
        }
        
        public static string frmHobForSpline_EError_Creating_DiamInternal {
            get {
                return ResourceManager.GetString("frmHobForSpline_EError_Creating_DiamInternal", resourceCulture);
            }
        }
        
        public static string frmHobForSpline_EError_Loaded_DiamInternal {
            get {
                return ResourceManager.GetString("frmHobForSpline_EError_Loaded_DiamInternal", resourceCulture);
            }
        }
        
        public static string frmHobForSpline_OnLeadTypeChange {
            get {
                return ResourceManager.GetString("frmHobForSpline_OnLeadTypeChange", resourceCulture);
            }
        }
        
        public static string frmHobForSpline_OnOpenInputParameterFormHob {
            get {
                return ResourceManager.GetString("frmHobForSpline_OnOpenInputParameterFormHob", resourceCulture);
            }
        }
        
        public static string frmHobForSpline_OnOpenInputParameterFormShaft {
            get {
                return ResourceManager.GetString("frmHobForSpline_OnOpenInputParameterFormShaft", resourceCulture);
            }
        }
        
        public static string frmHobForSpline_OnShaftAlignmentChange {
            get {
                return ResourceManager.GetString("frmHobForSpline_OnShaftAlignmentChange", resourceCulture);
            }
        }
        
        public static string frmHobForSpline_OnShaftTypeChange {
            get {
                return ResourceManager.GetString("frmHobForSpline_OnShaftTypeChange", resourceCulture);
            }
        }
        
        public static string msgCalculateCriticalError {
            get {
                return ResourceManager.GetString("msgCalculateCriticalError", resourceCulture);
            }
        }
        
        public static string msgDBProblemsWithGetData {
            get {
                return ResourceManager.GetString("msgDBProblemsWithGetData", resourceCulture);
            }
        }
        
        public static string msgException {
            get {
                return ResourceManager.GetString("msgException", resourceCulture);
            }
        }
        
        public static string msgGetDataFromDBWithError {
            get {
                return ResourceManager.GetString("msgGetDataFromDBWithError", resourceCulture);
            }
        }
        
        public static string msgProblemsWithDB {
            get {
                return ResourceManager.GetString("msgProblemsWithDB", resourceCulture);
            }
        }
        
        public static string msgProblemsWithDataDeletionExclamationMark {
            get {
                return ResourceManager.GetString("msgProblemsWithDataDeletionExclamationMark", resourceCulture);
            }
        }
        
        public static string msgProblemsWithDataLibrary {
            get {
                return ResourceManager.GetString("msgProblemsWithDataLibrary", resourceCulture);
            }
        }
        
        public static string msgSaveDataError {
            get {
                return ResourceManager.GetString("msgSaveDataError", resourceCulture);
            }
        }
        
        public static string msgSavedToDBWithError {
            get {
                return ResourceManager.GetString("msgSavedToDBWithError", resourceCulture);
            }
        }
        
        public static string str30 {
            get {
                return ResourceManager.GetString("str30", resourceCulture);
            }
        }
        
        public static string strConst_ConnectBegin {
            get {
                return ResourceManager.GetString("strConst_ConnectBegin", resourceCulture);
            }
        }
        
        public static string strConst_ConnectEnd {
            get {
                return ResourceManager.GetString("strConst_ConnectEnd", resourceCulture);
            }
        }
        
        public static string strConst_DataNameCommon {
            get {
                return ResourceManager.GetString("strConst_DataNameCommon", resourceCulture);
            }
        }
        
        public static string strConst_DataNameExternal {
            get {
                return ResourceManager.GetString("strConst_DataNameExternal", resourceCulture);
            }
        }
        
        public static string strConst_DataNameLocal {
            get {
                return ResourceManager.GetString("strConst_DataNameLocal", resourceCulture);
            }
        }
        
        public static string strConst_DataNameLocalCurrentDirectory {
            get {
                return ResourceManager.GetString("strConst_DataNameLocalCurrentDirectory", resourceCulture);
            }
        }
        
        public static string strConst_DataNameLocalCurrentDirectoryExternal {
            get {
                return ResourceManager.GetString("strConst_DataNameLocalCurrentDirectoryExternal", resourceCulture);
            }
        }
        
        public static string strConst_DataNameLocalExternal {
            get {
                return ResourceManager.GetString("strConst_DataNameLocalExternal", resourceCulture);
            }
        }
        
        public static string strConst_DrawingStamp {
            get {
                return ResourceManager.GetString("strConst_DrawingStamp", resourceCulture);
            }
        }
        
        public static string strConst_Freza_DirPath {
            get {
                return ResourceManager.GetString("strConst_Freza_DirPath", resourceCulture);
            }
        }
        
        public static string strConst_Freza_ExternalPath {
            get {
                return ResourceManager.GetString("strConst_Freza_ExternalPath", resourceCulture);
            }
        }
        
        public static string strConst_Insert {
            get {
                return ResourceManager.GetString("strConst_Insert", resourceCulture);
            }
        }
        
        public static string strConst_Set {
            get {
                return ResourceManager.GetString("strConst_Set", resourceCulture);
            }
        }
        
        public static string strConst_Update {
            get {
                return ResourceManager.GetString("strConst_Update", resourceCulture);
            }
        }
        
        public static string strConst_Values {
            get {
                return ResourceManager.GetString("strConst_Values", resourceCulture);
            }
        }
        
        public static string strConst_Where {
            get {
                return ResourceManager.GetString("strConst_Where", resourceCulture);
            }
        }
        
        public static string strErrorGettingGearValue {
            get {
                return ResourceManager.GetString("strErrorGettingGearValue", resourceCulture);
            }
        }
        
        public static string strHobError {
            get {
                return ResourceManager.GetString("strHobError", resourceCulture);
            }
        }
        
        public static string strMarkChamferAngle {
            get {
                return ResourceManager.GetString("strMarkChamferAngle", resourceCulture);
            }
        }
        
        public static string strRShapeBaseRootCircleGearRounded {
            get {
                return ResourceManager.GetString("strRShapeBaseRootCircleGearRounded", resourceCulture);
            }
        }
        
        public static string strWarning_WhenReadRecordsFromBase {
            get {
                return ResourceManager.GetString("strWarning_WhenReadRecordsFromBase", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
