/*
 * Computes the hob dimensions for a splined shaft and publishes one chosen set of them through the
 * Result fields declared here. The alignment kind selects the formulas. External and wide-spline
 * alignment share one chain, internal alignment uses another built on a corrected depth, and any
 * other kind runs neither. Each chain fills two candidate sets of locals side by side (suffix 1
 * and 2) and writes hob sizes such as HobAxialPitch and HobToothHeight straight into fields. The
 * test hdf1 <= topLand1 stores HobAllMinimumModuleOk, three Hob-derived sizes and
 * GalletZCalculation follow, and the last block copies the chosen set into the Result fields. An
 * exception is reported in a message box, and the fields are left partly updated.
 */
using System;
using System.ComponentModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Freza.Model;
using System.ComponentModel.DataAnnotations;
using Freza.Helper;
using System.Windows;

namespace Freza.ViewModel
{
    public partial class HobForSplineLineViewModel : ViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Результаты расчета фрезы
        // Выбранный набор результатов расчета (набор 1 или 2)
        private double ResultDepth, ResultDepthS6, ResultOrdinateA, ResultOrdinateB, ResultFilletHeight, ResultFilletRadiusA, ResultFilletRadiusB,
            ResultTopLand, ResultHdf, ResultChord, ResultLandA, ResultLandB, ResultLandC, ResultEzf, ResultLfR, ResultHoleDiam, ResultRootDiam,
            ResultGabaritD2, ResultGabaritD, ResultHelixAngle, ResultHelixAngleDeg, ResultHelixAngleMin, ResultHubDiam, ResultLead, ResultPitch,
            ResultDepthA, ResultDepthB, ResultDepthC, ResultZmax, ResultCuttingLength, ResultHs, ResultDiamD0, ResultChipFluteWidth, ResultLfRb;

        // Размеры фрезы
        private double HobDiamForChamferCut_D0, HobAxialPitch, HobToothHeight, HobOuterDiam, HobOuterDiam_a, HobRootDiam_Df1, HobLengthQuarter,
            HobCuttingPartLength;

        // Ордината пятой точки профиля (только для набора 2)
        private double p_Ke8;

        // Радиус закругления головки зуба при внутреннем центрировании (CheckInternalAlignment)
        private double HobAlignmentRadius;

        // Номер раздела для центрирования по наружному диаметру или по ширине шлица
        private string SplineWideSection;

        // Набор 1 годится (hdf не больше ширины вершины); иначе выбран набор 2
        private bool HobAllMinimumModuleOk;
        #endregion

