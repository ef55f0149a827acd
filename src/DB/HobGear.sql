-- The input database of the hob for a gear (HobGearViewModel): the last input, one row.
-- Made as %APPDATA%\HobGearPartRightRu.DC\HobGearPartRightEn.DC (CommonValues.ConnectionStringJetOledb
-- + HobGearViewModel.GetPathToCommonDB("CommonDB.mdb")).
-- Jet SQL: one statement per ";", lines starting with "--" are comments.

CREATE TABLE InputHobGear (
    Modul DOUBLE,
    Beta DOUBLE,
    AccuracyClass LONG,
    CoefH DOUBLE,
    CoefC DOUBLE,
    Z LONG,
    AnglePressure DOUBLE,
    X DOUBLE,
    BO DOUBLE,
    Df DOUBLE,
    ShapeBaseRootCircleGearFlat BIT,
    HobSlopeHelicalLineTeethRight BIT,
    HobFluteTypeHelical BIT,
    HobTeethProfileNoModification BIT,
    HobChamfer BIT,
    HobDiamExternal DOUBLE,
    HobLength DOUBLE,
    HobLengthCollar DOUBLE,
    HobDiamHole DOUBLE,
    HobToothNumber LONG,
    Id_Hob LONG,
    HobDiamCollar DOUBLE
);

-- The one row the page reads and overwrites (UPDATE without WHERE). It must pass the input's rules: module 1,
-- the basic rack of ISO 53 / GOST 13755 (ha* = 1, c* = 0.25, alpha = 20 degrees), accuracy class 8 (the
-- default the worm page takes too), no hob chosen yet (Id_Hob 0: the hob control picks the table hob).
INSERT INTO InputHobGear (Modul, Beta, AccuracyClass, CoefH, CoefC, Z, AnglePressure, X, BO, Df,
    ShapeBaseRootCircleGearFlat, HobSlopeHelicalLineTeethRight, HobFluteTypeHelical, HobTeethProfileNoModification, HobChamfer,
    HobDiamExternal, HobLength, HobLengthCollar, HobDiamHole, HobToothNumber, Id_Hob, HobDiamCollar)
    VALUES (1, 0, 8, 1, 0.25, 0, 20, 0, 0, 0, True, True, True, True, False, 0, 0, 0, 0, 0, 0, 0);
