-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's electives and co-curricular choices and future applications (electives.aspx with its
-- handler NSubs.ashx, applications.aspx) — what CoCurricularManager, StudentManager and LookupTableManager (Renvivik.CalnoNor.Manager) send
-- through SynComPortDataAccessManager (Renvivik.Database):
--   dbo.SpsFileSemestersElectiveGroup (UsePortalDateFlag): the elective groups of the semesters, with 1 only those
--     published on the portal today, read as FileSemestersSeq, ElectiveGroupCode, ElectiveGroupDescription,
--     FileSemestersElectiveGroupSeq, PortalPublishDateFrom/To, PortalPublishText, SelectMode, MinSelection,
--     MaxSelection (smallint), FileSemester, FileYear (smallint), FileSemesterDescription;
--   dbo.SpsStudentElectivePreferences (StudentID, UsePortalDateFlag): the classes of the groups the student may choose
--     from (the group's year level is the student's) with the student's preference in each (SpsStudentElectivePreference;
--     the rows go through a typed table so each column has the type its property has);
--   dbo.spmStudentElectivePreferences (StudentID, StudentPreferences xml, SubmittedByID, Workstation, PelnoVioFlag):
--     saves the student's choices sent from the page through NSubs.ashx, as
--     <StudentPreferences><Choice><SubjectClassElectiveGroupSeq/><Preference/></Choice>...</StudentPreferences>; it
--     replaces the student's preferences in the open groups; it refuses a class not offered to the student, a
--     preference outside 1..MaxSelection, a preference given twice in a group, and a group with fewer than MinSelection
--     (but some) or more than MaxSelection choices;
--   dbo.spsFutureStudentApplications (ID): a future student's applications (DefaultApplicationFlag, EnrolDate,
--     CampusDescription, YearLevelDescription, BoarderFlagText, ApplicationDate);
--   dbo.LookupBoarder: the boarder codes (Code, Description; the page shows the boarder column when one is not blank).
-- Then the seed: year 10 (student 2002, Alex) chooses 2027 Year 11 electives and a co-curricular sport (a third group's
-- portal window has closed); future student 2062 (Zoe) of parent 1001 with two applications; the pages' menu items.
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults and types.
-- Re-runnable: tables are created only if missing, routines are replaced.

