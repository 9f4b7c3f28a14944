-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's student–parent contacts page (studentparentcontacts.aspx) — what CommunityManager and
-- StudentManager (Renvivik.CalnoNor.Manager) send through SynComPortDataAccessManager (Renvivik.Database):
--   dbo.spsStudentContactsPortalFlags (CommunityID, StudentID): the member's sharing choices for the student's year group
--     (ShareHomePhoneFlag, ShareMobileFlag, ShareEmailFlag, ShareHomeAddressFlag) with what would be shared (phone,
--     mobile, email, address);
--   dbo.spuPortalParentContacts (CommunityID, StudentID, FileYear, ShareEmailFlag, ShareMobileFlag, ShareHomePhoneFlag,
--     ShareHomeAddressFlag, ModifiedByID): saves them;
--   dbo.spsStudentContactsPortal (StudentID, FileYear, OUT cfgSameYearLevel, OUT cfgSameCampus, OUT cfgSameSubSchool):
--     the contacts of the student's peers who share, read as StudentID, StudentName, Name, Email, Mobile, Phone, Address,
--     YearLevelDesc, CampusDesc, YearLevelSort, CampusSort; the flags say whether only the same year level / campus /
--     sub-school are listed;
--   dbo.spsYearLevelDescription (YearLevelCode): the year level's description.
-- Then the seed: a second family in year 7 that shares its email and mobile, and the two families' home addresses.
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

-- What a contact shares with the families of the student's year group in a year.
CREATE TABLE IF NOT EXISTS renvivik_dbo.PortalParentContacts (
    CommunityID              INT           NOT NULL,
    StudentID                INT           NOT NULL,
    FileYear                 INT           NOT NULL,
    ShareEmailFlag           TINYINT(1)    NOT NULL DEFAULT 0,
    ShareMobileFlag          TINYINT(1)    NOT NULL DEFAULT 0,
    ShareHomePhoneFlag       TINYINT(1)    NOT NULL DEFAULT 0,
    ShareHomeAddressFlag     TINYINT(1)    NOT NULL DEFAULT 0,
    ModifiedByID             INT           NULL,
    ModifiedDate             DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (CommunityID, StudentID, FileYear)
);

-- A member's home address (under the AddressID dbo.spsCommunityAddressID gives: the member's ID).
CREATE TABLE IF NOT EXISTS renvivik_dbo.CommunityAddresses (
    ID                       INT           NOT NULL PRIMARY KEY,
    HomeAddress1             VARCHAR(200)  NULL,
    HomeAddress2             VARCHAR(200)  NULL,
    HomeSuburb               VARCHAR(100)  NULL,
    HomeState                VARCHAR(10)   NULL,
    HomePostCode             VARCHAR(10)   NULL
);

DELIMITER //

-- A home address on one line: "12 Example Street, Carlton VIC 3053".
CREATE OR REPLACE FUNCTION renvivik_dbo.fnCommunityHomeAddress (CommunityID INT) RETURNS VARCHAR(700)
BEGIN
    RETURN (SELECT CONCAT_WS(', ', NULLIF(a.HomeAddress1, ''), NULLIF(a.HomeAddress2, ''),
                             NULLIF(CONCAT_WS(' ', NULLIF(a.HomeSuburb, ''), NULLIF(a.HomeState, ''), NULLIF(a.HomePostCode, '')), ''))
            FROM renvivik_dbo.CommunityAddresses a WHERE a.ID = CommunityID);
END //

