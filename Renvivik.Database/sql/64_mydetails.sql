-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's My Details page with its medical grids and the confirmation of details (mydetails.aspx,
-- UserControlsMyDetails, Miscelaneous_ajax.ashx) — what CommunityManager, MyDetailsManager, StudentManager,
-- ExcursionsManager and LookupTableManager (Renvivik.CalnoNor.Manager) send through SynComPortDataAccessManager (Renvivik.Database):
--   dbo.spsCommunityMyDetails (ID): one row, a column per field of the form (the page's syn_<Field> editors);
--   dbo.spsCommunityMyDetailsUnactionedChanges (ID): the changes sent and not yet actioned by the school (FieldName,
--     NewValue, TableName, ActionType, TableSeq), the latest one per field;
--   dbo.spiActionMessagePortalT (ID, CommunityChangeDetails, OriginatorUserID, OUT ErrorMessage): stores a change request
--     (the <ChangedFields> XML of the page or of a grid) and one row per <Field> for the school to action;
--   dbo.spsMyDetailsPendingValuePrefix / dbo.spsMyDetailsDatabaseValuePrefix: the prefixes of pending and stored values
--     in the grids' columns ("~*<pending>^<stored>"; a row sent and not yet actioned is named "~*<XfriCommunityDetailSeq>");
--   dbo.spsStudentLegal (ID): the student's legal details (ModifiedDate);
--   dbo.spsMedicalAllergyCommPortal (ID, showAllFlag), dbo.spsMedicalConditionCommPortal (ID, EventsSeq),
--   dbo.spsMedicalImmunisationCommPortal (ID, EventsSeq), dbo.spsMedicationCommPortal (ID), dbo.spsConsentCommPortal
--     (ID, EventsSeq), dbo.spsAbilitiesCommPortal (ID, EventsSeq): the grids' rows (every type of the school's list, with
--     what the member has, and what she sent that the school has not actioned), the columns the user controls read;
--   dbo.LookupMedicalConditionVisibility (DefaultPortalOnlyFlag): who may see a condition (the portal's default only);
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
-- A change of a grid row the school has no record of yet: XfriCommunityDetailSeq names that row (its first change), so
-- the changes sent for it later (their RelatedXfriCommunityDetailSeq) and the grids find it.
ALTER TABLE renvivik_dbo.CommunityMyDetailsChanges ADD COLUMN IF NOT EXISTS XfriCommunityDetailSeq INT NULL;
-- The list's entry used where the portal names none (a condition's visibility).
ALTER TABLE renvivik_dbo.luMyDetails ADD COLUMN IF NOT EXISTS DefaultFlag TINYINT(1) NOT NULL DEFAULT 0;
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

-- One row per <Field Name="..."><CurrentValue/><NewValue/><TableName/><ActionType/><Seq/>[<TableSeq/>]
-- [<RelatedXfriCommunityDetailSeq/>][<LinkField/>]</Field>. A link (or unlink) of a medication and a condition is kept as
-- the medication's row (TableSeq, or its XfriCommunityDetailSeq while not actioned) with the condition as its grid names
-- it in NewValue; the fields of a grid row the school has no record of are named by the first of them.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spiActionMessagePortalT (IN ID INT, IN CommunityChangeDetails TEXT, IN OriginatorUserID INT,
    OUT ErrorMessage VARCHAR(4000))
