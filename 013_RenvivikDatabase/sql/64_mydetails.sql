-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's My Details page with its medical grids and the confirmation of details (job W12, mydetails.aspx,
-- UserControlsMyDetails, Miscelaneous_ajax.ashx) — what CommunityManager, MyDetailsManager, StudentManager,
-- ExcursionsManager and LookupTableManager (020) send through SynComPortDataAccessManager (013):
--   dbo.spsCommunityMyDetails (ID): one row, a column per field of the form (the page's syn_<Field> editors);
--   dbo.spsCommunityMyDetailsUnactionedChanges (ID): the changes sent and not yet actioned by the school (FieldName,
--     NewValue, TableName, ActionType, TableSeq), the latest one per field;
--   dbo.spiActionMessagePortalT (ID, CommunityChangeDetails, OriginatorUserID, OUT ErrorMessage): stores a change request
--     (the <ChangedFields> XML of the page or of a grid) and one row per <Field> for the school to action;
--   dbo.spsMyDetailsPendingValuePrefix / dbo.spsMyDetailsDatabaseValuePrefix: the prefixes of pending and stored values
--     in the grids' columns ("<pending><db prefix><stored>");
--   dbo.spsStudentLegal (ID): the student's legal details (ModifiedDate);
--   dbo.spsMedicalAllergyCommPortal (ID, showAllFlag), dbo.spsMedicalConditionCommPortal (ID, EventsSeq),
--   dbo.spsMedicalImmunisationCommPortal (ID, EventsSeq), dbo.spsMedicationCommPortal (ID), dbo.spsConsentCommPortal
--     (ID, EventsSeq), dbo.spsAbilitiesCommPortal (ID, EventsSeq): the grids' rows (every type of the school's list, with
--     what the member has), the columns the user controls read;
--   dbo.LookupMedicalAllergyType, LookupMedicalConditionType, LookupMedicalConditionSeverity, LookupMedication,
--     LookupMedicationAdministration, LookupMedicationType, LookupSkillLevel: Code, Description;
--   dbo.LookupFormItems (Application, Form, Page, Section, Field): which forms/fields are hidden or read-only;
--   dbo.spiMyDetailsConfirmation (ID, ConfirmationFlagID, ConfirmedDate, ConfirmedBy, ModifiedBy, ManualReason, Snapshot):
--     a member's section confirmed (the confirmation owed in MyDetailsConfirmation, 42_portal_frame.sql, is then done).
-- Then the seed: the menu item, the texts, student 2001's medical details, abilities and consents.
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

