-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's community members and their sign-in — what SynComPortDataAccessManager (Renvivik.Database) sends for the
-- portal's login, logout, password change, token and handover sign-ins, tenant (school) logins, the family side menu
-- and the admin's rights:
--   dbo.spsGetUserLoginData, dbo.spgCommPortalPassword, dbo.spuCommPortalPassword, dbo.spiCommPortalPasswordHistory,
--   dbo.spgCommPortalPasswordHistoryCheck, dbo.spuCommPortalRegisterCommunityLogin, dbo.spuCommPortalLogout,
--   dbo.spuCommPortalLoginHistory, dbo.spgCommunityLoginHistory, dbo.spgCommPortalGetLastLoginMessage,
--   dbo.spgCommPortalGetIDFromCommunityNetworkLoginName, dbo.spsCommunityByIdamGUID,
--   dbo.spgCommPortalGetIDFromSecurityTokenGuid, dbo.spsPortalHandOverCredentials, dbo.spsxreplSchoolLogins,
--   dbo.spgGetCommunityUserLoginFromID, dbo.spgCommPortalForgottenPasswordSpouse, dbo.spsCommPortalCommunity,
--   dbo.spsCommPortalFamilyNames, dbo.spsCommPortalStudentNames, dbo.spsCommPortalContactsMenu,
--   dbo.spsStudentContactsOfParent, dbo.spsConfigUsersByID, dbo.fnGetConfigUserID, dbo.spgSecurityRight,
--   and the ad-hoc "SELECT ID FROM dbo.Students where ID = n".
-- Passwords are kept as the portal keeps them: RenvivikEncryptUtils.Encrypt (Renvivik.Utilities) of the plain text under the
-- product's common key; the portal compares the encrypted texts.
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

-- Community members: parents, students, staff. NetworkLoginName is the sign-in name of modes 1/9/14/15; in mode 4 the
-- sign-in name is the ID itself.
CREATE TABLE IF NOT EXISTS renvivik_dbo.Community (
    ID                  INT           NOT NULL PRIMARY KEY,
    Title               VARCHAR(20)   NULL,
    Surname             VARCHAR(100)  NOT NULL,
    Given1              VARCHAR(100)  NULL,
    Preferred           VARCHAR(100)  NULL,
    NameExternal        VARCHAR(200)  NULL,
    DefaultEmail        VARCHAR(200)  NULL,
    NetworkLoginName    VARCHAR(100)  NULL,
    CommunityPassword   VARCHAR(512)  NULL,
    IdamGUID            CHAR(36)      NULL,
    SpouseID            INT           NULL,
    SpouseForgottenPasswordFlag TINYINT(1) NOT NULL DEFAULT 0,
    PortalAccessFlag    TINYINT(1)    NOT NULL DEFAULT 1,
    LastPortalLoginDate DATETIME      NULL,
    LoggedInFlag        TINYINT(1)    NOT NULL DEFAULT 0
);

-- Students (a community member with a row here is a student).
CREATE TABLE IF NOT EXISTS renvivik_dbo.Students (
    ID                  INT           NOT NULL PRIMARY KEY,
    FileYear            INT           NOT NULL,
    FileSemester        INT           NOT NULL DEFAULT 1,
    YearLevel           VARCHAR(10)   NULL,
    Campus              VARCHAR(10)   NULL,
    StudentStatus       VARCHAR(10)   NOT NULL DEFAULT 'C'   -- C current, F future, P past
);

-- The school's years and semesters; one is the portal's current one.
CREATE TABLE IF NOT EXISTS renvivik_dbo.FileSemesters (
    FileYear            INT           NOT NULL,
    FileSemester        INT           NOT NULL,
    Description         VARCHAR(100)  NULL,
    StartDate           DATE          NULL,
    EndDate             DATE          NULL,
    SystemCurrentFlag   TINYINT(1)    NOT NULL DEFAULT 0,
    CommPortalCurrentFlag TINYINT(1)  NOT NULL DEFAULT 0,
    PRIMARY KEY (FileYear, FileSemester)
);