BEGIN
    DECLARE n INT;
    DECLARE i INT DEFAULT 1;
    DECLARE req INT;
    DECLARE f VARCHAR(100);
    SET ErrorMessage = NULL;
    SET n = CAST(ExtractValue(CommunityChangeDetails, 'count(/ChangedFields/Field)') AS INT);
    IF IFNULL(n, 0) = 0 THEN
        SET ErrorMessage = 'No changed fields were sent.';
    ELSE
        INSERT INTO renvivik_dbo.CommunityMyDetailsChangeRequests (ID, MedicalFlag, CommunityChangeDetails, OriginatorUserID)
        VALUES (ID, ExtractValue(CommunityChangeDetails, '/ChangedFields/@MedicalFlag') = 'true', CommunityChangeDetails, OriginatorUserID);
        SET req = LAST_INSERT_ID();
        WHILE i <= n DO
            SET f = CONCAT('/ChangedFields/Field[', i, ']');
            IF CAST(ExtractValue(CommunityChangeDetails, CONCAT('count(', f, '/LinkField)')) AS INT) > 0 THEN
                INSERT INTO renvivik_dbo.CommunityMyDetailsChanges (ChangeRequestSeq, ID, FieldName, CurrentValue, NewValue, TableName, ActionType, Seq, TableSeq, XfriCommunityDetailSeq)
                VALUES (req, ID, ExtractValue(CommunityChangeDetails, CONCAT(f, '/LinkField/Table2FieldName')), '',
                        IF(IFNULL(NULLIF(ExtractValue(CommunityChangeDetails, CONCAT(f, '/LinkField/Related2XfriCommunityDetailSeq')), ''), 0) > 0,
                           CONCAT('~*', ExtractValue(CommunityChangeDetails, CONCAT(f, '/LinkField/Related2XfriCommunityDetailSeq'))),
                           ExtractValue(CommunityChangeDetails, CONCAT(f, '/LinkField/Table2Seq'))),
                        ExtractValue(CommunityChangeDetails, CONCAT(f, '/LinkField/TableName')),
                        ExtractValue(CommunityChangeDetails, CONCAT(f, '/LinkField/ActionType')), 0,
                        IFNULL(NULLIF(ExtractValue(CommunityChangeDetails, CONCAT(f, '/LinkField/Table1Seq')), ''), 0),
                        NULLIF(NULLIF(ExtractValue(CommunityChangeDetails, CONCAT(f, '/LinkField/Related1XfriCommunityDetailSeq')), ''), '0'));
            ELSE
                INSERT INTO renvivik_dbo.CommunityMyDetailsChanges (ChangeRequestSeq, ID, FieldName, CurrentValue, NewValue, TableName, ActionType, Seq, TableSeq, XfriCommunityDetailSeq)
                VALUES (req, ID,
                        ExtractValue(CommunityChangeDetails, CONCAT(f, '/@Name')),
                        ExtractValue(CommunityChangeDetails, CONCAT(f, '/CurrentValue')),
                        ExtractValue(CommunityChangeDetails, CONCAT(f, '/NewValue')),
                        ExtractValue(CommunityChangeDetails, CONCAT(f, '/TableName')),
                        IFNULL(NULLIF(ExtractValue(CommunityChangeDetails, CONCAT(f, '/ActionType')), ''), 'Update'),
                        IFNULL(NULLIF(ExtractValue(CommunityChangeDetails, CONCAT(f, '/Seq')), ''), 0),
                        IFNULL(NULLIF(ExtractValue(CommunityChangeDetails, CONCAT(f, '/TableSeq')), ''), 0),
                        NULLIF(ExtractValue(CommunityChangeDetails, CONCAT(f, '/RelatedXfriCommunityDetailSeq')), ''));
            END IF;
            SET i = i + 1;
        END WHILE;
        UPDATE renvivik_dbo.CommunityMyDetailsChanges c
        JOIN (SELECT x.TableName, x.Seq, MIN(x.ChangeSeq) AS FirstSeq FROM renvivik_dbo.CommunityMyDetailsChanges x
              WHERE x.ChangeRequestSeq = req AND x.TableName <> '' AND x.TableSeq = 0 AND x.XfriCommunityDetailSeq IS NULL
              GROUP BY x.TableName, x.Seq) g ON g.TableName = c.TableName AND g.Seq = c.Seq
        SET c.XfriCommunityDetailSeq = g.FirstSeq
        WHERE c.ChangeRequestSeq = req AND c.TableSeq = 0 AND c.XfriCommunityDetailSeq IS NULL;
    END IF;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsMyDetailsPendingValuePrefix ()
BEGIN
    SELECT '~*' AS Prefix;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsMyDetailsDatabaseValuePrefix ()
BEGIN
    SELECT '^' AS Prefix;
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