-- Details the form shows beside Community / CommunityPhones: the family doctor and Medicare number.
CREATE TABLE IF NOT EXISTS renvivik_dbo.CommunityMedical (
    ID                       INT           NOT NULL PRIMARY KEY,
    DoctorName               VARCHAR(100)  NULL,
    DoctorPhone              VARCHAR(50)   NULL,
    MedicareNumber           VARCHAR(20)   NULL
);
-- The rest of a member's healthcare details, which the excursion wizard's step 3 shows (dbo.spsExcursionDetailsPortal,
-- 61_events.sql): blood group, Medicare card, health insurance, ambulance and health care cards, doctors, dentist and
-- three emergency contacts.
ALTER TABLE renvivik_dbo.CommunityMedical
    ADD COLUMN IF NOT EXISTS BloodGroup VARCHAR(10) NULL, ADD COLUMN IF NOT EXISTS MedicareLineNo VARCHAR(5) NULL,
    ADD COLUMN IF NOT EXISTS MedicareExpiryDate DATE NULL, ADD COLUMN IF NOT EXISTS PrivateInsuranceFlag TINYINT(1) NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS PrivateInsuranceFund VARCHAR(100) NULL, ADD COLUMN IF NOT EXISTS PrivateInsuranceNo VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS PrivateCoverageLevel VARCHAR(100) NULL, ADD COLUMN IF NOT EXISTS PrivateInsuranceExtraCoverFlag TINYINT(1) NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS PrivateHealthFundExpiryDate DATE NULL, ADD COLUMN IF NOT EXISTS AmbulanceFlag TINYINT(1) NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS AmbulanceNo VARCHAR(50) NULL, ADD COLUMN IF NOT EXISTS HealthCareCardFlag TINYINT(1) NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS HealthCareCardNo VARCHAR(50) NULL, ADD COLUMN IF NOT EXISTS HealthCareCardExpiryDate DATE NULL,
    ADD COLUMN IF NOT EXISTS DoctorPhoneAlt VARCHAR(50) NULL, ADD COLUMN IF NOT EXISTS DoctorSpecialisation VARCHAR(100) NULL,
    ADD COLUMN IF NOT EXISTS DoctorAddress VARCHAR(500) NULL, ADD COLUMN IF NOT EXISTS Doctor2Name VARCHAR(100) NULL,
    ADD COLUMN IF NOT EXISTS Doctor2Phone VARCHAR(50) NULL, ADD COLUMN IF NOT EXISTS Doctor2PhoneAlt VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS Doctor2Specialisation VARCHAR(100) NULL, ADD COLUMN IF NOT EXISTS Doctor2Address VARCHAR(500) NULL,
    ADD COLUMN IF NOT EXISTS DentistName VARCHAR(100) NULL, ADD COLUMN IF NOT EXISTS DentistPhone VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS DentistPhoneAlt VARCHAR(50) NULL, ADD COLUMN IF NOT EXISTS DentistAddress VARCHAR(500) NULL,
    ADD COLUMN IF NOT EXISTS EmergencyName VARCHAR(100) NULL, ADD COLUMN IF NOT EXISTS EmergencyPhone VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS EmergencyPhoneAlt VARCHAR(50) NULL, ADD COLUMN IF NOT EXISTS EmergencyRelatDescription VARCHAR(100) NULL,
    ADD COLUMN IF NOT EXISTS EmergencyAddress VARCHAR(500) NULL, ADD COLUMN IF NOT EXISTS Emergency2Name VARCHAR(100) NULL,
    ADD COLUMN IF NOT EXISTS Emergency2Phone VARCHAR(50) NULL, ADD COLUMN IF NOT EXISTS Emergency2PhoneAlt VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS Emergency2RelatDescription VARCHAR(100) NULL, ADD COLUMN IF NOT EXISTS Emergency2Address VARCHAR(500) NULL,
    ADD COLUMN IF NOT EXISTS Emergency3Name VARCHAR(100) NULL, ADD COLUMN IF NOT EXISTS Emergency3Phone VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS Emergency3PhoneAlt VARCHAR(50) NULL, ADD COLUMN IF NOT EXISTS Emergency3RelatDescription VARCHAR(100) NULL,
    ADD COLUMN IF NOT EXISTS Emergency3Address VARCHAR(500) NULL;
-- A change request sent from My Details (the XML as sent) and its fields, for the school to action.
CREATE TABLE IF NOT EXISTS renvivik_dbo.CommunityMyDetailsChangeRequests (
    ChangeRequestSeq         INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ID                       INT           NOT NULL,
    MedicalFlag              TINYINT(1)    NOT NULL DEFAULT 0,
    CommunityChangeDetails   TEXT          NOT NULL,
    OriginatorUserID         INT           NOT NULL,
    CreatedDate              DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ActionedDate             DATETIME      NULL
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.CommunityMyDetailsChanges (
    ChangeSeq                INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ChangeRequestSeq         INT           NOT NULL,
    ID                       INT           NOT NULL,
    FieldName                VARCHAR(100)  NOT NULL,
    CurrentValue             VARCHAR(4000) NULL,
    NewValue                 VARCHAR(4000) NULL,
    TableName                VARCHAR(100)  NOT NULL DEFAULT '',
    ActionType               VARCHAR(20)   NOT NULL DEFAULT 'Update',
    Seq                      INT           NOT NULL DEFAULT 0,
    TableSeq                 INT           NOT NULL DEFAULT 0,
    ActionedDate             DATETIME      NULL
);
-- The school's lists for the grids and their combo boxes (Kind: MedicalAllergyType, MedicalConditionType,
-- MedicalConditionSeverity, MedicalImmunisation, Medication, MedicationAdministration, MedicationType, SkillLevel,
-- Consent, Ability; AbilityLevelType: BIT, SKILLLEVEL, STR or INT for an ability).
CREATE TABLE IF NOT EXISTS renvivik_dbo.luMyDetails (
    Kind                     VARCHAR(50)   NOT NULL,
    Code                     VARCHAR(20)   NOT NULL,
    Description              VARCHAR(200)  NOT NULL,
    AbilityLevelType         VARCHAR(20)   NULL,
    SortOrder                INT           NOT NULL DEFAULT 0,
    PRIMARY KEY (Kind, Code)
);
-- What a member has of each list: an allergy, condition, immunisation, medication, consent or ability (Kind as above).
CREATE TABLE IF NOT EXISTS renvivik_dbo.CommunityMedicalItems (
    ItemSeq                  INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ID                       INT           NOT NULL,
    Kind                     VARCHAR(50)   NOT NULL,
    Code                     VARCHAR(20)   NOT NULL,
    ActiveFlag               TINYINT(1)    NOT NULL DEFAULT 1,
    SeverityCode             VARCHAR(20)   NULL,
    ConfidentialFlag         TINYINT(1)    NOT NULL DEFAULT 0,
    Details                  VARCHAR(4000) NULL,
    Treatment                VARCHAR(4000) NULL,
    OtherTreatment           VARCHAR(4000) NULL,
    ItemDate                 DATETIME      NULL,
    Level                    VARCHAR(100)  NULL,
    AdministrationCode       VARCHAR(20)   NULL,
    TypeCode                 VARCHAR(20)   NULL,
    MedicalConditionCode     VARCHAR(20)   NULL,
    ModifiedDate             DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY (ID, Kind, Code)
);
-- Confirmations a member made of a section (ConfirmationFlagID: 1 personal, 2 medical, ... as the page numbers them).
CREATE TABLE IF NOT EXISTS renvivik_dbo.MyDetailsConfirmations (
    MyDetailsConfirmationsSeq INT          NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ID                       INT           NOT NULL,
    ConfirmationFlagID       INT           NOT NULL,
    ConfirmedDate            DATETIME      NOT NULL,
    ConfirmedBy              INT           NOT NULL,
    ModifiedBy               INT           NOT NULL,
    ManualReason             VARCHAR(200)  NULL,
    Snapshot                 TEXT          NULL
);
-- A student's legal details (court orders, custody) as the family last submitted them to the school.
CREATE TABLE IF NOT EXISTS renvivik_dbo.StudentLegal (
    ID                       INT           NOT NULL PRIMARY KEY,
    LegalDetails             VARCHAR(4000) NULL,
    ModifiedByID             INT           NULL,
    ModifiedDate             DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP
);
-- dbo.EventImmunisations and dbo.FormItems are made by 61_events.sql, which loads first and seeds them.