-- The year level's description from the school's year levels (dbo.luYearLevels, 69_admin.sql: one row per campus; the
-- first campus's by sort order); no row for a year level the school does not have.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsYearLevelDescription (IN YearLevelCode INT)
BEGIN
    SELECT y.Description FROM renvivik_dbo.luYearLevels y
    LEFT JOIN renvivik_dbo.luCampus c ON c.Code = y.Campus
    WHERE y.YearLevel = CAST(YearLevelCode AS CHAR)
    ORDER BY IFNULL(c.SortOrder, 0), y.SortOrder
    LIMIT 1;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsStudentContactsPortalFlags (IN CommunityID INT, IN StudentID INT)
BEGIN
    SELECT IFNULL(pc.ShareHomePhoneFlag, 0) AS ShareHomePhoneFlag, IFNULL(pc.ShareMobileFlag, 0) AS ShareMobileFlag,
           IFNULL(pc.ShareEmailFlag, 0) AS ShareEmailFlag, IFNULL(pc.ShareHomeAddressFlag, 0) AS ShareHomeAddressFlag,
           IFNULL(p.HomePhone, '') AS phone, IFNULL(p.MobilePhone, '') AS mobile, IFNULL(c.DefaultEmail, '') AS email,
           IFNULL(renvivik_dbo.fnCommunityHomeAddress(c.ID), '') AS address
    FROM renvivik_dbo.Community c
    LEFT JOIN renvivik_dbo.CommunityPhones p ON p.ID = c.ID
    LEFT JOIN renvivik_dbo.PortalParentContacts pc ON pc.CommunityID = c.ID AND pc.StudentID = StudentID
         AND pc.FileYear = (SELECT MAX(x.FileYear) FROM renvivik_dbo.PortalParentContacts x WHERE x.CommunityID = c.ID AND x.StudentID = StudentID)
    WHERE c.ID = CommunityID;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spuPortalParentContacts (IN CommunityID INT, IN StudentID INT, IN FileYear INT,
    IN ShareEmailFlag TINYINT(1), IN ShareMobileFlag TINYINT(1), IN ShareHomePhoneFlag TINYINT(1), IN ShareHomeAddressFlag TINYINT(1),
    IN ModifiedByID INT)
BEGIN
    INSERT INTO renvivik_dbo.PortalParentContacts (CommunityID, StudentID, FileYear, ShareEmailFlag, ShareMobileFlag, ShareHomePhoneFlag,
                                                   ShareHomeAddressFlag, ModifiedByID)
    VALUES (CommunityID, StudentID, FileYear, ShareEmailFlag, ShareMobileFlag, ShareHomePhoneFlag, ShareHomeAddressFlag, ModifiedByID)
    ON DUPLICATE KEY UPDATE ShareEmailFlag = VALUES(ShareEmailFlag), ShareMobileFlag = VALUES(ShareMobileFlag),
        ShareHomePhoneFlag = VALUES(ShareHomePhoneFlag), ShareHomeAddressFlag = VALUES(ShareHomeAddressFlag),
        ModifiedByID = VALUES(ModifiedByID), ModifiedDate = CURRENT_TIMESTAMP;
END //

-- The peers are the students of the same year level and campus in the year (the school lists only those).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsStudentContactsPortal (IN StudentID INT, IN FileYear INT, OUT cfgSameYearLevel TINYINT(1),
    OUT cfgSameCampus TINYINT(1), OUT cfgSameSubSchool TINYINT(1))
BEGIN
    DECLARE yl VARCHAR(10);
    DECLARE cp VARCHAR(10);
    SET cfgSameYearLevel = 1, cfgSameCampus = 1, cfgSameSubSchool = 1;
    SELECT s.YearLevel, s.Campus INTO yl, cp FROM renvivik_dbo.Students s WHERE s.ID = StudentID LIMIT 1;
    SELECT s.ID AS StudentID, IFNULL(st.NameExternal, CONCAT(st.Given1, ' ', st.Surname)) AS StudentName,
           IFNULL(c.NameExternal, CONCAT(c.Given1, ' ', c.Surname)) AS Name,
           CASE WHEN pc.ShareEmailFlag = 1 THEN IFNULL(c.DefaultEmail, '') ELSE '' END AS Email,
           CASE WHEN pc.ShareMobileFlag = 1 THEN IFNULL(p.MobilePhone, '') ELSE '' END AS Mobile,
           CASE WHEN pc.ShareHomePhoneFlag = 1 THEN IFNULL(p.HomePhone, '') ELSE '' END AS Phone,
           CASE WHEN pc.ShareHomeAddressFlag = 1 THEN IFNULL(renvivik_dbo.fnCommunityHomeAddress(c.ID), '') ELSE '' END AS Address,
           IFNULL(ly.Description, s.YearLevel) AS YearLevelDesc, IFNULL(lc.Description, IFNULL(s.Campus, '')) AS CampusDesc,
           CAST(s.YearLevel AS INT) AS YearLevelSort, IFNULL(s.Campus, '') AS CampusSort
    FROM renvivik_dbo.PortalParentContacts pc
    JOIN renvivik_dbo.Students s ON s.ID = pc.StudentID
    JOIN renvivik_dbo.Community st ON st.ID = s.ID
    JOIN renvivik_dbo.Community c ON c.ID = pc.CommunityID
    LEFT JOIN renvivik_dbo.CommunityPhones p ON p.ID = c.ID
    LEFT JOIN renvivik_dbo.luYearLevels ly ON ly.Campus = s.Campus AND ly.YearLevel = s.YearLevel
    LEFT JOIN renvivik_dbo.luCampus lc ON lc.Code = s.Campus
    WHERE pc.FileYear = FileYear AND s.YearLevel = yl AND IFNULL(s.Campus, '') = IFNULL(cp, '')
      AND (pc.ShareEmailFlag = 1 OR pc.ShareMobileFlag = 1 OR pc.ShareHomePhoneFlag = 1 OR pc.ShareHomeAddressFlag = 1)
    ORDER BY StudentName, Name;
END //

DELIMITER ;

-- Seed: the Example family (parent 1002, student 2003 in year 7) shares its email and mobile in 2026.
INSERT IGNORE INTO renvivik_dbo.Community (ID, Title, Surname, Given1, Preferred, NameExternal, DefaultEmail, NetworkLoginName, CommunityPassword, SpouseID)
VALUES (1002, 'Mr', 'Example', 'Tom', 'Tom', 'Mr Tom Example', 'tom.example@example.org', NULL, NULL, NULL),
       (2003, NULL, 'Example', 'Kim', 'Kim', 'Kim Example', NULL, NULL, NULL, NULL);
INSERT IGNORE INTO renvivik_dbo.Students (ID, FileYear, FileSemester, YearLevel, Campus, StudentStatus) VALUES (2003, 2026, 1, '7', 'S', 'C');
INSERT IGNORE INTO renvivik_dbo.StudentContacts (StudentID, ContactID, PortalApprovalFlag, ReportsFlag, NormalMailFlag) VALUES (2003, 1002, 1, 1, 1);
INSERT IGNORE INTO renvivik_dbo.CommunityPhones (ID, HomePhone, MobilePhone, BusinessPhone) VALUES (1002, '03 9555 2222', '0400 333 444', NULL);
INSERT IGNORE INTO renvivik_dbo.PortalParentContacts (CommunityID, StudentID, FileYear, ShareEmailFlag, ShareMobileFlag, ShareHomePhoneFlag, ShareHomeAddressFlag, ModifiedByID)
VALUES (1002, 2003, 2026, 1, 1, 0, 0, 1002);
INSERT IGNORE INTO renvivik_dbo.CommunityAddresses (ID, HomeAddress1, HomeAddress2, HomeSuburb, HomeState, HomePostCode)
VALUES (1001, '12 Example Street', NULL, 'Carlton', 'VIC', '3053'), (1002, '8 Sample Avenue', NULL, 'Fitzroy', 'VIC', '3065');
-- The class list's heading names the year level by its description ("Year 7", dbo.spsYearLevelDescription).
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment)
VALUES ('CommunityPortal', 'Pages', 'StudentParentContacts', 'ContactsGridHeading', '', 'STR', 'Class Contact List for {StudentName}, {StudentYearLevel}',
        'Class contacts: the heading of the class list ({StudentYearLevel}: the year level''s description)');