-- A grid's value of a member's row (a stored row by its TableSeq, a row the school has no record of by its
-- XfriCommunityDetailSeq): the stored value, or "~*<sent>^<stored>" while the latest change sent of it is not actioned
-- (a date sent with its time is the stored day).
CREATE OR REPLACE FUNCTION renvivik_dbo.fnMyDetailsGridValue (ID INT, TableName VARCHAR(100), TableSeq INT, RowSeq INT,
    FieldName VARCHAR(100), StoredValue VARCHAR(4000)) RETURNS VARCHAR(4000)
BEGIN
    DECLARE sent VARCHAR(4000);
    SET sent = (SELECT c.NewValue FROM renvivik_dbo.CommunityMyDetailsChanges c
                WHERE c.ID = ID AND c.TableName = TableName AND c.FieldName = FieldName AND c.ActionedDate IS NULL
                  AND (IFNULL(TableSeq, 0) > 0 AND c.TableSeq = TableSeq OR IFNULL(TableSeq, 0) = 0 AND c.XfriCommunityDetailSeq = RowSeq)
                ORDER BY c.ChangeSeq DESC LIMIT 1);
    IF sent IS NULL OR sent = IFNULL(StoredValue, '') OR sent = CONCAT(StoredValue, ' 00:00:00') THEN
        RETURN StoredValue;
    END IF;
    RETURN CONCAT('~*', sent, '^', IFNULL(StoredValue, ''));
END //

-- The code of a condition or medication as the grids name it: a stored row by its ItemSeq, a row sent and not yet
-- actioned ("~*<XfriCommunityDetailSeq>") by the code its change sent.
CREATE OR REPLACE FUNCTION renvivik_dbo.fnMyDetailsRowCode (ID INT, TableName VARCHAR(100), RowSeq VARCHAR(20)) RETURNS VARCHAR(20)
BEGIN
    IF RowSeq LIKE '~*%' THEN
        RETURN (SELECT c.NewValue FROM renvivik_dbo.CommunityMyDetailsChanges c
                WHERE c.ID = ID AND c.TableName = TableName AND c.XfriCommunityDetailSeq = SUBSTRING(RowSeq, 3)
                  AND c.FieldName = IF(TableName = 'Medication', 'Medication', CONCAT(TableName, 'Code'))
                ORDER BY c.ChangeSeq DESC LIMIT 1);
    END IF;
    RETURN (SELECT i.Code FROM renvivik_dbo.CommunityMedicalItems i WHERE i.ID = ID AND i.ItemSeq = RowSeq);
END //

-- Which condition each medication of the member is for (temporary table tmpMedicationLinks: MedicationSeq,
-- MedicalConditionSeq as the grids name them, PendingFlag): the stored ones, with the latest link or unlink sent of a
-- pair and not yet actioned in their place.
CREATE OR REPLACE PROCEDURE renvivik_dbo.MyDetailsMedicationLinks (IN ID INT)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS renvivik_dbo.tmpMedicationLinks, renvivik_dbo.tmpMedicationLinksSent;
    CREATE TEMPORARY TABLE renvivik_dbo.tmpMedicationLinks AS
        SELECT CAST(m.ItemSeq AS CHAR(20)) AS MedicationSeq, CAST(c.ItemSeq AS CHAR(20)) AS MedicalConditionSeq, 0 AS PendingFlag
        FROM renvivik_dbo.CommunityMedicalItems m
        JOIN renvivik_dbo.CommunityMedicalItems c ON c.ID = m.ID AND c.Kind = 'MedicalConditionType' AND c.Code = m.MedicalConditionCode
        WHERE m.ID = ID AND m.Kind = 'Medication';
    CREATE TEMPORARY TABLE renvivik_dbo.tmpMedicationLinksSent AS
        SELECT IF(x.TableSeq > 0, CAST(x.TableSeq AS CHAR(20)), CONCAT('~*', x.XfriCommunityDetailSeq)) AS MedicationSeq,
               CAST(x.NewValue AS CHAR(20)) AS MedicalConditionSeq, x.ActionType
        FROM renvivik_dbo.CommunityMyDetailsChanges x
        WHERE x.ID = ID AND x.TableName = 'MedicalConditionMedication' AND x.ActionedDate IS NULL
          AND x.ChangeSeq = (SELECT MAX(y.ChangeSeq) FROM renvivik_dbo.CommunityMyDetailsChanges y
                             WHERE y.ID = x.ID AND y.TableName = x.TableName AND y.ActionedDate IS NULL AND y.NewValue = x.NewValue
                               AND y.TableSeq = x.TableSeq AND y.XfriCommunityDetailSeq <=> x.XfriCommunityDetailSeq);
    DELETE t FROM renvivik_dbo.tmpMedicationLinks t
    JOIN renvivik_dbo.tmpMedicationLinksSent s ON s.MedicationSeq = t.MedicationSeq AND s.MedicalConditionSeq = t.MedicalConditionSeq;
    INSERT INTO renvivik_dbo.tmpMedicationLinks (MedicationSeq, MedicalConditionSeq, PendingFlag)
        SELECT s.MedicationSeq, s.MedicalConditionSeq, 1 FROM renvivik_dbo.tmpMedicationLinksSent s WHERE s.ActionType = 'Link';