DELIMITER //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommunityMyDetails (IN ID INT)
BEGIN
    SELECT c.ID, IFNULL(c.Title, '') AS Title, IFNULL(c.Given1, '') AS Given1, IFNULL(c.Preferred, '') AS Preferred, c.Surname,
           IFNULL(c.DefaultEmail, '') AS DefaultEmail, IFNULL(p.MobilePhone, '') AS MobilePhone, IFNULL(p.HomePhone, '') AS HomePhone,
           IFNULL(m.DoctorName, '') AS DoctorName, IFNULL(m.DoctorPhone, '') AS DoctorPhone, IFNULL(m.MedicareNumber, '') AS MedicareNumber
    FROM renvivik_dbo.Community c
    LEFT JOIN renvivik_dbo.CommunityPhones p ON p.ID = c.ID
    LEFT JOIN renvivik_dbo.CommunityMedical m ON m.ID = c.ID
    WHERE c.ID = ID;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommunityMyDetailsUnactionedChanges (IN ID INT)
BEGIN
    SELECT ch.FieldName, ch.NewValue, ch.TableName, ch.ActionType, ch.TableSeq
    FROM renvivik_dbo.CommunityMyDetailsChanges ch
    WHERE ch.ID = ID AND ch.ActionedDate IS NULL AND ch.TableName = ''
      AND ch.ChangeSeq = (SELECT MAX(x.ChangeSeq) FROM renvivik_dbo.CommunityMyDetailsChanges x
                          WHERE x.ID = ch.ID AND x.FieldName = ch.FieldName AND x.TableName = '' AND x.ActionedDate IS NULL)
    ORDER BY ch.FieldName;
END //

-- One row per <Field Name="..."><CurrentValue/><NewValue/><TableName/><ActionType/><Seq/>[<TableSeq/>]</Field>.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spiActionMessagePortalT (IN ID INT, IN CommunityChangeDetails TEXT, IN OriginatorUserID INT,
    OUT ErrorMessage VARCHAR(4000))