CREATE TABLE IF NOT EXISTS renvivik_dbo.luElectiveGroups (
    ElectiveGroupCode        VARCHAR(20)   NOT NULL PRIMARY KEY,
    Description              VARCHAR(200)  NOT NULL
);
-- An elective group offered in a semester to the students of a year level, and its portal window.
CREATE TABLE IF NOT EXISTS renvivik_dbo.FileSemestersElectiveGroup (
    FileSemestersElectiveGroupSeq INT      NOT NULL PRIMARY KEY,
    FileSemestersSeq         INT           NOT NULL,
    FileYear                 SMALLINT      NOT NULL,
    FileSemester             SMALLINT      NOT NULL,
    ElectiveGroupCode        VARCHAR(20)   NOT NULL,
    YearLevel                VARCHAR(10)   NOT NULL,
    PortalPublishDateFrom    DATETIME      NULL,
    PortalPublishDateTo      DATETIME      NULL,
    PortalPublishText        VARCHAR(2000) NULL,
    SelectMode               VARCHAR(10)   NOT NULL DEFAULT 'P',
    MinSelection             SMALLINT      NULL,
    MaxSelection             SMALLINT      NULL
);
-- The classes of a group.
CREATE TABLE IF NOT EXISTS renvivik_dbo.SubjectClassElectiveGroup (
    SubjectClassElectiveGroupSeq INT       NOT NULL PRIMARY KEY,
    FileSemestersElectiveGroupSeq INT      NOT NULL,
    SubjectClassesSeq        INT           NOT NULL,
    PortalElectiveDescription VARCHAR(500) NULL
);
-- A student's preference (1 = first) for a class of a group.
CREATE TABLE IF NOT EXISTS renvivik_dbo.StudentElectivePreferences (
    StudentElectivePreferencesSeq INT      NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ID                       INT           NOT NULL,
    SubjectClassElectiveGroupSeq INT       NOT NULL,
    Preference               INT           NOT NULL,
    PortalSubmissionDate     DATETIME      NULL,
    SubmittedByID            INT           NULL,
    Workstation              VARCHAR(100)  NULL,
    UNIQUE KEY (ID, SubjectClassElectiveGroupSeq)
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.FutureStudentApplications (
    FutureStudentApplicationsSeq INT       NOT NULL PRIMARY KEY,
    ID                       INT           NOT NULL,
    EnrolDate                DATE          NOT NULL,
    Campus                   VARCHAR(10)   NULL,
    YearLevel                VARCHAR(10)   NOT NULL,
    Boarder                  VARCHAR(10)   NOT NULL DEFAULT '',
    ApplicationDate          DATE          NOT NULL,
    DefaultApplicationFlag   TINYINT(1)    NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.luBoarder (
    Code                     VARCHAR(10)   NOT NULL PRIMARY KEY,
    Description              VARCHAR(100)  NOT NULL
);

DELIMITER //

CREATE OR REPLACE PROCEDURE renvivik_dbo.SpsFileSemestersElectiveGroup (IN UsePortalDateFlag TINYINT(1))
    COMMENT 'defaults: UsePortalDateFlag=0'
BEGIN
    SELECT g.FileSemestersSeq, g.ElectiveGroupCode, e.Description AS ElectiveGroupDescription, g.FileSemestersElectiveGroupSeq,
           g.PortalPublishDateFrom, g.PortalPublishDateTo, IFNULL(g.PortalPublishText, '') AS PortalPublishText, g.SelectMode,
           g.MinSelection, g.MaxSelection, g.FileSemester, g.FileYear,
           IFNULL(f.Description, CONCAT(g.FileYear, ' Semester ', g.FileSemester)) AS FileSemesterDescription
    FROM renvivik_dbo.FileSemestersElectiveGroup g
    JOIN renvivik_dbo.luElectiveGroups e ON e.ElectiveGroupCode = g.ElectiveGroupCode
    LEFT JOIN renvivik_dbo.FileSemesters f ON f.FileYear = g.FileYear AND f.FileSemester = g.FileSemester
    WHERE IFNULL(UsePortalDateFlag, 0) = 0
       OR (NOW() >= IFNULL(g.PortalPublishDateFrom, NOW()) AND NOW() <= IFNULL(g.PortalPublishDateTo, NOW()))
    ORDER BY g.FileYear, g.FileSemester, e.Description;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.SpsStudentElectivePreferences (IN StudentID INT, IN UsePortalDateFlag TINYINT(1))
    COMMENT 'defaults: UsePortalDateFlag=0'
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmpStudentElectivePreferences;
    CREATE TEMPORARY TABLE tmpStudentElectivePreferences (
        ID INT, StudentName VARCHAR(200), ElectiveGroupCode VARCHAR(20), ClassCode VARCHAR(20), ClassDescription VARCHAR(200),
        EligibleFlag TINYINT(1), SelectMode VARCHAR(10), MaxPreference INT, Preference INT, PreferenceSelectedFlag TINYINT(1),
        FileType VARCHAR(10), FileYear SMALLINT, FileSemester SMALLINT, SubjectClassElectiveGroupSeq INT, FileSemestersSeq INT,
        PortalElectiveDescription VARCHAR(500), SubjectClassesSeq INT, EnrolledToClassDate DATETIME,
        StudentElectivePreferencesSeq INT, PortalSubmissionDate DATETIME, MinSelection SMALLINT, MaxSelection SMALLINT,
        FileSemesterDisplayString VARCHAR(200), PreferenceDisplayString VARCHAR(50));
    INSERT INTO tmpStudentElectivePreferences
    SELECT s.ID, IFNULL(c.NameExternal, CONCAT(c.Given1, ' ', c.Surname)), g.ElectiveGroupCode, sc.ClassCode, sc.Description,
           1, g.SelectMode, g.MaxSelection, p.Preference, p.Preference IS NOT NULL,
           sc.FileType, g.FileYear, g.FileSemester, x.SubjectClassElectiveGroupSeq, g.FileSemestersSeq,
           IFNULL(x.PortalElectiveDescription, ''), sc.SubjectClassesSeq, NULL,
           p.StudentElectivePreferencesSeq, p.PortalSubmissionDate, g.MinSelection, g.MaxSelection,
           IFNULL(f.Description, CONCAT(g.FileYear, ' Semester ', g.FileSemester)),
           IFNULL(CAST(p.Preference AS CHAR), '')
    FROM renvivik_dbo.Students s
    JOIN renvivik_dbo.Community c ON c.ID = s.ID
    JOIN renvivik_dbo.FileSemestersElectiveGroup g ON g.YearLevel = s.YearLevel
    JOIN renvivik_dbo.SubjectClassElectiveGroup x ON x.FileSemestersElectiveGroupSeq = g.FileSemestersElectiveGroupSeq
    JOIN renvivik_dbo.SubjectClasses sc ON sc.SubjectClassesSeq = x.SubjectClassesSeq
    LEFT JOIN renvivik_dbo.StudentElectivePreferences p ON p.ID = s.ID AND p.SubjectClassElectiveGroupSeq = x.SubjectClassElectiveGroupSeq
    LEFT JOIN renvivik_dbo.FileSemesters f ON f.FileYear = g.FileYear AND f.FileSemester = g.FileSemester
    WHERE s.ID = StudentID AND s.StudentStatus = 'C'
      AND (IFNULL(UsePortalDateFlag, 0) = 0
           OR (NOW() >= IFNULL(g.PortalPublishDateFrom, NOW()) AND NOW() <= IFNULL(g.PortalPublishDateTo, NOW())));
    SELECT * FROM tmpStudentElectivePreferences ORDER BY FileYear, FileSemester, ElectiveGroupCode, ClassDescription;
    DROP TEMPORARY TABLE tmpStudentElectivePreferences;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spmStudentElectivePreferences (IN StudentID INT, IN StudentPreferences TEXT,
    IN SubmittedByID INT, IN Workstation VARCHAR(100), IN PelnoVioFlag TINYINT(1))
    COMMENT 'defaults: SubmittedByID=NULL, Workstation=NULL, PelnoVioFlag=0; types: StudentPreferences=xml'
BEGIN
    DECLARE n, i INT DEFAULT 0;
    DECLARE msg VARCHAR(500);
    DROP TEMPORARY TABLE IF EXISTS tmpOfferedElectives;
    DROP TEMPORARY TABLE IF EXISTS tmpElectiveChoices;
    -- the classes offered to the student now (as on the portal page)
    CREATE TEMPORARY TABLE tmpOfferedElectives AS
    SELECT x.SubjectClassElectiveGroupSeq, g.FileSemestersElectiveGroupSeq, e.Description, g.MinSelection, g.MaxSelection
    FROM renvivik_dbo.Students s
    JOIN renvivik_dbo.FileSemestersElectiveGroup g ON g.YearLevel = s.YearLevel
    JOIN renvivik_dbo.luElectiveGroups e ON e.ElectiveGroupCode = g.ElectiveGroupCode
    JOIN renvivik_dbo.SubjectClassElectiveGroup x ON x.FileSemestersElectiveGroupSeq = g.FileSemestersElectiveGroupSeq
    WHERE s.ID = StudentID AND s.StudentStatus = 'C'
      AND NOW() >= IFNULL(g.PortalPublishDateFrom, NOW()) AND NOW() <= IFNULL(g.PortalPublishDateTo, NOW());
    CREATE TEMPORARY TABLE tmpElectiveChoices (SubjectClassElectiveGroupSeq INT, Preference INT);
    SET n = ExtractValue(IFNULL(StudentPreferences, ''), 'count(//Choice)');
    WHILE i < n DO
        SET i = i + 1;
        INSERT INTO tmpElectiveChoices
        VALUES (NULLIF(ExtractValue(StudentPreferences, CONCAT('//Choice[', i, ']/SubjectClassElectiveGroupSeq')), ''),
                NULLIF(ExtractValue(StudentPreferences, CONCAT('//Choice[', i, ']/Preference')), ''));
    END WHILE;
    DELETE FROM tmpElectiveChoices WHERE Preference IS NULL;

    IF EXISTS (SELECT 1 FROM tmpElectiveChoices c LEFT JOIN tmpOfferedElectives o ON o.SubjectClassElectiveGroupSeq = c.SubjectClassElectiveGroupSeq
               WHERE o.SubjectClassElectiveGroupSeq IS NULL) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'A chosen class is not offered to this student.';
    END IF;
    SELECT MAX(CONCAT('Preferences for ', o.Description, ' are numbered from 1 to ', o.MaxSelection, '.')) INTO msg
    FROM tmpElectiveChoices c JOIN tmpOfferedElectives o ON o.SubjectClassElectiveGroupSeq = c.SubjectClassElectiveGroupSeq
    WHERE c.Preference < 1 OR c.Preference > IFNULL(o.MaxSelection, 32767);
    IF msg IS NOT NULL THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = msg;
    END IF;
    SELECT MAX(CONCAT('Each preference for ', t.Description, ' can be given once.')) INTO msg FROM (
        SELECT o.Description FROM tmpElectiveChoices c JOIN tmpOfferedElectives o ON o.SubjectClassElectiveGroupSeq = c.SubjectClassElectiveGroupSeq
        GROUP BY o.FileSemestersElectiveGroupSeq, o.Description, c.Preference HAVING COUNT(*) > 1) t;
    IF msg IS NOT NULL THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = msg;
    END IF;
    SELECT MAX(CONCAT('Choose from ', IFNULL(t.MinSelection, 0), ' to ', IFNULL(t.MaxSelection, t.Chosen), ' for ', t.Description, '.')) INTO msg FROM (
        SELECT o.Description, o.MinSelection, o.MaxSelection, COUNT(*) AS Chosen
        FROM tmpElectiveChoices c JOIN tmpOfferedElectives o ON o.SubjectClassElectiveGroupSeq = c.SubjectClassElectiveGroupSeq
        GROUP BY o.FileSemestersElectiveGroupSeq, o.Description, o.MinSelection, o.MaxSelection) t
    WHERE t.Chosen < IFNULL(t.MinSelection, 0) OR t.Chosen > IFNULL(t.MaxSelection, t.Chosen);
    IF msg IS NOT NULL THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = msg;
    END IF;

    DELETE FROM renvivik_dbo.StudentElectivePreferences
    WHERE ID = StudentID AND SubjectClassElectiveGroupSeq IN (SELECT o.SubjectClassElectiveGroupSeq FROM tmpOfferedElectives o);
    INSERT INTO renvivik_dbo.StudentElectivePreferences (ID, SubjectClassElectiveGroupSeq, Preference, PortalSubmissionDate, SubmittedByID, Workstation)
    SELECT StudentID, c.SubjectClassElectiveGroupSeq, c.Preference, NOW(), SubmittedByID, Workstation FROM tmpElectiveChoices c;
    DROP TEMPORARY TABLE tmpElectiveChoices;
    DROP TEMPORARY TABLE tmpOfferedElectives;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsFutureStudentApplications (IN ID INT)
BEGIN
    SELECT a.DefaultApplicationFlag, a.EnrolDate, IFNULL(c.Description, '') AS CampusDescription,
           CONCAT('Year ', a.YearLevel) AS YearLevelDescription, IFNULL(b.Description, '') AS BoarderFlagText, a.ApplicationDate
    FROM renvivik_dbo.FutureStudentApplications a
    LEFT JOIN renvivik_dbo.luCampus c ON c.Code = a.Campus
    LEFT JOIN renvivik_dbo.luBoarder b ON b.Code = a.Boarder AND a.Boarder <> ''
    WHERE a.ID = ID
    ORDER BY a.EnrolDate, a.ApplicationDate;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupBoarder ()
BEGIN
    SELECT b.Code, b.Description FROM renvivik_dbo.luBoarder b ORDER BY b.Code;
END //

DELIMITER ;

-- Seed: the Year 11 subjects of 2027 (rank 2 to 3 of 4) and a sport (1 of 3) for year 10, open on the portal; the
-- semester 2 2026 sport closed on the portal in July.
INSERT IGNORE INTO renvivik_dbo.luElectiveGroups (ElectiveGroupCode, Description)
VALUES ('Y11SUBJ', 'Year 11 Subjects'), ('SPORT', 'Co-curricular Sport'), ('SPORT2', 'Winter Sport');
INSERT IGNORE INTO renvivik_dbo.FileSemestersElectiveGroup (FileSemestersElectiveGroupSeq, FileSemestersSeq, FileYear, FileSemester,
    ElectiveGroupCode, YearLevel, PortalPublishDateFrom, PortalPublishDateTo, PortalPublishText, SelectMode, MinSelection, MaxSelection)
VALUES (621, 20271, 2027, 1, 'Y11SUBJ', '10', '2026-10-01', '2099-12-31', 'Number your choices from 1 (most wanted).', 'P', 2, 3),
       (622, 20271, 2027, 1, 'SPORT', '10', '2026-10-01', '2099-12-31', 'Choose one sport.', 'P', 1, 1),
       (623, 20262, 2026, 2, 'SPORT2', '10', '2026-05-01', '2026-07-01', 'Choose one winter sport.', 'P', 1, 1);
INSERT IGNORE INTO renvivik_dbo.SubjectClasses (SubjectClassesSeq, FileYear, FileSemester, ClassCampus, ClassCode, Description, FileType, FileTypeDescription)
VALUES (6211, 2027, 1, 'S', '11CHE', 'Year 11 Chemistry', 'A', 'Academic'),
       (6212, 2027, 1, 'S', '11LEG', 'Year 11 Legal Studies', 'A', 'Academic'),
       (6213, 2027, 1, 'S', '11ART', 'Year 11 Visual Arts', 'A', 'Academic'),
       (6214, 2027, 1, 'S', '11COM', 'Year 11 Computing', 'A', 'Academic'),
       (6221, 2027, 1, 'S', 'SPBAS', 'Basketball', 'C', 'Co-curricular'),
       (6222, 2027, 1, 'S', 'SPROW', 'Rowing', 'C', 'Co-curricular'),
       (6223, 2027, 1, 'S', 'SPTEN', 'Tennis', 'C', 'Co-curricular'),
       (6231, 2026, 2, 'S', 'SPFOO', 'Football', 'C', 'Co-curricular');
INSERT IGNORE INTO renvivik_dbo.SubjectClassElectiveGroup (SubjectClassElectiveGroupSeq, FileSemestersElectiveGroupSeq, SubjectClassesSeq, PortalElectiveDescription)
VALUES (62111, 621, 6211, 'Atoms, reactions and the lab.'), (62112, 621, 6212, 'Law and the courts.'),
       (62113, 621, 6213, 'Drawing, painting and print.'), (62114, 621, 6214, 'Programming and data.'),
       (62221, 622, 6221, 'Tuesday afternoons.'), (62222, 622, 6222, 'Early mornings on the river.'),
       (62223, 622, 6223, 'Thursday afternoons.'), (62311, 623, 6231, 'Saturday mornings.');

-- Future student Zoe (2062) of parent 1001: applications for 2028 (the default, bold) and 2029.
INSERT IGNORE INTO renvivik_dbo.Community (ID, Title, Surname, Given1, Preferred, NameExternal, DefaultEmail)
VALUES (2062, NULL, 'Citizen', 'Zoe', 'Zoe', 'Zoe Citizen', NULL);
INSERT IGNORE INTO renvivik_dbo.Students (ID, FileYear, FileSemester, YearLevel, Campus, StudentStatus) VALUES (2062, 2028, 1, '7', 'J', 'F');
INSERT IGNORE INTO renvivik_dbo.StudentContacts (StudentID, ContactID, PortalApprovalFlag, ReportsFlag, NormalMailFlag) VALUES (2062, 1001, 1, 1, 1);
INSERT IGNORE INTO renvivik_dbo.luBoarder (Code, Description) VALUES ('B', 'Boarder'), ('D', 'Day student');
INSERT IGNORE INTO renvivik_dbo.FutureStudentApplications (FutureStudentApplicationsSeq, ID, EnrolDate, Campus, YearLevel, Boarder, ApplicationDate, DefaultApplicationFlag)
VALUES (6201, 2062, '2028-01-31', 'J', '7', 'D', '2026-03-02', 1),
       (6202, 2062, '2029-01-30', 'S', '8', 'B', '2026-08-17', 0);

-- The pages: Electives (current students and their contacts), Applications (future students and their contacts).
INSERT IGNORE INTO renvivik_dbo.WebItems (WebItemSeq, PageName, PageURL, ParentWebItemSeq, SortOrder, EnabledFlag, SystemFlag, TypeCode)
VALUES (620, 'Electives', 'electives.aspx', 0, 110, 1, 1, 'PAGE'),
       (621, 'Applications', 'applications.aspx', 0, 112, 1, 1, 'PAGE');
INSERT IGNORE INTO renvivik_dbo.WebItemAttribute (WebItemSeq, AttributeType, AttributeValue, ActiveFlag, YearLevelCampus, YearLevelGroup)
VALUES (620, 'StudentContactEnabled', '1', 1, '', ''), (620, 'StudentEnabled', '1', 1, '', ''), (620, 'AllowCurrentFlag', '1', 1, '', ''),
       (621, 'StudentContactEnabled', '1', 1, '', ''), (621, 'FutureStudentEnabled', '1', 1, '', ''), (621, 'AllowFutureFlag', '1', 1, '', '');
INSERT IGNORE INTO renvivik_dbo.CommPortalSideMenuPagesCommunityType (Page, Value) VALUES ('Electives', 'C'), ('Applications', 'F');

INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('CommunityPortal', 'CustomHTML', 'Electives', 'Top', '', 'String', '<h2>Electives and co-curricular choices</h2>', 'Electives page: top'),
    ('CommunityPortal', 'CustomHTML', 'Applications', 'Top', '', 'String', '<h2>Applications</h2>', 'Applications page: top'),
    ('CommunityPortal', 'Pages', 'Electives', 'NoElectivesText', '', 'String', 'There are no electives open for choosing.', 'Electives page: no open groups'),
    ('CommunityPortal', 'Pages', 'Electives', 'PreferencesSubmittedText', '', 'String', 'Thank you, your choices have been saved.', 'Electives page: after saving');
