-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's parent–teacher interview schedule, printed and emailed (pti_print.aspx and the email
-- control UCtrlEmailSchedule with Miscelaneous_ajax.ashx "emailPTISchedule") — what PTIManager (Renvivik.CalnoNor.Manager) sends through
-- SynComPortDataAccessManager (Renvivik.Database):
--   dbo.spsPTInterviewContactSchedule (PTICycleCode, StudentID, ContactID): the interviews of one cycle booked by the
--     contact (or about the student), ordered by session and time, read as PTISessionSeq, SessionDay, SessionDate,
--     SessionDescriptionFull and ScheduleLine. A blank cycle code (pti_print.aspx without ?cc=; the emailed schedule
--     reads the cycle the page showed from a cache entry) is the current cycle: the one with the next session from
--     today, else the one with the latest session.
-- Then the seed: two cycles (Term 4 2026 with two evenings a week from the day this file runs, and the past Term 2),
-- parent 1001's bookings in both, one of another family; the schedule page's menu item; its top and bottom text and the
-- email body (HTML).
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

CREATE TABLE IF NOT EXISTS renvivik_dbo.PTICycles (
    PTICycleCode             VARCHAR(20)   NOT NULL PRIMARY KEY,
    Description              VARCHAR(200)  NOT NULL,
    FileYear                 INT           NOT NULL
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.PTISessions (
    PTISessionSeq            INT           NOT NULL PRIMARY KEY,
    PTICycleCode             VARCHAR(20)   NOT NULL,
    SessionDate              DATE          NOT NULL,
    Description              VARCHAR(200)  NOT NULL,
    Location                 VARCHAR(200)  NULL,
    RealSessionFlag          TINYINT(1)    NOT NULL DEFAULT 1,
    PortalFlag               TINYINT(1)    NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.PTISessionSlots (
    PTISessionSlotSeq        INT           NOT NULL PRIMARY KEY,
    PTISessionSeq            INT           NOT NULL,
    TimeStart                TIME          NOT NULL,
    TimeEnd                  TIME          NOT NULL
);
-- The teachers who interview, with their rooms.
CREATE TABLE IF NOT EXISTS renvivik_dbo.PTIStaff (
    StaffID                  INT           NOT NULL PRIMARY KEY,
    MailNamePrimary          VARCHAR(200)  NOT NULL,
    Room                     VARCHAR(50)   NULL
);
-- A booking: a teacher's slot taken by a contact about a student (ID).
CREATE TABLE IF NOT EXISTS renvivik_dbo.PTInterviews (
    PTISessionSlotSeq        INT           NOT NULL,
    StaffID                  INT           NOT NULL,
    ContactID                INT           NOT NULL,
    ID                       INT           NOT NULL,
    CommPortalFlag           TINYINT(1)    NOT NULL DEFAULT 1,
    PRIMARY KEY (PTISessionSlotSeq, StaffID)
);

DELIMITER //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsPTInterviewContactSchedule (IN PTICycleCode VARCHAR(20), IN StudentID INT, IN ContactID INT)
    COMMENT 'defaults: PTICycleCode=NULL, StudentID=NULL, ContactID=NULL'
BEGIN
    DECLARE vCycle VARCHAR(20) DEFAULT NULLIF(TRIM(PTICycleCode), '');
    IF vCycle IS NULL THEN
        SELECT s.PTICycleCode INTO vCycle FROM renvivik_dbo.PTISessions s
        ORDER BY s.SessionDate < CURDATE(), CASE WHEN s.SessionDate >= CURDATE() THEN s.SessionDate END, s.SessionDate DESC LIMIT 1;
    END IF;
    SELECT s.PTISessionSeq, DAYNAME(s.SessionDate) AS SessionDay, CAST(s.SessionDate AS DATETIME) AS SessionDate,
           CONCAT(s.Description, IF(IFNULL(s.Location, '') = '', '', CONCAT(', ', s.Location))) AS SessionDescriptionFull,
           CONCAT(TIME_FORMAT(sl.TimeStart, '%l:%i %p'), ' - ', TIME_FORMAT(sl.TimeEnd, '%l:%i %p'), ': ', st.MailNamePrimary,
                  IF(IFNULL(st.Room, '') = '', '', CONCAT(' (', st.Room, ')')), ' about ', IFNULL(c.Preferred, c.Given1), ' ', c.Surname) AS ScheduleLine
    FROM renvivik_dbo.PTInterviews i
    JOIN renvivik_dbo.PTISessionSlots sl ON sl.PTISessionSlotSeq = i.PTISessionSlotSeq
    JOIN renvivik_dbo.PTISessions s ON s.PTISessionSeq = sl.PTISessionSeq
    JOIN renvivik_dbo.PTIStaff st ON st.StaffID = i.StaffID
    JOIN renvivik_dbo.Community c ON c.ID = i.ID
    WHERE s.PTICycleCode = vCycle
      AND ((ContactID IS NOT NULL AND i.ContactID = ContactID) OR (StudentID IS NOT NULL AND i.ID = StudentID))
    ORDER BY s.SessionDate, s.PTISessionSeq, sl.TimeStart;
END //

DELIMITER ;

-- Seed: Term 4 interviews a week and eight days from the day this file runs (re-running moves them), Term 2's in June.
INSERT IGNORE INTO renvivik_dbo.PTICycles (PTICycleCode, Description, FileYear)
VALUES ('T4-2026', 'Term 4 2026 interviews', 2026), ('T2-2026', 'Term 2 2026 interviews', 2026);
INSERT INTO renvivik_dbo.PTISessions (PTISessionSeq, PTICycleCode, SessionDate, Description, Location)
VALUES (631, 'T4-2026', CURDATE() + INTERVAL 7 DAY, 'Senior School interviews', 'School Hall'),
       (632, 'T4-2026', CURDATE() + INTERVAL 8 DAY, 'Middle School interviews', 'Library'),
       (633, 'T2-2026', '2026-06-17', 'Mid-year interviews', 'School Hall')
ON DUPLICATE KEY UPDATE SessionDate = VALUES(SessionDate);
INSERT IGNORE INTO renvivik_dbo.PTISessionSlots (PTISessionSlotSeq, PTISessionSeq, TimeStart, TimeEnd)
VALUES (6311, 631, '16:00', '16:10'), (6312, 631, '16:20', '16:30'), (6321, 632, '17:00', '17:10'), (6331, 633, '15:30', '15:40');
INSERT IGNORE INTO renvivik_dbo.PTIStaff (StaffID, MailNamePrimary, Room)
VALUES (6301, 'Ms J Harper', 'Room B12'), (6302, 'Mr T Okafor', 'Room C4'), (6303, 'Mrs L Nguyen', NULL);
-- Booked in another order than they happen (the schedule orders them); 1002's booking is another family's.
INSERT IGNORE INTO renvivik_dbo.PTInterviews (PTISessionSlotSeq, StaffID, ContactID, ID)
VALUES (6321, 6303, 1001, 2001), (6312, 6302, 1001, 2002), (6311, 6301, 1001, 2001), (6311, 6302, 1002, 2003),
       (6331, 6301, 1001, 2002);

-- The schedule page (parents), its texts and the mail's body.
INSERT IGNORE INTO renvivik_dbo.WebItems (WebItemSeq, PageName, PageURL, ParentWebItemSeq, SortOrder, EnabledFlag, SystemFlag, TypeCode)
VALUES (630, 'Interview Schedule', 'pti_print.aspx', 0, 120, 1, 1, 'PAGE');
INSERT IGNORE INTO renvivik_dbo.WebItemAttribute (WebItemSeq, AttributeType, AttributeValue, ActiveFlag, YearLevelCampus, YearLevelGroup)
VALUES (630, 'StudentContactEnabled', '1', 1, '', '');
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('CommunityPortal', 'CustomHTML', 'PTIPrint', 'Top', '', 'String', '<h2>[SchoolName] parent teacher interviews</h2>', 'Interview schedule print: top'),
    ('CommunityPortal', 'CustomHTML', 'PTIPrint', 'Bottom', '', 'String', '<p>Please arrive five minutes before your first interview.</p>', 'Interview schedule print: bottom'),
    ('PTInterviews', 'Sessions', 'Email', 'Body', '', 'String', '<p>Here is your parent teacher interview schedule.</p>', 'Interview schedule mail: body (HTML or text)'),
    ('PTInterviews', 'Sessions', 'Email', 'MailingFormat', '', 'Int', '0', 'Interview schedule mail: 0 the name, 1 the mail salutation'),
    ('SYSTEM', 'INSTALL', 'NAME', '', '', 'String', 'Renvivik College', 'Name of the school as installed (mail subjects)');