END //

-- The rows of a grid sent and not yet actioned, that the school has no record of: by the code sent (FieldName).
CREATE OR REPLACE VIEW renvivik_dbo.vMyDetailsRowsSent AS
    SELECT c.ID, c.TableName, c.FieldName, c.NewValue AS Code, MAX(c.XfriCommunityDetailSeq) AS RowSeq
    FROM renvivik_dbo.CommunityMyDetailsChanges c
    WHERE c.TableSeq = 0 AND c.XfriCommunityDetailSeq IS NOT NULL AND c.ActionedDate IS NULL
    GROUP BY c.ID, c.TableName, c.FieldName, c.NewValue //

-- The grids: each type of the school's list with what the member has of it (no row of hers: MedicalAllergySeq etc. 0),
-- and what she sent of it that the school has not actioned (a row sent: "~*<XfriCommunityDetailSeq>", and that in
-- RelatedXfriCommunityDetailSeq).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsMedicalAllergyCommPortal (IN ID INT, IN showAllFlag TINYINT(1))
    COMMENT 'defaults: showAllFlag=1'
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY l.SortOrder, l.Code) AS Seq,
           COALESCE(CAST(i.ItemSeq AS CHAR), CONCAT('~*', p.RowSeq), '0') AS MedicalAllergySeq,
           l.Code AS MedicalAllergyTypeCode, l.Description AS MedicalAllergyTypeDescription,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'MedicalAllergy', i.ItemSeq, p.RowSeq, 'ActiveFlag', CASE WHEN i.ActiveFlag = 1 THEN 'True' ELSE 'False' END) AS ActiveFlag,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'MedicalAllergy', i.ItemSeq, p.RowSeq, 'SeverityCode', IFNULL(i.SeverityCode, '')) AS SeverityCode,
           IFNULL(sv.Description, '') AS SeverityDescription,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'MedicalAllergy', i.ItemSeq, p.RowSeq, 'AllergyDescription', IFNULL(i.Details, '')) AS AllergyDescription,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'MedicalAllergy', i.ItemSeq, p.RowSeq, 'AllergyTreatment', IFNULL(i.Treatment, '')) AS AllergyTreatment,
           p.RowSeq AS RelatedXfriCommunityDetailSeq
    FROM renvivik_dbo.luMyDetails l
    LEFT JOIN renvivik_dbo.CommunityMedicalItems i ON i.ID = ID AND i.Kind = l.Kind AND i.Code = l.Code
    LEFT JOIN renvivik_dbo.luMyDetails sv ON sv.Kind = 'MedicalConditionSeverity' AND sv.Code = i.SeverityCode
    LEFT JOIN renvivik_dbo.vMyDetailsRowsSent p ON p.ID = ID AND p.TableName = 'MedicalAllergy' AND p.FieldName = 'MedicalAllergyTypeCode' AND p.Code = l.Code AND i.ItemSeq IS NULL
    WHERE l.Kind = 'MedicalAllergyType' AND (IFNULL(showAllFlag, 1) = 1 OR i.ActiveFlag = 1 OR p.RowSeq IS NOT NULL);
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsMedicalConditionCommPortal (IN ID INT, IN EventsSeq INT)
    COMMENT 'defaults: EventsSeq=0'