BEGIN
    DECLARE n INT;
    DECLARE i INT DEFAULT 1;
    DECLARE req INT;
    SET ErrorMessage = NULL;
    SET n = CAST(ExtractValue(CommunityChangeDetails, 'count(/ChangedFields/Field)') AS INT);
    IF IFNULL(n, 0) = 0 THEN
        SET ErrorMessage = 'No changed fields were sent.';
    ELSE
        INSERT INTO renvivik_dbo.CommunityMyDetailsChangeRequests (ID, MedicalFlag, CommunityChangeDetails, OriginatorUserID)
        VALUES (ID, ExtractValue(CommunityChangeDetails, '/ChangedFields/@MedicalFlag') = 'true', CommunityChangeDetails, OriginatorUserID);
        SET req = LAST_INSERT_ID();
        WHILE i <= n DO
            INSERT INTO renvivik_dbo.CommunityMyDetailsChanges (ChangeRequestSeq, ID, FieldName, CurrentValue, NewValue, TableName, ActionType, Seq, TableSeq)
            VALUES (req, ID,
                    ExtractValue(CommunityChangeDetails, CONCAT('/ChangedFields/Field[', i, ']/@Name')),
                    ExtractValue(CommunityChangeDetails, CONCAT('/ChangedFields/Field[', i, ']/CurrentValue')),
                    ExtractValue(CommunityChangeDetails, CONCAT('/ChangedFields/Field[', i, ']/NewValue')),
                    ExtractValue(CommunityChangeDetails, CONCAT('/ChangedFields/Field[', i, ']/TableName')),
                    IFNULL(NULLIF(ExtractValue(CommunityChangeDetails, CONCAT('/ChangedFields/Field[', i, ']/ActionType')), ''), 'Update'),
                    IFNULL(NULLIF(ExtractValue(CommunityChangeDetails, CONCAT('/ChangedFields/Field[', i, ']/Seq')), ''), 0),
                    IFNULL(NULLIF(ExtractValue(CommunityChangeDetails, CONCAT('/ChangedFields/Field[', i, ']/TableSeq')), ''), 0));
            SET i = i + 1;
        END WHILE;
    END IF;
END //

-- The prefixes are settings (CommunityPortal|Pages|MyDetails|PendingValuePrefix / DatabaseValuePrefix, seeded below).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsMyDetailsPendingValuePrefix ()
BEGIN
    SELECT c.Value AS Prefix FROM renvivik_dbo.Config c
    WHERE c.Key1 = 'CommunityPortal' AND c.Key2 = 'Pages' AND c.Key3 = 'MyDetails' AND c.Key4 = 'PendingValuePrefix' AND c.Key5 = '';
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsMyDetailsDatabaseValuePrefix ()
BEGIN
    SELECT c.Value AS Prefix FROM renvivik_dbo.Config c
    WHERE c.Key1 = 'CommunityPortal' AND c.Key2 = 'Pages' AND c.Key3 = 'MyDetails' AND c.Key4 = 'DatabaseValuePrefix' AND c.Key5 = '';
END //

-- When the student's legal details were last submitted (no row: none were).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsStudentLegal (IN ID INT)
BEGIN
    SELECT l.ID, l.LegalDetails, DATE_FORMAT(l.ModifiedDate, '%d/%m/%Y') AS ModifiedDate
    FROM renvivik_dbo.StudentLegal l WHERE l.ID = ID;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommunityAddressID (IN CommunityID INT)
BEGIN
    SELECT c.ID AS AddressID FROM renvivik_dbo.Community c WHERE c.ID = CommunityID;
END //

