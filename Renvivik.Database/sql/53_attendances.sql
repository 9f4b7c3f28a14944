-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's attendance list (attendances.aspx) — what AttendancesManager (Renvivik.CalnoNor.Manager) sends through
-- SynComPortDataAccessManager (Renvivik.Database): dbo.LookupStudentClasses (a student's classes of a semester: ClassCode, Description)
-- and dbo.spsStudentAttendance (three result sets: the attendance details keyed by AttendanceSeq, the classes not
-- attended, the full days absent). Then the seed of attendances for student 2001 (49_portal_seed.sql, 51_timetable.sql).
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

CREATE TABLE IF NOT EXISTS renvivik_dbo.LookupAttendanceAbsenceCodes (
    Code                     VARCHAR(10)   NOT NULL PRIMARY KEY,
    Description              VARCHAR(100)  NOT NULL
);
-- A student's attendance at a class period (the class roll).
CREATE TABLE IF NOT EXISTS renvivik_dbo.StudentAttendance (
    AttendanceSeq            INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ID                       INT           NOT NULL,
    FileYear                 INT           NOT NULL,
    FileSemester             INT           NOT NULL,
    FileType                 VARCHAR(10)   NULL,
    ClassCampus              VARCHAR(10)   NULL,
    ClassCode                VARCHAR(20)   NOT NULL,
    AttendanceDate           DATE          NOT NULL,
    AttendancePeriod         INT           NOT NULL,
    AttendedFlag             TINYINT(1)    NOT NULL DEFAULT 1,
    AbsenceCode              VARCHAR(10)   NULL,
    ReasonCode               VARCHAR(10)   NULL,
    Description              VARCHAR(500)  NULL
);

DELIMITER //

-- A student's classes of a semester for the class filter: first "All classes" (an empty code).
CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupStudentClasses (IN FileYear INT, IN FileSemester INT, IN ID INT)
BEGIN
    SELECT '' AS ClassCode, 'All classes' AS Description
    UNION ALL
    SELECT c.ClassCode, MAX(c.ClassDescription)
    FROM renvivik_dbo.StudentTimetable c
    WHERE c.ID = ID AND c.FileYear = FileYear AND c.FileSemester = FileSemester AND c.ClassCode IS NOT NULL
    GROUP BY c.ClassCode;
END //

-- A student's attendances of a semester: all, or of a class, a date or a period (an empty or zero filter takes all);
-- attended and not-attended periods as asked (neither asked: both). Then, when asked, the count of not-attended
-- periods by class and the number of full days absent (days without an attended period).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsStudentAttendance (IN FileType VARCHAR(10), IN FileYear INT, IN FileSemester INT,
    IN ClassCampus VARCHAR(10), IN ClassCode VARCHAR(20), IN AttendanceDate DATETIME, IN AttendancePeriod INT, IN ID INT,
    IN ShowAttendedFlag TINYINT(1), IN ShowNonAttendedFlag TINYINT(1), IN ReturnUnattendedSummaryByClass TINYINT(1),
    IN ReturnFullDayAbsentSummary TINYINT(1), IN CommPortalFlag TINYINT(1))
    COMMENT 'defaults: FileType=NULL, ClassCampus=NULL, ClassCode=NULL, AttendanceDate=NULL, AttendancePeriod=NULL, ShowAttendedFlag=1, ShowNonAttendedFlag=1, ReturnUnattendedSummaryByClass=0, ReturnFullDayAbsentSummary=0, CommPortalFlag=0'
BEGIN
    DECLARE showAll TINYINT(1) DEFAULT (IFNULL(ShowAttendedFlag, 0) = 0 AND IFNULL(ShowNonAttendedFlag, 0) = 0);
    SELECT a.AttendanceSeq, a.ID, a.FileYear, a.FileSemester, a.ClassCampus, a.ClassCode, a.AttendanceDate, a.AttendancePeriod,
           IFNULL((SELECT MAX(c.ClassDescription) FROM renvivik_dbo.StudentTimetable c WHERE c.ID = a.ID AND c.FileYear = a.FileYear AND c.ClassCode = a.ClassCode), a.ClassCode) AS ClassDescription,
           a.AttendedFlag, a.AbsenceCode, IFNULL(ac.Description, '') AS AbsenceCodeDescription, a.ReasonCode,
           IFNULL(r.Description, '') AS ReasonCodeDescription, IFNULL(a.Description, '') AS Description
    FROM renvivik_dbo.StudentAttendance a
    LEFT JOIN renvivik_dbo.LookupAttendanceAbsenceCodes ac ON ac.Code = a.AbsenceCode
    LEFT JOIN renvivik_dbo.LookupAbsenceReasons r ON r.Code = a.ReasonCode
    WHERE a.ID = ID AND a.FileYear = FileYear AND a.FileSemester = FileSemester
      AND (IFNULL(ClassCode, '') = '' OR a.ClassCode = ClassCode)
      AND (AttendanceDate IS NULL OR a.AttendanceDate = CAST(AttendanceDate AS DATE))
      AND (IFNULL(AttendancePeriod, 0) = 0 OR a.AttendancePeriod = AttendancePeriod)
      AND (showAll OR (ShowAttendedFlag = 1 AND a.AttendedFlag = 1) OR (ShowNonAttendedFlag = 1 AND a.AttendedFlag = 0))
    ORDER BY a.AttendanceDate DESC, a.AttendancePeriod;
    IF IFNULL(ReturnUnattendedSummaryByClass, 0) = 1 THEN
        SELECT a.ClassCode,
               IFNULL((SELECT MAX(c.ClassDescription) FROM renvivik_dbo.StudentTimetable c WHERE c.ID = a.ID AND c.FileYear = a.FileYear AND c.ClassCode = a.ClassCode), a.ClassCode) AS ClassDescription,
               COUNT(*) AS NotAttendedCount
        FROM renvivik_dbo.StudentAttendance a
        WHERE a.ID = ID AND a.FileYear = FileYear AND a.FileSemester = FileSemester AND a.AttendedFlag = 0
        GROUP BY a.ID, a.FileYear, a.ClassCode
        ORDER BY a.ClassCode;
    END IF;
    IF IFNULL(ReturnFullDayAbsentSummary, 0) = 1 THEN
        SELECT d.FullDaysAbsent FROM (
            SELECT COUNT(*) AS FullDaysAbsent FROM (
                SELECT a.AttendanceDate FROM renvivik_dbo.StudentAttendance a
                WHERE a.ID = ID AND a.FileYear = FileYear AND a.FileSemester = FileSemester
                GROUP BY a.AttendanceDate HAVING MAX(a.AttendedFlag) = 0) days) d
        WHERE d.FullDaysAbsent > 0;
    END IF;
END //

DELIMITER ;

-- Seed: student 2001's rolls of 2026 semester 1: a full day absent (ill), a missed science period (medical appointment)
-- and attended periods.
INSERT IGNORE INTO renvivik_dbo.LookupAttendanceAbsenceCodes (Code, Description) VALUES ('A', 'Absent'), ('P', 'Partial absence');
INSERT IGNORE INTO renvivik_dbo.StudentAttendance (AttendanceSeq, ID, FileYear, FileSemester, ClassCampus, ClassCode, AttendanceDate, AttendancePeriod, AttendedFlag, AbsenceCode, ReasonCode, Description)
VALUES (1, 2001, 2026, 1, 'S', '07ENG1', '2026-03-09', 1, 0, 'A', 'ILL', 'Flu'),
       (2, 2001, 2026, 1, 'S', '07MAT1', '2026-03-09', 2, 0, 'A', 'ILL', 'Flu'),
       (3, 2001, 2026, 1, 'S', '07SCI1', '2026-03-09', 4, 0, 'A', 'ILL', 'Flu'),
       (4, 2001, 2026, 1, 'S', '07ENG1', '2026-03-16', 1, 1, NULL, NULL, NULL),
       (5, 2001, 2026, 1, 'S', '07MAT1', '2026-03-16', 2, 1, NULL, NULL, NULL),
       (6, 2001, 2026, 1, 'S', '07SCI1', '2026-03-16', 4, 0, 'P', 'MED', 'Orthodontist');
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('CommunityPortal', 'Pages', 'Attendances', 'DateTimeFormat', '', 'String', '{0:ddd dd/MM/yyyy}', 'Attendances page: format of the attendance date'),
    ('Students', 'FileSem', 'Description', '', '', 'String', 'Semester', 'Name of a part of the school year');

-- The attendance pivot (attendances2.aspx) — what AttendancesManager (Renvivik.CalnoNor.Manager) sends through SynComPortDataAccessManager
-- (Renvivik.Database): dbo.spsStudentTimetablegroup (a student's timetable groups of a year), dbo.spsAttendanceSemesterSummary (the
-- student's days of the portal's current year: each day's attendance code by cycle start and cycle day, for the pivot;
-- then the codes), dbo.spsAttendanceSummaryBySubjects (periods present and possible by class) and
-- dbo.spsAttendanceSemesterDays (the days with a roll: present, partly absent, absent). A day's code: '/' every period
-- attended, else the absence code of its missed periods. A semester of NULL takes the whole year.
DELIMITER //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsStudentTimetablegroup (IN ID INT, IN FileYear INT, IN FileSemester INT)
    COMMENT 'defaults: FileSemester=NULL'
BEGIN
    SELECT g.TimetableGroup, IFNULL(tg.Description, g.TimetableGroup) AS Description
    FROM renvivik_dbo.StudentTimetableGroups g
    LEFT JOIN renvivik_dbo.TimetableGroups tg ON tg.FileYear = g.FileYear AND tg.TimetableGroup = g.TimetableGroup
    WHERE g.ID = ID AND g.FileYear = FileYear;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsAttendanceSemesterSummary (IN ID INT, IN FileSemester INT, IN TimetableGroup VARCHAR(20))
    COMMENT 'defaults: FileSemester=NULL, TimetableGroup=NULL'
BEGIN
    DECLARE yr INT;
    SELECT f.FileYear INTO yr FROM renvivik_dbo.FileSemesters f WHERE f.CommPortalCurrentFlag = 1 ORDER BY f.FileYear DESC, f.FileSemester DESC LIMIT 1;
    -- the school day's index in the group's cycle (school days counted Monday to Friday from the cycle's start)
    SELECT DATE_FORMAT(DATE_ADD(d.CycleStartDate, INTERVAL ((d.CycleIndex DIV 5) * 7 + d.CycleIndex MOD 5) DAY), '%d/%m/%Y') AS WeekCommence,
           DATE_FORMAT(DATE_SUB(d.AttendanceDate, INTERVAL WEEKDAY(d.AttendanceDate) DAY), '%d/%m/%Y') AS WeekCommenceReal,
           d.DayIndex MOD d.CycleDays + 1 AS DayNumber,
           CONCAT(d.DayIndex MOD d.CycleDays + 1, ' - ', DATE_FORMAT(d.AttendanceDate, '%a')) AS DayNumberStr,
           CONCAT(WEEKDAY(d.AttendanceDate) + 1, ' - ', DATE_FORMAT(d.AttendanceDate, '%a')) AS WeekDay,
           d.AttendanceDate, d.AttendanceCode
    FROM (SELECT x.*, (x.DayIndex DIV x.CycleDays) * x.CycleDays AS CycleIndex
          FROM (SELECT a.AttendanceDate, tg.CycleStartDate, tg.CycleDays,
                       (DATEDIFF(a.AttendanceDate, tg.CycleStartDate) DIV 7) * 5 + WEEKDAY(a.AttendanceDate) AS DayIndex,
                       CASE WHEN MIN(a.AttendedFlag) = 1 THEN '/' ELSE MAX(CASE WHEN a.AttendedFlag = 0 THEN IFNULL(a.AbsenceCode, 'A') END) END AS AttendanceCode
                FROM renvivik_dbo.StudentAttendance a
                JOIN renvivik_dbo.StudentTimetableGroups g ON g.ID = a.ID AND g.FileYear = a.FileYear
                JOIN renvivik_dbo.TimetableGroups tg ON tg.FileYear = g.FileYear AND tg.TimetableGroup = IFNULL(NULLIF(TimetableGroup, ''), g.TimetableGroup)
                WHERE a.ID = ID AND a.FileYear = yr AND (FileSemester IS NULL OR a.FileSemester = FileSemester)
                GROUP BY a.AttendanceDate, tg.CycleStartDate, tg.CycleDays) x) d
    ORDER BY d.AttendanceDate;
    SELECT '/' AS Code, 'Present' AS Description
    UNION ALL
    SELECT c.Code, c.Description FROM renvivik_dbo.LookupAttendanceAbsenceCodes c;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsAttendanceSummaryBySubjects (IN ID INT, IN FileSemester INT, IN TimetableGroup VARCHAR(20))
    COMMENT 'defaults: FileSemester=NULL, TimetableGroup=NULL'
BEGIN
    DECLARE yr INT;
    SELECT f.FileYear INTO yr FROM renvivik_dbo.FileSemesters f WHERE f.CommPortalCurrentFlag = 1 ORDER BY f.FileYear DESC, f.FileSemester DESC LIMIT 1;
    -- the counts as INT columns (the page sums them as int)
    DROP TEMPORARY TABLE IF EXISTS tmpAttendanceBySubject;
    CREATE TEMPORARY TABLE tmpAttendanceBySubject (Code VARCHAR(20), Description VARCHAR(200), PresentCount INT, PossibleCount INT);
    INSERT INTO tmpAttendanceBySubject
    SELECT a.ClassCode,
           IFNULL((SELECT MAX(t.ClassDescription) FROM renvivik_dbo.StudentTimetable t WHERE t.ID = a.ID AND t.ClassCode = a.ClassCode), a.ClassCode),
           SUM(a.AttendedFlag), COUNT(*)
    FROM renvivik_dbo.StudentAttendance a
    WHERE a.ID = ID AND a.FileYear = yr AND (FileSemester IS NULL OR a.FileSemester = FileSemester)
    GROUP BY a.ID, a.ClassCode;
    SELECT Code, Description, PresentCount, PossibleCount FROM tmpAttendanceBySubject ORDER BY Code;
    DROP TEMPORARY TABLE tmpAttendanceBySubject;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsAttendanceSemesterDays (IN ID INT, IN aFileYear INT, IN aFileSemester INT)
    COMMENT 'defaults: aFileSemester=NULL'
BEGIN
    SELECT COUNT(*) AS RollDays, SUM(d.Present) AS DaysPresent, SUM(d.Partial) AS DaysPartlyAbsent, SUM(d.Absent) AS DaysAbsent
    FROM (SELECT a.AttendanceDate,
                 CASE WHEN MIN(a.AttendedFlag) = 1 THEN 1 ELSE 0 END AS Present,
                 CASE WHEN MIN(a.AttendedFlag) = 0 AND MAX(a.AttendedFlag) = 1 THEN 1 ELSE 0 END AS Partial,
                 CASE WHEN MAX(a.AttendedFlag) = 0 THEN 1 ELSE 0 END AS Absent
          FROM renvivik_dbo.StudentAttendance a
          WHERE a.ID = ID AND a.FileYear = aFileYear AND (aFileSemester IS NULL OR a.FileSemester = aFileSemester)
          GROUP BY a.AttendanceDate) d;
END //

DELIMITER ;

-- a day every period of which was attended (the pivot's '/')
INSERT IGNORE INTO renvivik_dbo.StudentAttendance (AttendanceSeq, ID, FileYear, FileSemester, ClassCampus, ClassCode, AttendanceDate, AttendancePeriod, AttendedFlag, AbsenceCode, ReasonCode, Description)
VALUES (101, 2001, 2026, 1, 'S', '07ENG1', '2026-03-10', 1, 1, NULL, NULL, NULL),
       (102, 2001, 2026, 1, 'S', '07MAT1', '2026-03-10', 2, 1, NULL, NULL, NULL);
-- the page on the menu and the side menu of a student's pages
INSERT IGNORE INTO renvivik_dbo.WebItems (WebItemSeq, PageName, PageURL, ParentWebItemSeq, SortOrder, EnabledFlag, SystemFlag, TypeCode)
VALUES (530, 'Attendance Summary', 'attendances2.aspx', 0, 62, 1, 1, 'PAGE');
INSERT IGNORE INTO renvivik_dbo.WebItemAttribute (WebItemSeq, AttributeType, AttributeValue, ActiveFlag, YearLevelCampus, YearLevelGroup)
VALUES (530, 'StudentContactEnabled', '1', 1, '', ''), (530, 'StudentEnabled', '1', 1, '', ''), (530, 'AllowCurrentFlag', '1', 1, '', '');
INSERT IGNORE INTO renvivik_dbo.CommPortalSideMenuPagesCommunityType (Page, Value) VALUES ('AttendancesEx', 'C');