BEGIN
    CALL renvivik_dbo.MyDetailsMedicationLinks(ID);
    SELECT r.Seq, r.MedicalConditionSeq, r.MedicalConditionCode, r.MedicalConditionDescription,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'MedicalCondition', r.ItemSeq, r.RowSeq, 'ActiveFlag', r.ActiveFlag) AS ActiveFlag,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'MedicalCondition', r.ItemSeq, r.RowSeq, 'SeverityCode', r.SeverityCode) AS SeverityCode,
           r.SeverityDescription,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'MedicalCondition', r.ItemSeq, r.RowSeq, 'ConfidentialFlag', r.ConfidentialFlag) AS ConfidentialFlag,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'MedicalCondition', r.ItemSeq, r.RowSeq, 'ConditionDetails', r.ConditionDetails) AS ConditionDetails,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'MedicalCondition', r.ItemSeq, r.RowSeq, 'EmergencyTreatmentDetails', r.EmergencyTreatmentDetails) AS EmergencyTreatmentDetails,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'MedicalCondition', r.ItemSeq, r.RowSeq, 'OtherTreatmentDetails', r.OtherTreatmentDetails) AS OtherTreatmentDetails,
           CONCAT('<Medications>', IFNULL((SELECT GROUP_CONCAT(CONCAT('<Medication><MedicationSeq>', t.MedicationSeq, '</MedicationSeq><MedicationDescription>',
                  IF(t.PendingFlag = 1, CONCAT('~*', lm.Description, '^'), lm.Description), '</MedicationDescription></Medication>') SEPARATOR '')
                  FROM renvivik_dbo.tmpMedicationLinks t
                  JOIN renvivik_dbo.luMyDetails lm ON lm.Kind = 'Medication' AND lm.Code = renvivik_dbo.fnMyDetailsRowCode(ID, 'Medication', t.MedicationSeq)
                  WHERE t.MedicalConditionSeq = r.MedicalConditionSeq), ''), '</Medications>') AS MedicationsXML,
           r.RowSeq AS RelatedXfriCommunityDetailSeq
    FROM (SELECT ROW_NUMBER() OVER (ORDER BY l.SortOrder, l.Code) AS Seq, i.ItemSeq, p.RowSeq,
                 COALESCE(CAST(i.ItemSeq AS CHAR), CONCAT('~*', p.RowSeq), '0') AS MedicalConditionSeq,
                 l.Code AS MedicalConditionCode, l.Description AS MedicalConditionDescription,
                 CASE WHEN i.ActiveFlag = 1 THEN 'True' ELSE 'False' END AS ActiveFlag, IFNULL(i.SeverityCode, '') AS SeverityCode,
                 IFNULL(sv.Description, '') AS SeverityDescription,
                 CASE WHEN i.ConfidentialFlag = 1 THEN 'True' ELSE 'False' END AS ConfidentialFlag,
                 IFNULL(i.Details, '') AS ConditionDetails, IFNULL(i.Treatment, '') AS EmergencyTreatmentDetails,
                 IFNULL(i.OtherTreatment, '') AS OtherTreatmentDetails
          FROM renvivik_dbo.luMyDetails l
          LEFT JOIN renvivik_dbo.CommunityMedicalItems i ON i.ID = ID AND i.Kind = l.Kind AND i.Code = l.Code
          LEFT JOIN renvivik_dbo.luMyDetails sv ON sv.Kind = 'MedicalConditionSeverity' AND sv.Code = i.SeverityCode
          LEFT JOIN renvivik_dbo.vMyDetailsRowsSent p ON p.ID = ID AND p.TableName = 'MedicalCondition' AND p.FieldName = 'MedicalConditionCode' AND p.Code = l.Code AND i.ItemSeq IS NULL
          WHERE l.Kind = 'MedicalConditionType') r
    ORDER BY r.Seq;
END //