-- The grids: each type of the school's list with what the member has of it (no row of hers: MedicalAllergySeq etc. 0).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsMedicalAllergyCommPortal (IN ID INT, IN showAllFlag TINYINT(1))
    COMMENT 'defaults: showAllFlag=1'
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY l.SortOrder, l.Code) AS Seq, IFNULL(i.ItemSeq, 0) AS MedicalAllergySeq,
           l.Code AS MedicalAllergyTypeCode, l.Description AS MedicalAllergyTypeDescription,
           CASE WHEN i.ActiveFlag = 1 THEN 'True' ELSE 'False' END AS ActiveFlag, IFNULL(i.SeverityCode, '') AS SeverityCode,
           IFNULL(sv.Description, '') AS SeverityDescription, IFNULL(i.Details, '') AS AllergyDescription,
           IFNULL(i.Treatment, '') AS AllergyTreatment, NULL AS RelatedXfriCommunityDetailSeq
    FROM renvivik_dbo.luMyDetails l
    LEFT JOIN renvivik_dbo.CommunityMedicalItems i ON i.ID = ID AND i.Kind = l.Kind AND i.Code = l.Code
    LEFT JOIN renvivik_dbo.luMyDetails sv ON sv.Kind = 'MedicalConditionSeverity' AND sv.Code = i.SeverityCode
    WHERE l.Kind = 'MedicalAllergyType' AND (IFNULL(showAllFlag, 1) = 1 OR i.ActiveFlag = 1);
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsMedicalConditionCommPortal (IN ID INT, IN EventsSeq INT)
    COMMENT 'defaults: EventsSeq=0'
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY l.SortOrder, l.Code) AS Seq, IFNULL(i.ItemSeq, 0) AS MedicalConditionSeq,
           l.Code AS MedicalConditionCode, l.Description AS MedicalConditionDescription,
           CASE WHEN i.ActiveFlag = 1 THEN 'True' ELSE 'False' END AS ActiveFlag, IFNULL(i.SeverityCode, '') AS SeverityCode,
           IFNULL(sv.Description, '') AS SeverityDescription,
           CASE WHEN i.ConfidentialFlag = 1 THEN 'True' ELSE 'False' END AS ConfidentialFlag,
           IFNULL(i.Details, '') AS ConditionDetails, IFNULL(i.Treatment, '') AS EmergencyTreatmentDetails,
           IFNULL(i.OtherTreatment, '') AS OtherTreatmentDetails,
           CONCAT('<Medications>', IFNULL((SELECT GROUP_CONCAT(CONCAT('<Medication><MedicationSeq>', m.ItemSeq, '</MedicationSeq><MedicationDescription>',
                  lm.Description, '</MedicationDescription></Medication>') SEPARATOR '')
                  FROM renvivik_dbo.CommunityMedicalItems m JOIN renvivik_dbo.luMyDetails lm ON lm.Kind = m.Kind AND lm.Code = m.Code
                  WHERE m.ID = i.ID AND m.Kind = 'Medication' AND m.MedicalConditionCode = i.Code), ''), '</Medications>') AS MedicationsXML,
           NULL AS RelatedXfriCommunityDetailSeq
    FROM renvivik_dbo.luMyDetails l
    LEFT JOIN renvivik_dbo.CommunityMedicalItems i ON i.ID = ID AND i.Kind = l.Kind AND i.Code = l.Code
    LEFT JOIN renvivik_dbo.luMyDetails sv ON sv.Kind = 'MedicalConditionSeverity' AND sv.Code = i.SeverityCode
    WHERE l.Kind = 'MedicalConditionType';
END //

