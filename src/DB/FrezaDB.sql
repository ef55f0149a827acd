-- FrezaDB.mdb: drawings' labels, title blocks and the reference tables of CommonDB.
-- Made as <exe>\DB\FrezaDB.mdb (the reference copy) and copied to
-- %APPDATA%\FrezaData\Database\FrezaDB.mdb (the working copy the program reads and writes).
-- Jet SQL: one statement per ";", lines starting with "--" are comments.

CREATE TABLE Labels (
    Drawing TEXT(255),
    LabelName TEXT(255),
    VariableName TEXT(255),
    [Value] MEMO,
    [Description] MEMO,
    RemainDot LONG
);

-- The drawings that have labels (CommonDB.Labels_GetDrawingNames, the database window's list); nothing
-- writes DrawingList itself. CREATE VIEW needs the ANSI-92 syntax (OLE DB).
CREATE VIEW DrawingList AS
    SELECT DISTINCT Drawing FROM Labels;

CREATE TABLE KeySlots (
    R_indentmin DOUBLE,
    R_indentmax DOUBLE,
    D LONG,
    B LONG,
    B_dev_top DOUBLE,
    B_dev_bottom DOUBLE,
    R DOUBLE,
    R_dev_bottom DOUBLE,
    T2 DOUBLE,
    T2_dev DOUBLE
);

-- The INSERT of the title block lists no columns: the columns stand in this order.
CREATE TABLE DrawingStamp (
    ID LONG CONSTRAINT PK_DrawingStamp PRIMARY KEY,
    DrawingNumber TEXT(255),
    Material TEXT(255),
    Company TEXT(255),
    Developer TEXT(255),
    Tester TEXT(255),
    TechTester TEXT(255),
    NormTester TEXT(255),
    Approver TEXT(255)
);

CREATE TABLE ThinningToothOB (
    R_BelowMin DOUBLE,
    R_BelowMax DOUBLE,
    TTBName TEXT(255),
    B_Top DOUBLE
);

CREATE TABLE Deviations (
    ID COUNTER CONSTRAINT PK_Deviations PRIMARY KEY,
    [Module] LONG,
    HobFT DOUBLE,
    Ball DOUBLE,
    ModToleranceLetter TEXT(255),
    ModToleranceNumber TEXT(255)
);

CREATE TABLE Modules (
    [Module] DOUBLE,
    TableName TEXT(255)
);

-- The hob tables of the hob library (Hobs.sql): CommonDB.ChangeTableColumns repairs the table of that
-- name here, taking the columns of the reference copy.
CREATE TABLE HobForGear (
    Id COUNTER CONSTRAINT PK_HobForGear PRIMARY KEY,
    Modul DOUBLE,
    NaruzhDiam DOUBLE,
    VnutrDiam DOUBLE,
    KolcoDiam DOUBLE,
    [Length] DOUBLE,
    OstrDeystv DOUBLE,
    LengthKolca DOUBLE,
    QualityDegree LONG,
    Tablica LONG
);

CREATE TABLE HobArchimedes (
    Id COUNTER CONSTRAINT PK_HobArchimedes PRIMARY KEY,
    Modul DOUBLE,
    NaruzhDiam DOUBLE,
    VnutrDiam DOUBLE,
    KolcoDiam DOUBLE,
    [Length] DOUBLE,
    OstrDeystv DOUBLE,
    LengthKolca DOUBLE,
    QualityDegree LONG
);

CREATE TABLE HobSplineLine (
    Id COUNTER CONSTRAINT PK_HobSplineLine PRIMARY KEY,
    Modul DOUBLE,
    NaruzhDiam DOUBLE,
    VnutrDiam DOUBLE,
    KolcoDiam DOUBLE,
    [Length] DOUBLE,
    OstrDeystv DOUBLE,
    LengthKolca DOUBLE,
    QualityDegree LONG
);
