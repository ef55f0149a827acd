-- Prj.mdb: the program's settings (MainMenu). Made as <exe>\Resources\Prj.mdb; on its first start the
-- program copies it to %SYSTEMDRIVE%\uspm_base_db\Prj.mdb, where it reads and writes the settings.
-- Jet SQL: one statement per ";", lines starting with "--" are comments.

CREATE TABLE tblConfiguration (
    settingkey TEXT(255) CONSTRAINT PK_tblConfiguration PRIMARY KEY,
    settingvalue TEXT(255),
    settingoptions SINGLE
);

-- The settings keys. An empty language makes the first start take the system's language.
INSERT INTO tblConfiguration (settingkey, settingvalue, settingoptions) VALUES ('languageSetting', '', 0);
INSERT INTO tblConfiguration (settingkey, settingvalue, settingoptions) VALUES ('localToolbar', 'visible', 0);
