-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's contacts page (contacts.aspx) — what CommunityManager.GetStudentContacts (Renvivik.CalnoNor.Manager) sends
-- through SynComPortDataAccessManager.GetStudentContacts (Renvivik.Database): dbo.spsCommPortalContacts (StudentID, YearLevel), two
-- result sets: the class contacts (read as Heading, SubHeading, StaffId, StaffDisplayName, StaffContactUsEmailAddress,
-- StaffContactUsPhone; grouped by Heading, then SubHeading) and the other contacts (SubHeading, StaffId,
-- StaffDisplayName, StaffContactUsEmailAddress, StaffContactUsPhone).
-- Then the seed of contacts for the seeded family (49_portal_seed.sql).
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

-- A staff member to contact about a year level (YearLevel NULL: every year level); class contacts are grouped under
-- a heading, other contacts (ClassContactFlag 0) stand under their role.
CREATE TABLE IF NOT EXISTS renvivik_dbo.CommPortalContactUs (
    CommPortalContactUsSeq   INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ClassContactFlag         TINYINT(1)    NOT NULL DEFAULT 1,
    YearLevel                INT           NULL,
    Heading                  VARCHAR(200)  NOT NULL DEFAULT '',
    SubHeading               VARCHAR(200)  NOT NULL,
    StaffId                  INT           NOT NULL,
    StaffDisplayName         VARCHAR(200)  NOT NULL,
    StaffContactUsEmailAddress VARCHAR(200) NULL,
    StaffContactUsPhone      VARCHAR(50)   NULL,
    SortOrder                INT           NOT NULL DEFAULT 0
);

DELIMITER //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommPortalContacts (IN StudentID INT, IN YearLevel INT)
BEGIN
    SELECT c.Heading, c.SubHeading, c.StaffId, c.StaffDisplayName, IFNULL(c.StaffContactUsEmailAddress, '') AS StaffContactUsEmailAddress,
           IFNULL(c.StaffContactUsPhone, '') AS StaffContactUsPhone
    FROM renvivik_dbo.CommPortalContactUs c
    WHERE c.ClassContactFlag = 1 AND (c.YearLevel IS NULL OR c.YearLevel = YearLevel)
    ORDER BY c.Heading, c.SubHeading, c.SortOrder, c.StaffDisplayName;

    SELECT c.SubHeading, c.StaffId, c.StaffDisplayName, IFNULL(c.StaffContactUsEmailAddress, '') AS StaffContactUsEmailAddress,
           IFNULL(c.StaffContactUsPhone, '') AS StaffContactUsPhone
    FROM renvivik_dbo.CommPortalContactUs c
    WHERE c.ClassContactFlag = 0 AND (c.YearLevel IS NULL OR c.YearLevel = YearLevel)
    ORDER BY c.SortOrder, c.SubHeading;
END //

DELIMITER ;

-- Seed: the year 7 coordinator and English teacher, the year 10 coordinator, the school's reception.
INSERT IGNORE INTO renvivik_dbo.CommPortalContactUs (CommPortalContactUsSeq, ClassContactFlag, YearLevel, Heading, SubHeading, StaffId, StaffDisplayName, StaffContactUsEmailAddress, StaffContactUsPhone, SortOrder)
VALUES (1, 1, 7, 'Year 7', 'Year 7 Coordinator', 3101, 'Mr D Nguyen', 'd.nguyen@school.example.org', '03 9555 0107', 10),
       (2, 1, 7, 'Year 7', 'Year 7 English', 3102, 'Ms J Harper', 'j.harper@school.example.org', NULL, 20),
       (3, 1, 10, 'Year 10', 'Year 10 Coordinator', 3103, 'Mrs P Walsh', 'p.walsh@school.example.org', '03 9555 0110', 10),
       (4, 0, NULL, '', 'Reception', 3100, 'Front Office', 'office@school.example.org', '03 9555 0100', 10);
