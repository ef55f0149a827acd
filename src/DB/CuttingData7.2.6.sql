-- CuttingData7.2.6.txt: the cutting data of the database window (WinDatabase), a Jet database under
-- that file name. Made as <exe>\TxtDataSources\CuttingData7.2.6.txt; the window copies it on first use to
-- %USERPROFILE%\AppData\Roaming\Freza\AppData\Roaming\TxtDataSources\CuttingData7.2.6.txt and works on that copy.
-- Jet SQL: one statement per ";", lines starting with "--" are comments.

CREATE TABLE Materials (
    MaterialGroup TEXT(255),
    MaterialName TEXT(255),
    Qty LONG,
    [Value] DOUBLE,
    Q1 DOUBLE,
    Q2 DOUBLE,
    Q3 DOUBLE,
    Q4 DOUBLE,
    Q5 DOUBLE,
    Q6 DOUBLE,
    Q7 DOUBLE,
    Q8 DOUBLE,
    Q9 DOUBLE,
    LinkTo LONG,
    GroupTo LONG,
    [Comment] TEXT(255)
);

CREATE TABLE Feeds (
    FeedGroup TEXT(255),
    Bezeichnung TEXT(255),
    Qty LONG,
    [Value] DOUBLE,
    V1 DOUBLE,
    V2 DOUBLE,
    V3 DOUBLE,
    V4 DOUBLE,
    V5 DOUBLE,
    V6 DOUBLE,
    V7 DOUBLE,
    V8 DOUBLE,
    V9 DOUBLE
);
