-- Hobs.mdb: the hob library, one table per hob type (ucHobViewModel.HobTypeEnum).
-- Made as <exe>\MessageTo\Hobs.mdb and copied to
-- %ALLUSERSPROFILE%\Application Data\ExampleCompany\Application Data\ExampleProduct\Hobs.mdb, which the program reads and writes.
-- Jet SQL: one statement per ";", lines starting with "--" are comments.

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
