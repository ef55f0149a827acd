-- SplineLine.mdb: the database of the hob for a splined shaft (HobForSplineLineViewModel,
-- CommonValues.ConnectionStringSplineLine). Made as <exe>\DB\SplineLine.mdb.
-- Jet SQL: one statement per ";", lines starting with "--" are comments.

-- The shafts, and the last selections of the page (rows with AutoID 0, Shaft_FullDataCatch): one table, that
-- [ШПОНОЧНЫЙ ВАЛ] and ShaftSplineLine are views over.
--   a shaft: AutoID = the shaft's id (1 and up, MAX + 1 by GetNextId), Z = number of splines, Di, De, b, ch,
--     AutoID_Hob = its hob (written through ShaftSplineLine);
--   a last selection: AutoID 0, Z = shaft id, Align, Access = joint type, HobType, Val = hob id.
-- The number columns default to 0, so every row reads back without NULLs whatever columns its INSERT names.
-- DEFAULT needs the ANSI-92 syntax (OLE DB). RowNr numbers the rows in the order they are written.
CREATE TABLE [_FrzShaft] (
    RowNr COUNTER CONSTRAINT PK_FrzShaft PRIMARY KEY,
    AutoID LONG DEFAULT 0,
    Z LONG DEFAULT 0,
    Align LONG DEFAULT 0,
    [Access] LONG DEFAULT 0,
    HobType TEXT(255),
    [Val] LONG DEFAULT 0,
    TypeCombine LONG DEFAULT 0,
    Di DOUBLE DEFAULT 0,
    De DOUBLE DEFAULT 0,
    b DOUBLE DEFAULT 0,
    ch DOUBLE DEFAULT 0,
    AutoID_Hob LONG DEFAULT 0,
    Di_top DOUBLE DEFAULT 0,
    Di_low DOUBLE DEFAULT 0,
    De_top DOUBLE DEFAULT 0,
    De_low DOUBLE DEFAULT 0,
    b_top DOUBLE DEFAULT 0,
    b_low DOUBLE DEFAULT 0,
    ch_top DOUBLE DEFAULT 0,
    From_Systemready_xls LONG DEFAULT 0,
    From_Systemready_xls2 LONG DEFAULT 0
);

-- A starting library of user data, not values of a standard: one shaft, the page's own starting shaft
-- (SplinedShaft's constructor: 6 splines, d 11, D 14, spline width 4, chamfer 0.3), with its hob 1 (HobSplinedShaft
-- below), so that the shaft list is never empty (the page falls back to its first shaft, and the list keeps its
-- last shaft).
INSERT INTO [_FrzShaft] (AutoID, Z, Di, De, b, ch, AutoID_Hob) VALUES (1, 6, 11, 14, 4, 0.3, 1);

-- The page's starting selection: shaft 1, centred on the outer diameter (Align 1), fixed joint (Access 2),
-- hob 1 of class A.
INSERT INTO [_FrzShaft] (AutoID, Z, Align, [Access], HobType, [Val]) VALUES (0, 1, 1, 2, 'A', 1);

-- The last selection written to _FrzShaft (Z = shaft id, Access = joint type, HobType = accuracy class of the
-- hob, Val = hob id), under the names ReadHobForEditing reads; a hob with no class yet (NULL) reads as ''.
-- CREATE VIEW needs the ANSI-92 syntax (OLE DB).
CREATE VIEW [_FrzHob_SplineAcMill_View_1] AS
    SELECT Z AS AutoID, Align, [Access] AS TypeCombine, [Val] AS AutoID_Hob, IIF(HobType IS NULL, '', HobType) AS HobAccuracyClass,
        Z AS AutoID_Base
    FROM [_FrzShaft]
    WHERE RowNr = (SELECT MAX(RowNr) FROM [_FrzShaft] WHERE AutoID = 0);

