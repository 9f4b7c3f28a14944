-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's calendar (calendar.aspx) — what CalendarManager (Renvivik.CalnoNor.Manager) sends through
-- SynComPortDataAccessManager.GetCalendarAppointment (Renvivik.Database): dbo.spsCalendarAppointmentWeb (ID, FromDateTime, ToDateTime);
-- the page shows MonthName, Date, DayName, TimeText, Subject and Location, keyed by CalendarAppointmentSeq, and marks the
-- first row of each day by StartDateGroupBreak = 1. Then the seed of the calendar for the seeded family (49_portal_seed.sql).
-- Procedure parameters carry the SQL Server names without '@'. Re-runnable: tables are created only if missing, routines are replaced.

-- The school's calendar: an appointment for the whole school (ID NULL) or for one member (a student, a parent).
CREATE TABLE IF NOT EXISTS renvivik_dbo.CalendarAppointments (
    CalendarAppointmentSeq   INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ID                       INT           NULL,
    StartDateTime            DATETIME      NOT NULL,
    EndDateTime              DATETIME      NULL,
    Subject                  VARCHAR(500)  NOT NULL,
    Location                 VARCHAR(500)  NULL,
    PortalVisibleFlag        TINYINT(1)    NOT NULL DEFAULT 1
);

DELIMITER //

-- The appointments a member sees between two times (both inclusive): the school's, the member's own, those of the
-- member's students (a parent) and of the member's parents (a student), in time order.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCalendarAppointmentWeb (IN ID INT, IN FromDateTime DATETIME, IN ToDateTime DATETIME)
BEGIN
    SELECT a.CalendarAppointmentSeq, a.ID, a.StartDateTime, a.EndDateTime, a.Subject, a.Location,
           DATE_FORMAT(a.StartDateTime, '%M %Y') AS MonthName, DATE_FORMAT(a.StartDateTime, '%d') AS Date,
           DATE_FORMAT(a.StartDateTime, '%W') AS DayName,
           CONCAT(DATE_FORMAT(a.StartDateTime, '%H:%i'), IFNULL(CONCAT(' - ', DATE_FORMAT(a.EndDateTime, '%H:%i')), '')) AS TimeText,
           CASE WHEN ROW_NUMBER() OVER (PARTITION BY DATE(a.StartDateTime) ORDER BY a.StartDateTime, a.CalendarAppointmentSeq) = 1
                THEN 1 ELSE 0 END AS StartDateGroupBreak
    FROM renvivik_dbo.CalendarAppointments a
    WHERE a.PortalVisibleFlag = 1 AND a.StartDateTime BETWEEN FromDateTime AND ToDateTime
      AND (a.ID IS NULL OR a.ID = ID
           OR a.ID IN (SELECT sc.StudentID FROM renvivik_dbo.StudentContacts sc WHERE sc.ContactID = ID)
           OR a.ID IN (SELECT sc.ContactID FROM renvivik_dbo.StudentContacts sc WHERE sc.StudentID = ID))
    ORDER BY a.StartDateTime, a.CalendarAppointmentSeq;
END //

DELIMITER ;

-- Seed: the calendar is on, with its top text and its sub menu's text; two appointments today (the page shows from today to the year's end,
-- so each run of this file moves them to the day it runs): one for the school, one for student 2001.
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('System', 'Calendar', 'Enabled', '', '', 'Bool', 'True', 'The portal shows the school calendar'),
    ('CommunityPortal', 'CustomHTML', 'Calendar', 'Top', '', 'String', '<h2>[SchoolName] calendar</h2>', 'Calendar page: top'),
    ('CommunityPortal', 'Pages', 'Calendar', 'TopMenu', 'SchoolCalendarText', 'String', 'School Calendar', 'Calendar page: its sub menu''s entry');
INSERT INTO renvivik_dbo.CalendarAppointments (CalendarAppointmentSeq, ID, StartDateTime, EndDateTime, Subject, Location)
VALUES (1, NULL, CURDATE() + INTERVAL 18 HOUR + INTERVAL 30 MINUTE, CURDATE() + INTERVAL 21 HOUR, 'Presentation Night', 'School Hall'),
       (2, 2001, CURDATE() + INTERVAL 15 HOUR + INTERVAL 30 MINUTE, CURDATE() + INTERVAL 16 HOUR + INTERVAL 30 MINUTE, 'Year 7 Music Recital', 'Music Room'),
       (3, 900, CURDATE() + INTERVAL 8 HOUR, NULL, 'Staff Briefing', 'Staff Room')
ON DUPLICATE KEY UPDATE StartDateTime = VALUES(StartDateTime), EndDateTime = VALUES(EndDateTime);
