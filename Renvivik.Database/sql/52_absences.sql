-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's absences (absences.aspx) — what AbsenceEventsManager (Renvivik.CalnoNor.Manager) sends through
-- SynComPortDataAccessManager.GetAbsenceEventsDataTable (Renvivik.Database): dbo.spsAbsenceEvents (ID, FileYear, CommPortalFlag), read
-- as AbsenceEventTypeCode, OutDateTimeStr, InDateTimeStr, AbsenceTypeDescription, AbsenceReasonDescription, EventComment,
-- ApprovedFlag, LateArrivalFlag, NoteReceivedFlag. Then the seed of absences for student 2001 (49_portal_seed.sql).
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

CREATE TABLE IF NOT EXISTS renvivik_dbo.LookupAbsenceTypes (
    Code                     VARCHAR(10)   NOT NULL PRIMARY KEY,
    Description              VARCHAR(100)  NOT NULL
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.LookupAbsenceReasons (
    Code                     VARCHAR(10)   NOT NULL PRIMARY KEY,
    Description              VARCHAR(100)  NOT NULL
);
-- A student's absence event: out and back in (event types e.g. ABS absent all day, PAR partial, LATE arrived late).
CREATE TABLE IF NOT EXISTS renvivik_dbo.AbsenceEvents (
    AbsenceEventsSeq         INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ID                       INT           NOT NULL,
    AbsenceEventTypeCode     VARCHAR(10)   NOT NULL,
    OutDateTime              DATETIME      NOT NULL,
    InDateTime               DATETIME      NULL,
    AbsenceType              VARCHAR(10)   NULL,
    AbsenceReason            VARCHAR(10)   NULL,
    EventComment             VARCHAR(1000) NULL,
    ApprovedFlag             TINYINT(1)    NOT NULL DEFAULT 0,
    LateArrivalFlag          TINYINT(1)    NOT NULL DEFAULT 0,
    NoteReceivedFlag         TINYINT(1)    NOT NULL DEFAULT 0,
    CommPortalVisibleFlag    TINYINT(1)    NOT NULL DEFAULT 1
);

DELIMITER //

-- A student's absences in a year, latest first; the portal (CommPortalFlag 1) sees only those shown to it.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsAbsenceEvents (IN ID INT, IN FileYear INT, IN CommPortalFlag TINYINT(1))
    COMMENT 'defaults: CommPortalFlag=0'
BEGIN
    SELECT e.AbsenceEventsSeq, e.ID, e.AbsenceEventTypeCode, e.OutDateTime, e.InDateTime,
           DATE_FORMAT(e.OutDateTime, '%d/%m/%Y %H:%i') AS OutDateTimeStr, IFNULL(DATE_FORMAT(e.InDateTime, '%d/%m/%Y %H:%i'), '') AS InDateTimeStr,
           IFNULL(t.Description, '') AS AbsenceTypeDescription, IFNULL(r.Description, '') AS AbsenceReasonDescription,
           IFNULL(e.EventComment, '') AS EventComment, e.ApprovedFlag, e.LateArrivalFlag, e.NoteReceivedFlag
    FROM renvivik_dbo.AbsenceEvents e
    LEFT JOIN renvivik_dbo.LookupAbsenceTypes t ON t.Code = e.AbsenceType
    LEFT JOIN renvivik_dbo.LookupAbsenceReasons r ON r.Code = e.AbsenceReason
    WHERE e.ID = ID AND YEAR(e.OutDateTime) = FileYear AND (IFNULL(CommPortalFlag, 0) = 0 OR e.CommPortalVisibleFlag = 1)
    ORDER BY e.OutDateTime DESC;
END //

DELIMITER ;

-- Seed: two absences of student 2001 in 2026 (one approved with a note, one late arrival) and one of 2025.
INSERT IGNORE INTO renvivik_dbo.LookupAbsenceTypes (Code, Description) VALUES ('EXP', 'Explained'), ('UNX', 'Unexplained');
INSERT IGNORE INTO renvivik_dbo.LookupAbsenceReasons (Code, Description) VALUES ('ILL', 'Illness'), ('MED', 'Medical appointment'), ('TRN', 'Transport delay');
INSERT IGNORE INTO renvivik_dbo.AbsenceEvents (AbsenceEventsSeq, ID, AbsenceEventTypeCode, OutDateTime, InDateTime, AbsenceType, AbsenceReason, EventComment, ApprovedFlag, LateArrivalFlag, NoteReceivedFlag)
VALUES (1, 2001, 'ABS', '2026-03-09 08:45', '2026-03-09 15:15', 'EXP', 'ILL', 'Flu, two days at home', 1, 0, 1),
       (2, 2001, 'LATE', '2026-05-18 08:45', '2026-05-18 09:35', 'UNX', 'TRN', 'Bus broke down', 0, 1, 0),
       (3, 2001, 'PAR', '2025-08-04 13:00', '2025-08-04 15:15', 'EXP', 'MED', 'Dentist', 1, 0, 1);