-- Read by My Details' grid (by name) and by the excursion wizard's step 3, which also reads RequiredFlag (the
-- excursion EventsSeq requires it, EventImmunisations) and the name as the sixth column.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsMedicalImmunisationCommPortal (IN ID INT, IN EventsSeq INT)
    COMMENT 'defaults: EventsSeq=0'
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY l.SortOrder, l.Code) AS Seq, IFNULL(i.ItemSeq, 0) AS MedicalImmunisationSeq,
           l.Code AS ImmunisationCode, CASE WHEN i.ActiveFlag = 1 THEN 'True' ELSE 'False' END AS ActiveFlag,
           IFNULL(DATE_FORMAT(i.ItemDate, '%Y-%m-%d'), '') AS AdministeredDate, l.Description AS ImmunisationDescription,
           CASE WHEN r.RequiredFlag = 1 THEN 'True' ELSE 'False' END AS RequiredFlag, NULL AS RelatedXfriCommunityDetailSeq
    FROM renvivik_dbo.luMyDetails l
    LEFT JOIN renvivik_dbo.CommunityMedicalItems i ON i.ID = ID AND i.Kind = l.Kind AND i.Code = l.Code
    LEFT JOIN renvivik_dbo.EventImmunisations r ON r.EventsSeq = IFNULL(EventsSeq, 0) AND r.ImmunisationCode = l.Code
    WHERE l.Kind = 'MedicalImmunisation';
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsMedicationCommPortal (IN ID INT)
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY i.ItemSeq) AS Seq, CAST(i.ItemSeq AS CHAR) AS MedicationSeq,
           CASE WHEN i.ActiveFlag = 1 THEN 'True' ELSE 'False' END AS ActiveFlag, i.Code AS Medication, l.Description AS MedicationDescription,
           IFNULL(i.TypeCode, '') AS MedicationTypeCode, IFNULL(i.Details, '') AS MedicationDetails,
           IFNULL(i.Level, '') AS MedicationDosageDetails, IFNULL(i.AdministrationCode, '') AS MedicationAdministrationCode,
           IFNULL(DATE_FORMAT(i.ItemDate, '%Y-%m-%d'), '') AS MedicationExpiryDate, NULL AS RelatedXfriCommunityDetailSeq,
           CONCAT('<MedicalConditions>', IFNULL(CONCAT('<MedicalCondition><MedicalConditionSeq>', c.ItemSeq, '</MedicalConditionSeq><MedicalConditionCode>',
                  c.Code, '</MedicalConditionCode><MedicalConditionDescription>', lc.Description, '</MedicalConditionDescription></MedicalCondition>'), ''),
                  '</MedicalConditions>') AS MedicalConditionsXML
    FROM renvivik_dbo.CommunityMedicalItems i
    JOIN renvivik_dbo.luMyDetails l ON l.Kind = i.Kind AND l.Code = i.Code
    LEFT JOIN renvivik_dbo.CommunityMedicalItems c ON c.ID = i.ID AND c.Kind = 'MedicalConditionType' AND c.Code = i.MedicalConditionCode
    LEFT JOIN renvivik_dbo.luMyDetails lc ON lc.Kind = c.Kind AND lc.Code = c.Code
    WHERE i.ID = ID AND i.Kind = 'Medication';
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsConsentCommPortal (IN ID INT, IN EventsSeq INT)
    COMMENT 'defaults: EventsSeq=0'
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY i.ActiveFlag DESC, l.SortOrder, l.Code) AS Seq, l.Code AS ConsentSeq, l.Code AS ConsentCode,
           l.Description AS ConsentDescription, CASE WHEN i.ActiveFlag = 1 THEN 'True' ELSE 'False' END AS ActiveFlag,
           IFNULL(DATE_FORMAT(i.ModifiedDate, '%Y-%m-%d'), '') AS ModifiedDate, NULL AS RelatedXfriCommunityDetailSeq
    FROM renvivik_dbo.luMyDetails l
    LEFT JOIN renvivik_dbo.CommunityMedicalItems i ON i.ID = ID AND i.Kind = l.Kind AND i.Code = l.Code
    WHERE l.Kind = 'Consent'
    ORDER BY Seq;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsAbilitiesCommPortal (IN ID INT, IN EventsSeq INT)
    COMMENT 'defaults: EventsSeq=0'
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY l.SortOrder, l.Code) AS Seq, IFNULL(i.ItemSeq, 0) AS AbilitySeq, l.Code AS AbilityTypeCode,
           l.Description AS AbilityDescription, IFNULL(l.AbilityLevelType, 'STR') AS AbilityLevelType,
           IFNULL(i.Level, CASE WHEN l.AbilityLevelType = 'BIT' THEN 'False' ELSE '' END) AS AbilityLevel, IFNULL(i.Details, '') AS AbilityComment, NULL AS RelatedXfriCommunityDetailSeq
    FROM renvivik_dbo.luMyDetails l
    LEFT JOIN renvivik_dbo.CommunityMedicalItems i ON i.ID = ID AND i.Kind = l.Kind AND i.Code = l.Code
    WHERE l.Kind = 'Ability';
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupMedicalAllergyType ()
BEGIN
    SELECT l.Code, l.Description FROM renvivik_dbo.luMyDetails l WHERE l.Kind = 'MedicalAllergyType' ORDER BY l.SortOrder, l.Code;
END //
CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupMedicalConditionType ()
BEGIN
    SELECT l.Code, l.Description FROM renvivik_dbo.luMyDetails l WHERE l.Kind = 'MedicalConditionType' ORDER BY l.SortOrder, l.Code;
END //
CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupMedicalConditionSeverity ()
BEGIN
    SELECT l.Code, l.Description FROM renvivik_dbo.luMyDetails l WHERE l.Kind = 'MedicalConditionSeverity' ORDER BY l.SortOrder, l.Code;
END //
CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupMedication ()
BEGIN
    SELECT l.Code, l.Description FROM renvivik_dbo.luMyDetails l WHERE l.Kind = 'Medication' ORDER BY l.SortOrder, l.Code;
END //
CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupMedicationAdministration ()
BEGIN
    SELECT l.Code, l.Description FROM renvivik_dbo.luMyDetails l WHERE l.Kind = 'MedicationAdministration' ORDER BY l.SortOrder, l.Code;
END //
CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupMedicationType ()
BEGIN
    SELECT l.Code, l.Description FROM renvivik_dbo.luMyDetails l WHERE l.Kind = 'MedicationType' ORDER BY l.SortOrder, l.Code;
END //
CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupSkillLevel ()
BEGIN
    SELECT l.Code, l.Description FROM renvivik_dbo.luMyDetails l WHERE l.Kind = 'SkillLevel' ORDER BY l.SortOrder, l.Code;
END //

-- The portal's form settings (MyDetailsManager.GetLookupMenuItems / GetLookupFormItems): per page, section and field
-- whether it is hidden or read-only (the excursion wizard reads it too).
CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupFormItems (IN Application VARCHAR(50), IN Form VARCHAR(50), IN Page VARCHAR(50),
    IN Section VARCHAR(100), IN Field VARCHAR(100))
    COMMENT 'defaults: Page=NULL, Section=NULL, Field=NULL'
