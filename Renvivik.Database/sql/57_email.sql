-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's "email the school" page (email.aspx) — what its managers (Renvivik.CalnoNor.Manager) send through
-- SynComPortDataAccessManager (Renvivik.Database): dbo.spsEmailsForCommunityMember (CommunityID), the member's addresses read as
-- ID, Email, EmailCode (H home, O other/work), DefaultEmailCode (the member's default: O, or B or blank for H); the
-- ad-hoc "SELECT Code FROM dbo.luDocumentClassification WHERE SynergyMeaning = 'PortalEmail' AND ActiveFlag = 1" and
-- media.spiDocuments (ID, Description, DocumentCreatedByID, DocumentModifiedByID, Document, DocumentType, SourceRef,
-- ClassificationCode) that record the sent mail against the student (DocumentManager.InsertDocument).
-- Then the seed of addresses for the seeded family (49_portal_seed.sql).
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

-- A member's addresses by kind (H home, O other/work); Community.DefaultEmail stays the one the mails use.
CREATE TABLE IF NOT EXISTS renvivik_dbo.CommunityEmails (
    ID                       INT           NOT NULL,
    EmailCode                VARCHAR(5)    NOT NULL,
    Email                    VARCHAR(200)  NOT NULL,
    DefaultEmailCode         VARCHAR(5)    NOT NULL DEFAULT '',
    PRIMARY KEY (ID, EmailCode)
);

-- Document classifications with their meaning to the system; 'PortalEmail' files the mails sent from the portal.
CREATE TABLE IF NOT EXISTS renvivik_dbo.luDocumentClassification (
    Code                     VARCHAR(20)   NOT NULL PRIMARY KEY,
    Description              VARCHAR(200)  NOT NULL,
    SynergyMeaning           VARCHAR(50)   NULL,
    ActiveFlag               TINYINT(1)    NOT NULL DEFAULT 1
);

-- The stored content of a document and who made it (the documents page reads the other columns).
ALTER TABLE renvivik_media.tDocuments
    ADD COLUMN IF NOT EXISTS Document LONGBLOB NULL,
    ADD COLUMN IF NOT EXISTS DocumentCreatedByID INT NULL,
    ADD COLUMN IF NOT EXISTS DocumentModifiedByID INT NULL,
    ADD COLUMN IF NOT EXISTS SourceRef VARCHAR(200) NULL;

DELIMITER //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsEmailsForCommunityMember (IN CommunityID INT)
BEGIN
    SELECT e.ID, e.Email, e.EmailCode, e.DefaultEmailCode
    FROM renvivik_dbo.CommunityEmails e
    WHERE e.ID = CommunityID
    ORDER BY e.EmailCode;
END //

CREATE OR REPLACE PROCEDURE renvivik_media.spiDocuments (IN ID INT, IN Description VARCHAR(500), IN DocumentCreatedByID INT,
    IN DocumentModifiedByID INT, IN Document LONGBLOB, IN DocumentType VARCHAR(20), IN SourceRef VARCHAR(200),
    IN ClassificationCode VARCHAR(20))
BEGIN
    INSERT INTO renvivik_media.tDocuments (ID, ClassificationCode, Description, DocumentType, Document, DocumentCreatedByID,
                                           DocumentModifiedByID, SourceRef)
    VALUES (ID, ClassificationCode, Description, DocumentType, Document, DocumentCreatedByID, DocumentModifiedByID, SourceRef);
END //

DELIMITER ;

-- Seed: the parent's home address (her default) and work address; the student 2001 has none on this list.
INSERT IGNORE INTO renvivik_dbo.CommunityEmails (ID, EmailCode, Email, DefaultEmailCode)
VALUES (1001, 'H', 'jane.citizen@example.org', 'B'),
       (1001, 'O', 'jane.citizen@work.example.org', 'B');
INSERT IGNORE INTO renvivik_dbo.luDocumentClassification (Code, Description, SynergyMeaning, ActiveFlag)
VALUES ('PEMAIL', 'Portal email', 'PortalEmail', 1);
-- The school lets its contacts be mailed through the portal (mode 1: contacts.aspx links to email.aspx), with a
-- heading on each mail.
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('CommunityPortal', 'Email', 'StaffEmailMode', '', '', 'Int', '1', 'Mail to staff: 0 off, 1 through the portal, 2 direct, 3 both (sent from the portal address)'),
    ('CommunityPortal', 'Email', 'PortalMailMessage', '', '', 'String',
     'This message was sent by [ContactName] about [StudentName] through the community portal.', 'Heading of a mail sent from email.aspx');
