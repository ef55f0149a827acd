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