-- The shafts as SplineShaft_Upd writes them (INSERT, UPDATE, DELETE through this single-table view) and
-- ShaftSplineLine_Delete counts them. Id, AutoID and Name are all the shaft's id: the INSERT writes the new id
-- (GetNextId, MAX(AutoID) + 1) as Name, the UPDATE and DELETE find the shaft by Id. ServiceAlignmentFlag is the
-- hob's id the page passes.
CREATE VIEW ShaftSplineLine AS
    SELECT AutoID AS Id, AutoID, AutoID AS [Name], Z AS ShaftSplinesNumber, Di AS ShaftDiamInternal,
        De AS ShaftDiamExternal, b AS ShaftSplineWide, ch AS ChamferDim, AutoID_Hob AS ServiceAlignmentFlag
    FROM [_FrzShaft]
    WHERE AutoID <> 0;

-- A shaft's deviations for one alignment and joint type, under the shaft's id (DeviationSpureSplineLineName).
CREATE TABLE tb_DeviationspureSplineLine (
    Id COUNTER CONSTRAINT PK_tb_DeviationspureSplineLine PRIMARY KEY,
    DeviationSpureSplineLineName LONG,
    ShaftAlignment LONG,
    ShaftTypeJoint LONG,
    ShaftDiamInternalDeviationLow DOUBLE,
    ShaftDiamInternalDeviationTop DOUBLE,
    ShaftDiamExternalDeviationLow DOUBLE,
    ShaftDiamExternalDeviationTop DOUBLE,
    ShaftSplineWideDeviationLow DOUBLE,
    ShaftSplineWideDeviationTop DOUBLE,
    ChamferDeviationTop DOUBLE
);

-- The hobs are read by column position: the first twelve columns stand in this order. A new hob's ID is
-- MAX(AutoID) + 1.
CREATE TABLE HobSplinedShaft (
    ID LONG,
    Shaft_Z LONG,
    Shaft_internal_d DOUBLE,
    Shaft_external_D DOUBLE,
    HobExternalDiam_dao DOUBLE,
    HobLength_L DOUBLE,
    HobDiamHole_d DOUBLE,
    HobDiamCollar_d1 DOUBLE,
    HobLengthCollar_l1 DOUBLE,
    HobChipFlute_zo LONG,
    HobAccuracyClass TEXT(255),
    HobWideBulgeToothOuter DOUBLE,
    HobSeria LONG,
    AutoID COUNTER CONSTRAINT PK_HobSplinedShaft PRIMARY KEY
);

-- A sample hob for the starting shaft 6 x 11 x 14, not values of a standard: dao 50, L 40, hole d 22, collar d1 32
-- and l1 4, 12 chip flutes, class A.
INSERT INTO HobSplinedShaft (ID, Shaft_Z, Shaft_internal_d, Shaft_external_D, HobExternalDiam_dao, HobLength_L,
    HobDiamHole_d, HobDiamCollar_d1, HobLengthCollar_l1, HobChipFlute_zo, HobAccuracyClass, HobWideBulgeToothOuter,
    HobSeria) VALUES (1, 6, 11, 14, 50, 40, 22, 32, 4, 12, 'A', 0, 0);

CREATE TABLE SplinedSplineLine (
    ID_Hob LONG,
    Shaft_Z LONG,
    Shaft_internal_d DOUBLE,
    Shaft_external_D DOUBLE
);

-- The shaft list of the page (GetShaftParametersAsync, ReadColumnDataAsync): the shafts of _FrzShaft, without the
-- last selections (AutoID 0).
CREATE VIEW [ШПОНОЧНЫЙ ВАЛ] AS
    SELECT AutoID AS [Код Элемента], Z AS [Количество Шлицев (Z)], Di AS [Внутренний диаметр (d)],
        De AS [Внешний диаметр (D)], b AS [Ширина шлица], ch AS [Фаска], AutoID_Hob AS [ID Фрезы]
    FROM [_FrzShaft]
    WHERE AutoID <> 0;

-- [Код элемента] is the deviation's type (HobForSplineLineDeviation.DeviatType), which several rows share. The
-- table ships empty: no rows of a standard can be stated here with certainty.
CREATE TABLE [Допуск по толщине зубьев у новых фрез] (
    [Код элемента] LONG,
    [Класс точности фрезы] TEXT(255),
    [Допуск по толщине зубьев Fvwml] DOUBLE,
    [Допуск по толщине зубьев Fvwm2] DOUBLE,
    [Принятое обозначение класса точности фрез] TEXT(255)
);
