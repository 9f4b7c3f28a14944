-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's administration pages (adminconfiguration.aspx and its four controls, adminabout.aspx,
-- admincachelist.aspx, adminusermanagement.aspx, importobject.aspx, admin.ashx) — what ConfigManager, SystemManager,
-- LookupTableManager, MenuManager, SideMenuManager and ObjectManager (Renvivik.CalnoNor.Manager) send through SynComPortDataAccessManager (Renvivik.Database):
--   dbo.LookupConstituency (IncludeSystemConstitsFlag, UseSecurityFlag): Code, Description (the "Not Selected" row has
--     the empty code; user management shows it as "Show All");
--   dbo.LookupCampusAndYearLevel (): Campus, Description, SplitStringKey, YearLevel (one row per campus and year level;
--     the key "<campus>_<year level>" names the menu editors' check boxes, as the side menu's year filter lists them);
--   finance.GetSynergyJOBDBType () (RunDatabaseFunction, "SELECT finance.GetSynergyJOBDBType()"): the finance
--     database's job role; "Slave" locks the mail server settings;
--   dbo.spgGetConfigKeyList (Key1..Key5): the config keys under the given parts (the page HTML editor's
--     CommunityPortal|CustomHTML keys), with FullKey, Type, Value, Comment, QUATAVIOComment;
--   the menu editors (admin.ashx, the menu config tool): dbo.spiCreateWebItemMenu (MenuTitle, MenuURL, TypeCode) adds a
--     custom page or user form to the menu; dbo.spdRemoveMenuWebItem (WebItemSeq) removes a custom one (system items
--     stay); dbo.spmWebItemAttribute (PageUrl, YearLevelList, PageEnabled) keeps a page's side menu year level filter
--     (attribute SideMenuYearFilter: "<campus>_<year level>" keys); dbo.spuWebItemAttributeFilter (WebItemSeq,
--     FilterFlags: table of TWebItemAttributeFilters) sets the year levels a menu item shows for (attributes YearFilter,
--     one per year level and campus); dbo.spuWebItemAttribute (WebItemSeq, AttributeType, AttributeValue, ActiveFlag) sets
--     one attribute of a menu item (the menu tool's attribute editor); dbo.spiInstallNonSystemWebItems () adds the menu items the old
--     config keys CommunityPortal|Menu|<title>|URL name; dbo.spuWebitemsMigration (CleanInstall) imports them, or with
--     CleanInstall first removes the custom items and switches every system item on again;
--   config values the general settings read (CommunityPortal|MaintenanceMode|..., CommunityPortal|SMTP|...);
--   importobject.aspx (a member who booked places on an object, e.g. tables of a school function, imports the guest
--   list from Excel): dbo.spsObjectBookingsMaster (BookedById, ObjectNumber, BookingDateFrom, BookingDateTo, BookingDate,
--     ObjectTypesSeqCsv, ObjectTypeCategoryCodeCsv, ObjectBookingStatusCsv, ObjectBookingsMasterSeq,
--     IgnoreObjectBookingStatusFlag, ShowUnallocatedBookingsOnlyFlag, IgnoreObjectBookingsWithoutMasterFlag): table 1 the
--     group bookings (ObjectBookingsMasterSeq, BookingID, Description, BookingCount = places booked), table 2 their
--     object bookings (by BookingID); dbo.spsObjectBookingsMasterMembers (ObjectBookingsMasterSeq): one row per booked
--     place (RowNumber 1..BookingCount) with its guest; dbo.spiObjectBookingsMasterMembers (..., RowNumber): sets the
--     guest of a place (a place's guest is replaced).
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced, seed rows are upserted.

-- Constituencies (kinds of community member) a search can be limited to.
CREATE TABLE IF NOT EXISTS renvivik_dbo.luConstituency (
    Code                VARCHAR(10)   NOT NULL PRIMARY KEY,
    Description         VARCHAR(100)  NOT NULL,
    SystemFlag          TINYINT(1)    NOT NULL DEFAULT 0,
    SortOrder           INT           NOT NULL DEFAULT 0
);
INSERT INTO renvivik_dbo.luConstituency (Code, Description, SystemFlag, SortOrder)
VALUES ('', 'Not Selected', 1, 0), ('@PC', 'Current Parent', 0, 10), ('@CS', 'Current Student', 0, 20),
       ('@FS', 'Future Student', 0, 30), ('@ST', 'Staff', 0, 40)
ON DUPLICATE KEY UPDATE Description = VALUES(Description), SystemFlag = VALUES(SystemFlag), SortOrder = VALUES(SortOrder);
-- The constituencies each member belongs to (user management's search filter, dbo.spsCommPortalCommunity): the seeded
-- parents, students, the future student and the staff member.
CREATE TABLE IF NOT EXISTS renvivik_dbo.CommunityConstituencies (
    ID                  INT           NOT NULL,
    Constit             VARCHAR(10)   NOT NULL,
    PRIMARY KEY (ID, Constit)
);
INSERT IGNORE INTO renvivik_dbo.CommunityConstituencies (ID, Constit)
VALUES (1001, '@PC'), (1002, '@PC'), (2001, '@CS'), (2002, '@CS'), (2003, '@CS'), (2062, '@FS'), (900, '@ST');

-- Year levels of each campus.
CREATE TABLE IF NOT EXISTS renvivik_dbo.luYearLevels (
    Campus              VARCHAR(10)   NOT NULL,
    YearLevel           VARCHAR(10)   NOT NULL,
    Description         VARCHAR(100)  NOT NULL,
    SortOrder           INT           NOT NULL DEFAULT 0,
    PRIMARY KEY (Campus, YearLevel)
);
INSERT INTO renvivik_dbo.luYearLevels (Campus, YearLevel, Description, SortOrder)
VALUES ('J', '5', 'Year 5', 5), ('J', '6', 'Year 6', 6),
       ('S', '7', 'Year 7', 7), ('S', '8', 'Year 8', 8), ('S', '9', 'Year 9', 9), ('S', '10', 'Year 10', 10),
       ('S', '11', 'Year 11', 11), ('S', '12', 'Year 12', 12)
ON DUPLICATE KEY UPDATE Description = VALUES(Description), SortOrder = VALUES(SortOrder);

-- The maintenance messages of the general settings, as the portal words them when none is set ([e:date], [e:time]: the
-- end of the maintenance window).
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment)
VALUES ('CommunityPortal', 'MaintenanceMode', 'OfflineMessage', '', '', 'STR', 'Currently this website is in maintenance mode until [e:date] at [e:time]', 'Shown while the portal is in maintenance mode'),
       ('CommunityPortal', 'MaintenanceMode', 'OnlineMessage', '', '', 'STR', 'The system is scheduled for a maintenance shortly <span id=''timer''></span>. You will not be permitted to login when maintenance is in progress.', 'Shown before a maintenance window');

-- The rows of a menu item's year level filter (a table type: dbo.spuWebItemAttributeFilter reads them).
CREATE TABLE IF NOT EXISTS renvivik_dbo.TWebItemAttributeFilters (
    YearLevelGroup      VARCHAR(20)   NOT NULL,
    YearLevelCampus     VARCHAR(20)   NOT NULL,
    FilterFlag          TINYINT(1)    NOT NULL
);

-- Bookable objects (tables of a function, ...), group bookings of places on them, and the guests of each place.
CREATE TABLE IF NOT EXISTS renvivik_dbo.ObjectTypes (
    ObjectTypesSeq      INT           NOT NULL PRIMARY KEY,
    Description         VARCHAR(100)  NOT NULL,
    CategoryCode        VARCHAR(20)   NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.Objects (
    ObjectNumber        INT           NOT NULL PRIMARY KEY,
    ObjectTypesSeq      INT           NOT NULL,
    Description         VARCHAR(200)  NOT NULL
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.ObjectBookingsMaster (
    ObjectBookingsMasterSeq INT       NOT NULL PRIMARY KEY,
    BookingID           INT           NOT NULL UNIQUE,
    BookedById          INT           NOT NULL,
    Description         VARCHAR(200)  NOT NULL,
    BookingDate         DATETIME      NOT NULL,
    BookingCount        INT           NOT NULL DEFAULT 0,
    ObjectBookingStatus VARCHAR(10)   NOT NULL DEFAULT 'B'   -- B booked, C cancelled
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.ObjectBookings (
    ObjectBookingsSeq   INT           NOT NULL PRIMARY KEY,
    BookingID           INT           NOT NULL,
    ObjectNumber        INT           NOT NULL,
    StartDate           DATETIME      NOT NULL,
    EndDate             DATETIME      NOT NULL
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.ObjectBookingsMasterMembers (
    ObjectBookingsMasterMembersSeq INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ObjectBookingsMasterSeq INT       NOT NULL,
    ObjectBookingsSeq   INT           NULL,
    ID                  INT           NULL,
    Surname             VARCHAR(100)  NULL,
    Given1              VARCHAR(100)  NULL,
    Title               VARCHAR(20)   NULL,
    Gender              VARCHAR(10)   NULL,
    BirthDate           DATETIME      NULL,
    Comment             VARCHAR(1000) NULL,
    RowNumber           INT           NOT NULL,
    UNIQUE KEY UX_ObjectBookingsMasterMembers (ObjectBookingsMasterSeq, RowNumber)
);
-- Parent 1001 booked three places at a table of Presentation Night (a year ahead, so it stays "from now on").
INSERT INTO renvivik_dbo.ObjectTypes (ObjectTypesSeq, Description, CategoryCode) VALUES (1, 'Function table', 'FUNC')
ON DUPLICATE KEY UPDATE Description = VALUES(Description);
INSERT INTO renvivik_dbo.Objects (ObjectNumber, ObjectTypesSeq, Description) VALUES (4, 1, 'Table 4')
ON DUPLICATE KEY UPDATE Description = VALUES(Description);
INSERT INTO renvivik_dbo.ObjectBookingsMaster (ObjectBookingsMasterSeq, BookingID, BookedById, Description, BookingDate, BookingCount, ObjectBookingStatus)
VALUES (501, 7001, 1001, 'Presentation Night - Table 4', '2027-11-26 19:00:00', 3, 'B')
ON DUPLICATE KEY UPDATE Description = VALUES(Description), BookingDate = VALUES(BookingDate), BookingCount = VALUES(BookingCount);
INSERT INTO renvivik_dbo.ObjectBookings (ObjectBookingsSeq, BookingID, ObjectNumber, StartDate, EndDate)
VALUES (601, 7001, 4, '2027-11-26 19:00:00', '2027-11-26 23:00:00')
ON DUPLICATE KEY UPDATE StartDate = VALUES(StartDate), EndDate = VALUES(EndDate);
-- The guest list import on the menu, for parents (student contacts) and members without students.
INSERT IGNORE INTO renvivik_dbo.WebItems (WebItemSeq, PageName, PageURL, ParentWebItemSeq, SortOrder, EnabledFlag, SystemFlag, TypeCode)
VALUES (690, 'Guest List', 'importobject.aspx', 0, 109, 1, 1, 'PAGE');
INSERT IGNORE INTO renvivik_dbo.WebItemAttribute (WebItemSeq, AttributeType, AttributeValue, ActiveFlag, YearLevelCampus, YearLevelGroup)
VALUES (690, 'StudentContactEnabled', '1', 1, '', ''), (690, 'CommunityMemberOnlyFlag', '1', 1, '', '');
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment)
VALUES ('CommunityPortal', 'CustomHTML', 'ImportObject', 'Top', '', 'String', '<h2>Guest list of your booking</h2>', 'Guest list import page: top');

DELIMITER //

CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupConstituency (IN IncludeSystemConstitsFlag TINYINT(1), IN UseSecurityFlag TINYINT(1))
    COMMENT 'defaults: IncludeSystemConstitsFlag=0, UseSecurityFlag=1'
BEGIN
    SELECT l.Code, l.Description FROM renvivik_dbo.luConstituency l
    WHERE IFNULL(IncludeSystemConstitsFlag, 0) = 1 OR l.SystemFlag = 0
    ORDER BY l.SortOrder, l.Code;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupCampusAndYearLevel ()
BEGIN
    SELECT y.Campus, y.Description, CONCAT(y.Campus, '_', y.YearLevel) AS SplitStringKey, y.YearLevel
    FROM renvivik_dbo.luYearLevels y
    LEFT JOIN renvivik_dbo.luCampus c ON c.Code = y.Campus
    ORDER BY IFNULL(c.SortOrder, 0), y.Campus, y.SortOrder;
END //

-- The finance database's job role in a replication of Synergy jobs (finance.FinanceConfig: this school's own database is
-- the master).
CREATE OR REPLACE FUNCTION renvivik_finance.GetSynergyJOBDBType () RETURNS VARCHAR(20)
    READS SQL DATA
BEGIN
    RETURN (SELECT f.SynergyJOBDBType FROM renvivik_finance.FinanceConfig f ORDER BY f.FinanceConfigSeq LIMIT 1);
END //

-- The config keys under the parts given (a part left NULL matches any), with their full key "Key1|...|Key5".
CREATE OR REPLACE PROCEDURE renvivik_dbo.spgGetConfigKeyList (IN Key1 VARCHAR(100), IN Key2 VARCHAR(100), IN Key3 VARCHAR(100),
    IN Key4 VARCHAR(100), IN Key5 VARCHAR(100))
    COMMENT 'defaults: Key1=NULL, Key2=NULL, Key3=NULL, Key4=NULL, Key5=NULL'
BEGIN
    SELECT c.ConfigSeq, c.Key1, c.Key2, c.Key3, c.Key4, c.Key5,
           CONCAT(c.Key1, '|', c.Key2, '|', c.Key3, '|', c.Key4, '|', c.Key5) AS FullKey,
           IFNULL(c.Type, 'STR') AS Type, IFNULL(c.Value, '') AS Value, IFNULL(c.Comment, '') AS Comment,
           IFNULL(c.QUATAVIOComment, '') AS QUATAVIOComment
    FROM renvivik_dbo.Config c
    WHERE (Key1 IS NULL OR c.Key1 = Key1) AND (Key2 IS NULL OR c.Key2 = Key2) AND (Key3 IS NULL OR c.Key3 = Key3)
      AND (Key4 IS NULL OR c.Key4 = Key4) AND (Key5 IS NULL OR c.Key5 = Key5)
    ORDER BY c.Key3, c.Key5;
END //

-- Group bookings (table 1) and their object bookings (table 2), linked by BookingID.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsObjectBookingsMaster (IN BookedById INT, IN ObjectNumber INT, IN BookingDateFrom DATETIME,
    IN BookingDateTo DATETIME, IN BookingDate DATETIME, IN ObjectTypesSeqCsv VARCHAR(1000), IN ObjectTypeCategoryCodeCsv VARCHAR(1000),
    IN ObjectBookingStatusCsv VARCHAR(1000), IN ObjectBookingsMasterSeq INT, IN IgnoreObjectBookingStatusFlag TINYINT(1),
    IN ShowUnallocatedBookingsOnlyFlag TINYINT(1), IN IgnoreObjectBookingsWithoutMasterFlag TINYINT(1))
    COMMENT 'defaults: BookedById=NULL, ObjectNumber=NULL, BookingDateFrom=NULL, BookingDateTo=NULL, BookingDate=NULL, ObjectTypesSeqCsv=NULL, ObjectTypeCategoryCodeCsv=NULL, ObjectBookingStatusCsv=NULL, ObjectBookingsMasterSeq=NULL, IgnoreObjectBookingStatusFlag=0, ShowUnallocatedBookingsOnlyFlag=0, IgnoreObjectBookingsWithoutMasterFlag=0'
BEGIN
    CREATE OR REPLACE TEMPORARY TABLE tmpObjectBookingsMaster AS
    SELECT m.ObjectBookingsMasterSeq, m.BookingID, m.BookedById, m.Description, m.BookingDate, m.BookingCount, m.ObjectBookingStatus
    FROM renvivik_dbo.ObjectBookingsMaster m
    WHERE (BookedById IS NULL OR m.BookedById = BookedById)
      AND (ObjectBookingsMasterSeq IS NULL OR m.ObjectBookingsMasterSeq = ObjectBookingsMasterSeq)
      AND (BookingDateFrom IS NULL OR m.BookingDate >= BookingDateFrom)
      AND (BookingDateTo IS NULL OR m.BookingDate <= BookingDateTo)
      AND (BookingDate IS NULL OR DATE(m.BookingDate) = DATE(BookingDate))
      AND (IFNULL(IgnoreObjectBookingStatusFlag, 0) = 1 OR ObjectBookingStatusCsv IS NULL AND m.ObjectBookingStatus <> 'C'
           OR FIND_IN_SET(m.ObjectBookingStatus, ObjectBookingStatusCsv) > 0)
      AND (ObjectNumber IS NULL OR EXISTS (SELECT 1 FROM renvivik_dbo.ObjectBookings b WHERE b.BookingID = m.BookingID AND b.ObjectNumber = ObjectNumber));
    SELECT * FROM tmpObjectBookingsMaster ORDER BY BookingDate, ObjectBookingsMasterSeq;
    SELECT b.ObjectBookingsSeq, b.BookingID, b.ObjectNumber, o.Description AS ObjectDescription, b.StartDate, b.EndDate
    FROM renvivik_dbo.ObjectBookings b
    JOIN tmpObjectBookingsMaster t ON t.BookingID = b.BookingID
    LEFT JOIN renvivik_dbo.Objects o ON o.ObjectNumber = b.ObjectNumber
    ORDER BY b.BookingID, b.ObjectBookingsSeq;
    DROP TEMPORARY TABLE tmpObjectBookingsMaster;
END //

-- The booked places of a group booking (1..BookingCount, or more when more guests were added) with their guests.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsObjectBookingsMasterMembers (IN ObjectBookingsMasterSeq INT)
BEGIN
    WITH RECURSIVE places (RowNumber) AS (
        SELECT 1 FROM renvivik_dbo.ObjectBookingsMaster m WHERE m.ObjectBookingsMasterSeq = ObjectBookingsMasterSeq AND m.BookingCount > 0
        UNION ALL
        SELECT p.RowNumber + 1 FROM places p
        WHERE p.RowNumber < (SELECT m.BookingCount FROM renvivik_dbo.ObjectBookingsMaster m WHERE m.ObjectBookingsMasterSeq = ObjectBookingsMasterSeq))
    SELECT ObjectBookingsMasterSeq AS ObjectBookingsMasterSeq, r.RowNumber, g.ID, g.Title, g.Given1, g.Surname, g.Gender, g.BirthDate, g.Comment
    FROM (SELECT RowNumber FROM places
          UNION SELECT x.RowNumber FROM renvivik_dbo.ObjectBookingsMasterMembers x WHERE x.ObjectBookingsMasterSeq = ObjectBookingsMasterSeq) r
    LEFT JOIN renvivik_dbo.ObjectBookingsMasterMembers g ON g.ObjectBookingsMasterSeq = ObjectBookingsMasterSeq AND g.RowNumber = r.RowNumber
    ORDER BY r.RowNumber;
END //

-- Sets the guest of place RowNumber of a group booking.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spiObjectBookingsMasterMembers (IN ObjectBookingsMasterSeq INT, IN ObjectBookingsSeq INT, IN ID INT,
    IN Surname VARCHAR(100), IN Given1 VARCHAR(100), IN Title VARCHAR(20), IN Gender VARCHAR(10), IN BirthDate DATETIME,
    IN Comment VARCHAR(1000), IN RowNumber INT)
    COMMENT 'defaults: ObjectBookingsSeq=NULL, ID=NULL, Surname=NULL, Given1=NULL, Title=NULL, Gender=NULL, BirthDate=NULL, Comment=NULL'
BEGIN
    IF NOT EXISTS (SELECT 1 FROM renvivik_dbo.ObjectBookingsMaster m WHERE m.ObjectBookingsMasterSeq = ObjectBookingsMasterSeq) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The booking does not exist.';
    END IF;
    INSERT INTO renvivik_dbo.ObjectBookingsMasterMembers (ObjectBookingsMasterSeq, ObjectBookingsSeq, ID, Surname, Given1, Title, Gender, BirthDate, Comment, RowNumber)
    VALUES (ObjectBookingsMasterSeq, ObjectBookingsSeq, ID, Surname, Given1, Title, Gender, BirthDate, Comment, RowNumber)
    ON DUPLICATE KEY UPDATE ObjectBookingsSeq = VALUES(ObjectBookingsSeq), ID = VALUES(ID), Surname = VALUES(Surname), Given1 = VALUES(Given1),
        Title = VALUES(Title), Gender = VALUES(Gender), BirthDate = VALUES(BirthDate), Comment = VALUES(Comment);
END //

-- A custom menu item (custom page or user form), last on the menu, for parents and members without students.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spiCreateWebItemMenu (IN MenuTitle VARCHAR(100), IN MenuURL VARCHAR(500), IN TypeCode VARCHAR(20))
BEGIN
    DECLARE seq INT;
    SET seq = (SELECT GREATEST(IFNULL(MAX(w.WebItemSeq), 0), 10000) + 1 FROM renvivik_dbo.WebItems w);
    INSERT INTO renvivik_dbo.WebItems (WebItemSeq, PageName, PageURL, ParentWebItemSeq, SortOrder, EnabledFlag, SystemFlag, TypeCode)
    SELECT seq, MenuTitle, MenuURL, 0, IFNULL(MAX(w.SortOrder), 0) + 1, 1, 0, TypeCode FROM renvivik_dbo.WebItems w;
    INSERT INTO renvivik_dbo.WebItemAttribute (WebItemSeq, AttributeType, AttributeValue, ActiveFlag, YearLevelCampus, YearLevelGroup)
    VALUES (seq, 'StudentContactEnabled', '1', 1, '', ''), (seq, 'CommunityMemberOnlyFlag', '1', 1, '', '');
END //

-- Removes a custom menu item and its attributes; the portal's own (system) items cannot be removed.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spdRemoveMenuWebItem (IN WebItemSeq INT)
BEGIN
    IF EXISTS (SELECT 1 FROM renvivik_dbo.WebItems w WHERE w.WebItemSeq = WebItemSeq AND w.SystemFlag = 1) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'A system menu item cannot be removed.';
    END IF;
    DELETE a FROM renvivik_dbo.WebItemAttribute a WHERE a.WebItemSeq = WebItemSeq;
    DELETE w FROM renvivik_dbo.WebItems w WHERE w.WebItemSeq = WebItemSeq;
END //

-- A page's year level filter: the year levels (CSV of "<year level>_<campus>") its side menu lists, and whether on.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spmWebItemAttribute (IN PageUrl VARCHAR(500), IN YearLevelList VARCHAR(1000), IN PageEnabled TINYINT(1))
BEGIN
    DECLARE seq INT;
    SET seq = (SELECT w.WebItemSeq FROM renvivik_dbo.WebItems w WHERE LOWER(w.PageURL) = LOWER(PageUrl) ORDER BY w.WebItemSeq LIMIT 1);
    IF seq IS NULL THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The page is not on the menu.';
    END IF;
    INSERT INTO renvivik_dbo.WebItemAttribute (WebItemSeq, AttributeType, AttributeValue, ActiveFlag, YearLevelCampus, YearLevelGroup)
    VALUES (seq, 'SideMenuYearFilter', IFNULL(YearLevelList, ''), IFNULL(PageEnabled, 0), '', '')
    ON DUPLICATE KEY UPDATE AttributeValue = VALUES(AttributeValue), ActiveFlag = VALUES(ActiveFlag);
END //

-- The year levels a menu item shows for: one YearFilter attribute per year level and campus of FilterFlags (a table of
-- TWebItemAttributeFilters); an item whose year levels are all off shows for every year level.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spuWebItemAttributeFilter (IN WebItemSeq INT, IN FilterFlags VARCHAR(64))
    COMMENT 'types: FilterFlags=dbo.TWebItemAttributeFilters'
BEGIN
    IF NOT EXISTS (SELECT 1 FROM renvivik_dbo.WebItems w WHERE w.WebItemSeq = WebItemSeq) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The menu item does not exist.';
    END IF;
    INSERT INTO renvivik_dbo.WebItemAttribute (WebItemSeq, AttributeType, AttributeValue, ActiveFlag, YearLevelCampus, YearLevelGroup)
    SELECT WebItemSeq, 'YearFilter', IF(f.FilterFlag, '1', '0'), 1, f.YearLevelCampus, f.YearLevelGroup FROM renvivik_dbo.FilterFlags f
    ON DUPLICATE KEY UPDATE AttributeValue = VALUES(AttributeValue), ActiveFlag = 1;
END //

-- One attribute of a menu item (who may open it, ...), set or changed.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spuWebItemAttribute (IN WebItemSeq INT, IN AttributeType VARCHAR(100), IN AttributeValue VARCHAR(1000),
    IN ActiveFlag TINYINT(1))
    COMMENT 'defaults: ActiveFlag=1'
BEGIN
    IF NOT EXISTS (SELECT 1 FROM renvivik_dbo.WebItems w WHERE w.WebItemSeq = WebItemSeq) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The menu item does not exist.';
    END IF;
    INSERT INTO renvivik_dbo.WebItemAttribute (WebItemSeq, AttributeType, AttributeValue, ActiveFlag, YearLevelCampus, YearLevelGroup)
    VALUES (WebItemSeq, AttributeType, AttributeValue, IFNULL(ActiveFlag, 1), '', '')
    ON DUPLICATE KEY UPDATE AttributeValue = VALUES(AttributeValue), ActiveFlag = VALUES(ActiveFlag);
END //

-- Menu items named by the old config keys CommunityPortal|Menu|<title>|URL that are not on the menu yet.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spiInstallNonSystemWebItems ()
BEGIN
    DECLARE done INT DEFAULT 0;
    DECLARE title VARCHAR(100);
    DECLARE url VARCHAR(500);
    DECLARE menuKeys CURSOR FOR
        SELECT c.Key3, c.Value FROM renvivik_dbo.Config c
        WHERE c.Key1 = 'CommunityPortal' AND c.Key2 = 'Menu' AND c.Key4 = 'URL' AND IFNULL(c.Value, '') <> ''
          AND NOT EXISTS (SELECT 1 FROM renvivik_dbo.WebItems w WHERE LOWER(w.PageURL) = LOWER(c.Value))
        ORDER BY c.ConfigSeq;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
    OPEN menuKeys;
    next_key: LOOP
        FETCH menuKeys INTO title, url;
        IF done = 1 THEN LEAVE next_key; END IF;
        CALL renvivik_dbo.spiCreateWebItemMenu(title, url, 'PortalCustomPage');
    END LOOP;
    CLOSE menuKeys;
END //

-- Imports the old menu config keys; CleanInstall first removes the custom items and switches the system items on.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spuWebitemsMigration (IN CleanInstall TINYINT(1))
    COMMENT 'defaults: CleanInstall=0'
BEGIN
    IF IFNULL(CleanInstall, 0) = 1 THEN
        DELETE a FROM renvivik_dbo.WebItemAttribute a JOIN renvivik_dbo.WebItems w ON w.WebItemSeq = a.WebItemSeq WHERE w.SystemFlag = 0;
        DELETE FROM renvivik_dbo.WebItems WHERE SystemFlag = 0;
        UPDATE renvivik_dbo.WebItems SET EnabledFlag = 1 WHERE SystemFlag = 1;
    END IF;
    CALL renvivik_dbo.spiInstallNonSystemWebItems();
END //

DELIMITER ;

