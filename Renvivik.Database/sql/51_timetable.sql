-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's timetable (tmtbl.aspx) — what AssessmentManager and TimetableManager (Renvivik.CalnoNor.Manager) send through
-- SynComPortDataAccessManager (Renvivik.Database): dbo.spsTimetable (a student's periods on one day, OUT CurrentDay: the day of the
-- cycle), dbo.spgTimetableGroup (the student's timetable group: OUT TimetableGroup, Description, CycleDays,
-- ActualDaysInWeek, Periods) and dbo.crspStudentWeeklyTimetable (one row per period, the columns DayNN... for each day
-- of the cycle, NN = 01..10). Then the seed of the timetable for student 2001 of the seeded family (49_portal_seed.sql).
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

-- A timetable group: its cycle (days, counted on school days from CycleStartDate, a Monday) and its periods.
CREATE TABLE IF NOT EXISTS renvivik_dbo.TimetableGroups (
    FileYear                 INT           NOT NULL,
    TimetableGroup           VARCHAR(20)   NOT NULL,
    Description              VARCHAR(200)  NULL,
    CycleDays                INT           NOT NULL DEFAULT 5,
    ActualDaysInWeek         INT           NOT NULL DEFAULT 5,
    CycleStartDate           DATE          NOT NULL,
    PRIMARY KEY (FileYear, TimetableGroup)
);
-- The periods of a group's day; PeriodNumberSeq above 1 marks a break (recess, lunch) with its DefinitionDescription.
CREATE TABLE IF NOT EXISTS renvivik_dbo.TimetablePeriods (
    FileYear                 INT           NOT NULL,
    TimetableGroup           VARCHAR(20)   NOT NULL,
    PeriodNumber             INT           NOT NULL,
    PeriodNumberSeq          INT           NOT NULL DEFAULT 1,
    PeriodDescription        VARCHAR(100)  NULL,
    DefinitionDescription    VARCHAR(100)  NULL,
    TimeFrom                 TIME          NOT NULL,
    TimeTo                   TIME          NOT NULL,
    PRIMARY KEY (FileYear, TimetableGroup, PeriodNumber)
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.StudentTimetableGroups (
    ID                       INT           NOT NULL,
    FileYear                 INT           NOT NULL,
    TimetableGroup           VARCHAR(20)   NOT NULL,
    PRIMARY KEY (ID, FileYear)
);
-- A student's classes: on a day of the cycle, in a period.
CREATE TABLE IF NOT EXISTS renvivik_dbo.StudentTimetable (
    ID                       INT           NOT NULL,
    FileYear                 INT           NOT NULL,
    FileSemester             INT           NOT NULL,
    DayNumber                INT           NOT NULL,
    PeriodNumber             INT           NOT NULL,
    SubjectClassesSeq        INT           NULL,
    ClassCode                VARCHAR(20)   NULL,
    ClassDescription         VARCHAR(200)  NULL,
    Room                     VARCHAR(50)   NULL,
    StaffMailNamePrimary     VARCHAR(100)  NULL,
    PRIMARY KEY (ID, FileYear, FileSemester, DayNumber, PeriodNumber)
);

DELIMITER //

-- The day of the cycle a date is for a group (0 on a weekend or before the cycle starts).
CREATE OR REPLACE FUNCTION renvivik_dbo.fnTimetableCycleDay (FileYear INT, TimetableGroup VARCHAR(20), OnDate DATE) RETURNS SMALLINT
    READS SQL DATA
BEGIN
    DECLARE startDate DATE;
    DECLARE cycleDays INT;
    DECLARE days INT;
    SELECT g.CycleStartDate, g.CycleDays INTO startDate, cycleDays FROM renvivik_dbo.TimetableGroups g
    WHERE g.FileYear = FileYear AND g.TimetableGroup = TimetableGroup;
    IF startDate IS NULL OR OnDate < startDate OR WEEKDAY(OnDate) > 4 OR IFNULL(cycleDays, 0) < 1 THEN
        RETURN 0;
    END IF;
    SET days = DATEDIFF(OnDate, startDate);
    RETURN MOD(5 * FLOOR(days / 7) + MOD(days, 7), cycleDays) + 1;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spgTimetableGroup (IN FileYear INT, IN ID INT, OUT TimetableGroup VARCHAR(20),
    OUT Description VARCHAR(200), OUT CycleDays INT, OUT ActualDaysInWeek INT, OUT Periods INT)
BEGIN
    SELECT g.TimetableGroup, g.Description, g.CycleDays, g.ActualDaysInWeek,
           (SELECT COUNT(*) FROM renvivik_dbo.TimetablePeriods p WHERE p.FileYear = g.FileYear AND p.TimetableGroup = g.TimetableGroup)
    INTO TimetableGroup, Description, CycleDays, ActualDaysInWeek, Periods
    FROM renvivik_dbo.StudentTimetableGroups s
    JOIN renvivik_dbo.TimetableGroups g ON g.FileYear = s.FileYear AND g.TimetableGroup = s.TimetableGroup
    WHERE s.ID = ID AND s.FileYear = FileYear;
END //

-- A student's periods on a date (none on a day outside the cycle), with the day of the cycle in CurrentDay; a period whose
-- roll was marked (StudentAttendance, 53_attendances.sql) names its roll (AttendanceMasterSeq). Substitutes, staff schedules
-- and medical incidents are not kept here.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsTimetable (IN ID INT, IN FileYear INT, IN FileSemester INT, IN FileType VARCHAR(10),
    IN Date DATETIME, IN IncludeMedicalIncidentsFlag TINYINT(1), IN IncludeStaffScheduleFlag TINYINT(1), OUT CurrentDay SMALLINT,
    IN CommPortalFlag TINYINT(1))
    COMMENT 'defaults: FileType=NULL, IncludeMedicalIncidentsFlag=0, IncludeStaffScheduleFlag=0, CommPortalFlag=0'
BEGIN
    DECLARE grp VARCHAR(20) DEFAULT (SELECT s.TimetableGroup FROM renvivik_dbo.StudentTimetableGroups s WHERE s.ID = ID AND s.FileYear = FileYear);
    SET CurrentDay = IFNULL(renvivik_dbo.fnTimetableCycleDay(FileYear, grp, CAST(Date AS DATE)), 0);
    SELECT CONCAT(DATE_FORMAT(p.TimeFrom, '%H:%i'), ' - ', DATE_FORMAT(p.TimeTo, '%H:%i')) AS Time,
           IFNULL(c.ClassDescription, p.DefinitionDescription) AS ClassDescription, c.Room, c.StaffMailNamePrimary,
           p.PeriodNumber, p.PeriodNumberSeq, p.PeriodDescription, c.SubjectClassesSeq, c.ClassCode,
           CASE WHEN EXISTS (SELECT 1 FROM renvivik_dbo.StudentTimetable x WHERE x.FileYear = c.FileYear AND x.FileSemester = c.FileSemester
                             AND x.ClassCode = c.ClassCode) THEN 1 ELSE 0 END AS StudentsExistFlag,
           0 AS SubstituteFlag, 0 AS SubstitutedFlag, 0 AS StaffScheduleFlag, 0 AS MedicalIncidentFlag,
           (SELECT MIN(a.AttendanceSeq) FROM renvivik_dbo.StudentAttendance a WHERE a.ID = ID AND a.ClassCode = c.ClassCode
              AND a.AttendanceDate = CAST(Date AS DATE) AND a.AttendancePeriod = p.PeriodNumber) AS AttendanceMasterSeq
    FROM renvivik_dbo.TimetablePeriods p
    LEFT JOIN renvivik_dbo.StudentTimetable c ON c.ID = ID AND c.FileYear = FileYear AND c.FileSemester = FileSemester
         AND c.DayNumber = CurrentDay AND c.PeriodNumber = p.PeriodNumber
    WHERE CurrentDay > 0 AND p.FileYear = FileYear AND p.TimetableGroup = grp
    ORDER BY p.TimeFrom;
END //

-- A student's whole cycle: one row per period, the day's start time, room, teacher and class in DayNN... columns.
CREATE OR REPLACE PROCEDURE renvivik_dbo.crspStudentWeeklyTimetable (IN ID INT, IN FileYear INT, IN FileSemester INT, IN FileType VARCHAR(10))
    COMMENT 'defaults: FileType=NULL'
BEGIN
    DECLARE grp VARCHAR(20) DEFAULT (SELECT s.TimetableGroup FROM renvivik_dbo.StudentTimetableGroups s WHERE s.ID = ID AND s.FileYear = FileYear);
    SELECT p.PeriodNumber, p.PeriodNumberSeq, p.PeriodDescription, p.DefinitionDescription,
           MAX(CASE WHEN days.DayNumber = 1 THEN DATE_FORMAT(p.TimeFrom, '%H:%i') END) AS Day01TimeFrom, MAX(CASE WHEN x.DayNumber = 1 THEN x.Room END) AS Day01Room,
           MAX(CASE WHEN x.DayNumber = 1 THEN x.StaffMailNamePrimary END) AS Day01StaffMailNamePrimary, MAX(CASE WHEN x.DayNumber = 1 THEN x.ClassCode END) AS Day01ClassCode,
           MAX(CASE WHEN x.DayNumber = 1 THEN x.ClassDescription END) AS Day01ClassDescription,
           MAX(CASE WHEN days.DayNumber = 2 THEN DATE_FORMAT(p.TimeFrom, '%H:%i') END) AS Day02TimeFrom, MAX(CASE WHEN x.DayNumber = 2 THEN x.Room END) AS Day02Room,
           MAX(CASE WHEN x.DayNumber = 2 THEN x.StaffMailNamePrimary END) AS Day02StaffMailNamePrimary, MAX(CASE WHEN x.DayNumber = 2 THEN x.ClassCode END) AS Day02ClassCode,
           MAX(CASE WHEN x.DayNumber = 2 THEN x.ClassDescription END) AS Day02ClassDescription,
           MAX(CASE WHEN days.DayNumber = 3 THEN DATE_FORMAT(p.TimeFrom, '%H:%i') END) AS Day03TimeFrom, MAX(CASE WHEN x.DayNumber = 3 THEN x.Room END) AS Day03Room,
           MAX(CASE WHEN x.DayNumber = 3 THEN x.StaffMailNamePrimary END) AS Day03StaffMailNamePrimary, MAX(CASE WHEN x.DayNumber = 3 THEN x.ClassCode END) AS Day03ClassCode,
           MAX(CASE WHEN x.DayNumber = 3 THEN x.ClassDescription END) AS Day03ClassDescription,
           MAX(CASE WHEN days.DayNumber = 4 THEN DATE_FORMAT(p.TimeFrom, '%H:%i') END) AS Day04TimeFrom, MAX(CASE WHEN x.DayNumber = 4 THEN x.Room END) AS Day04Room,
           MAX(CASE WHEN x.DayNumber = 4 THEN x.StaffMailNamePrimary END) AS Day04StaffMailNamePrimary, MAX(CASE WHEN x.DayNumber = 4 THEN x.ClassCode END) AS Day04ClassCode,
           MAX(CASE WHEN x.DayNumber = 4 THEN x.ClassDescription END) AS Day04ClassDescription,
           MAX(CASE WHEN days.DayNumber = 5 THEN DATE_FORMAT(p.TimeFrom, '%H:%i') END) AS Day05TimeFrom, MAX(CASE WHEN x.DayNumber = 5 THEN x.Room END) AS Day05Room,
           MAX(CASE WHEN x.DayNumber = 5 THEN x.StaffMailNamePrimary END) AS Day05StaffMailNamePrimary, MAX(CASE WHEN x.DayNumber = 5 THEN x.ClassCode END) AS Day05ClassCode,
           MAX(CASE WHEN x.DayNumber = 5 THEN x.ClassDescription END) AS Day05ClassDescription,
           MAX(CASE WHEN days.DayNumber = 6 THEN DATE_FORMAT(p.TimeFrom, '%H:%i') END) AS Day06TimeFrom, MAX(CASE WHEN x.DayNumber = 6 THEN x.Room END) AS Day06Room,
           MAX(CASE WHEN x.DayNumber = 6 THEN x.StaffMailNamePrimary END) AS Day06StaffMailNamePrimary, MAX(CASE WHEN x.DayNumber = 6 THEN x.ClassCode END) AS Day06ClassCode,
           MAX(CASE WHEN x.DayNumber = 6 THEN x.ClassDescription END) AS Day06ClassDescription,
           MAX(CASE WHEN days.DayNumber = 7 THEN DATE_FORMAT(p.TimeFrom, '%H:%i') END) AS Day07TimeFrom, MAX(CASE WHEN x.DayNumber = 7 THEN x.Room END) AS Day07Room,
           MAX(CASE WHEN x.DayNumber = 7 THEN x.StaffMailNamePrimary END) AS Day07StaffMailNamePrimary, MAX(CASE WHEN x.DayNumber = 7 THEN x.ClassCode END) AS Day07ClassCode,
           MAX(CASE WHEN x.DayNumber = 7 THEN x.ClassDescription END) AS Day07ClassDescription,
           MAX(CASE WHEN days.DayNumber = 8 THEN DATE_FORMAT(p.TimeFrom, '%H:%i') END) AS Day08TimeFrom, MAX(CASE WHEN x.DayNumber = 8 THEN x.Room END) AS Day08Room,
           MAX(CASE WHEN x.DayNumber = 8 THEN x.StaffMailNamePrimary END) AS Day08StaffMailNamePrimary, MAX(CASE WHEN x.DayNumber = 8 THEN x.ClassCode END) AS Day08ClassCode,
           MAX(CASE WHEN x.DayNumber = 8 THEN x.ClassDescription END) AS Day08ClassDescription,
           MAX(CASE WHEN days.DayNumber = 9 THEN DATE_FORMAT(p.TimeFrom, '%H:%i') END) AS Day09TimeFrom, MAX(CASE WHEN x.DayNumber = 9 THEN x.Room END) AS Day09Room,
           MAX(CASE WHEN x.DayNumber = 9 THEN x.StaffMailNamePrimary END) AS Day09StaffMailNamePrimary, MAX(CASE WHEN x.DayNumber = 9 THEN x.ClassCode END) AS Day09ClassCode,
           MAX(CASE WHEN x.DayNumber = 9 THEN x.ClassDescription END) AS Day09ClassDescription,
           MAX(CASE WHEN days.DayNumber = 10 THEN DATE_FORMAT(p.TimeFrom, '%H:%i') END) AS Day10TimeFrom, MAX(CASE WHEN x.DayNumber = 10 THEN x.Room END) AS Day10Room,
           MAX(CASE WHEN x.DayNumber = 10 THEN x.StaffMailNamePrimary END) AS Day10StaffMailNamePrimary, MAX(CASE WHEN x.DayNumber = 10 THEN x.ClassCode END) AS Day10ClassCode,
           MAX(CASE WHEN x.DayNumber = 10 THEN x.ClassDescription END) AS Day10ClassDescription
    FROM renvivik_dbo.TimetablePeriods p
    JOIN renvivik_dbo.TimetableGroups g ON g.FileYear = p.FileYear AND g.TimetableGroup = p.TimetableGroup
    JOIN (SELECT d.DayNumber FROM (SELECT 1 AS DayNumber UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5
          UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9 UNION ALL SELECT 10) d) days ON days.DayNumber <= g.CycleDays
    LEFT JOIN (SELECT t.DayNumber, t.PeriodNumber, t.Room, t.StaffMailNamePrimary, t.ClassCode, t.ClassDescription
               FROM renvivik_dbo.StudentTimetable t WHERE t.ID = ID AND t.FileYear = FileYear AND t.FileSemester = FileSemester) x
         ON x.DayNumber = days.DayNumber AND x.PeriodNumber = p.PeriodNumber
    WHERE p.FileYear = FileYear AND p.TimetableGroup = grp
    GROUP BY p.PeriodNumber, p.PeriodNumberSeq, p.PeriodDescription, p.DefinitionDescription, p.TimeFrom
    ORDER BY p.TimeFrom;
END //

DELIMITER ;

-- Seed: student 2001 (Year 7) in the 2026 group "JS" (a five-day cycle from 2 February 2026), four periods with recess,
-- and her classes in the semester of her Students row (2026 semester 1, the one the portal asks for).
INSERT IGNORE INTO renvivik_dbo.TimetableGroups (FileYear, TimetableGroup, Description, CycleDays, ActualDaysInWeek, CycleStartDate)
VALUES (2026, 'JS', 'Junior School', 5, 5, '2026-02-02');
INSERT IGNORE INTO renvivik_dbo.TimetablePeriods (FileYear, TimetableGroup, PeriodNumber, PeriodNumberSeq, PeriodDescription, DefinitionDescription, TimeFrom, TimeTo)
VALUES (2026, 'JS', 1, 1, 'Period 1', 'Period 1', '08:50', '09:50'), (2026, 'JS', 2, 1, 'Period 2', 'Period 2', '09:50', '10:50'),
       (2026, 'JS', 3, 2, 'Recess', 'Recess', '10:50', '11:10'), (2026, 'JS', 4, 1, 'Period 3', 'Period 3', '11:10', '12:10');
INSERT IGNORE INTO renvivik_dbo.StudentTimetableGroups (ID, FileYear, TimetableGroup) VALUES (2001, 2026, 'JS');
INSERT IGNORE INTO renvivik_dbo.StudentTimetable (ID, FileYear, FileSemester, DayNumber, PeriodNumber, SubjectClassesSeq, ClassCode, ClassDescription, Room, StaffMailNamePrimary)
VALUES (2001, 2026, 1, 1, 1, 701, '07ENG1', 'Year 7 English', 'B12', 'Ms Rivers'),
       (2001, 2026, 1, 1, 2, 702, '07MAT1', 'Year 7 Mathematics', 'C03', 'Mr Stone'),
       (2001, 2026, 1, 1, 4, 703, '07SCI1', 'Year 7 Science', 'Lab 2', 'Dr Green'),
       (2001, 2026, 1, 2, 1, 702, '07MAT1', 'Year 7 Mathematics', 'C03', 'Mr Stone'),
       (2001, 2026, 1, 2, 2, 704, '07ART1', 'Year 7 Visual Art', 'Art 1', 'Mrs Brush'),
       (2001, 2026, 1, 3, 1, 701, '07ENG1', 'Year 7 English', 'B12', 'Ms Rivers'),
       (2001, 2026, 1, 4, 2, 703, '07SCI1', 'Year 7 Science', 'Lab 2', 'Dr Green'),
       (2001, 2026, 1, 5, 4, 704, '07ART1', 'Year 7 Visual Art', 'Art 1', 'Mrs Brush');