        /// <summary>
        /// Расчет фрезы для вала с эвольвентным профилем
        /// </summary>
        private void calculationFrezaSplineLineInvolute(SplinedShaft.ShaftAlignmentEnum shaftAlignment, double d1, SplinedShaft shaft, HobSplinedShaft Hob)
        {
            // Double arithmetic does not throw. A negative square root, or an Asin/Acos argument
            // outside [-1, 1], yields NaN, and division by zero yields an infinity. Such values
            // flow into the results instead of reaching the catch.
            try
            {
                // Locals ending in 1 form set 1 and those ending in 2 form set 2, and all start at
                // 0. A value that a path does not compute reaches the Result fields as 0: the
                // external path leaves diamD0, hs, lfRb and depthS6 unset.
                double depth1 = 0;
                double depth2 = 0;
                double ordinate1 = 0;
                double ordinate2 = 0;
                double ordinate3 = 0;
                double ordinate4 = 0;
                double filletHeight1 = 0;
                double filletHeight2 = 0;
                double radius1 = 0;
                double radius2 = 0;
                double radius3 = 0;
                double radius4 = 0;
                double topLand1 = 0;
                double topLand2 = 0;
                double hdf1 = 0;
                double hdf2 = 0;
                double chord1 = 0;
                double chord2 = 0;
                double land1 = 0;
                double land2 = 0;
                double land3 = 0;
                double land4 = 0;
                double land5 = 0;
                double ezf1 = 0;
                double ezf2 = 0;
                double lfR1 = 0;
                double lfR2 = 0;
                double holeDiam1 = 0;
                double holeDiam2 = 0;
                double rootDiam1 = 0;
                double rootDiam2 = 0;
                double gabaritD2_1 = 0;
                double gabaritD2_2 = 0;
                double gabaritD_1 = 0;
                double gabaritD_2 = 0;
                double helixAngle1 = 0;
                double helixAngle2 = 0;
                double helixDeg1 = 0;
                double helixMin1 = 0;
                double helixDeg2 = 0;
                double helixMin2 = 0;
                double hubDiam1 = 0;
                double hubDiam2 = 0;
                double lead1 = 0;
                double lead2 = 0;
                double pitch1 = 0;
                double pitch2 = 0;
                double depthA1 = 0;
                double depthA2 = 0;
                double depthB1 = 0;
                double depthB2 = 0;
                // depthC2 is the depth less the fifth profile point, which sits at 0.6 of the
                // depth on the external path and at 0.72 on the internal path.
                double depthC2 = 0;
                double zmax1 = 0;
                double zmax2 = 0;
                double cuttingLength1 = 0;
                double cuttingLength2 = 0;
                double hs1 = 0;
                double hs2 = 0;
                double diamD0_1 = 0;
                double diamD0_2 = 0;
                double chipFluteWidth1 = 0;
                double chipFluteWidth2 = 0;
                double lfRb1 = 0;
                double lfRb2 = 0;
                double depthS6_1 = 0;
                double depthS6_2 = 0;

            #region Данные вала

                double Di = Shaft.ShaftDiamInternal; // Диаметр вала внутренний
                double diDeviationLow = Math.Abs(Shaft.ShaftDiamInternalDeviationLow); // Отклонение нижнего значения диаметра
                double De = Shaft.ShaftDiamExternal; // Диаметр выреза D
                double B = Shaft.ShaftSplineWide; // Толщина зуба вала
                double z = Shaft.ShaftSplinesNumber; // Число зубьев
                double ch = Shaft.ChamferDim; // Размер фаски

            #endregion Данные вала

                // A positive d1 is taken as the starting diameter, with r as its half. d1 = 0
                // makes each path derive r itself. A negative d1 leaves r and dStart at 0, because
                // both paths test only d1 == 0.
                double dStart = 0;
                double r = 0;
                if (d1 > 0)
                {
                    dStart = d1; r = d1 / 2;
                }

                #region > Расчет фрезы для внешнего вала

                // Both sets on this path use the same depth r − mm − Accuracy(). The internal path
                // adds a correction s7 on top of its depth.
                if ((shaftAlignment == SplinedShaft.ShaftAlignmentEnum.ShaftAlignmentExternal)
                    || (shaftAlignment == SplinedShaft.ShaftAlignmentEnum.ShaftAlignmentWideSpline))
                {
                        // The section label is "3.2." here and empty on the internal path. An
                        // alignment kind matching neither branch leaves the label from the
                        // previous call.
                        SplineWideSection = "3.2.";
                        // B1 is half of the spline width taken at its lower deviation plus a
                        // quarter of the tolerance band. Accuracy() is taken off the width and
                        // added to the divisor. With Accuracy() taken as 0, B = 6, low = −0.05 and
                        // top = −0.02 give (5.95 + 0.0075) / 2 ≈ 2.979.
                        double tolarance = Shaft.ShaftSplineWide + Shaft.ShaftSplineWideDeviationLow - Accuracy();
                        double B1 = (tolarance + 0.25 * (Shaft.ShaftSplineWideDeviationTop - Shaft.ShaftSplineWideDeviationLow)) / (2 + Accuracy());

                        // de is half of the outside diameter at its upper deviation less both
                        // chamfers: De = 26, top = 0 and ch = 0.3 give (26 − 0.6) / 2 = 12.7.
                        double de = (Shaft.ShaftDiamExternal + Shaft.ShaftDiamExternalDeviationTop - 2 * Shaft.ChamferDim) / 2;
                        if (d1 == 0)
                        {
                            // r is derived from de and B1 only when no diameter was given. With
                            // CheckLoaderValue(10) ignored, de = 20 and B1 = 4 give r = sqrt(400 -
                            // 12) ≈ 19.70.
                            r = Math.Sqrt(CheckLoaderValue(10) + (de) * (de) - 0.75 * (B1 * B1));
                            dStart = 2 * r;
                        }
                        // mm is the internal radius taken a quarter of the way into its band from
                        // the lower deviation. Di = 21, low = −0.3 and top = 0 give (20.7 + 0.075)
                        // / 2 = 10.3875. E0 and E2 below are both this one depth.
                        double mm = (Shaft.ShaftDiamInternal + Shaft.ShaftDiamInternalDeviationLow + .25 * (Shaft.ShaftDiamInternalDeviationTop - Shaft.ShaftDiamInternalDeviationLow)) / 2;
                        depth1 = r - mm - Accuracy();
                        double E0 = depth1;
                        depth2 = depth1;
                        double E2 = depth2;

                        // Every profile point follows one pattern. Take a radius a_zub lying a
                        // fraction of the depth inside r, the angle K = acos(sqrt(a_zub² − B1²) /
                        // r), and the ordinate r·sin K·(sin K − sin a) with a = asin(B1 / r). Set
                        // 1 samples 0.3 and 0.6 of the depth, set 2 samples 0.2, 0.4 and 0.6. An
                        // a_zub below B1 turns the square root into NaN.
                        double a_zub = r - 0.3 * E0 + Accuracy();
                        double START = (Math.Sqrt((a_zub * a_zub) - (B1 * B1))) / (r + Accuracy());
                        double a = Math.Asin(B1 / r);
                        double b = Math.Acos(START);
                        double OP = Math.Sin(b) - Math.Sin(a);
                        ordinate1 = r * Math.Sin(b) * OP + Accuracy();
                        double bc = ordinate1;

                        double a_zub1 = r - 0.2 * E2;
                        double START1 = (Math.Sqrt(a_zub1 * a_zub1 - (B1 * B1))) / r;
                        double K1 = Math.Acos(START1);
                        double OP1 = Math.Sin(K1) - Math.Sin(a);
                        ordinate2 = r * Math.Sin(K1) * OP1 + Accuracy();
                        double dc = ordinate2;

                        double a_zub2 = r - 0.6 * E0;
                        double START2 = (Math.Sqrt(a_zub2 * a_zub2 - (B1 * B1))) / r;
                        double K2 = Math.Acos(START2);
                        double OP2 = Math.Sin(K2) - Math.Sin(a);
                        ordinate3 = r * Math.Sin(K2) * OP2 + Accuracy();
                        double ef = ordinate3;

                        double a_zub3 = r - 0.4 * E2;
                        double START3 = (Math.Sqrt(a_zub3 * a_zub3 - (B1 * B1))) / r;
                        double K3 = Math.Acos(START3);
                        double OP3 = Math.Sin(K3) - Math.Sin(a);
                        ordinate4 = r * Math.Sin(K3) * OP3 + Accuracy();
                        double fg = ordinate4;

                        double a_zub4 = r - 0.6 * E2;
                        double START4 = (Math.Sqrt(a_zub4 * a_zub4 - (B1 * B1))) / r;
                        double K4 = Math.Acos(START4);
                        double OP4 = Math.Sin(K4) - Math.Sin(a);
                        p_Ke8 = r * Math.Sin(K4) * OP4 + Accuracy();
                        double gh = p_Ke8;

                        // The matching abscissa of a point is r·(K − a − cos K·(sin K − sin a)).
                        // This makes (bd, bc) and (bf, ef) the set-1 points, and (bg, dc) and (bh,
                        // fg) the set-2 points.
                        double b0 = (b - a);
                        double bd = r * (b0 - Math.Cos(b) * OP);
                        double b1 = (K2 - a);
                        double bf = r * (b1 - Math.Cos(K2) * OP2);
                        double b3 = (bf * bf) + (ef * ef);
                        double b2 = (bd * bd) + (bc * bc);
                        double b4 = (bf * bc);
                        double b5 = (bd * ef);

                        // radius1 and radius3 solve x² + y² = 2X·x + 2Y·y for (bd, bc) and (bf,
                        // ef) by Cramer's rule. So radius1 is the X and radius3 the Y of the
                        // centre of the circle through the origin and both points. The divisor is
                        // zero when the two points lie on one line through the origin.
                        radius1 = (bc * b3 - ef * b2) / (2 * (b4 - b5)) + Accuracy();
                        double TrZ1 = radius1;

                        double b6 = (K1 - a);
                        double b7 = (K3 - a);
                        double bg = r * (b6 - Math.Cos(K1) * OP1);
                        double b8 = bg * fg;
                        double b9 = bg * bg + dc * dc;
                        double bh = r * (b7 - Math.Cos(K3) * OP3);
                        double b10 = bh * dc;
                        double b11 = bh * bh + fg * fg;
                        // This is the same construction for set 2 through (bg, dc) and (bh, fg).
                        // radius2 is the centre's X, and radius4 below is its Y.
                        radius2 = (dc * b11 - fg * b9) / (2 * (b10 - b8)) + Accuracy();
                        double TrI1 = radius2;

                        radius3 = (bd * b3 - bf * b2) / (2 * (b5 - b4)) + Accuracy();
                        double TrI3 = radius3;

                        radius4 = (bg * b11 - bh * b9) / (2 * (b8 - b10)) + Accuracy();
                        double TrI5 = radius4;

                        // filletHeight is the distance from the origin to that centre, which is
                        // the radius of the circle. A centre at (3, 4) gives 5, ignoring
                        // Accuracy().
                        filletHeight1 = Math.Sqrt(TrZ1 * TrZ1 + TrI3 * TrI3) + Accuracy();
                        double H31 = filletHeight1;

                        filletHeight2 = Math.Sqrt(TrI1 * TrI1 + TrI5 * TrI5) + Accuracy();
                        double H32 = filletHeight2;

                        // topLand is two thirds of the spline-width tolerance band: top = −0.02
                        // and low = −0.05 give 0.02. hdf1 is checked against this value further
                        // down.
                        topLand1 = 0.6666666666666666 * (Shaft.ShaftSplineWideDeviationTop - Shaft.ShaftSplineWideDeviationLow) + Accuracy();
                        topLand2 = topLand1 + Accuracy();

                        // aTemp ± cTest are the two roots of t² − 2·aTemp·t − bTemp = 0, built
                        // from the set-1 centre. hdf1 sums how far each root misses in r·(sin t −
                        // sin a) − Y / sin t − H. A root whose sine is 0 makes that term infinite.
                        double gtt1 = (r * a + TrZ1);
                        double gtt2 = (r + TrI3 / 3);
                        double aTemp = gtt1 / (2 * gtt2);
                        double bTemp = TrI3 / gtt2;
                        double cTest = Math.Sqrt(aTemp * aTemp + bTemp);
                        double qq = Math.Sin(aTemp + cTest);
                        double qq1 = Math.Sin(aTemp - cTest);
                        double dTest = r * (qq - Math.Sin(a)) - TrI3 / qq - H31;
                        double dTest1 = r * (qq1 - Math.Sin(a)) - TrI3 / qq1 - H31;
                        hdf1 = Math.Abs(dTest) + Math.Abs(dTest1) + Accuracy();

                        double gtt3 = (r * a + TrI1);
                        double gtt4 = (r + TrI5 / 3);
                        double aTemp1 = gtt3 / (2 * gtt4);
                        double bTemp1 = TrI5 / gtt4;
                        double cTest1 = Math.Sqrt(aTemp1 * aTemp1 + bTemp1);
                        double qq2 = Math.Sin(aTemp1 + cTest1);
                        double qq3 = Math.Sin(aTemp1 - cTest1);
                        double dTest2 = r * (qq2 - Math.Sin(a)) - TrI5 / qq2 - H32;
                        double dTest3 = r * (qq3 - Math.Sin(a)) - TrI5 / qq3 - H32;
                        hdf2 = Math.Abs(dTest2) + Math.Abs(dTest3) + Accuracy();

                        // The choice rests on set 1 alone. hdf1 within topLand1 keeps set 1,
                        // otherwise set 2 with its fifth point is used whatever hdf2 is.
                        if (hdf1 <= topLand1)
                        {
                            HobAllMinimumModuleOk = true;
                        }
                        else
                        {
                            HobAllMinimumModuleOk = false;
                        }

                        // On this path D0 is 2r plus ten times Accuracy(). The internal path ends
                        // with dStart plus one Accuracy() instead.
                        HobDiamForChamferCut_D0 = r * 2 + Accuracy() * 10;
                        double chamferDiam = HobDiamForChamferCut_D0;

                        // The axial pitch shares the circumference at r among the splines: r = 12
                        // and z = 6 give 2π·12 / 6 ≈ 12.566. A spline count of 0 gives an infinite
                        // pitch, not an exception.
                        HobAxialPitch = 2 * Math.PI * r / Shaft.ShaftSplinesNumber + Accuracy();
                        double I = HobAxialPitch;
                        double I1 = HobAxialPitch;
                        double sb1 = Math.PI / Shaft.ShaftSplinesNumber;
                        // The chord is the arc between neighbouring splines at r, r·(2π/z − 2a).
                        // With r = 12, z = 6 and B1 = 3, a ≈ 0.2527 and the chord ≈ 24·(0.5236 −
                        // 0.2527) ≈ 6.50. Both sets use the same formula, so chord1 equals chord2.
                        chord1 = 2 * r * (sb1 - a) + Accuracy();
                        double c_Lf_a1 = chord1;
                        double sb2 = Math.PI / Shaft.ShaftSplinesNumber;
                        chord2 = 2 * r * (sb2 - a) + Accuracy();
                        double c_Lf_a2 = chord2;
                        // Each land is the chord less twice the abscissa of one profile point.
                        // land5 uses the fifth point, built from K4 just below.
                        land1 = c_Lf_a1 - 2 * bd + Accuracy();
                        land2 = c_Lf_a2 - 2 * bg + Accuracy();
                        land3 = c_Lf_a1 - 2 * bf + Accuracy();
                        land4 = c_Lf_a2 - 2 * bh + Accuracy();

                        double i1 = K4 - a;
                        double c_L_a = r * (i1 - Math.Cos(K4) * OP4);
                        land5 = c_Lf_a2 - 2 * c_L_a + Accuracy();
                        double c_L_a1 = c_L_a - bh;

                        // b1b is the slope angle from the fourth to the fifth set-2 point. b2b is
                        // the angle of the line between the fourth point and the set-2 centre. The
                        // tooth height and the two coordinates below follow from these two angles.
                        double b1b = Math.Atan((gh - fg) / c_L_a1);
                        double b2b = Math.Atan((fg - TrI5) / (TrI1 - bh));
                        double b3b = b1b + b2b;

                        // Accuracy() sits inside the divisor here: it is added to 2·cos·cos, not
                        // to the quotient.
                        HobToothHeight = (c_L_a1 / (2 * Math.Cos(b1b) * Math.Cos(b3b) + Accuracy()));
                        double Htg = HobToothHeight;

                        // These are the coordinates reached by going Htg from the fourth point
                        // (bh, fg) along b2b: x = bh + Htg·cos b2b and y = fg − Htg·sin b2b.
                        HobOuterDiam = Htg * Math.Cos(b2b) + bh + Accuracy();
                        double de1 = HobOuterDiam;
                        HobOuterDiam_a = -1 * (Htg * Math.Sin(b2b) - fg) + Accuracy();
                        double dae = HobOuterDiam_a;

                        // ezf is the depth plus the gap between the chamfered radius de and r:
                        // depth 2, de = 12.7 and r = 12.5 give 2.2, ignoring Accuracy().
                        ezf1 = E0 + de - r + Accuracy();
                        double E0_B01 = ezf1;
                        ezf2 = E2 + de - r + Accuracy();
                        double E0_B01a1 = ezf2;

                        // lfR1 is the chord less twice the abscissa where the set-1 circle reaches
                        // the depth E0. Asin gives the angle whose sine is (E0 − Y) / H, and that
                        // abscissa is X − H·cos of it. lfR2 repeats this on the tooth-height arc
                        // from (HobOuterDiam, HobOuterDiam_a).
                        double Ash1 = Math.Asin((E0 - TrI3) / H31);
                        double Lr1 = TrZ1 - H31 * Math.Cos(Ash1);
                        lfR1 = c_Lf_a1 - 2 * Lr1;

                        double Ash2 = Math.Asin((E2 - dae) / Htg);
                        double Lr2 = de1 - Htg * Math.Cos(Ash2);
                        lfR2 = c_Lf_a1 - 2 * Lr2;

                        // The hole size is a fixed multiple of the hob outside diameter per chip
                        // flute, rounded to one decimal. Both sets get the same value, and zo = 0
                        // gives an infinite size.
                        double holeD = Math.Round(0.5539475449976744 * Hob.HobExternalDiam_dao / Hob.HobChipFlute_zo, 1);
                        holeDiam1 = holeD;
                        double holeD1 = Math.Round(0.5539475449976744 * Hob.HobExternalDiam_dao / Hob.HobChipFlute_zo, 1);
                        holeDiam2 = holeD1;

                        rootDiam1 = dStart + Accuracy();

                        rootDiam2 = dStart + Accuracy();
#region Габарит фрезы
                        // The overall size is ezf plus both chamfers plus 3, rounded to a whole
                        // number, and gabaritD then adds the hole size and 2. Math.Round sends
                        // halves to the even neighbour, so 6.5 gives 6. For example, ezf = 2.3 and
                        // ch = 0.3 give round(5.9) = 6, and holeD = 5.5 then makes 13.5.
                        double c_Gabarit_freza_d = E0_B01 + 2 * Shaft.ChamferDim + 3;
                        double Gabarit_freza_d = Math.Round(c_Gabarit_freza_d);
                        gabaritD2_1 = Gabarit_freza_d;

                        double c_Gabarit_freza_d_1 = E0_B01a1 + 2 * Shaft.ChamferDim + 3;
                        double Gabarit_freza_d_1 = Math.Round(c_Gabarit_freza_d_1);
                        gabaritD2_2 = Gabarit_freza_d_1;

                        double Freza_gabarit = Gabarit_freza_d + holeD + 2;
                        gabaritD_1 = Freza_gabarit;

                        double Freza_gabarit1 = Gabarit_freza_d_1 + holeD1 + 2;
                        gabaritD_2 = Freza_gabarit1;
#endregion
                        #region Углы спиралей вспомогательного червяка

                        // The helix angle is asin of the axial pitch over the circumference at dd
                        // = dao − 2·depth − holeD / 2.25, kept to whole minutes. Minutes from 59.5
                        // upward round to 60, so helixMin can hold 60 while helixDeg stays one
                        // below. A pitch larger than the circumference gives NaN.
                        double dd = Hob.HobExternalDiam_dao - 2 * E0 - holeD / 2.25;
                        double circumference = Math.PI * dd;
                        double angleRad = Math.Asin(I / circumference);
                        double angleDeg = FrezaMath.RadToDeg(angleRad);
                        // Truncation keeps the minutes between 0 and 60, as on the internal path.
                        // With 3.7°, deg is 3 and minutes are 42.
                        double deg = Math.Truncate(angleDeg);
                        double minutes = (angleDeg - deg) * 60;
                        double minutesRound = Math.Round(minutes);
                        helixAngle1 = FrezaMath.DegToRad(minutesRound / 60 + deg) + Accuracy();
                        double HobCoefForHob_K_1 = helixAngle1;
                        // The set-2 degrees and minutes repeat the set-1 steps on the same angle,
                        // so helixAngle2 always equals helixAngle1.
                        double deg2 = Math.Truncate(angleDeg);
                        double minutesRound2 = Math.Round(minutes);
                        helixAngle2 = FrezaMath.DegToRad(minutesRound2 / 60 + deg2) + Accuracy();
                        double HobCoefForHob_K_2 = helixAngle2;
                        helixDeg1 = deg;
                        helixMin1 = minutesRound;
                        helixDeg2 = deg2;
                        helixMin2 = minutesRound2;

                        #endregion
#region Диаметр хвостовика фрезы d2
                        // The hub diameter is dao less twice the depth less a quarter of the hole
                        // size. Set 2 uses E2, which is the same depth as E0 on this path.
                        hubDiam1 = Hob.HobExternalDiam_dao - 2 * E0 - 0.25 * holeD + Accuracy();
                        double d2 = hubDiam1;

                        hubDiam2 = Hob.HobExternalDiam_dao - 2 * E2 - 0.25 * holeD1 + Accuracy();
                        double d2_1 = hubDiam2;
#endregion
#region Двухзаходное зацепление
                        // The lead is π·d2 over the tangent of the rounded helix angle, rounded to
                        // a whole number. d2 = 40 at 5° gives 125.66 / 0.0875 ≈ 1436. An angle of
                        // 0 gives an infinite lead. The pitch is the axial pitch over the cosine
                        // of the same angle.
                        lead1 = Math.Round((Math.PI * d2 / Math.Tan(HobCoefForHob_K_1)));
                        lead2 = Math.Round((Math.PI * d2_1 / Math.Tan(HobCoefForHob_K_2)));
                        pitch1 = I / Math.Cos(HobCoefForHob_K_1);
                        pitch2 = I1 / Math.Cos(HobCoefForHob_K_2);

                        // Each depthA/B/C value is the depth less the ordinate of the matching
                        // profile point.
                        depthA1 = E0 - bc;
                        depthA2 = E2 - dc;
                        depthB1 = E0 - ef;
                        depthB2 = E2 - fg;
                        depthC2 = E2 - gh;

                        // zmax is the pitch less the chord less six chamfers, rounded half to
                        // even. The internal path subtracts four chamfers instead.
                        zmax1 = Math.Round((pitch1 - c_Lf_a1 - 6 * Shaft.ChamferDim));
                        zmax2 = Math.Round((pitch2 - c_Lf_a2 - 6 * Shaft.ChamferDim));
#endregion

                        #region Длина нарезанной части фрезы

                        // D0 = 24 and E0 = 2 give a half chord of sqrt(2·22) ≈ 6.63, so the
                        // cutting length is 13.27 plus the chord. A depth larger than D0 makes the
                        // product negative and the length NaN.
                        double halfChordSquared = E0 * (chamferDiam - E0);
                        cuttingLength1 = 2 * Math.Sqrt(halfChordSquared) + c_Lf_a1;
                        cuttingLength2 = 2 * Math.Sqrt(halfChordSquared) + c_Lf_a2;

                        #endregion

                        // π times (dao − 2·gabaritD) is divided by 10·zo and rounded to one
                        // decimal. For example, dao = 70, gabaritD = 13.5 and zo = 12 give π·43 /
                        // 120 ≈ 1.13, which rounds to 1.1.
                        chipFluteWidth1 = Math.Round(Math.PI * (Hob.HobExternalDiam_dao - 2 * Freza_gabarit) / (10 * Hob.HobChipFlute_zo), 1);
                        chipFluteWidth2 = Math.Round(Math.PI * (Hob.HobExternalDiam_dao - 2 * Freza_gabarit1) / (10 * Hob.HobChipFlute_zo), 1);
                }

                #endregion // Расчет фрезы для внешнего вала
  #region > Расчет фрезы для внутреннего вала

            else if (shaftAlignment == SplinedShaft.ShaftAlignmentEnum.ShaftAlignmentInternal)
            {
                SplineWideSection = "";

                // Новые допуски
                double B_new = Shaft.ShaftSplineWide + Shaft.ShaftSplineWideDeviationLow;
                double de_new = (Shaft.ShaftDiamExternal + Shaft.ShaftDiamExternalDeviationTop - 2 * Shaft.ChamferDim) / 2;
                double di_new = Shaft.ShaftDiamInternal;
                double tol1_di = Shaft.ShaftDiamInternalDeviationLow;
                double tol2_di = Shaft.ShaftDiamInternalDeviationTop;
                // tol_di is the internal radius a quarter into its band from the lower deviation:
                // Di = 21, low = −0.3 and top = 0 give 10.3875.
                double tol_di = (di_new + tol1_di + 0.25 * ((-1 * tol1_di) + tol2_di)) / 2;
                double tol1_B = Shaft.ShaftSplineWideDeviationLow;
                double tol2_B = Shaft.ShaftSplineWideDeviationTop;
                // B_new already includes the lower deviation, so tol_B equals the external B1 with
                // Accuracy() left out: B = 6, low = −0.05 and top = −0.02 give 2.97875.
                double tol_B = (B_new + 0.25 * ((-1 * tol1_B) + tol2_B)) / 2;


                // This is the same squared radius as on the external path, built from tol_B. It is
                // used only when d1 is 0.
                double c_r2_new = CheckLoaderValue(10) + de_new * de_new - 0.75 * tol_B * tol_B;

                if (d1 == 0)
                {
                    r = Math.Sqrt(c_r2_new);
                    dStart = 2 * r;
                }

                // gg is the half-angle of the spline width at r, the analogue of a on the external
                // path. A tol_B larger than r gives NaN.
                double gg = Math.Asin((tol_B / r));
                double hh = Math.Sin(gg) * Math.Sin(gg);
                double ii = tol_di / r;
                double jj = Math.Sin(gg);

              double matn1 = (1.0 - (ii * ii) + (hh));
                double matn = Math.Sqrt(matn1);
                double denominator = 1.0 - (ii);

                // The depth correction is s7 = ws·(ii + hh/(1 − ii) − sin gg/(1 − ii)·sqrt(1 − ii²
                // + hh)). For example, r = 12.5, tol_di = 10.5 and tol_B = 3 give ii = 0.84, hh =
                // 0.0576, root ≈ 0.593 and s7 ≈ 2·0.310 = 0.620, so depth1 ≈ 2.62. tol_di equal to
                // r makes the divisor zero.
                double ws = r - tol_di;
                double s7 = ws * (ii + hh / denominator - jj / denominator * matn);
                double s1 = ws + s7;
                depth1 = s1;
                depth2 = ws + s7;

                double s6 = r - tol_di;
                depthS6_1 = s6;
                depthS6_2 = ws;

                // ** Режим фрезерования 1-го вида **
                double hg = r - 0.35 * s6;
                // The points use the external pattern on the uncorrected depth r − tol_di, not on
                // s1. Set 1 takes 0.35 and 0.72 of it (h11, in2); set 2 takes 0.25, 0.5 and 0.72
                // (ff, n2, o2).
                double st1 = Math.Sqrt((hg * hg) - (tol_B * tol_B)) / r;
                double ugol1 = Math.Acos(st1);
                double loc1 = Math.Sin(ugol1) - Math.Sin(gg);
                double h11 = r * Math.Sin(ugol1) * loc1;
                ordinate1 = h11;

                // Режим фрезерования 2-го вида
                double hg2 = r - 0.25 * ws;
                double st2 = Math.Sqrt((hg2 * hg2) - (tol_B * tol_B)) / r;
                double bb2 = Math.Acos(st2);
                double loc2 = Math.Sin(bb2) - Math.Sin(gg);
                double ff = r * Math.Sin(bb2) * loc2;
                ordinate2 = ff;

                // Режим фрезерования 3-го вида
                double hg3 = r - 0.72 * s6;
                double st3 = Math.Sqrt((hg3 * hg3) - (tol_B * tol_B)) / r;
                double bb3 = Math.Acos(st3);
                double loc3 = Math.Sin(bb3) - Math.Sin(gg);
                double in2 = r * Math.Sin(bb3) * loc3;
                ordinate3 = in2;

                // Режим фрезерования 4-го вида
                double hg4 = r - 0.5 * ws;
                double st4 = Math.Sqrt((hg4 * hg4) - (tol_B * tol_B)) / r;
                double bb4 = Math.Acos(st4);
                double loc4 = Math.Sin(bb4) - Math.Sin(gg);
                double n2 = r * Math.Sin(bb4) * loc4;
                ordinate4 = n2;


                double hg5 = r - 0.72 * ws;
                double st5 = Math.Sqrt((hg5 * hg5) - (tol_B * tol_B)) / r;
                double bb5 = Math.Acos(st5);
                double loc5 = Math.Sin(bb5) - Math.Sin(gg);
                p_Ke8 = r * Math.Sin(bb5) * loc5;
                double o2 = p_Ke8;


                // The abscissas h24, h26 (set 1) and h27, gg3 (set 2) use the external expression
                // with gg in place of a.
                double gg1 = ugol1 - gg;
                double h24 = r * (gg1 - Math.Cos(ugol1) * loc1);
                double h23 = h24 * h24 + h11 * h11;
                double gg2 = bb3 - gg;


                double h26 = r * (gg2 - Math.Cos(bb3) * loc3);
                double h25 = h26 * h11;
                double o1 = h26 * h26 + in2 * in2;
                double h24_2 = h24 * in2;

                // These are again the centre coordinates, X and Y, of the circle through the
                // origin and the two points of a set, solved by Cramer's rule.
                radius1 = (h11 * o1 - in2 * h23) / (2 * (h25 - h24_2)) + Accuracy();
                double df = radius1;

                double bn = bb2 - gg;
                double h27 = r * (bn - Math.Cos(bb2) * loc2);
                double h27_1 = h27 * h27 + ff * ff;
                double bm = bb4 - gg;
                double gg3 = r * (bm - Math.Cos(bb4) * loc4);
                double h27_2 = gg3 * gg3 + n2 * n2;
                double h26_3 = gg3 * ff;
                double gg4 = h27 * n2;
                radius2 = (ff * h27_2 - n2 * h27_1) / (2 * (h26_3 - gg4)) + Accuracy();
                double ef = radius2;

                radius3 = (h24 * o1 - h26 * h23) / (2 * (h24_2 - h25)) + Accuracy();
                double fd = radius3;

                radius4 = (h27 * h27_2 - gg3 * h27_1) / (2 * (gg4 - h26_3)) + Accuracy();
                double fe = radius4;

                // radius_Ff keeps the set-1 circle radius for lfR1 and lfRb1 below.
                filletHeight1 = (Math.Sqrt((df * df) + (fd * fd))) + Accuracy();
                double radius_Ff = filletHeight1;
                filletHeight2 = (Math.Sqrt((ef * ef) + (fe * fe))) + Accuracy();

                topLand1 = 0.6666666666666666 * (Shaft.ShaftSplineWideDeviationTop - Shaft.ShaftSplineWideDeviationLow) + Accuracy();
                topLand2 = topLand1 + Accuracy();
                // This is the same root test as the external hdf: gg7 ± gg9 solve t² − 2·gg7·t −
                // gg8 = 0 for the set-1 centre. The set-2 part recomputes the circle radius as
                // gg18_, without Accuracy().
                double gg5 = (r * gg) + df;
                double gg6 = (r + fd / 3);
                double gg7 = gg5 / (2 * gg6);
                double gg8 = fd / gg6;
                double gg9 = Math.Sqrt((gg7 * gg7) + gg8);

                double gg10 = Math.Sin(gg7 + gg9);
                double q1 = Math.Sin(gg7 - gg9);
                double v1 = (r * (gg10 - Math.Sin(gg))) - fd / gg10 - radius_Ff;
                double v1_1 = (r * (q1 - Math.Sin(gg))) - fd / q1 - radius_Ff;
                hdf1 = Math.Abs(v1) + Math.Abs(v1_1) + Accuracy();

                double gg11 = (r * gg) + ef;
                double gg12 = (r + fe / 3);
                double gg13 = gg11 / (2 * gg12);
                double gg14 = fe / gg12;
                double gg15 = Math.Sqrt((gg13 * gg13) + gg14);
                double gg16 = Math.Sin(gg13 + gg15);
                double gg17 = Math.Sin(gg13 - gg15);
                double gg18_ = Math.Sqrt((ef * ef) + (fe * fe));
                double v2 = (r * (gg16 - Math.Sin(gg))) - fe / gg16 - gg18_;
                double n1 = (r * (gg17 - Math.Sin(gg)));
                double v2_2 = n1 - fe / gg17 - gg18_;
                hdf2 = Math.Abs(v2) + Math.Abs(v2_2) + Accuracy();


                // If the alignment kind matches neither branch, the flag is not set. It keeps its
                // value from an earlier call and decides which set of zeros is copied.
                if (hdf1 <= topLand1)
                {
                    HobAllMinimumModuleOk = true;
                }
                else
                {
                    HobAllMinimumModuleOk = false;
                }

                // The second assignment is the one that stays: D0 becomes dStart plus Accuracy(),
                // which equals 2r plus Accuracy() whenever r came from d1 or was derived.
                HobDiamForChamferCut_D0 = r * 2 + Accuracy();
                HobDiamForChamferCut_D0 = dStart + Accuracy();
                double chamferDiam = HobDiamForChamferCut_D0;

                HobAxialPitch = 2 * Math.PI * r / Shaft.ShaftSplinesNumber + Accuracy();
                double I = HobAxialPitch;
                double I1 = HobAxialPitch;

                double sb1 = Math.PI / Shaft.ShaftSplinesNumber;
                chord1 = 2 * r * (sb1 - gg) + Accuracy();
                double c_Lf_a1 = chord1;
                double sb2 = Math.PI / Shaft.ShaftSplinesNumber;
                chord2 = 2 * r * (sb2 - gg) + Accuracy();
                double c_Lf_a2 = chord2;

                land1 = c_Lf_a1 - 2 * h24 + Accuracy();
                land2 = c_Lf_a2 - 2 * h27 + Accuracy();
                land3 = c_Lf_a1 - 2 * h26 + Accuracy();
                land4 = c_Lf_a2 - 2 * gg3 + Accuracy();

                double gg18_1 = bb5 - gg;
                double h15 = r * (gg18_1 - Math.Cos(bb5) * loc5);

                land5 = c_Lf_a2 - 2 * h15 + Accuracy();

                // m5 is the abscissa step from the fourth to the fifth set-2 point. s5 and s6_2
                // play the roles of b1b and b2b on the external path.
                double m5 = h15 - gg3;

                double s5 = Math.Atan((o2 - n2) / m5);
                double s6_2 = Math.Atan((n2 - fe) / (ef - gg3));

                double angleSum;
                angleSum = s5 + s6_2;

                HobToothHeight = (m5 / (2 * Math.Cos(s5) * Math.Cos(angleSum) + Accuracy()));
                double Htg = HobToothHeight;

                HobOuterDiam = Htg * Math.Cos(s6_2) + gg3 + Accuracy();
                double de1 = HobOuterDiam;

                HobOuterDiam_a = -1 * (Htg * Math.Sin(s6_2) - n2) + Accuracy();
                double dae = HobOuterDiam_a;

                // ezf2 uses depth2, which equals s1, so both sets share one ezf value.
                ezf1 = s1 + de_new - r + Accuracy();
                double E0_B01 = ezf1;

                ezf2 = depth2 + de_new - r + Accuracy();
                double E0_B01a1 = ezf2;

                // lfR1 uses the corrected depth s1, while lfRb1 at the end repeats the
                // construction with the uncorrected s6.
                double p6 = Math.Asin((s1 - fd) / radius_Ff);
                double a1 = df - radius_Ff * Math.Cos(p6);
                lfR1 = c_Lf_a1 - 2 * a1;

                double p6_2 = Math.Asin((depth2 - dae) / Htg);
                double ai = de1 - Htg * Math.Cos(p6_2);

                lfR2 = c_Lf_a2 - 2 * ai;

                // hs is the depth correction s7 alone, and it is set only on this path.
                hs1 = s7 + Accuracy();
                hs2 = s7 + Accuracy();

                double holeD = Math.Round(0.5539475449976744 * Hob.HobExternalDiam_dao / Hob.HobChipFlute_zo, 1);
                holeDiam1 = holeD;

                double holeD1 = Math.Round(0.5539475449976744 * Hob.HobExternalDiam_dao / Hob.HobChipFlute_zo, 1);
                holeDiam2 = holeD1;

                rootDiam1 = dStart + Accuracy();

                rootDiam2 = dStart + Accuracy();

                double c_Gabarit_freza_d = E0_B01 + 2 * Shaft.ChamferDim + 3;
                double Gabarit_freza_d = Math.Round(c_Gabarit_freza_d);
                gabaritD2_1 = Gabarit_freza_d;

                double c_Gabarit_freza_d_1 = E0_B01a1 + 2 * Shaft.ChamferDim + 3;
                double Gabarit_freza_d_1 = Math.Round(c_Gabarit_freza_d_1);
                gabaritD2_2 = Gabarit_freza_d_1;

                gabaritD_1 = Gabarit_freza_d + holeD + 2;

                gabaritD_2 = Gabarit_freza_d_1 + holeD1 + 2;

                // The helix diameter dd subtracts twice the uncorrected depth s6, while the hub
                // diameter below subtracts twice the corrected s1.
                double dd = Hob.HobExternalDiam_dao - 2 * s6 - holeD / 2.25;
                double circumference = Math.PI * dd;
                double angleRad = Math.Asin(I / circumference);
                double angleDeg = FrezaMath.RadToDeg(angleRad);
                double deg = Math.Truncate(angleDeg);
                double minutes = (angleDeg - deg) * 60;
                double minutesRound = Math.Round(minutes);
                helixAngle1 = FrezaMath.DegToRad(minutesRound / 60 + deg) + Accuracy();
                double HobCoefForHob_K_1 = helixAngle1;
                double deg2 = Math.Truncate(angleDeg);
                double minutesRound2 = Math.Round(minutes);
                helixAngle2 = FrezaMath.DegToRad(minutesRound2 / 60 + deg2) + Accuracy();
                double HobCoefForHob_K_2 = helixAngle2;
                helixDeg1 = deg;
                helixMin1 = minutesRound;
                helixDeg2 = deg2;
                helixMin2 = minutesRound2;

                hubDiam1 = Hob.HobExternalDiam_dao - 2 * s1 - 0.25 * holeD + Accuracy();
                double d2_2 = hubDiam1;

                hubDiam2 = Hob.HobExternalDiam_dao - 2 * depth2 - 0.25 * holeD1 + Accuracy();
                double d2_2_1 = hubDiam2;

                lead1 = Math.Round(Math.PI * d2_2 / Math.Tan(HobCoefForHob_K_1));

                lead2 = Math.Round(Math.PI * d2_2_1 / Math.Tan(HobCoefForHob_K_2));

                pitch1 = I / Math.Cos(HobCoefForHob_K_1);

                pitch2 = I1 / Math.Cos(HobCoefForHob_K_2);

                depthA1 = s6 - h11;
                depthA2 = ws - ff;
                depthB1 = s6 - in2;
                depthB2 = ws - n2;
                depthC2 = ws - o2;

                // zmax is the pitch less the chord less four chamfers, rounded half to even.
                zmax1 = Math.Round(pitch1 - c_Lf_a1 - 4 * Shaft.ChamferDim);
                zmax2 = Math.Round(pitch2 - c_Lf_a2 - 4 * Shaft.ChamferDim);

                double halfChordSquared = s1 * (chamferDiam - s1);
                // s1·(D0 − s1) is the squared half chord at depth s1, as on the external path.
                cuttingLength1 = 2 * Math.Sqrt(halfChordSquared) + c_Lf_a1;
                cuttingLength2 = 2 * Math.Sqrt(halfChordSquared) + c_Lf_a2;

                // diamD0 repeats the gabaritD formula, so it carries the same value. It is filled
                // only on this path.
                diamD0_1 = Gabarit_freza_d + holeD + 2;
                diamD0_2 = Gabarit_freza_d_1 + holeD1 + 2;

                // (dao − 2·D0) / 10 is multiplied by π, divided by zo and rounded to one decimal,
                // and set 2 copies set 1. For example, dao = 70, D0 = 13.5 and zo = 12 give 4.3·π
                // / 12 ≈ 1.13, which rounds to 1.1.
                double coleso_zuba = (Hob.HobExternalDiam_dao - 2 * diamD0_1) / 10;
                chipFluteWidth1 = Math.Round(Math.PI * coleso_zuba / Hob.HobChipFlute_zo, 1);
                chipFluteWidth2 = chipFluteWidth1;

                // lfRb repeats the lfR construction at the uncorrected depth: s6 for set 1 and ws
                // for set 2.
                double wu = Math.Asin((s6 - fd) / radius_Ff);
                double wv = df - radius_Ff * Math.Cos(wu);
                lfRb1 = c_Lf_a1 - 2 * wv;

                double wx = Math.Asin((ws - dae) / Htg);
                double wy = de1 - Htg * Math.Cos(wx);
                lfRb2 = c_Lf_a2 - 2 * wy;
            }

            #endregion  Расчет фрезы для внутреннего вала

                // These three sizes come from Hob alone and are set on every call that gets this
                // far, whatever the alignment. L = 80 and l1 = 4 give a quarter of 20 and a
                // cutting part of 72.
                HobRootDiam_Df1 = Hob.HobDiamHole_d + 2;
                HobLengthQuarter = Hob.HobLength_L / 4;
                HobCuttingPartLength = Hob.HobLength_L - 2 * Hob.HobLengthCollar_l1;

                // GalletZCalculation receives the raw shaft width, deviations, outside diameter,
                // chamfer and spline count, not the values derived above. It runs before the
                // results are copied.
                GalletZCalculation(Shaft.ShaftSplineWide, Shaft.ShaftSplineWideDeviationLow, Shaft.ShaftSplineWideDeviationTop, Shaft.ShaftDiamExternal, Shaft.ShaftDiamExternalDeviationTop, Shaft.ChamferDim, Shaft.ShaftSplinesNumber);

                // Set 1 sets ResultDepthC and ResultLandC to 0, so no value of an earlier set 2
                // is kept.
                if (HobAllMinimumModuleOk)
                {
                    // Set 1 maps the first and third profile points to A and B, and
                    // radius1/radius3 to the two fillet radii.
                    ResultDepth = depth1;
                    ResultDepthS6 = depthS6_1;
                    ResultOrdinateA = ordinate1;
                    ResultOrdinateB = ordinate3;
                    ResultFilletHeight = filletHeight1;
                    ResultFilletRadiusA = radius1;
                    ResultFilletRadiusB = radius3;
                    ResultTopLand = topLand1;
                    ResultHdf = hdf1;
                    ResultChord = chord1;
                    ResultLandA = land1;
                    ResultLandB = land3;
                    ResultLandC = 0;
                    ResultEzf = ezf1;
                    ResultLfR = lfR1;
                    ResultHoleDiam = holeDiam1;
                    ResultRootDiam = rootDiam1;
                    ResultGabaritD2 = gabaritD2_1;
                    ResultGabaritD = gabaritD_1;
                    ResultHelixAngle = helixAngle1;
                    ResultHelixAngleDeg = helixDeg1;
                    ResultHelixAngleMin = helixMin1;
                    ResultHubDiam = hubDiam1;
                    ResultLead = lead1;
                    ResultPitch = pitch1;
                    ResultDepthA = depthA1;
                    ResultDepthB = depthB1;
                    ResultDepthC = 0;
                    ResultZmax = zmax1;
                    ResultCuttingLength = cuttingLength1;
                    ResultHs = hs1;
                    ResultDiamD0 = diamD0_1;
                    ResultChipFluteWidth = chipFluteWidth1;
                    ResultLfRb = lfRb1;
                }
                else
                {
                    // Set 2 maps the second and fourth points to A and B and adds the fifth-point
                    // values land5 and depthC2.
                    ResultDepth = depth2;
                    ResultDepthS6 = depthS6_2;
                    ResultOrdinateA = ordinate2;
                    ResultOrdinateB = ordinate4;
                    ResultFilletHeight = filletHeight2;
                    ResultFilletRadiusA = radius2;
                    ResultFilletRadiusB = radius4;
                    ResultTopLand = topLand2;
                    ResultHdf = hdf2;
                    ResultChord = chord2;
                    ResultLandA = land2;
                    ResultLandB = land4;
                    ResultLandC = land5;
                    ResultEzf = ezf2;
                    ResultLfR = lfR2;
                    ResultHoleDiam = holeDiam2;
                    ResultRootDiam = rootDiam2;
                    ResultGabaritD2 = gabaritD2_2;
                    ResultGabaritD = gabaritD_2;
                    ResultHelixAngle = helixAngle2;
                    ResultHelixAngleDeg = helixDeg2;
                    ResultHelixAngleMin = helixMin2;
                    ResultHubDiam = hubDiam2;
                    ResultLead = lead2;
                    ResultPitch = pitch2;
                    ResultDepthA = depthA2;
                    ResultDepthB = depthB2;
                    ResultDepthC = depthC2;
                    ResultZmax = zmax2;
                    ResultCuttingLength = cuttingLength2;
                    ResultHs = hs2;
                    ResultDiamD0 = diamD0_2;
                    ResultChipFluteWidth = chipFluteWidth2;
                    ResultLfRb = lfRb2;
                }
            }

            catch (Exception ex)
            {
                // Only ex.Message is shown. Fields written before the throw keep their new values,
                // and the others keep the previous call's values. If the throw comes before the
                // copy, that includes every Result field.
                MessageBox.Show("Error: " + ex.Message + " StackTrace details are ", "FREZA", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    } // class HobForSplineLineViewModel
} // namespace Freza.ViewModel
