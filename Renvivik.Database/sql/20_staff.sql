-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the staff side (Renvivik.Manager Renvivik.Manager over Renvivik.Database DataAccessManager) — what its managers' central calls reach:
--   LoginManager.AuthenticateUser: a staff member signs in with their own SQL login (UserCanConnect), then every call
--     runs under the application role of its application (sp_setapprole "Renvivik" + QUATAVIOApplication, Renvivik.Common);
--   ConfigManager.GetLogoutMessage: config value PelnoVio|System|LogoutCustomHtml (dbo.Config, 12_configvalues.sql);
--   LookupTableManager.GetCampus: dbo.LookupCampus;
--   StudentManager.GetStudentPersonal: dbo.spsStudentPersonal @ID (students and members of 40_portal_community.sql).
-- Procedure parameters carry the SQL Server names without '@'.
-- Re-runnable: accounts and tables are created only if missing, rows added only if missing, routines replaced.

-- The staff login "admin" (member 900 Pat Admin, ConfigUsers row in 49_portal_seed.sql) as a SQL login.
CREATE USER IF NOT EXISTS 'admin'@'%' IDENTIFIED BY 'Admin#2026';
GRANT SELECT, EXECUTE ON `renvivik%`.* TO 'admin'@'%';
-- The application roles of the staff side (approle password: the product's placeholder, as Renvivik.Common sends it).
CREATE USER IF NOT EXISTS 'RenvivikPelnoVio'@'%' IDENTIFIED BY '{APPROLE-PASSWORD-PLACEHOLDER}';
CREATE USER IF NOT EXISTS 'RenvivikSchoolAdmin'@'%' IDENTIFIED BY '{APPROLE-PASSWORD-PLACEHOLDER}';
GRANT ALL PRIVILEGES ON `renvivik%`.* TO 'RenvivikPelnoVio'@'%';
GRANT SELECT, EXECUTE ON master_dbo.* TO 'RenvivikPelnoVio'@'%';
GRANT ALL PRIVILEGES ON `renvivik%`.* TO 'RenvivikSchoolAdmin'@'%';
GRANT SELECT, EXECUTE ON master_dbo.* TO 'RenvivikSchoolAdmin'@'%';
FLUSH PRIVILEGES;

-- The text PelnoVio shows after sign-out.
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment)
VALUES ('PelnoVio', 'System', 'LogoutCustomHtml', '', '', 'STR',
        '<p>You have signed out of Renvivik College staff PelnoVio.</p>', 'Shown on the logout page');

-- Campuses.
CREATE TABLE IF NOT EXISTS renvivik_dbo.luCampus (
    Code                VARCHAR(10)   NOT NULL PRIMARY KEY,
    Description         VARCHAR(100)  NOT NULL,
    ActiveFlag          TINYINT(1)    NOT NULL DEFAULT 1,
    SortOrder           INT           NOT NULL DEFAULT 0
);
INSERT IGNORE INTO renvivik_dbo.luCampus (Code, Description, ActiveFlag, SortOrder)
VALUES ('S', 'Senior Campus', 1, 10), ('J', 'Junior Campus', 1, 20);

DELIMITER //

CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupCampus ()
BEGIN
    SELECT l.Code, l.Description FROM renvivik_dbo.luCampus l WHERE l.ActiveFlag = 1 ORDER BY l.SortOrder, l.Code;
END //

-- A student's personal record: the member's names and the student's current year, semester, year level and campus.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsStudentPersonal (IN ID INT)
BEGIN
    SELECT s.ID, c.Title, c.Surname, c.Given1, c.Preferred, c.NameExternal, c.DefaultEmail,
           s.FileYear, s.FileSemester, s.YearLevel, s.Campus, l.Description AS CampusDescription, s.StudentStatus
    FROM renvivik_dbo.Students s
    INNER JOIN renvivik_dbo.Community c ON c.ID = s.ID
    LEFT JOIN renvivik_dbo.luCampus l ON l.Code = s.Campus
    WHERE s.ID = ID;
END //

DELIMITER ;
