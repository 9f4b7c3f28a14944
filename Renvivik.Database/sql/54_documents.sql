-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's documents (docs.aspx) — what DocumentManager (Renvivik.CalnoNor.Manager) sends through
-- SynComPortDataAccessManager.GetPortalDocumentManagementDataTable (Renvivik.Database) on the media connection:
-- media.spsCommPortalDocumentManagement (UserID, SelectedID, DateRangeCode), one row per document in classification
-- order, read as ClassificationCode, ClassificationDescription, tDocumentsSeq, Description, DocumentType,
-- DocumentCreatedDate, OnlyStoreFilePath, FilePathOnlyText, FilePathOnlyHint, SourcePath, StudentReportsArchiveFlag.
-- Then the seed of documents for the seeded family (49_portal_seed.sql).
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

CREATE TABLE IF NOT EXISTS renvivik_media.DocumentClassifications (
    ClassificationCode       VARCHAR(20)   NOT NULL PRIMARY KEY,
    Description              VARCHAR(200)  NOT NULL,
    SortOrder                INT           NOT NULL DEFAULT 0,
    CommPortalFlag           TINYINT(1)    NOT NULL DEFAULT 1
);
-- A member's document: a file kept in the database (blob elsewhere) or only a path or address (OnlyStoreFilePath 1).
CREATE TABLE IF NOT EXISTS renvivik_media.tDocuments (
    tDocumentsSeq            INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ID                       INT           NOT NULL,
    ClassificationCode       VARCHAR(20)   NOT NULL,
    Description              VARCHAR(500)  NOT NULL,
    DocumentType             VARCHAR(20)   NOT NULL,
    DocumentCreatedDate      DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP,
    OnlyStoreFilePath        TINYINT(1)    NOT NULL DEFAULT 0,
    SourcePath               VARCHAR(1000) NULL,
    StudentReportsArchiveFlag TINYINT(1)   NOT NULL DEFAULT 0,
    CommPortalVisibleFlag    TINYINT(1)    NOT NULL DEFAULT 1
);
-- The file itself (viewdoc.aspx sends it).
ALTER TABLE renvivik_media.tDocuments ADD COLUMN IF NOT EXISTS Document LONGBLOB NULL;

DELIMITER //

-- The documents of the selected member (the signed-in member's own or a student's of the member's family) shown on
-- the portal, of a period: ALL (or empty) all, 1M the last month, 1Y the last year; newest first in each classification.
CREATE OR REPLACE PROCEDURE renvivik_media.spsCommPortalDocumentManagement (IN UserID INT, IN SelectedID INT, IN DateRangeCode VARCHAR(10))
    COMMENT 'defaults: DateRangeCode=NULL'
BEGIN
    SELECT c.ClassificationCode, c.Description AS ClassificationDescription, d.tDocumentsSeq, d.ID, d.Description, d.DocumentType,
           DATE_FORMAT(d.DocumentCreatedDate, '%d/%m/%Y') AS DocumentCreatedDate, d.OnlyStoreFilePath,
           CASE WHEN d.OnlyStoreFilePath = 1 THEN 'Ask the school' ELSE '' END AS FilePathOnlyText,
           CASE WHEN d.OnlyStoreFilePath = 1 THEN IFNULL(d.SourcePath, '') ELSE '' END AS FilePathOnlyHint,
           IFNULL(d.SourcePath, '') AS SourcePath, d.StudentReportsArchiveFlag
    FROM renvivik_media.tDocuments d
    JOIN renvivik_media.DocumentClassifications c ON c.ClassificationCode = d.ClassificationCode
    WHERE c.CommPortalFlag = 1 AND d.CommPortalVisibleFlag = 1 AND d.ID = SelectedID
      AND (SelectedID = UserID OR SelectedID IN (SELECT sc.StudentID FROM renvivik_dbo.StudentContacts sc WHERE sc.ContactID = UserID AND sc.PortalApprovalFlag = 1))
      AND (IFNULL(DateRangeCode, '') IN ('', 'ALL')
           OR (DateRangeCode = '1M' AND d.DocumentCreatedDate >= NOW() - INTERVAL 1 MONTH)
           OR (DateRangeCode = '1Y' AND d.DocumentCreatedDate >= NOW() - INTERVAL 1 YEAR))
    ORDER BY c.SortOrder, c.ClassificationCode, d.DocumentCreatedDate DESC;
END //

-- One document with its file (viewdoc.aspx), and one of the student reports archive (sra=1), which holds the archived
-- reports among the documents.
CREATE OR REPLACE PROCEDURE renvivik_media.spsDocumentBlobs (IN tDocumentsSeq INT)
BEGIN
    SELECT d.tDocumentsSeq, d.ID, d.Description, d.DocumentType, d.Document
    FROM renvivik_media.tDocuments d WHERE d.tDocumentsSeq = tDocumentsSeq;
END //

CREATE OR REPLACE PROCEDURE renvivik_media.spgStudentReportsArchive (IN StudentReportsArchiveSeq INT)
BEGIN
    SELECT d.tDocumentsSeq AS StudentReportsArchiveSeq, d.ID, d.Description, d.DocumentType, d.Document
    FROM renvivik_media.tDocuments d WHERE d.tDocumentsSeq = StudentReportsArchiveSeq AND d.StudentReportsArchiveFlag = 1;
END //

DELIMITER ;

-- Seed: student 2001's semester report and her enrolment form of 2020, the parent's newsletter (an address only).
INSERT IGNORE INTO renvivik_media.DocumentClassifications (ClassificationCode, Description, SortOrder)
VALUES ('REPORTS', 'Reports', 10), ('FORMS', 'Forms', 20), ('NEWS', 'Newsletters', 30);
INSERT IGNORE INTO renvivik_media.tDocuments (tDocumentsSeq, ID, ClassificationCode, Description, DocumentType, DocumentCreatedDate, OnlyStoreFilePath, SourcePath, StudentReportsArchiveFlag)
VALUES (1, 2001, 'REPORTS', '2026 Semester 1 Report', 'PDF', '2026-06-30 10:00', 0, NULL, 1),
       (2, 2001, 'FORMS', 'Enrolment Form', 'PDF', '2020-02-10 09:00', 0, NULL, 0),
       (3, 1001, 'NEWS', 'Term 4 Newsletter', 'URL', '2026-10-12 09:00', 1, 'https://school.example.org/news/term4', 0);
-- the report's and the form's files (a one-page PDF each), and a document of another family (member 2999)
INSERT IGNORE INTO renvivik_media.tDocuments (tDocumentsSeq, ID, ClassificationCode, Description, DocumentType, DocumentCreatedDate)
VALUES (900, 2999, 'FORMS', 'Another Family Form', 'PDF', '2026-02-10 09:00');
UPDATE renvivik_media.tDocuments
SET Document = CONCAT('%PDF-1.4\n1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj\n2 0 obj<</Type/Pages/Kids[3 0 R]/Count 1>>endobj\n',
                      '3 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 595 842]>>endobj\ntrailer<</Root 1 0 R>>\n%%EOF\n')
WHERE tDocumentsSeq IN (1, 2, 900) AND Document IS NULL;