BEGIN
    SELECT f.Page, f.Section, f.Field, f.HideFlag, f.ReadOnlyFlag
    FROM renvivik_dbo.FormItems f
    WHERE f.Application = Application AND f.Form = Form
      AND (IFNULL(Page, '') = '' AND f.Field = '' OR IFNULL(Page, '') <> '' AND f.Page = Page)
      AND (IFNULL(Section, '') = '' OR f.Section = Section)
      AND (IFNULL(Field, '') = '' OR f.Field = Field)
    ORDER BY f.Page, f.Section, f.Field;
END //

-- A section confirmed: logged with the member's snapshot; a confirmation the school asked of the member is then done.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spiMyDetailsConfirmation (IN ID INT, IN ConfirmationFlagID INT, IN ConfirmedDate DATETIME,
    IN ConfirmedBy INT, IN ModifiedBy INT, IN ManualReason VARCHAR(200), IN Snapshot TEXT)
    COMMENT 'defaults: ConfirmedDate=NULL, ManualReason=NULL, Snapshot=NULL'
BEGIN
    INSERT INTO renvivik_dbo.MyDetailsConfirmations (ID, ConfirmationFlagID, ConfirmedDate, ConfirmedBy, ModifiedBy, ManualReason, Snapshot)
    VALUES (ID, ConfirmationFlagID, IFNULL(ConfirmedDate, NOW()), ConfirmedBy, ModifiedBy, ManualReason, Snapshot);
    UPDATE renvivik_dbo.MyDetailsConfirmation c SET c.ConfirmedDate = IFNULL(ConfirmedDate, NOW())
    WHERE c.ID = ID AND c.ConfirmedDate IS NULL;
END //

DELIMITER ;