-- Which students a contact (parent) may see in the portal.
CREATE TABLE IF NOT EXISTS renvivik_dbo.StudentContacts (
    StudentID           INT           NOT NULL,
    ContactID           INT           NOT NULL,
    PortalApprovalFlag  TINYINT(1)    NOT NULL DEFAULT 1,
    ReportsFlag         TINYINT(1)    NOT NULL DEFAULT 1,
    NormalMailFlag      TINYINT(1)    NOT NULL DEFAULT 1,
    PRIMARY KEY (StudentID, ContactID)
);

-- Passwords a member used before (the portal refuses a recent one when asked to).
CREATE TABLE IF NOT EXISTS renvivik_dbo.CommunityPasswordHistory (
    CommunityPasswordHistorySeq INT   NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ID                  INT           NOT NULL,
    PreviousPassword    VARCHAR(512)  NOT NULL,
    ChangedDate         DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Sign-in history: one row per session event (login, logout, timeout, ...).
CREATE TABLE IF NOT EXISTS renvivik_dbo.CommunityLoginHistory (
    CommunityLoginHistorySeq INT      NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CommunityID         INT           NOT NULL,
    PortalSessionID     VARCHAR(100)  NULL,
    SessionEventType    VARCHAR(50)   NOT NULL,
    SessionEventValue   VARCHAR(4000) NULL,
    SystemOnlyFlag      TINYINT(1)    NOT NULL DEFAULT 0,
    Type                VARCHAR(50)   NULL,
    EventDate           DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Security tokens handed to trusted callers (sign-in with ?tok=GUID), and handover records (?SynHO=GUID).
CREATE TABLE IF NOT EXISTS renvivik_dbo.CommunitySecurityTokens (
    SecurityTokenGuid   CHAR(36)      NOT NULL PRIMARY KEY,
    ID                  INT           NOT NULL,
    ExpiryDate          DATETIME      NOT NULL
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.PortalHandOverCredentials (
    HandOverGUID        CHAR(36)      NOT NULL PRIMARY KEY,
    CommunityID         INT           NOT NULL,
    StudentID           INT           NULL,
    RedirectURL         VARCHAR(1000) NULL,
    ExpiryDate          DATETIME      NOT NULL
);

-- Schools of a multi-tenant portal (?tc=SchoolCode): which database holds each school.
CREATE TABLE IF NOT EXISTS renvivik_dbo.xreplSchoolLogins (
    SchoolCode          VARCHAR(20)   NOT NULL PRIMARY KEY,
    SchoolName          VARCHAR(200)  NOT NULL,
    ServerName          VARCHAR(128)  NOT NULL,
    DatabaseName        VARCHAR(128)  NOT NULL,
    ReportServerName    VARCHAR(128)  NULL,
    UserName            VARCHAR(128)  NOT NULL,
    Password            VARCHAR(512)  NOT NULL,   -- RenvivikEncryptUtils.SynEncrypt of the SQL login's password
    TemplateSchoolCode  VARCHAR(20)   NULL,
    ActiveFlag          TINYINT(1)    NOT NULL DEFAULT 1
);

-- Staff users of the school system (an admin signs in to the portal with ?admin=1) and their rights.
CREATE TABLE IF NOT EXISTS renvivik_dbo.ConfigUsers (
    ConfigUserID        INT           NOT NULL PRIMARY KEY,
    ID                  INT           NOT NULL,
    LoginName           VARCHAR(100)  NOT NULL,
    UserName            VARCHAR(200)  NULL,
    ActiveFlag          TINYINT(1)    NOT NULL DEFAULT 1,
    UNIQUE KEY UX_ConfigUsers_LoginName (LoginName)
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.ConfigUserRights (
    LoginName           VARCHAR(100)  NOT NULL,
    FullResource        VARCHAR(200)  NOT NULL,
    SelectFlag          TINYINT(1)    NOT NULL DEFAULT 0,
    UpdateFlag          TINYINT(1)    NOT NULL DEFAULT 0,
    InsertFlag          TINYINT(1)    NOT NULL DEFAULT 0,
    DeleteFlag          TINYINT(1)    NOT NULL DEFAULT 0,
    PRIMARY KEY (LoginName, FullResource)
);

DELIMITER //

-- A member found by sign-in value (the ID in text, or the network login name) or by IDAM GUID.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsGetUserLoginData (IN SelectByValue VARCHAR(200), IN GUID CHAR(36))
    COMMENT 'defaults: SelectByValue=NULL, GUID=NULL'
BEGIN
    SELECT c.ID, c.NetworkLoginName, c.Title, c.Surname, c.Given1, c.Preferred, c.DefaultEmail, c.IdamGUID,
           CASE WHEN EXISTS (SELECT 1 FROM renvivik_dbo.Students s WHERE s.ID = c.ID) THEN 1 ELSE 0 END AS StudentFlag,
           CASE WHEN EXISTS (SELECT 1 FROM renvivik_dbo.ConfigUsers u WHERE u.ID = c.ID AND u.ActiveFlag = 1) THEN 1 ELSE 0 END AS StaffFlag
    FROM renvivik_dbo.Community c
    WHERE c.PortalAccessFlag = 1
      AND ((SelectByValue IS NOT NULL AND (CAST(c.ID AS CHAR) = TRIM(SelectByValue) OR c.NetworkLoginName = TRIM(SelectByValue)))
        OR (GUID IS NOT NULL AND c.IdamGUID = GUID));
END //

-- The member's password as stored (encrypted); NULL when the member is unknown.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spgCommPortalPassword (IN ID INT, OUT PasswordEncrypted VARCHAR(512))
BEGIN
    SET PasswordEncrypted = (SELECT c.CommunityPassword FROM renvivik_dbo.Community c WHERE c.ID = ID);
END //

-- Sets a new (encrypted) password (the caller keeps the old one through spiCommPortalPasswordHistory). Message is
-- empty on success.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spuCommPortalPassword (IN ID INT, IN PasswordEncrypted VARCHAR(512), OUT Message VARCHAR(1000))
BEGIN
    IF NOT EXISTS (SELECT 1 FROM renvivik_dbo.Community c WHERE c.ID = ID) THEN
        SET Message = 'Community member not found.';
    ELSE
        UPDATE renvivik_dbo.Community c SET c.CommunityPassword = PasswordEncrypted WHERE c.ID = ID;
        SET Message = '';
    END IF;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spiCommPortalPasswordHistory (IN ID INT, IN PreviousPassword VARCHAR(512))
BEGIN
    INSERT INTO renvivik_dbo.CommunityPasswordHistory (ID, PreviousPassword) VALUES (ID, PreviousPassword);
END //

-- Whether the requested (encrypted) password is one of the member's last CheckXPreviousPasswords passwords.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spgCommPortalPasswordHistoryCheck (IN userID INT, IN newPasswordRequest VARCHAR(512),
    IN CheckXPreviousPasswords INT, OUT ReturnValue TINYINT(1))
    COMMENT 'defaults: CheckXPreviousPasswords=5'
BEGIN
    SET ReturnValue = EXISTS (SELECT 1 FROM (SELECT h.PreviousPassword FROM renvivik_dbo.CommunityPasswordHistory h
                                             WHERE h.ID = userID ORDER BY h.CommunityPasswordHistorySeq DESC
                                             LIMIT 1000) x
                              WHERE x.PreviousPassword = newPasswordRequest);
END //

-- A successful sign-in: the member is marked signed in and the date kept.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spuCommPortalRegisterCommunityLogin (IN ID INT)
BEGIN
    UPDATE renvivik_dbo.Community c SET c.LastPortalLoginDate = NOW(), c.LoggedInFlag = 1 WHERE c.ID = ID;
    INSERT INTO renvivik_dbo.CommunityLoginHistory (CommunityID, SessionEventType, SessionEventValue, SystemOnlyFlag, Type)
    VALUES (ID, 'Login', NULL, 1, 'CommunityPortal');
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spuCommPortalLogout (IN ID INT)
BEGIN
    UPDATE renvivik_dbo.Community c SET c.LoggedInFlag = 0 WHERE c.ID = ID;
    INSERT INTO renvivik_dbo.CommunityLoginHistory (CommunityID, SessionEventType, SessionEventValue, SystemOnlyFlag, Type)
    VALUES (ID, 'Logout', NULL, 1, 'CommunityPortal');
END //

-- One session event of a member (PortalSessionEventModel).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spuCommPortalLoginHistory (IN CommunityID INT, IN PortalSessionID VARCHAR(100),
    IN SessionEventType VARCHAR(50), IN SessionEventValue VARCHAR(4000), IN SystemOnlyFlag TINYINT(1), IN Type VARCHAR(50))
    COMMENT 'defaults: PortalSessionID=NULL, SessionEventValue=NULL, SystemOnlyFlag=0, Type=NULL'
BEGIN
    INSERT INTO renvivik_dbo.CommunityLoginHistory (CommunityID, PortalSessionID, SessionEventType, SessionEventValue, SystemOnlyFlag, Type)
    VALUES (CommunityID, PortalSessionID, SessionEventType, SessionEventValue, IFNULL(SystemOnlyFlag, 0), Type);
END //

-- The member's last sign-in before today, and a sentence saying it.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spgCommunityLoginHistory (IN ID INT, OUT LastPortalLoginDate DATETIME, OUT Description VARCHAR(200))
BEGIN
    SET LastPortalLoginDate = (SELECT MAX(h.EventDate) FROM renvivik_dbo.CommunityLoginHistory h
                               WHERE h.CommunityID = ID AND h.SessionEventType = 'Login' AND h.EventDate < CURDATE());
    SET Description = IF(LastPortalLoginDate IS NULL, 'This is your first login.',
                         CONCAT('You last logged in on ', DATE_FORMAT(LastPortalLoginDate, '%d/%m/%Y at %H:%i'), '.'));
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spgCommPortalGetLastLoginMessage (IN ID INT, OUT LastLoginStr VARCHAR(200))
BEGIN
    DECLARE d DATETIME;
    DECLARE x VARCHAR(200);
    CALL renvivik_dbo.spgCommunityLoginHistory(ID, d, x);
    SET LastLoginStr = x;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spgCommPortalGetIDFromCommunityNetworkLoginName (IN NetworkLoginName VARCHAR(100), OUT ID INT)
BEGIN
    SET ID = (SELECT c.ID FROM renvivik_dbo.Community c WHERE c.NetworkLoginName = NetworkLoginName AND c.PortalAccessFlag = 1 LIMIT 1);
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommunityByIdamGUID (IN IdamGUID CHAR(36))
BEGIN
    SELECT c.ID, c.Surname, c.Given1, c.NetworkLoginName, c.DefaultEmail FROM renvivik_dbo.Community c WHERE c.IdamGUID = IdamGUID;
END //

-- The member a security token stands for: ID 0 and a message when the token is unknown or expired.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spgCommPortalGetIDFromSecurityTokenGuid (IN SecurityTokenGuid CHAR(36), OUT ID INT, OUT Message VARCHAR(500))
BEGIN
    DECLARE t_id INT;
    DECLARE t_exp DATETIME;
    SELECT t.ID, t.ExpiryDate INTO t_id, t_exp FROM renvivik_dbo.CommunitySecurityTokens t WHERE t.SecurityTokenGuid = SecurityTokenGuid;
    IF t_id IS NULL THEN
        SET ID = 0, Message = 'The security token is not valid.';
    ELSEIF t_exp < NOW() THEN
        SET ID = 0, Message = 'The security token has expired.';
    ELSE
        SET ID = t_id, Message = '';
    END IF;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsPortalHandOverCredentials (IN GUID CHAR(36))
BEGIN
    SELECT h.HandOverGUID, h.CommunityID, h.StudentID, h.RedirectURL, h.ExpiryDate
    FROM renvivik_dbo.PortalHandOverCredentials h WHERE h.HandOverGUID = GUID AND h.ExpiryDate >= NOW();
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsxreplSchoolLogins (IN SchoolCode VARCHAR(20))
BEGIN
    SELECT x.SchoolCode, x.SchoolName, x.ServerName, x.DatabaseName, x.ReportServerName, x.UserName, x.Password, x.TemplateSchoolCode
    FROM renvivik_dbo.xreplSchoolLogins x WHERE x.SchoolCode = SchoolCode AND x.ActiveFlag = 1;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spgGetCommunityUserLoginFromID (IN ID INT, OUT UserLoginName VARCHAR(100))
BEGIN
    SET UserLoginName = (SELECT IFNULL(c.NetworkLoginName, CAST(c.ID AS CHAR)) FROM renvivik_dbo.Community c WHERE c.ID = ID);
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spgCommPortalForgottenPasswordSpouse (IN ID INT, OUT CanSendFlag TINYINT(1))
BEGIN
    SET CanSendFlag = IFNULL((SELECT c.SpouseForgottenPasswordFlag FROM renvivik_dbo.Community c WHERE c.ID = ID AND c.SpouseID IS NOT NULL), 0);
END //

-- Members with their spouse: by ID, or by a search of names and sign-in names within the constituencies asked
-- (ConstitFilter: codes of luConstituency, 69_admin.sql; none: every member).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommPortalCommunity (IN ID INT, IN SearchString VARCHAR(200), IN ConstitFilter VARCHAR(200),
    IN CommunityLoginsOnlyFlag TINYINT(1), IN IDCSV VARCHAR(4000))
    COMMENT 'defaults: ID=NULL, SearchString=NULL, ConstitFilter=NULL, CommunityLoginsOnlyFlag=0, IDCSV=NULL'
BEGIN
    SELECT c.ID, c.Title, c.Surname, c.Given1, c.Preferred, IFNULL(c.NameExternal, CONCAT(c.Given1, ' ', c.Surname)) AS NameExternal,
           c.DefaultEmail, c.NetworkLoginName, c.NetworkLoginName AS LoginName, c.NetworkLoginName AS NetworkLogin, 'Community' AS LoginType,
           c.SpouseID, sp.Surname AS SpouseSurname, sp.Given1 AS SpouseGiven1, sp.DefaultEmail AS SpouseDefaultEmail,
           NULL AS Photo, c.LastPortalLoginDate
    FROM renvivik_dbo.Community c
    LEFT JOIN renvivik_dbo.Community sp ON sp.ID = c.SpouseID
    WHERE (ID IS NOT NULL AND c.ID = ID)
       OR (IDCSV IS NOT NULL AND FIND_IN_SET(CAST(c.ID AS CHAR), REPLACE(IDCSV, ' ', '')) > 0)
       OR (ID IS NULL AND IDCSV IS NULL AND SearchString IS NOT NULL
           AND (c.Surname LIKE CONCAT('%', SearchString, '%') OR c.Given1 LIKE CONCAT('%', SearchString, '%')
                OR CAST(c.ID AS CHAR) = SearchString OR c.NetworkLoginName LIKE CONCAT('%', SearchString, '%'))
           AND (IFNULL(CommunityLoginsOnlyFlag, 0) = 0 OR c.CommunityPassword IS NOT NULL)
           AND (IFNULL(ConstitFilter, '') = '' OR EXISTS (SELECT 1 FROM renvivik_dbo.CommunityConstituencies cc
                WHERE cc.ID = c.ID AND FIND_IN_SET(cc.Constit, REPLACE(ConstitFilter, ' ', '')) > 0)))
    ORDER BY c.Surname, c.Given1;
END //

-- A member's family: the member, the spouse and the students the member is a portal contact of.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommPortalFamilyNames (IN UserID INT)
BEGIN
    SELECT f.ID, f.Surname, f.Given1, IFNULL(f.Preferred, f.Given1) AS Given, f.Preferred,
           IFNULL(f.NameExternal, CONCAT(f.Given1, ' ', f.Surname)) AS NameExternal, f.StudentFlag, f.YearLevel
    FROM (SELECT c.ID, c.Surname, c.Given1, c.Preferred, c.NameExternal, 0 AS StudentFlag, NULL AS YearLevel, 0 AS Ord
          FROM renvivik_dbo.Community c WHERE c.ID = UserID
          UNION ALL
          SELECT sp.ID, sp.Surname, sp.Given1, sp.Preferred, sp.NameExternal, 0, NULL, 1
          FROM renvivik_dbo.Community c JOIN renvivik_dbo.Community sp ON sp.ID = c.SpouseID WHERE c.ID = UserID
          UNION ALL
          SELECT s.ID, s.Surname, s.Given1, s.Preferred, s.NameExternal, 1, st.YearLevel, 2
          FROM renvivik_dbo.StudentContacts sc
          JOIN renvivik_dbo.Community s ON s.ID = sc.StudentID
          JOIN renvivik_dbo.Students st ON st.ID = sc.StudentID
          WHERE sc.ContactID = UserID AND sc.PortalApprovalFlag = 1
          UNION ALL
          SELECT s.ID, s.Surname, s.Given1, s.Preferred, s.NameExternal, 1, st.YearLevel, 2
          FROM renvivik_dbo.Community s JOIN renvivik_dbo.Students st ON st.ID = s.ID WHERE s.ID = UserID) f
    ORDER BY f.Ord, f.Given1;
END //

-- The students a member may see on a page.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommPortalStudentNames (IN UserID INT, IN PageName VARCHAR(100))
    COMMENT 'defaults: PageName=NULL'
BEGIN
    SELECT s.ID, s.ID AS StudentID, s.Surname, s.Given1, s.Given1 AS Given, s.Preferred, IFNULL(s.NameExternal, CONCAT(s.Given1, ' ', s.Surname)) AS NameExternal,
           st.YearLevel, st.Campus, st.FileYear, st.FileSemester
    FROM renvivik_dbo.Community s
    JOIN renvivik_dbo.Students st ON st.ID = s.ID
    WHERE s.ID = UserID
       OR s.ID IN (SELECT sc.StudentID FROM renvivik_dbo.StudentContacts sc WHERE sc.ContactID = UserID AND sc.PortalApprovalFlag = 1)
    ORDER BY s.Given1;
END //

-- The side menu's members (ContactModel): the member (as contact) and each student the member may see. The rows go
-- through a typed table so the flags come back as bit and the years as int, as ContactModel reads them.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommPortalContactsMenu (IN UserID INT)
BEGIN
    DECLARE cy, cs INT;
    SELECT f.FileYear, f.FileSemester INTO cy, cs FROM renvivik_dbo.FileSemesters f
    WHERE f.CommPortalCurrentFlag = 1 ORDER BY f.FileYear DESC, f.FileSemester DESC LIMIT 1;
    DROP TEMPORARY TABLE IF EXISTS tmpContactsMenu;
    CREATE TEMPORARY TABLE tmpContactsMenu (
        CommunityID INT, StudentID INT, Surname VARCHAR(100), Given1 VARCHAR(100), NameExternal VARCHAR(200), SpouseID INT,
        StudentFlag TINYINT(1), FutureStudentFlag TINYINT(1), PastStudentFlag TINYINT(1), StudentContactFlag TINYINT(1),
        PortalApprovalFlag TINYINT(1), ReportsFlag TINYINT(1), NormalMailFlag TINYINT(1), CFP VARCHAR(10), CFPDisplayYear INT,
        CurrentFileYearStudent INT, CurrentFileSemesterStudent INT, YearLevel VARCHAR(10), StudentCampus VARCHAR(10), Ord INT);
    INSERT INTO tmpContactsMenu
    SELECT c.ID, 0, c.Surname, c.Given1, IFNULL(c.NameExternal, CONCAT(c.Given1, ' ', c.Surname)), IFNULL(c.SpouseID, 0),
           st.ID IS NOT NULL, IFNULL(st.StudentStatus = 'F', 0), IFNULL(st.StudentStatus = 'P', 0),
           EXISTS (SELECT 1 FROM renvivik_dbo.StudentContacts x WHERE x.ContactID = c.ID),
           1, 1, 1, IFNULL(st.StudentStatus, ''), IFNULL(st.FileYear, cy),
           IFNULL(st.FileYear, IFNULL(cy, 0)), IFNULL(st.FileSemester, IFNULL(cs, 0)), st.YearLevel, st.Campus, 0
    FROM renvivik_dbo.Community c LEFT JOIN renvivik_dbo.Students st ON st.ID = c.ID
    WHERE c.ID = UserID;
    INSERT INTO tmpContactsMenu
    SELECT s.ID, s.ID, s.Surname, s.Given1, IFNULL(s.NameExternal, CONCAT(s.Given1, ' ', s.Surname)), IFNULL(s.SpouseID, 0),
           st.StudentStatus = 'C', st.StudentStatus = 'F', st.StudentStatus = 'P', 0, sc.PortalApprovalFlag, sc.ReportsFlag, sc.NormalMailFlag,
           st.StudentStatus, st.FileYear, st.FileYear, st.FileSemester, st.YearLevel, st.Campus, 1
    FROM renvivik_dbo.StudentContacts sc
    JOIN renvivik_dbo.Community s ON s.ID = sc.StudentID
    JOIN renvivik_dbo.Students st ON st.ID = sc.StudentID
    WHERE sc.ContactID = UserID;
    SELECT m.CommunityID, m.StudentID, m.Surname, m.Given1, m.NameExternal, m.SpouseID, m.StudentFlag, m.FutureStudentFlag,
           m.PastStudentFlag, m.StudentContactFlag, m.PortalApprovalFlag, m.ReportsFlag, m.NormalMailFlag, m.CFP, m.CFPDisplayYear,
           m.CurrentFileYearStudent, m.CurrentFileSemesterStudent, m.YearLevel, m.StudentCampus
    FROM tmpContactsMenu m ORDER BY m.Ord, m.Given1;
    DROP TEMPORARY TABLE tmpContactsMenu;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsStudentContactsOfParent (IN ParentID INT, IN IncludeParent TINYINT(1))
    COMMENT 'defaults: IncludeParent=0'
BEGIN
    SELECT c.ID, c.Surname, c.Given1, IFNULL(c.NameExternal, CONCAT(c.Given1, ' ', c.Surname)) AS NameExternal
    FROM renvivik_dbo.Community c
    WHERE (IFNULL(IncludeParent, 0) <> 0 AND c.ID = ParentID)
       OR c.ID IN (SELECT sc.StudentID FROM renvivik_dbo.StudentContacts sc WHERE sc.ContactID = ParentID)
    ORDER BY c.Given1;
END //

-- Years and semesters (only the portal's current one with CommPortalCurrentFlag = 1).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsFileSemester (IN CommPortalCurrentFlag TINYINT(1), IN FileYear INT)
    COMMENT 'defaults: CommPortalCurrentFlag=0, FileYear=NULL'
BEGIN
    SELECT f.FileYear, f.FileSemester, f.Description, f.StartDate, f.EndDate, f.SystemCurrentFlag, f.CommPortalCurrentFlag
    FROM renvivik_dbo.FileSemesters f
    WHERE (IFNULL(CommPortalCurrentFlag, 0) = 0 OR f.CommPortalCurrentFlag = 1) AND (FileYear IS NULL OR f.FileYear = FileYear)
    ORDER BY f.FileYear DESC, f.FileSemester DESC;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsConfigUsersByID (IN ID INT)
BEGIN
    SELECT u.ConfigUserID, u.ID, u.LoginName, u.UserName, u.ActiveFlag FROM renvivik_dbo.ConfigUsers u WHERE u.ID = ID AND u.ActiveFlag = 1;
END //

-- The member ID of a staff login (NULL when the login is unknown or inactive); '' names the signed-in login.
CREATE OR REPLACE FUNCTION renvivik_dbo.fnGetConfigUserID (UserName VARCHAR(100)) RETURNS INT
    READS SQL DATA
BEGIN
    RETURN (SELECT u.ID FROM renvivik_dbo.ConfigUsers u
            WHERE u.LoginName = IF(UserName = '', SUBSTRING_INDEX(USER(), '@', 1), UserName) AND u.ActiveFlag = 1 LIMIT 1);
END //

-- The rights of a staff login on a resource ("Module|Resource"): 1 or 0 for select, update, insert, delete.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spgSecurityRight (IN LoginName VARCHAR(100), IN ResourceType VARCHAR(50), IN Module VARCHAR(50),
    IN FullResource VARCHAR(200), IN PelnoVioFlag TINYINT(1), IN FinanceDatabaseName VARCHAR(128), IN SchemaName VARCHAR(128),
    OUT SelectFlag INT, OUT UpdateFlag INT, OUT InsertFlag INT, OUT DeleteFlag INT)
    COMMENT 'defaults: ResourceType=NULL, Module=NULL, PelnoVioFlag=0, FinanceDatabaseName=NULL, SchemaName=NULL'
BEGIN
    SET SelectFlag = 0, UpdateFlag = 0, InsertFlag = 0, DeleteFlag = 0;
    SELECT r.SelectFlag, r.UpdateFlag, r.InsertFlag, r.DeleteFlag INTO SelectFlag, UpdateFlag, InsertFlag, DeleteFlag
    FROM renvivik_dbo.ConfigUserRights r
    WHERE r.LoginName = LoginName AND (r.FullResource = FullResource OR r.FullResource = CONCAT(Module, '|', FullResource))
    LIMIT 1;
END //

DELIMITER ;
