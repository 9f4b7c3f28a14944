-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's student results (stures.aspx) — what AssessmentManager, StudentManager and ReportManager
-- (Renvivik.CalnoNor.Manager) send through SynComPortDataAccessManager (Renvivik.Database):
--   dbo.spsCommPortalSARClasses (StudentID, FileYear, FileSemester): the student's classes of the semester, read as
--     SubjectClassesSeq, ClassCode, ClassCampus, Description, FileType, FileTypeDescription, AssessmentReportStyle,
--     CommPortalLastPrintedString, SubjectAssessmentOverview;
--   dbo.spgCommPortalSubjectClassDescription (FileYear, FileSemester, ClassCode, SubjectClassesSeq, OUT Description);
--   dbo.spsCommPortalSARAssessmentResults (ID, FileYear, FileSemester, ClassCampus, ClassCode, UserID,
--     ShowSinceLastLoginFlag): the class results, read as SubjectClassesSeq, AreaHeading, AreaOverview, AreaResultType,
--     CommPortalMeaning, SynergyMeaning, ResultDescription, TopicComment, ResultDateString, PortalShowResultDatesColumnFlag;
--   dbo.spsCommPortalSAROverallComment (StudentID, SubjectClassesSeq, UserID, ShowSinceLastLoginFlag): OverallComment,
--     ModifiedCommentDateString;
--   dbo.spsCommPortalSARClassStaff (FileYear, FileSemester, ClassCampus, ClassCode, FileType): MailNamePrimary, OccupEmail;
--   dbo.spsStudentAssessmentMarkbook (ID): SubjectClassesSeq, Heading, Result, TopicComment, ResultType, MarkOutof,
--     WeightingFactor, ResultDateString;
--   dbo.LookupYearLevelStudentReportsExtra (StudentID, CommPortalFlag, PrintAfterFlag): Description, ReportCode, Campus;
--   dbo.GetCommPortalMeaning (Code): CommPortalMeaning of a report;
--   dbo.spsStudentDetails (StudentID, FileYear): YearLevel, House, Form, Tutor, StudiesCode;
--   media.spsCommPortalSyllabusDocuments (SubjectClassesSeq): Description, DocumentStoredFlag, tDocumentsSeq, SourcePath;
--   media.spsPhoto (UserID or the staff side's UserIDCsv, ImageResolution: T the thumbnail the portal asks): ID, Photo
--     (showpic.ashx sends it; the flag of GetCommunityHasPhotoFlag is whether a row comes back).
-- And the self-assessment (selfassessment.aspx): dbo.spsStudentAssessmentCommentPortalEntry (StudentID, FileYear,
--   FileSemester): the areas whose comment the student writes, read as StudentAssessmentResultsSeq, ClassDescription,
--   AssessAreaHeading, PortalPrompt, TopicComment; dbo.spuStudentAssessmentCommentPortalEntry
--   (StudentAssessmentResultsSeq, StudentComment) saves one.
-- Then the seed of results for the seeded family (49_portal_seed.sql).
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

CREATE TABLE IF NOT EXISTS renvivik_dbo.SubjectClasses (
    SubjectClassesSeq        INT           NOT NULL PRIMARY KEY,
    FileYear                 INT           NOT NULL,
    FileSemester             INT           NOT NULL,
    ClassCampus              VARCHAR(10)   NOT NULL,
    ClassCode                VARCHAR(20)   NOT NULL,
    Description              VARCHAR(200)  NOT NULL,
    FileType                 VARCHAR(10)   NOT NULL DEFAULT 'A',
    FileTypeDescription      VARCHAR(100)  NOT NULL DEFAULT 'Academic',
    AssessmentReportStyle    VARCHAR(20)   NOT NULL DEFAULT '',
    SubjectAssessmentOverview VARCHAR(2000) NULL
);
-- A student's enrolment in a class, with the overall comment and when the report was last printed on the portal.
CREATE TABLE IF NOT EXISTS renvivik_dbo.StudentClasses (
    ID                       INT           NOT NULL,
    SubjectClassesSeq        INT           NOT NULL,
    OverallComment           VARCHAR(4000) NULL,
    OverallCommentModifiedDate DATETIME    NULL,
    CommPortalLastPrintedDate DATETIME     NULL,
    PRIMARY KEY (ID, SubjectClassesSeq)
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.SubjectClassStaff (
    SubjectClassesSeq        INT           NOT NULL,
    MailNamePrimary          VARCHAR(200)  NOT NULL,
    OccupEmail               VARCHAR(200)  NULL,
    PRIMARY KEY (SubjectClassesSeq, MailNamePrimary)
);
-- The reported areas of a class (a heading, a result or a comment) and a student's result in each.
CREATE TABLE IF NOT EXISTS renvivik_dbo.SubjectAssessmentAreas (
    SubjectAssessmentAreasSeq INT          NOT NULL PRIMARY KEY,
    SubjectClassesSeq        INT           NOT NULL,
    SortOrder                INT           NOT NULL DEFAULT 0,
    AreaHeading              VARCHAR(200)  NOT NULL,
    AreaOverview             VARCHAR(2000) NULL,
    AreaResultType           VARCHAR(20)   NOT NULL,
    CommPortalMeaning        VARCHAR(30)   NOT NULL DEFAULT 'RESULT',
    SynergyMeaning           VARCHAR(30)   NOT NULL DEFAULT 'RESULT',
    PortalPrompt             VARCHAR(500)  NULL      -- set: the student writes this area's comment on the portal
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.StudentAssessmentResults (
    StudentAssessmentResultsSeq INT        NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ID                       INT           NOT NULL,
    SubjectAssessmentAreasSeq INT          NOT NULL,
    ResultDescription        VARCHAR(200)  NULL,
    TopicComment             VARCHAR(4000) NULL,
    ResultDate               DATETIME      NULL,
    UNIQUE KEY (ID, SubjectAssessmentAreasSeq)
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.StudentAssessmentMarkbook (
    ID                       INT           NOT NULL,
    SubjectClassesSeq        INT           NOT NULL,
    Heading                  VARCHAR(200)  NOT NULL,
    Result                   VARCHAR(50)   NULL,
    TopicComment             VARCHAR(2000) NULL,
    ResultType               VARCHAR(20)   NULL,
    MarkOutof                VARCHAR(20)   NULL,
    WeightingFactor          VARCHAR(20)   NULL,
    ResultDate               DATETIME      NULL
);
-- Extra reports of a year level printed before (PrintAfterFlag 0) or after (1) the class reports.
CREATE TABLE IF NOT EXISTS renvivik_dbo.luYearLevelStudentReportsExtra (
    YearLevel                VARCHAR(10)   NOT NULL,
    Campus                   VARCHAR(10)   NOT NULL,
    ReportCode               VARCHAR(20)   NOT NULL,
    Description              VARCHAR(200)  NOT NULL,
    PrintAfterFlag           TINYINT(1)    NOT NULL DEFAULT 0,
    CommPortalFlag           TINYINT(1)    NOT NULL DEFAULT 1,
    PRIMARY KEY (YearLevel, Campus, ReportCode)
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.luReports (
    Code                     VARCHAR(20)   NOT NULL PRIMARY KEY,
    CommPortalMeaning        VARCHAR(30)   NOT NULL
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.StudentYearDetails (
    ID                       INT           NOT NULL,
    FileYear                 INT           NOT NULL,
    House                    VARCHAR(50)   NULL,
    Form                     VARCHAR(20)   NULL,
    Tutor                    VARCHAR(100)  NULL,
    StudiesCode              VARCHAR(20)   NULL,
    PRIMARY KEY (ID, FileYear)
);
-- A member's photo (JPEG) in each resolution kept (T thumbnail).
CREATE TABLE IF NOT EXISTS renvivik_media.CommunityPhotos (
    ID                       INT           NOT NULL,
    ImageResolution          VARCHAR(5)    NOT NULL DEFAULT 'T',
    Photo                    LONGBLOB      NOT NULL,
    PRIMARY KEY (ID, ImageResolution)
);
CREATE TABLE IF NOT EXISTS renvivik_media.SubjectClassSyllabusDocuments (
    SubjectClassesSeq        INT           NOT NULL,
    tDocumentsSeq            INT           NOT NULL,
    PRIMARY KEY (SubjectClassesSeq, tDocumentsSeq)
);

DELIMITER //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommPortalSARClasses (IN StudentID INT, IN FileYear INT, IN FileSemester INT)
BEGIN
    SELECT c.SubjectClassesSeq, c.ClassCode, c.ClassCampus, c.Description, c.FileType, c.FileTypeDescription, c.AssessmentReportStyle,
           IFNULL(DATE_FORMAT(sc.CommPortalLastPrintedDate, '%d/%m/%Y'), '') AS CommPortalLastPrintedString,
           IFNULL(c.SubjectAssessmentOverview, '') AS SubjectAssessmentOverview
    FROM renvivik_dbo.StudentClasses sc
    JOIN renvivik_dbo.SubjectClasses c ON c.SubjectClassesSeq = sc.SubjectClassesSeq
    WHERE sc.ID = StudentID AND c.FileYear = FileYear AND c.FileSemester = FileSemester
    ORDER BY c.FileType, c.Description;
END //

-- By sequence, or by year, semester and class code.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spgCommPortalSubjectClassDescription (IN FileYear INT, IN FileSemester INT, IN ClassCode VARCHAR(20),
    IN SubjectClassesSeq INT, OUT Description VARCHAR(200))
    COMMENT 'defaults: FileYear=NULL, FileSemester=NULL, ClassCode=NULL, SubjectClassesSeq=NULL'
BEGIN
    SELECT IFNULL(MAX(c.Description), '') INTO Description FROM renvivik_dbo.SubjectClasses c
    WHERE (SubjectClassesSeq IS NOT NULL AND c.SubjectClassesSeq = SubjectClassesSeq)
       OR (SubjectClassesSeq IS NULL AND c.FileYear = FileYear AND c.FileSemester = FileSemester AND c.ClassCode = ClassCode);
END //

-- All the student's results of the semester, or of one class; since-last-login: only results dated after the
-- viewing user's last portal sign-in.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommPortalSARAssessmentResults (IN ID INT, IN FileYear INT, IN FileSemester INT,
    IN ClassCampus VARCHAR(10), IN ClassCode VARCHAR(20), IN UserID INT, IN ShowSinceLastLoginFlag TINYINT(1))
    COMMENT 'defaults: ClassCampus=NULL, ClassCode=NULL, UserID=NULL, ShowSinceLastLoginFlag=0'
BEGIN
    SELECT a.SubjectClassesSeq, a.AreaHeading, IFNULL(a.AreaOverview, '') AS AreaOverview, a.AreaResultType, a.CommPortalMeaning,
           a.SynergyMeaning, IFNULL(r.ResultDescription, '') AS ResultDescription, IFNULL(r.TopicComment, '') AS TopicComment,
           IFNULL(DATE_FORMAT(r.ResultDate, '%d/%m/%Y'), '') AS ResultDateString,
           CASE WHEN r.ResultDate IS NULL THEN 0 ELSE 1 END AS PortalShowResultDatesColumnFlag
    FROM renvivik_dbo.StudentAssessmentResults r
    JOIN renvivik_dbo.SubjectAssessmentAreas a ON a.SubjectAssessmentAreasSeq = r.SubjectAssessmentAreasSeq
    JOIN renvivik_dbo.SubjectClasses c ON c.SubjectClassesSeq = a.SubjectClassesSeq
    WHERE r.ID = ID AND c.FileYear = FileYear AND c.FileSemester = FileSemester
      AND (ClassCampus IS NULL OR ClassCampus = '' OR c.ClassCampus = ClassCampus)
      AND (ClassCode IS NULL OR ClassCode = '' OR c.ClassCode = ClassCode)
      AND (IFNULL(ShowSinceLastLoginFlag, 0) = 0
           OR r.ResultDate > IFNULL((SELECT m.LastPortalLoginDate FROM renvivik_dbo.Community m WHERE m.ID = UserID), '1900-01-01'))
    ORDER BY c.FileType, c.Description, a.SortOrder;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommPortalSAROverallComment (IN StudentID INT, IN SubjectClassesSeq INT, IN UserID INT, IN ShowSinceLastLoginFlag TINYINT(1))
    COMMENT 'defaults: UserID=NULL, ShowSinceLastLoginFlag=0'
BEGIN
    SELECT IFNULL(sc.OverallComment, '') AS OverallComment, IFNULL(DATE_FORMAT(sc.OverallCommentModifiedDate, '%d/%m/%Y'), '') AS ModifiedCommentDateString
    FROM renvivik_dbo.StudentClasses sc
    WHERE sc.ID = StudentID AND sc.SubjectClassesSeq = SubjectClassesSeq AND sc.OverallComment IS NOT NULL
      AND (IFNULL(ShowSinceLastLoginFlag, 0) = 0
           OR sc.OverallCommentModifiedDate > IFNULL((SELECT m.LastPortalLoginDate FROM renvivik_dbo.Community m WHERE m.ID = UserID), '1900-01-01'));
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommPortalSARClassStaff (IN FileYear INT, IN FileSemester INT, IN ClassCampus VARCHAR(10), IN ClassCode VARCHAR(20), IN FileType VARCHAR(10))
BEGIN
    SELECT s.MailNamePrimary, IFNULL(s.OccupEmail, '') AS OccupEmail
    FROM renvivik_dbo.SubjectClassStaff s
    JOIN renvivik_dbo.SubjectClasses c ON c.SubjectClassesSeq = s.SubjectClassesSeq
    WHERE c.FileYear = FileYear AND c.FileSemester = FileSemester AND c.ClassCampus = ClassCampus AND c.ClassCode = ClassCode AND c.FileType = FileType
    ORDER BY s.MailNamePrimary;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsStudentAssessmentMarkbook (IN ID INT)
BEGIN
    SELECT m.SubjectClassesSeq, m.Heading, IFNULL(m.Result, '') AS Result, IFNULL(m.TopicComment, '') AS TopicComment, IFNULL(m.ResultType, '') AS ResultType,
           IFNULL(m.MarkOutof, '') AS MarkOutof, IFNULL(m.WeightingFactor, '') AS WeightingFactor,
           IFNULL(DATE_FORMAT(m.ResultDate, '%d/%m/%Y'), '') AS ResultDateString
    FROM renvivik_dbo.StudentAssessmentMarkbook m WHERE m.ID = ID ORDER BY m.SubjectClassesSeq, m.ResultDate;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupYearLevelStudentReportsExtra (IN StudentID INT, IN CommPortalFlag TINYINT(1), IN PrintAfterFlag TINYINT(1))
    COMMENT 'defaults: CommPortalFlag=NULL, PrintAfterFlag=0'
BEGIN
    SELECT x.Description, x.ReportCode, x.Campus
    FROM renvivik_dbo.luYearLevelStudentReportsExtra x
    JOIN renvivik_dbo.Students s ON s.YearLevel = x.YearLevel AND s.Campus = x.Campus
    WHERE s.ID = StudentID AND x.PrintAfterFlag = IFNULL(PrintAfterFlag, 0) AND (CommPortalFlag IS NULL OR x.CommPortalFlag = CommPortalFlag)
    ORDER BY x.ReportCode;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.GetCommPortalMeaning (IN Code VARCHAR(20))
BEGIN
    SELECT r.CommPortalMeaning FROM renvivik_dbo.luReports r WHERE r.Code = Code;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsStudentDetails (IN StudentID INT, IN FileYear INT)
BEGIN
    SELECT s.ID, s.YearLevel, s.Campus, IFNULL(d.House, '') AS House, IFNULL(d.Form, '') AS Form, IFNULL(d.Tutor, '') AS Tutor,
           IFNULL(d.StudiesCode, '') AS StudiesCode
    FROM renvivik_dbo.Students s
    LEFT JOIN renvivik_dbo.StudentYearDetails d ON d.ID = s.ID AND d.FileYear = FileYear
    WHERE s.ID = StudentID;
END //

CREATE OR REPLACE PROCEDURE renvivik_media.spsCommPortalSyllabusDocuments (IN SubjectClassesSeq INT)
BEGIN
    SELECT d.tDocumentsSeq, d.Description, CASE WHEN d.OnlyStoreFilePath = 1 THEN 0 ELSE 1 END AS DocumentStoredFlag, IFNULL(d.SourcePath, '') AS SourcePath
    FROM renvivik_media.SubjectClassSyllabusDocuments s
    JOIN renvivik_media.tDocuments d ON d.tDocumentsSeq = s.tDocumentsSeq
    WHERE s.SubjectClassesSeq = SubjectClassesSeq;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsStudentAssessmentCommentPortalEntry (IN StudentID INT, IN FileYear INT, IN FileSemester INT)
BEGIN
    SELECT r.StudentAssessmentResultsSeq, c.Description AS ClassDescription, a.AreaHeading AS AssessAreaHeading, a.PortalPrompt,
           IFNULL(r.TopicComment, '') AS TopicComment
    FROM renvivik_dbo.StudentAssessmentResults r
    JOIN renvivik_dbo.SubjectAssessmentAreas a ON a.SubjectAssessmentAreasSeq = r.SubjectAssessmentAreasSeq
    JOIN renvivik_dbo.SubjectClasses c ON c.SubjectClassesSeq = a.SubjectClassesSeq
    WHERE r.ID = StudentID AND c.FileYear = FileYear AND c.FileSemester = FileSemester AND a.PortalPrompt IS NOT NULL
    ORDER BY c.Description, a.SortOrder;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spuStudentAssessmentCommentPortalEntry (IN StudentAssessmentResultsSeq INT, IN StudentComment VARCHAR(4000))
BEGIN
    UPDATE renvivik_dbo.StudentAssessmentResults r SET r.TopicComment = StudentComment
    WHERE r.StudentAssessmentResultsSeq = StudentAssessmentResultsSeq
      AND EXISTS (SELECT 1 FROM renvivik_dbo.SubjectAssessmentAreas a WHERE a.SubjectAssessmentAreasSeq = r.SubjectAssessmentAreasSeq AND a.PortalPrompt IS NOT NULL);
END //

-- The photos of a member (UserID) or of a list of members (UserIDCsv) in the resolution asked (T when none is).
CREATE OR REPLACE PROCEDURE renvivik_media.spsPhoto (IN UserID INT, IN UserIDCsv VARCHAR(4000), IN ImageResolution VARCHAR(5))
    COMMENT 'defaults: UserID=NULL, UserIDCsv=NULL, ImageResolution=NULL'
BEGIN
    SELECT p.ID, p.Photo FROM renvivik_media.CommunityPhotos p
    WHERE (p.ID = UserID OR FIND_IN_SET(CAST(p.ID AS CHAR), REPLACE(IFNULL(UserIDCsv, ''), ' ', '')) > 0)
      AND p.ImageResolution = IFNULL(NULLIF(ImageResolution, ''), 'T')
    ORDER BY p.ID;
END //

DELIMITER ;

-- Seed: student 2001's English and Mathematics classes of 2026 semester 1, a heading, results and comments, her teacher.
INSERT IGNORE INTO renvivik_dbo.SubjectClasses (SubjectClassesSeq, FileYear, FileSemester, ClassCampus, ClassCode, Description, FileType, FileTypeDescription, AssessmentReportStyle, SubjectAssessmentOverview)
VALUES (501, 2026, 1, 'S', '07ENG1', 'Year 7 English', 'A', 'Academic', '', 'Reading, writing and speaking.'),
       (502, 2026, 1, 'S', '07MAT1', 'Year 7 Mathematics', 'A', 'Academic', '', NULL);
INSERT IGNORE INTO renvivik_dbo.StudentClasses (ID, SubjectClassesSeq, OverallComment, OverallCommentModifiedDate)
VALUES (2001, 501, 'Sam reads widely and writes with confidence.', '2026-06-10'),
       (2001, 502, NULL, NULL);
INSERT IGNORE INTO renvivik_dbo.SubjectClassStaff (SubjectClassesSeq, MailNamePrimary, OccupEmail)
VALUES (501, 'Ms J Harper', 'j.harper@school.example.org'), (502, 'Mr T Okafor', 't.okafor@school.example.org');
INSERT IGNORE INTO renvivik_dbo.SubjectAssessmentAreas (SubjectAssessmentAreasSeq, SubjectClassesSeq, SortOrder, AreaHeading, AreaOverview, AreaResultType, CommPortalMeaning, SynergyMeaning)
VALUES (5011, 501, 10, 'Persuasive Essay', 'An essay arguing a case.', 'GRADE', 'RESULT', 'RESULT'),
       (5012, 501, 20, 'Oral Presentation', NULL, 'GRADE', 'RESULT', 'RESULT'),
       (5021, 502, 10, 'Algebra Test', NULL, 'GRADE', 'RESULT', 'RESULT');
INSERT IGNORE INTO renvivik_dbo.SubjectAssessmentAreas (SubjectAssessmentAreasSeq, SubjectClassesSeq, SortOrder, AreaHeading, AreaOverview, AreaResultType, CommPortalMeaning, SynergyMeaning, PortalPrompt)
VALUES (5013, 501, 30, 'My Reflection', NULL, 'COMMENT', 'COMMENT', 'COMMENT', 'What did you enjoy most in English this semester?');
INSERT IGNORE INTO renvivik_dbo.StudentAssessmentResults (ID, SubjectAssessmentAreasSeq, ResultDescription, TopicComment, ResultDate)
VALUES (2001, 5011, 'A', 'A well-argued essay.', '2026-03-16'),
       (2001, 5012, 'B+', NULL, '2026-05-04'),
       (2001, 5021, 'B', NULL, '2026-06-01'),
       (2001, 5013, NULL, NULL, NULL);

-- A plain generated thumbnail (48x64 JPEG, a grey silhouette) as the photo of each seeded student.
SET @photo = UNHEX('FFD8FFE000104A46494600010100000100010000FFDB004300100B0C0E0C0A100E0D0E1211101318281A181616183123251D283A333D3C3933383740485C4E404457453738506D51575F626768673E4D71797064785C656763FFDB0043011112121815182F1A1A2F634238426363636363636363636363636363636363636363636363636363636363636363636363636363636363636363636363636363FFC00011080040003003012200021101031101FFC4001F0000010501010101010100000000000000000102030405060708090A0BFFC400B5100002010303020403050504040000017D01020300041105122131410613516107227114328191A1082342B1C11552D1F02433627282090A161718191A25262728292A3435363738393A434445464748494A535455565758595A636465666768696A737475767778797A838485868788898A92939495969798999AA2A3A4A5A6A7A8A9AAB2B3B4B5B6B7B8B9BAC2C3C4C5C6C7C8C9CAD2D3D4D5D6D7D8D9DAE1E2E3E4E5E6E7E8E9EAF1F2F3F4F5F6F7F8F9FAFFC4001F0100030101010101010101010000000000000102030405060708090A0BFFC400B51100020102040403040705040400010277000102031104052131061241510761711322328108144291A1B1C109233352F0156272D10A162434E125F11718191A262728292A35363738393A434445464748494A535455565758595A636465666768696A737475767778797A82838485868788898A92939495969798999AA2A3A4A5A6A7A8A9AAB2B3B4B5B6B7B8B9BAC2C3C4C5C6C7C8C9CAD2D3D4D5D6D7D8D9DAE2E3E4E5E6E7E8E9EAF2F3F4F5F6F7F8F9FAFFDA000C03010002110311003F00D8A28A42428249000E4935B988B4563DD6A92172B6E42A0FE2239345AEA92070B704321FE20391401B14520218020820F208A5A002AB6A2C52C652A707007E6715669B2209236439C3020E280398A2A7BAB592D9C8604AF67038345ADAC972E028217BB91C0A623674E62F63116393823F238AB34D8D0471AA0CE1400334EA430A6C8EB1A17760AA3A9343B0442CC70AA324D73F7772D7331624ED1F747A0A00D097578D4E238D9FDC9C5116AF1B1C491B27B839AC8A2988E9E3759103A30653D08A7573D67726D660DC943C328EF5BE8C1D0329CAB0C8348653D5E4D969B011976031DF1D7FC2B12B535BFF00963FF02FE95974C41451450015B7A449BED3612328C463BE3AFF008D6256A689FF002DBFE03FD6803FFFD9');
INSERT IGNORE INTO renvivik_media.CommunityPhotos (ID, ImageResolution, Photo)
VALUES (2001, 'T', @photo), (2002, 'T', @photo), (2003, 'T', @photo), (2062, 'T', @photo);

-- Config values the results page reads (no default in the code): result dates off, year level shown, no staff email icon.
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('CommunityPortal', 'Students', 'Results', 'UseResultDates', '', 'Bool', 'False', 'Results: new results since the last visit'),
    ('CommunityPortal', 'Students', 'Results', 'ShowOverview', '', 'Bool', 'True', 'Results: class overview'),
    ('CommunityPortal', 'Students', 'Results', 'AlwaysShowAssessmentArea', '', 'Bool', 'False', 'Results: areas without a result'),
    ('CommunityPortal', 'Students', 'Results', 'AlwaysShowTopicComment', '', 'Bool', 'True', 'Results: topic comments'),
    ('CommunityPortal', 'Students', 'Results', 'EnableEmailing', '', 'Bool', 'False', 'Results: email the class teacher'),
    ('CommunityPortal', 'Students', 'Results', 'ShowHouse', '', 'Bool', 'False', 'Results: house'),
    ('CommunityPortal', 'Students', 'Results', 'ShowForm', '', 'Bool', 'False', 'Results: form'),
    ('CommunityPortal', 'Students', 'Results', 'ShowTutor', '', 'Bool', 'False', 'Results: tutor'),
    ('CommunityPortal', 'Students', 'Results', 'ShowStudiesCode', '', 'Bool', 'False', 'Results: studies code'),
    ('CommunityPortal', 'Students', 'ShowYearLevel', '', '', 'Bool', 'True', 'Results: year level'),
    ('CommunityPortal', 'Students', 'Classes', 'Heading', '', 'String', 'Classes', 'Results: heading of the class list'),
    ('CommunityPortal', 'Students', 'Results', 'Markbook', 'DisplayMode', 'Int', '0', 'Results: no markbook'),
    ('CommunityPortal', 'Students', 'Results', 'Markbook', 'ShowMarkOutOfFlag', 'Bool', 'False', 'Markbook: mark out of'),
    ('CommunityPortal', 'Students', 'Results', 'Markbook', 'ShowResultTypeFlag', 'Bool', 'False', 'Markbook: result type'),
    ('CommunityPortal', 'Students', 'Results', 'Markbook', 'ShowWeightingFlag', 'Bool', 'False', 'Markbook: weighting');
