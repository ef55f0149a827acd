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

-- One row per deviation type (ID), accuracy class (Module) and module range (HobFT to Ball), so ID is no key.
-- No rows ship: their values are not stated here from the standard, and the results show "???" for them.
CREATE TABLE Deviations (
    ID LONG,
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

-- The rows are read with no ORDER BY and searched as a sorted array (CommonValues.NearestArrayValue_Get), so
-- each table's modules are inserted in ascending order.
-- 'm0': the standard module series of GOST 9563-60 (from 1 to 50 the same as ISO 54), first and second
-- series, within the input's range 0.1 to 100.
INSERT INTO Modules ([Module], TableName) VALUES (0.1, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.11, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.12, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.14, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.15, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.18, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.2, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.22, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.25, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.28, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.3, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.35, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.4, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.45, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.5, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.55, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.6, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.7, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.8, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (0.9, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (1, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (1.125, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (1.25, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (1.375, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (1.5, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (1.75, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (2, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (2.25, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (2.5, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (2.75, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (3, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (3.5, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (4, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (4.5, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (5, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (5.5, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (6, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (7, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (8, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (9, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (10, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (11, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (12, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (14, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (16, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (18, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (20, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (22, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (25, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (28, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (32, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (36, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (40, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (45, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (50, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (55, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (60, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (70, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (80, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (90, 'm0');
INSERT INTO Modules ([Module], TableName) VALUES (100, 'm0');

-- 'RTable10_8': the modules of the starting hob library (Hobs.sql, HobForGear), so the nearest module always has a hob.
INSERT INTO Modules ([Module], TableName) VALUES (1, 'RTable10_8');
INSERT INTO Modules ([Module], TableName) VALUES (1.25, 'RTable10_8');
INSERT INTO Modules ([Module], TableName) VALUES (1.5, 'RTable10_8');
INSERT INTO Modules ([Module], TableName) VALUES (2, 'RTable10_8');
INSERT INTO Modules ([Module], TableName) VALUES (2.5, 'RTable10_8');
INSERT INTO Modules ([Module], TableName) VALUES (3, 'RTable10_8');
INSERT INTO Modules ([Module], TableName) VALUES (4, 'RTable10_8');
INSERT INTO Modules ([Module], TableName) VALUES (5, 'RTable10_8');
INSERT INTO Modules ([Module], TableName) VALUES (6, 'RTable10_8');
INSERT INTO Modules ([Module], TableName) VALUES (8, 'RTable10_8');
INSERT INTO Modules ([Module], TableName) VALUES (10, 'RTable10_8');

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
    Tablica LONG DEFAULT 2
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