-- Read by My Details' grid (by name) and by the excursion wizard's step 3, which also reads RequiredFlag (the
-- excursion EventsSeq requires it, EventImmunisations) and the name as the sixth column.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsMedicalImmunisationCommPortal (IN ID INT, IN EventsSeq INT)
    COMMENT 'defaults: EventsSeq=0'
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY l.SortOrder, l.Code) AS Seq,
           COALESCE(CAST(i.ItemSeq AS CHAR), CONCAT('~*', p.RowSeq), '0') AS MedicalImmunisationSeq,
           l.Code AS ImmunisationCode,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'MedicalImmunisation', i.ItemSeq, p.RowSeq, 'ActiveFlag', CASE WHEN i.ActiveFlag = 1 THEN 'True' ELSE 'False' END) AS ActiveFlag,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'MedicalImmunisation', i.ItemSeq, p.RowSeq, 'AdministeredDate', IFNULL(DATE_FORMAT(i.ItemDate, '%Y-%m-%d'), '')) AS AdministeredDate,
           l.Description AS ImmunisationDescription,
           CASE WHEN r.RequiredFlag = 1 THEN 'True' ELSE 'False' END AS RequiredFlag, p.RowSeq AS RelatedXfriCommunityDetailSeq
    FROM renvivik_dbo.luMyDetails l
    LEFT JOIN renvivik_dbo.CommunityMedicalItems i ON i.ID = ID AND i.Kind = l.Kind AND i.Code = l.Code
    LEFT JOIN renvivik_dbo.EventImmunisations r ON r.EventsSeq = IFNULL(EventsSeq, 0) AND r.ImmunisationCode = l.Code
    LEFT JOIN renvivik_dbo.vMyDetailsRowsSent p ON p.ID = ID AND p.TableName = 'MedicalImmunisation' AND p.FieldName = 'ImmunisationCode' AND p.Code = l.Code AND i.ItemSeq IS NULL
    WHERE l.Kind = 'MedicalImmunisation';
END //

-- Her medications: the stored ones, then those sent and not yet actioned.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsMedicationCommPortal (IN ID INT)
BEGIN
    CALL renvivik_dbo.MyDetailsMedicationLinks(ID);
    SELECT ROW_NUMBER() OVER (ORDER BY r.ItemSeq IS NULL, r.ItemSeq, r.RowSeq) AS Seq, r.MedicationSeq,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'Medication', r.ItemSeq, r.RowSeq, 'ActiveFlag', r.ActiveFlag) AS ActiveFlag,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'Medication', r.ItemSeq, r.RowSeq, 'Medication', r.Code) AS Medication,
           l.Description AS MedicationDescription,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'Medication', r.ItemSeq, r.RowSeq, 'MedicationTypeCode', r.TypeCode) AS MedicationTypeCode,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'Medication', r.ItemSeq, r.RowSeq, 'MedicationDetails', r.Details) AS MedicationDetails,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'Medication', r.ItemSeq, r.RowSeq, 'MedicationDosageDetails', r.Dosage) AS MedicationDosageDetails,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'Medication', r.ItemSeq, r.RowSeq, 'MedicationAdministrationCode', r.AdministrationCode) AS MedicationAdministrationCode,
           renvivik_dbo.fnMyDetailsGridValue(ID, 'Medication', r.ItemSeq, r.RowSeq, 'MedicationExpiryDate', r.ExpiryDate) AS MedicationExpiryDate,
           r.RowSeq AS RelatedXfriCommunityDetailSeq,
           CONCAT('<MedicalConditions>', IFNULL((SELECT GROUP_CONCAT(CONCAT('<MedicalCondition><MedicalConditionSeq>', t.MedicalConditionSeq,
                  '</MedicalConditionSeq><MedicalConditionCode>', lc.Code, '</MedicalConditionCode><MedicalConditionDescription>',
                  IF(t.PendingFlag = 1, CONCAT('~*', lc.Description, '^'), lc.Description), '</MedicalConditionDescription></MedicalCondition>') SEPARATOR '')
                  FROM renvivik_dbo.tmpMedicationLinks t
                  JOIN renvivik_dbo.luMyDetails lc ON lc.Kind = 'MedicalConditionType' AND lc.Code = renvivik_dbo.fnMyDetailsRowCode(ID, 'MedicalCondition', t.MedicalConditionSeq)
                  WHERE t.MedicationSeq = r.MedicationSeq), ''), '</MedicalConditions>') AS MedicalConditionsXML
    FROM (SELECT i.ItemSeq, NULL AS RowSeq, CAST(i.ItemSeq AS CHAR) AS MedicationSeq, i.Code,
                 CASE WHEN i.ActiveFlag = 1 THEN 'True' ELSE 'False' END AS ActiveFlag, IFNULL(i.TypeCode, '') AS TypeCode,
                 IFNULL(i.Details, '') AS Details, IFNULL(i.Level, '') AS Dosage, IFNULL(i.AdministrationCode, '') AS AdministrationCode,
                 IFNULL(DATE_FORMAT(i.ItemDate, '%Y-%m-%d'), '') AS ExpiryDate
          FROM renvivik_dbo.CommunityMedicalItems i
          WHERE i.ID = ID AND i.Kind = 'Medication'
          UNION ALL
          SELECT NULL, c.XfriCommunityDetailSeq, CONCAT('~*', c.XfriCommunityDetailSeq), '', 'False', '', '', '', '', ''
          FROM renvivik_dbo.CommunityMyDetailsChanges c
          WHERE c.ID = ID AND c.TableName = 'Medication' AND c.FieldName = 'ActiveFlag' AND c.ActionType = 'Insert' AND c.TableSeq = 0
            AND c.ActionedDate IS NULL) r
    LEFT JOIN renvivik_dbo.luMyDetails l ON l.Kind = 'Medication' AND l.Code = renvivik_dbo.fnMyDetailsRowCode(ID, 'Medication', r.MedicationSeq)
    ORDER BY Seq;
