-- ArchimedWorm.mdb: the database of the hob for an Archimedes worm (HobArchimedWormViewModel,
-- CommonValues.ConnectionStringArchimedWorm). Made as <exe>\DB\ArchimedWorm.mdb.
-- Jet SQL: one statement per ";", lines starting with "--" are comments.

CREATE TABLE ArchimedesWorm (
    ID COUNTER CONSTRAINT PK_ArchimedesWorm PRIMARY KEY,
    Modul DOUBLE,
    NumberThreadWorm_n LONG,
    CoefficientWormDiameter_q DOUBLE,
    WormWorkFaceWidth_b1 DOUBLE,
    X DOUBLE,
    NumberTeethWormGear_z2 LONG,
    WormGearWorkFaceWidth_b2 DOUBLE
);

-- The worm with its hob, read by the worm-with-hob query (Locales @strSQLgetSQLForQueryArchimedWormHob).
CREATE TABLE ArchimedWormHob (
    Modul DOUBLE,
    CoefficientWormDiameter_q DOUBLE,
    NumberThreadWorm_n SHORT,
    WormWorkFaceWidth_b1 DOUBLE,
    AnglePressure DOUBLE,
    TopDeviationThinningTooth_BO DOUBLE,
    WormGearWorkFaceWidth_b2 DOUBLE,
    DegreeAccuracy LONG,
    ID_Zuba LONG,
    IsHobChamferPresent BIT,
    IsHobSlopeHelicalLineTeethRight BIT,
    NumberTeethWormGear_z2 LONG,
    CoefHa DOUBLE,
    CoefC DOUBLE,
    X DOUBLE,
    CoefH DOUBLE
);

-- The page's starting input: the one row WormLoad reads when the page opens (the page's own save of it,
-- WormArchimedesSave, rests on hidden strings). It must pass the input's rules (ArchimedWormData). The basic
-- worm of GOST 19036-94: alpha = 20 degrees, ha* = 1, c* = 0.2, h* = 2.2 (ha* + hf*, hf* = 1.2). Module 2, a
-- module of the starting hob library, so that the hob control finds its table row. The rest is a sample worm,
-- the user's data: q 10, one thread, z2 40, b1 30, no shift, BO 0, accuracy degree 8 (the default the page
-- takes for an empty one), right hand, no chamfer, no hob chosen yet (ID_Zuba 0: the hob control computes
-- the hob). b2 is a result the page fills itself.
INSERT INTO ArchimedWormHob (Modul, CoefficientWormDiameter_q, NumberThreadWorm_n, WormWorkFaceWidth_b1, AnglePressure,
    TopDeviationThinningTooth_BO, WormGearWorkFaceWidth_b2, DegreeAccuracy, ID_Zuba, IsHobChamferPresent,
    IsHobSlopeHelicalLineTeethRight, NumberTeethWormGear_z2, CoefHa, CoefC, X, CoefH)
    VALUES (2, 10, 1, 30, 20, 0, 0, 8, 0, False, True, 40, 1, 0.2, 0, 2.2);
