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
    Tablica LONG DEFAULT 2
);

-- A starting stock of gear hobs, not a standard series: the user edits it in the hob library window.
-- For each module of FrezaDB's Modules 'RTable10_8' one hob of Tablica 1 (accuracy classes up to 7) and one
-- of Tablica 2 (coarser classes), and a second hob of module 1 for class 8, so the library's list can be
-- shown. Each passes HobData's rules: NaruzhDiam > KolcoDiam > VnutrDiam, 2 x LengthKolca <= Length.
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (1, 50, 22, 34, 32, 12, 4, 7, 1);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (1, 40, 16, 26, 25, 10, 3, 8, 2);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (1.25, 56, 22, 34, 40, 12, 4, 7, 1);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (1.25, 45, 16, 26, 32, 10, 3, 8, 2);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (1.5, 56, 22, 34, 40, 12, 4, 7, 1);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (1.5, 45, 16, 26, 32, 10, 3, 8, 2);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (2, 63, 27, 40, 50, 12, 4, 7, 1);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (2, 50, 22, 34, 40, 10, 4, 8, 2);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (2.5, 71, 27, 40, 56, 12, 4, 7, 1);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (2.5, 56, 22, 34, 45, 10, 4, 8, 2);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (3, 80, 32, 50, 63, 12, 5, 7, 1);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (3, 63, 27, 40, 50, 10, 4, 8, 2);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (4, 90, 32, 50, 80, 12, 5, 7, 1);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (4, 71, 27, 40, 63, 10, 4, 8, 2);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (5, 100, 32, 50, 90, 10, 5, 7, 1);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (5, 80, 32, 50, 71, 10, 5, 8, 2);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (6, 112, 40, 60, 100, 10, 5, 7, 1);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (6, 90, 32, 50, 80, 9, 5, 8, 2);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (8, 125, 40, 60, 125, 10, 5, 7, 1);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (8, 112, 40, 60, 100, 9, 5, 8, 2);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (10, 140, 50, 75, 140, 10, 5, 7, 1);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (10, 125, 40, 60, 112, 9, 5, 8, 2);
INSERT INTO HobForGear (Modul, NaruzhDiam, VnutrDiam, KolcoDiam, [Length], OstrDeystv, LengthKolca, QualityDegree, Tablica) VALUES (1, 45, 16, 26, 28, 10, 3, 8, 2);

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