END //

-- ConsentSeq is her consent's row (0: none), the given ones first.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsConsentCommPortal (IN ID INT, IN EventsSeq INT)
    COMMENT 'defaults: EventsSeq=0'
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY (r.ActiveFlag = 'True' OR r.ActiveFlag LIKE '~*True%') DESC, r.SortOrder, r.ConsentCode) AS Seq,
           r.ConsentSeq, r.ConsentCode, r.ConsentDescription, r.ActiveFlag, r.ModifiedDate, r.RelatedXfriCommunityDetailSeq
    FROM (SELECT COALESCE(CAST(i.ItemSeq AS CHAR), CONCAT('~*', p.RowSeq), '0') AS ConsentSeq, l.Code AS ConsentCode, l.SortOrder,
                 l.Description AS ConsentDescription,
                 renvivik_dbo.fnMyDetailsGridValue(ID, 'Consent', i.ItemSeq, p.RowSeq, 'ActiveFlag', CASE WHEN i.ActiveFlag = 1 THEN 'True' ELSE 'False' END) AS ActiveFlag,
                 IFNULL(DATE_FORMAT(i.ModifiedDate, '%Y-%m-%d'), '') AS ModifiedDate, p.RowSeq AS RelatedXfriCommunityDetailSeq
          FROM renvivik_dbo.luMyDetails l
          LEFT JOIN renvivik_dbo.CommunityMedicalItems i ON i.ID = ID AND i.Kind = l.Kind AND i.Code = l.Code
          LEFT JOIN renvivik_dbo.vMyDetailsRowsSent p ON p.ID = ID AND p.TableName = 'Consent' AND p.FieldName = 'ConsentCode' AND p.Code = l.Code AND i.ItemSeq IS NULL
          WHERE l.Kind = 'Consent') r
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
-- Who may see a condition she sends (the portal's default only: the list's default entry).
CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupMedicalConditionVisibility (IN DefaultPortalOnlyFlag TINYINT(1))
    COMMENT 'defaults: DefaultPortalOnlyFlag=0'
BEGIN
    SELECT l.Code, l.Description FROM renvivik_dbo.luMyDetails l
    WHERE l.Kind = 'MedicalConditionVisibility' AND (IFNULL(DefaultPortalOnlyFlag, 0) = 0 OR l.DefaultFlag = 1)
    ORDER BY l.SortOrder, l.Code;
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
-- The legal section's text when nothing was submitted, and Sam's legal details, submitted on 3 February 2026.
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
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
INSERT IGNORE INTO renvivik_dbo.luMyDetails (Kind, Code, Description, SortOrder, DefaultFlag)
VALUES ('MedicalConditionVisibility', 'ALL', 'All staff', 10, 1), ('MedicalConditionVisibility', 'MED', 'Medical staff only', 20, 0);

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