-- Seed: the menu item (parents and students, every member of the family on the side menu), the page's texts, the
-- school's lists, the family doctor, and student 2001's (Sam's) medical details, abilities and consents.
INSERT IGNORE INTO renvivik_dbo.WebItems (WebItemSeq, PageName, PageURL, ParentWebItemSeq, SortOrder, EnabledFlag, SystemFlag, TypeCode)
VALUES (170, 'My Details', 'mydetails.aspx', 0, 25, 1, 1, 'PAGE');
INSERT IGNORE INTO renvivik_dbo.WebItemAttribute (WebItemSeq, AttributeType, AttributeValue, ActiveFlag, YearLevelCampus, YearLevelGroup)
VALUES (170, 'StudentContactEnabled', '1', 1, '', ''), (170, 'StudentEnabled', '1', 1, '', ''), (170, 'CommunityMemberOnlyFlag', '1', 1, '', ''),
       (170, 'AllowCurrentFlag', '1', 1, '', ''), (170, 'AllowPortalFlag', '0', 1, '', '');
INSERT IGNORE INTO renvivik_dbo.CommPortalSideMenuPagesCommunityType (Page, Value) VALUES ('MyDetails', 'A');

INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('CommunityPortal', 'CustomHTML', 'MyDetails', 'Top', '', 'String', '<h1 class=''header''>My Details</h1>', 'My Details page: top');
-- The grids' pending and stored value prefixes ("<pending><db prefix><stored>"), the legal section's text when nothing was
-- submitted, and Sam's legal details, submitted on 3 February 2026.
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('CommunityPortal', 'Pages', 'MyDetails', 'PendingValuePrefix', '', 'STR', '~', 'My Details grids: the prefix of a value sent and not yet actioned'),
    ('CommunityPortal', 'Pages', 'MyDetails', 'DatabaseValuePrefix', '', 'STR', '^', 'My Details grids: the prefix of the stored value after a pending one'),
    ('CommunityPortal', 'Pages', 'MyDetails', 'Legal', 'NoChangeRecordedMessage', 'STR', 'No legal information has been submitted.', 'My Details legal section: nothing submitted yet');
INSERT IGNORE INTO renvivik_dbo.StudentLegal (ID, LegalDetails, ModifiedByID, ModifiedDate)
VALUES (2001, 'Parenting plan: both parents share responsibility; either may collect Sam.', 1001, '2026-02-03 09:30:00');

INSERT IGNORE INTO renvivik_dbo.luMyDetails (Kind, Code, Description, AbilityLevelType, SortOrder)
VALUES ('MedicalAllergyType', 'PEANUT', 'Peanuts', NULL, 10), ('MedicalAllergyType', 'BEE', 'Bee stings', NULL, 20),
       ('MedicalConditionType', 'ASTHMA', 'Asthma', NULL, 10), ('MedicalConditionType', 'DIAB', 'Diabetes', NULL, 20),
       ('MedicalConditionSeverity', 'MILD', 'Mild', NULL, 10), ('MedicalConditionSeverity', 'SEV', 'Severe', NULL, 20),
       ('MedicalImmunisation', 'MMR', 'Measles, mumps, rubella', NULL, 10), ('MedicalImmunisation', 'TET', 'Tetanus', NULL, 20),
       ('Medication', 'VENT', 'Ventolin', NULL, 10), ('Medication', 'EPI', 'EpiPen', NULL, 20),
       ('MedicationAdministration', 'INH', 'Inhaler', NULL, 10), ('MedicationAdministration', 'INJ', 'Injection', NULL, 20),
       ('MedicationType', 'REL', 'Reliever', NULL, 10), ('MedicationType', 'EMG', 'Emergency', NULL, 20),
       ('SkillLevel', 'BEG', 'Beginner', NULL, 10), ('SkillLevel', 'ADV', 'Advanced', NULL, 20),
       ('Consent', 'PHOTO', 'Photographs in school publications', NULL, 10), ('Consent', 'PANADOL', 'Paracetamol may be given', NULL, 20),
       ('Ability', 'SWIM', 'Swimming', 'SKILLLEVEL', 10), ('Ability', 'FIRSTAID', 'First aid certificate', 'BIT', 20);

INSERT IGNORE INTO renvivik_dbo.CommunityMedical (ID, DoctorName, DoctorPhone, MedicareNumber)
VALUES (2001, 'Dr A Patel', '03 9555 7000', '2950 12345 1');
-- Sam's blood group, Medicare card and first emergency contact (filled once), which the snow trip (61_events.sql) asks
-- his parent to check with his doctor; the wizard shows the doctor and emergency contact fields of the form settings.
UPDATE renvivik_dbo.CommunityMedical SET BloodGroup = 'O+', MedicareLineNo = '2', MedicareExpiryDate = '2029-03-31',
    EmergencyName = 'Mr Ben Citizen', EmergencyPhone = '0400 555 666', EmergencyRelatDescription = 'Uncle'
WHERE ID = 2001 AND BloodGroup IS NULL;
UPDATE renvivik_dbo.Events SET VerifyMedicareDetails = 1, VerifyDoctorDetails = 1, VerifyEmergencyContactDetails = 1, ShowBloodType = 1
WHERE EventsSeq = 5;
INSERT IGNORE INTO renvivik_dbo.FormItems (Application, Form, Page, Section, Field, HideFlag, ReadOnlyFlag)
VALUES ('Portal', 'MyDetails', 'immunisationshealthcare', 'medicalcontacts', 'DoctorName', 0, 0),
       ('Portal', 'MyDetails', 'immunisationshealthcare', 'medicalcontacts', 'DoctorPhone', 0, 0),
       ('Portal', 'MyDetails', 'immunisationshealthcare', 'emergencycontacts', 'EmergencyName', 0, 0),
       ('Portal', 'MyDetails', 'immunisationshealthcare', 'emergencycontacts', 'EmergencyPhone', 0, 0);
INSERT IGNORE INTO renvivik_dbo.CommunityMedicalItems (ID, Kind, Code, ActiveFlag, SeverityCode, ConfidentialFlag, Details, Treatment, OtherTreatment, ItemDate, Level, AdministrationCode, TypeCode, MedicalConditionCode)
VALUES (2001, 'MedicalAllergyType', 'PEANUT', 1, 'SEV', 0, 'Anaphylaxis to peanuts', 'EpiPen, call 000', NULL, NULL, NULL, NULL, NULL, NULL),
       (2001, 'MedicalConditionType', 'ASTHMA', 1, 'MILD', 0, 'Exercise-induced asthma', 'Ventolin, 4 puffs', NULL, NULL, NULL, NULL, NULL, NULL),
       (2001, 'MedicalImmunisation', 'MMR', 1, NULL, 0, NULL, NULL, NULL, '2014-05-02', NULL, NULL, NULL, NULL),
       (2001, 'Medication', 'VENT', 1, NULL, 0, 'Carried in school bag', NULL, NULL, '2027-06-30', '4 puffs as needed', 'INH', 'REL', 'ASTHMA'),
       (2001, 'Consent', 'PHOTO', 1, NULL, 0, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
       (2001, 'Ability', 'SWIM', 1, NULL, 0, 'Swims 200 m', NULL, NULL, NULL, 'ADV', NULL, NULL, NULL);
