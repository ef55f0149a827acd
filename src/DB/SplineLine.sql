-- SplineLine.mdb: the database of the hob for a splined shaft (HobForSplineLineViewModel,
-- CommonValues.ConnectionStringSplineLine). Made as <exe>\DB\SplineLine.mdb.
-- Jet SQL: one statement per ";", lines starting with "--" are comments.

-- The shafts, and the last selections of the page (rows with AutoID 0, Shaft_FullDataCatch).
-- RowNr numbers the rows in the order they are written.
CREATE TABLE [_FrzShaft] (
    RowNr COUNTER CONSTRAINT PK_FrzShaft PRIMARY KEY,
    AutoID LONG,
    Z LONG,
    Align LONG,
    [Access] LONG,
    HobType TEXT(255),
    [Val] LONG,
    TypeCombine LONG,
    Di DOUBLE,
    De DOUBLE,
    b DOUBLE,
    ch DOUBLE,
    AutoID_Hob LONG,
    Di_top DOUBLE,
    Di_low DOUBLE,
    De_top DOUBLE,
    De_low DOUBLE,
    b_top DOUBLE,
    b_low DOUBLE,
    ch_top DOUBLE,
    From_Systemready_xls LONG,
    From_Systemready_xls2 LONG
);

-- The last selection written to _FrzShaft (Z = shaft id, Access = joint type, HobType = accuracy class of the
-- hob, Val = hob id), under the names ReadHobForEditing reads. CREATE VIEW needs the ANSI-92 syntax (OLE DB).
CREATE VIEW [_FrzHob_SplineAcMill_View_1] AS
    SELECT Z AS AutoID, Align, [Access] AS TypeCombine, [Val] AS AutoID_Hob, HobType AS HobAccuracyClass, Z AS AutoID_Base
    FROM [_FrzShaft]
    WHERE RowNr = (SELECT MAX(RowNr) FROM [_FrzShaft] WHERE AutoID = 0);

CREATE TABLE ShaftSplineLine (
    Id COUNTER CONSTRAINT PK_ShaftSplineLine PRIMARY KEY,
    AutoID LONG,
    [Name] LONG,
    ShaftSplinesNumber LONG,
    ShaftDiamInternal DOUBLE,
    ShaftDiamExternal DOUBLE,
    ShaftSplineWide DOUBLE,
    ChamferDim DOUBLE,
    ServiceAlignmentFlag LONG
);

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

CREATE TABLE SplinedSplineLine (
    ID_Hob LONG,
    Shaft_Z LONG,
    Shaft_internal_d DOUBLE,
    Shaft_external_D DOUBLE
);

CREATE TABLE [ШПОНОЧНЫЙ ВАЛ] (
    [Код Элемента] COUNTER CONSTRAINT PK_ShponochnyVal PRIMARY KEY,
    [Количество Шлицев (Z)] LONG,
    [Внутренний диаметр (d)] DOUBLE,
    [Внешний диаметр (D)] DOUBLE,
    [Ширина шлица] DOUBLE,
    [Фаска] DOUBLE,
    [ID Фрезы] LONG
);

CREATE TABLE [Допуск по толщине зубьев у новых фрез] (
    [Код элемента] COUNTER CONSTRAINT PK_DopuskTolshchiny PRIMARY KEY,
    [Класс точности фрезы] TEXT(255),
    [Допуск по толщине зубьев Fvwml] DOUBLE,
    [Допуск по толщине зубьев Fvwm2] DOUBLE,
    [Принятое обозначение класса точности фрез] TEXT(255)
);
