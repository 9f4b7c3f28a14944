-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's frame — what SynComPortDataAccessManager (Renvivik.Database) sends for the master page, the menus and the
-- logs: dbo.spsSystemMessagesPelnoVio (maintenance windows), dbo.spiAccessLog, dbo.spiExceptionLog,
-- dbo.spsExceptionLog, dbo.spiMessageLog, dbo.fnIsModuleInstalled, dbo.spsMyDetailsConfirmationPortal,
-- dbo.spgCommPortalReplaceText, dbo.spsLocalisationResources, dbo.spsPortalMenu (web items and their attributes),
-- dbo.spsWebItemAttribute, dbo.spsRefWebItemAttributeType, dbo.spsGetWebItemSeq, dbo.spsCommPortalMenu,
-- dbo.spsCommPortalSideMenuPagesCommunityType, dbo.spsActionMessageCountsPortal, dbo.spgSysEmaiLGetBodyText.
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

-- Planned shut-downs of the system: the portal warns 12 hours before and keeps non-admins out during the window.
CREATE TABLE IF NOT EXISTS renvivik_dbo.SystemMessages (
    SystemMessagesSeq        INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Message                  VARCHAR(4000) NULL,
    SystemShutdownStartDate  DATETIME      NULL,
    SystemShutdownEndDate    DATETIME      NULL,
    ActiveFlag               TINYINT(1)    NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS renvivik_dbo.AccessLog (
    AccessLogSeq             INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RenvivikApplication      VARCHAR(50)   NULL,
    IP                       VARCHAR(50)   NULL,
    ID                       INT           NULL,
    PageName                 VARCHAR(200)  NULL,
    URL                      VARCHAR(2000) NULL,
    UserAgent                VARCHAR(1000) NULL,
    AccessDate               DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS renvivik_dbo.ExceptionLog (
    ExceptionLogSeq          INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Url                      VARCHAR(2000) NULL,
    Message                  TEXT          NULL,
    StackTrace               TEXT          NULL,
    UserID                   INT           NULL,
    UserAgent                VARCHAR(1000) NULL,
    CallbackFlag             TINYINT(1)    NOT NULL DEFAULT 0,
    Application              VARCHAR(100)  NULL,
    ExceptionDate            DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS renvivik_dbo.MessageLog (
    MessageLogSeq            INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Workstation              VARCHAR(100)  NULL,
    ProgramCode              VARCHAR(100)  NULL,
    Message                  TEXT          NULL,
    Response                 TEXT          NULL,
    TraceType                VARCHAR(50)   NULL,
    MessageDate              DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Modules installed at the school (e.g. COMDET: confirmation of details).
CREATE TABLE IF NOT EXISTS renvivik_dbo.InstalledModules (
    ModuleCode               VARCHAR(20)   NOT NULL PRIMARY KEY,
    InstalledFlag            TINYINT(1)    NOT NULL DEFAULT 1
);

-- Confirmations of details a member still owes (the banner of the master page).
CREATE TABLE IF NOT EXISTS renvivik_dbo.MyDetailsConfirmation (
    MyDetailsConfirmationSeq INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ID                       INT           NOT NULL,
    RequiredDate             DATETIME      NULL,
    PortalMessage            VARCHAR(1000) NULL,
    PortalMessageOverdue     VARCHAR(1000) NULL,
    ConfirmedDate            DATETIME      NULL
);

-- Localised texts of the resource provider (RenvivikResourceProvider).
CREATE TABLE IF NOT EXISTS renvivik_dbo.LocalisationResources (
    Code                     VARCHAR(200)  NOT NULL,
    Culture                  VARCHAR(20)   NOT NULL DEFAULT '',
    Value                    VARCHAR(4000) NULL,
    Comment                  VARCHAR(1000) NULL,
    ASPXCodeFlag             TINYINT(1)    NOT NULL DEFAULT 0,
    PRIMARY KEY (Code, Culture)
);

-- The portal's pages (web items) and their attributes (who may see them, enabled, year levels, ...).
CREATE TABLE IF NOT EXISTS renvivik_dbo.WebItems (
    WebItemSeq               INT           NOT NULL PRIMARY KEY,
    PageName                 VARCHAR(100)  NOT NULL,
    PageURL                  VARCHAR(500)  NULL,
    ParentWebItemSeq         INT           NOT NULL DEFAULT 0,
    SortOrder                INT           NOT NULL DEFAULT 0,
    EnabledFlag              TINYINT(1)    NOT NULL DEFAULT 1,
    SystemFlag               TINYINT(1)    NOT NULL DEFAULT 1,
    TypeCode                 VARCHAR(20)   NULL
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.RefWebItemAttributeType (
    AttributeType            VARCHAR(100)  NOT NULL PRIMARY KEY,
    AttributeValueType       VARCHAR(20)   NOT NULL DEFAULT 'bool',
    Description              VARCHAR(500)  NULL
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.WebItemAttribute (
    WebItemAttributeSeq      INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    WebItemSeq               INT           NOT NULL,
    AttributeType            VARCHAR(100)  NOT NULL,
    AttributeValue           VARCHAR(1000) NULL,
    ActiveFlag               TINYINT(1)    NOT NULL DEFAULT 1,
    YearLevelCampus          VARCHAR(20)   NULL,
    YearLevelGroup           VARCHAR(20)   NULL,
    UNIQUE KEY UX_WebItemAttribute (WebItemSeq, AttributeType, YearLevelCampus, YearLevelGroup)
);

-- The action centre of each member: whether it is on, and the member's message counts.
CREATE TABLE IF NOT EXISTS renvivik_dbo.ActionCentreMembers (
    ID                       INT           NOT NULL PRIMARY KEY,
    ActionCentreEnabledFlag  TINYINT(1)    NOT NULL DEFAULT 0,
    ActionCentreActiveFlag   TINYINT(1)    NOT NULL DEFAULT 0,
    UnreadCount              INT           NOT NULL DEFAULT 0,
    TaskCount                INT           NOT NULL DEFAULT 0
);

-- Which members a page's side menu lists ("A" all, "G" parents and guardians, "C" current, "F" future, "P" past students),
-- by page name; the admin's side menu settings (config CommunityPortal|Pages|<page>|SideMenuCSV) take its place.
CREATE TABLE IF NOT EXISTS renvivik_dbo.CommPortalSideMenuPagesCommunityType (
    Page                     VARCHAR(100)  NOT NULL PRIMARY KEY,
    Value                    VARCHAR(100)  NOT NULL DEFAULT 'A'
);

DELIMITER //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsSystemMessagesPelnoVio ()
BEGIN
    SELECT m.SystemMessagesSeq, m.Message, m.SystemShutdownStartDate, m.SystemShutdownEndDate
    FROM renvivik_dbo.SystemMessages m
    WHERE m.ActiveFlag = 1 AND (m.SystemShutdownEndDate IS NULL OR m.SystemShutdownEndDate > NOW())
    ORDER BY m.SystemShutdownStartDate;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spiAccessLog (IN RenvivikApplication VARCHAR(50), IN IP VARCHAR(50), IN ID INT,
    IN PageName VARCHAR(200), IN URL VARCHAR(2000), IN UserAgent VARCHAR(1000))
    COMMENT 'defaults: IP=NULL, PageName=NULL, URL=NULL, UserAgent=NULL'
BEGIN
    INSERT INTO renvivik_dbo.AccessLog (RenvivikApplication, IP, ID, PageName, URL, UserAgent)
    VALUES (RenvivikApplication, IP, ID, PageName, URL, UserAgent);
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spiExceptionLog (IN Url VARCHAR(2000), IN Message TEXT, IN StackTrace TEXT, IN UserID INT,
    IN UserAgent VARCHAR(1000), IN CallbackFlag TINYINT(1), IN Application VARCHAR(100))
    COMMENT 'defaults: StackTrace=NULL, UserID=0, UserAgent=NULL, CallbackFlag=0, Application=NULL'
BEGIN
    INSERT INTO renvivik_dbo.ExceptionLog (Url, Message, StackTrace, UserID, UserAgent, CallbackFlag, Application)
    VALUES (Url, Message, StackTrace, UserID, UserAgent, IFNULL(CallbackFlag, 0), Application);
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsExceptionLog (IN Url VARCHAR(2000), IN Message TEXT, IN StackTrace TEXT, IN UserID INT,
    IN UserAgent VARCHAR(1000), IN CallbackFlag TINYINT(1))
    COMMENT 'defaults: Url=NULL, Message=NULL, StackTrace=NULL, UserID=NULL, UserAgent=NULL, CallbackFlag=NULL'
BEGIN
    SELECT e.ExceptionLogSeq, e.Url, e.Message, e.StackTrace, e.UserID, e.UserAgent, e.CallbackFlag, e.Application, e.ExceptionDate
    FROM renvivik_dbo.ExceptionLog e
    WHERE (Url IS NULL OR e.Url = Url) AND (Message IS NULL OR e.Message = Message) AND (UserID IS NULL OR e.UserID = UserID)
    ORDER BY e.ExceptionLogSeq DESC;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spiMessageLog (IN Workstation VARCHAR(100), IN ProgramCode VARCHAR(100), IN Message TEXT,
    IN Response TEXT, IN TraceType VARCHAR(50), IN PelnoVioFlag TINYINT(1))
    COMMENT 'defaults: Workstation=NULL, Response=NULL, TraceType=NULL, PelnoVioFlag=0'
BEGIN
    INSERT INTO renvivik_dbo.MessageLog (Workstation, ProgramCode, Message, Response, TraceType)
    VALUES (Workstation, ProgramCode, Message, Response, TraceType);
END //

CREATE OR REPLACE FUNCTION renvivik_dbo.fnIsModuleInstalled (ModuleCode VARCHAR(20)) RETURNS TINYINT(1)
    READS SQL DATA
BEGIN
    RETURN IFNULL((SELECT m.InstalledFlag FROM renvivik_dbo.InstalledModules m WHERE m.ModuleCode = ModuleCode), 0);
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsMyDetailsConfirmationPortal (IN UserID INT)
BEGIN
    SELECT c.ID, c.RequiredDate, c.PortalMessage, c.PortalMessageOverdue
    FROM renvivik_dbo.MyDetailsConfirmation c
    WHERE c.ConfirmedDate IS NULL
      AND (c.ID = UserID OR c.ID IN (SELECT sc.StudentID FROM renvivik_dbo.StudentContacts sc WHERE sc.ContactID = UserID));
END //

-- The text of a config key with the member's values put in: [UserName], [Password], [UserID], [Name], [StudentID],
-- [SchoolName], [PortalURL].
CREATE OR REPLACE PROCEDURE renvivik_dbo.spgCommPortalReplaceText (IN CommunityUserLoginName VARCHAR(200), IN CommunityUserID INT,
    IN CommunityPasswordDecrypted VARCHAR(200), IN ConfigFileFullKey VARCHAR(1000), IN CurrentStudentID INT, OUT ReplaceTextOutput TEXT)
    COMMENT 'defaults: CommunityUserLoginName=NULL, CommunityUserID=0, CommunityPasswordDecrypted=NULL, CurrentStudentID=0'
BEGIN
    DECLARE txt TEXT;
    DECLARE nm VARCHAR(300);
    DECLARE uid INT DEFAULT IFNULL(NULLIF(CommunityUserID, 0),
        (SELECT c.ID FROM renvivik_dbo.Community c WHERE CAST(c.ID AS CHAR) = CommunityUserLoginName OR c.NetworkLoginName = CommunityUserLoginName LIMIT 1));
    SET txt = (SELECT IFNULL(c.Value, c.DefaultValue) FROM renvivik_dbo.Config c
               WHERE c.Key1 = renvivik_dbo.fnConfigKeyPart(ConfigFileFullKey, 1) AND c.Key2 = renvivik_dbo.fnConfigKeyPart(ConfigFileFullKey, 2)
                 AND c.Key3 = renvivik_dbo.fnConfigKeyPart(ConfigFileFullKey, 3) AND c.Key4 = renvivik_dbo.fnConfigKeyPart(ConfigFileFullKey, 4)
                 AND c.Key5 = renvivik_dbo.fnConfigKeyPart(ConfigFileFullKey, 5));
    SET nm = (SELECT CONCAT_WS(' ', c.Title, c.Given1, c.Surname) FROM renvivik_dbo.Community c WHERE c.ID = uid);
    SET txt = REPLACE(IFNULL(txt, ''), '[UserName]', IFNULL(CommunityUserLoginName, ''));
    SET txt = REPLACE(txt, '[Password]', IFNULL(CommunityPasswordDecrypted, ''));
    SET txt = REPLACE(txt, '[UserID]', IFNULL(CAST(uid AS CHAR), ''));
    SET txt = REPLACE(txt, '[Name]', IFNULL(nm, ''));
    SET txt = REPLACE(txt, '[StudentID]', IFNULL(CAST(CurrentStudentID AS CHAR), ''));
    SET txt = REPLACE(txt, '[SchoolName]', IFNULL((SELECT c.Value FROM renvivik_dbo.Config c WHERE c.Key1 = 'CommunityPortal' AND c.Key2 = 'SchoolName' AND c.Key3 = '' LIMIT 1), ''));
    SET ReplaceTextOutput = txt;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsLocalisationResources (IN Culture VARCHAR(20), IN ShowASPXCodesFlag TINYINT(1))
    COMMENT 'defaults: Culture=NULL, ShowASPXCodesFlag=0'
BEGIN
    SELECT r.Code, r.Culture, r.Value, r.Comment
    FROM renvivik_dbo.LocalisationResources r
    WHERE (Culture IS NULL OR r.Culture = Culture OR r.Culture = '') AND (IFNULL(ShowASPXCodesFlag, 0) = 1 OR r.ASPXCodeFlag = 0)
    ORDER BY r.Code;
END //

-- The menu: table 1 the pages (web items) in menu order, table 2 their attributes.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsPortalMenu (IN MenuEditorFlag TINYINT(1), IN GetAllPagesFlag TINYINT(1))
    COMMENT 'defaults: MenuEditorFlag=0, GetAllPagesFlag=0'
BEGIN
    SELECT w.WebItemSeq AS PageSeq, w.PageName, w.PageURL, w.ParentWebItemSeq AS ParentWebMenuItemSeq, w.SortOrder,
           w.EnabledFlag, w.SystemFlag, w.TypeCode
    FROM renvivik_dbo.WebItems w
    WHERE IFNULL(MenuEditorFlag, 0) = 1 OR IFNULL(GetAllPagesFlag, 0) = 1 OR w.EnabledFlag = 1
    ORDER BY CASE WHEN w.ParentWebItemSeq = 0 THEN w.SortOrder ELSE (SELECT p.SortOrder FROM renvivik_dbo.WebItems p WHERE p.WebItemSeq = w.ParentWebItemSeq) END,
             w.ParentWebItemSeq, w.SortOrder;
    SELECT a.WebItemAttributeSeq, a.WebItemSeq, a.AttributeType, a.AttributeValue, IFNULL(t.AttributeValueType, 'string') AS AttributeValueType,
           a.ActiveFlag, a.YearLevelCampus, a.YearLevelGroup
    FROM renvivik_dbo.WebItemAttribute a
    LEFT JOIN renvivik_dbo.RefWebItemAttributeType t ON t.AttributeType = a.AttributeType
    ORDER BY a.WebItemSeq, a.WebItemAttributeSeq;
END //

-- The attributes of the web items (of one type, or all), with their page's URL and name.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsWebItemAttribute (IN AttributeType VARCHAR(100))
    COMMENT 'defaults: AttributeType=NULL'
BEGIN
    SELECT a.WebItemAttributeSeq, a.WebItemSeq, w.PageURL AS URL, w.PageName AS Text, a.AttributeType, a.AttributeValue,
           IFNULL(t.AttributeValueType, 'string') AS AttributeValueType, a.ActiveFlag, a.YearLevelCampus, a.YearLevelGroup
    FROM renvivik_dbo.WebItemAttribute a
    JOIN renvivik_dbo.WebItems w ON w.WebItemSeq = a.WebItemSeq
    LEFT JOIN renvivik_dbo.RefWebItemAttributeType t ON t.AttributeType = a.AttributeType
    WHERE AttributeType IS NULL OR a.AttributeType = AttributeType
    ORDER BY a.WebItemSeq, a.WebItemAttributeSeq;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsRefWebItemAttributeType ()
BEGIN
    SELECT t.AttributeType, t.AttributeValueType, t.Description FROM renvivik_dbo.RefWebItemAttributeType t ORDER BY t.AttributeType;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsGetWebItemSeq (IN PageFileName VARCHAR(200))
BEGIN
    SELECT w.WebItemSeq FROM renvivik_dbo.WebItems w WHERE LOWER(w.PageURL) = LOWER(PageFileName) ORDER BY w.WebItemSeq LIMIT 1;
END //

-- The pages a member may open (for the menu of a page), with the member and student asked about.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommPortalMenu (IN CurrentPageName VARCHAR(200), IN CurrentUserID INT, IN CurrentStudentID INT,
    IN GetAllPagesFlag TINYINT(1))
    COMMENT 'defaults: CurrentPageName=NULL, CurrentStudentID=0, GetAllPagesFlag=0'
BEGIN
    SELECT w.WebItemSeq AS PageSeq, w.PageName, w.PageURL, w.ParentWebItemSeq AS ParentWebMenuItemSeq, w.SortOrder, w.EnabledFlag,
           CASE WHEN CurrentPageName IS NOT NULL AND LOWER(w.PageURL) = LOWER(CurrentPageName) THEN 1 ELSE 0 END AS CurrentPageFlag
    FROM renvivik_dbo.WebItems w
    WHERE IFNULL(GetAllPagesFlag, 0) = 1 OR w.EnabledFlag = 1
    ORDER BY w.SortOrder;
END //

-- A member's action centre flags and message counts (off, with no messages, for a member without a row).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsActionMessageCountsPortal (IN ID INT)
BEGIN
    SELECT ID AS ID, IFNULL(a.ActionCentreEnabledFlag, 0) AS ActionCentreEnabledFlag, IFNULL(a.ActionCentreActiveFlag, 0) AS ActionCentreActiveFlag,
           IFNULL(a.UnreadCount, 0) AS UnreadCount, IFNULL(a.TaskCount, 0) AS TaskCount
    FROM (SELECT 1 AS One) x LEFT JOIN renvivik_dbo.ActionCentreMembers a ON a.ID = ID;
END //

-- The body of a system mail as sent: the raw body with the recipient put in ([RecipientEmail], [RecipientID]).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spgSysEmaiLGetBodyText (IN EmailBodyRaw TEXT, IN IsHtmlFlag TINYINT(1), IN RecipientID INT,
    IN RecipientEmailAddress VARCHAR(200), OUT OutputText TEXT)
    COMMENT 'defaults: IsHtmlFlag=1, RecipientID=0, RecipientEmailAddress=NULL'
BEGIN
    SET OutputText = REPLACE(REPLACE(IFNULL(EmailBodyRaw, ''), '[RecipientEmail]', IFNULL(RecipientEmailAddress, '')),
                             '[RecipientID]', IFNULL(CAST(RecipientID AS CHAR), ''));
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommPortalSideMenuPagesCommunityType (IN PageFilter VARCHAR(100))
    COMMENT 'defaults: PageFilter=NULL'
BEGIN
    SELECT s.Page, IFNULL(c.Value, s.Value) AS Value FROM renvivik_dbo.CommPortalSideMenuPagesCommunityType s
    LEFT JOIN renvivik_dbo.Config c ON c.Key1 = 'CommunityPortal' AND c.Key2 = 'Pages' AND c.Key3 = s.Page AND c.Key4 = 'SideMenuCSV' AND c.Key5 = ''
    WHERE PageFilter IS NULL OR LOWER(s.Page) = LOWER(PageFilter)
    ORDER BY s.Page;
END //

DELIMITER ;
