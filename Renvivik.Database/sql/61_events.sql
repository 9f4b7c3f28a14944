-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's events and excursions (events.aspx, Events_ajax.ashx, ExcursionDetails.aspx with the
-- consent wizard of UserControlsExcursionDetails) — what EventsManager, ExcursionsManager and LookupTableManager (Renvivik.CalnoNor.Manager)
-- send through SynComPortDataAccessManager (Renvivik.Database):
--   dbo.LookupCommunityEventStatusWithSynergyMeaning (SynergyMeaning, Code): Code, Description, SynergyMeaning;
--   dbo.spsCommPortalEvents (CommunityEventsCurrentID, EventFromDate, EventToDate, CommunityCurrEventStatus, IncludeChildren,
--       ShowWebOnlyFlag, OnlinePaymentOptionLevelTwoSeq, FinanceDatabaseCode, RefPaymentTypeCode, EventsSeq, IsExcursion):
--       one row per event and invitee, read by Events.aspx.cs (grid) and as ExcursionModel (excursions);
--   dbo.spsEventDetails (EventsSeq); dbo.spsExcursionDetailsPortal (EventsSeq, StudentId): Details, MedicalDetails,
--       Requirements, Location; dbo.spsExcursionAttendeeConsents (EventsSeq, StudentID): the overall consent, then the
--       additional ones; dbo.spiExcursionAttendeeConsents (...): stores a consent; dbo.spuCommunityEventsCurrent;
--   dbo.spspvCommunityEventsCurrentAttributes; dbo.LookupFormItems (64_mydetails.sql: which My Details forms the wizard shows).
--   dbo.spgExcursionConfirmationEmailTemplate (ApproverID, AttendeeID, EventSeq): the consent confirmation mail's fields.
-- The frame of a financial page (events.aspx) also asks dbo.spsOnlinePaymentMerchants: 66_payments.sql.
-- Then the seed: events and an excursion of the seeded family (49_portal_seed.sql) and the pages' menu items.
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

-- Statuses of an invitee for an event; SynergyMeaning is what the portal acts on (EventsManager.GetEventStatusSynergyMeaning).
CREATE TABLE IF NOT EXISTS renvivik_dbo.luCommunityEventStatus (
    Code                     VARCHAR(10)   NOT NULL PRIMARY KEY,
    Description              VARCHAR(100)  NOT NULL,
    SynergyMeaning           VARCHAR(30)   NOT NULL,
    SortOrder                INT           NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.luLocations (
    LocationCode             VARCHAR(20)   NOT NULL PRIMARY KEY,
    LocationDescription      VARCHAR(200)  NOT NULL,
    LocationAddress          VARCHAR(500)  NULL,
    LocationHTML             VARCHAR(4000) NULL
);
-- An event or (ExcursionFlag 1) an excursion of the school.
CREATE TABLE IF NOT EXISTS renvivik_dbo.Events (
    EventsSeq                INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EventCode                VARCHAR(20)   NOT NULL,
    EventDescription         VARCHAR(500)  NOT NULL,
    EventDate                DATETIME      NULL,
    EventEndDate             DATETIME      NULL,
    RSVPDate                 DATETIME      NULL,
    WebDateFrom              DATETIME      NULL,
    WebDateTo                DATETIME      NULL,
    WebComment               VARCHAR(4000) NULL,
    AttireDescription        VARCHAR(4000) NULL,
    LocationCode             VARCHAR(20)   NULL,
    LocationContact          VARCHAR(200)  NULL,
    IncludeLocationHTMLFlag  TINYINT(1)    NOT NULL DEFAULT 0,
    IncludeLocationDescriptionFlag TINYINT(1) NOT NULL DEFAULT 0,
    IncludeLocationAddressFlag TINYINT(1)  NOT NULL DEFAULT 0,
    Price                    DECIMAL(12,2) NOT NULL DEFAULT 0,
    MaximumAttendance        INT           NOT NULL DEFAULT 0,
    MaximumTicketsPerAttendee INT          NOT NULL DEFAULT 0,
    OnlinePaymentOptionLevelOneSeq INT     NOT NULL DEFAULT 0,
    OnlinePaymentOptionLevelTwoSeq INT     NOT NULL DEFAULT 0,
    OnlinePaymentOptionLevelThreeSeq INT   NOT NULL DEFAULT 0,
    ValidPaymentGatewayFlag  TINYINT(1)    NOT NULL DEFAULT 0,
    CommunityPortalActivityLabel VARCHAR(100) NULL,
    Level2Description        VARCHAR(200)  NULL,
    ExcursionFlag            TINYINT(1)    NOT NULL DEFAULT 0,
    WebVisibleFlag           TINYINT(1)    NOT NULL DEFAULT 1,
    VerifyMedicalConditionsFlag TINYINT(1) NOT NULL DEFAULT 0,
    VerifyMedicationFlag     TINYINT(1)    NOT NULL DEFAULT 0,
    VerifyAllergiesFlag      TINYINT(1)    NOT NULL DEFAULT 0,
    VerifyOngoingMedicalConsentsFlag TINYINT(1) NOT NULL DEFAULT 0,
    VerifyImmunisationsFlag  TINYINT(1)    NOT NULL DEFAULT 0,
    VerifyMedicareDetails    TINYINT(1)    NOT NULL DEFAULT 0,
    VerifyHealthInsurance    TINYINT(1)    NOT NULL DEFAULT 0,
    VerifyEmergencyContactDetails TINYINT(1) NOT NULL DEFAULT 0,
    VerifyDoctorDetails      TINYINT(1)    NOT NULL DEFAULT 0,
    VerifyDentistDetails     TINYINT(1)    NOT NULL DEFAULT 0,
    ShowBloodType            TINYINT(1)    NOT NULL DEFAULT 0,
    ShowPhysicalRequirements TINYINT(1)    NOT NULL DEFAULT 0,
    VerifyDietaryRequirements TINYINT(1)   NOT NULL DEFAULT 0,
    VerifyAbilitiesFlag      TINYINT(1)    NOT NULL DEFAULT 0,
    ConfirmationEmailFlag    TINYINT(1)    NOT NULL DEFAULT 0
);
-- An invitee of an event (a student, or a parent) with the invitee's status and what was paid.
CREATE TABLE IF NOT EXISTS renvivik_dbo.CommunityEventsCurrent (
    ID                       INT           NOT NULL,
    EventsSeq                INT           NOT NULL,
    EventStatus              VARCHAR(10)   NOT NULL,
    AmountPaid               DECIMAL(12,2) NOT NULL DEFAULT 0,
    TicketsPurchased         INT           NOT NULL DEFAULT 0,
    EventComment             VARCHAR(4000) NULL,
    PRIMARY KEY (ID, EventsSeq)
);
-- What an event asks of each invitee beside attending (AttributeType Ticket: tickets at a unit price, Checkbox: a yes/no
-- choice, Text: a comment), and each invitee's answers: tickets bought (Quantity, their cost: ExtendedCost unless the
-- school overrode it), the box ticked (Flag), the text (Comment).
CREATE TABLE IF NOT EXISTS renvivik_dbo.EventAttributes (
    EventAttributesSeq       INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EventsSeq                INT           NOT NULL,
    EventAttributesMasterSeq INT           NOT NULL DEFAULT 0,
    AttributeDescription     VARCHAR(200)  NOT NULL,
    AttributeType            VARCHAR(20)   NOT NULL,
    AttributeUnitPrice       DECIMAL(12,2) NOT NULL DEFAULT 0,
    SortOrder                INT           NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.CommunityEventsCurrentAttributes (
    CommunityEventsCurrentAttributesSeq INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ID                       INT           NOT NULL,
    EventsSeq                INT           NOT NULL,
    EventAttributesSeq       INT           NOT NULL,
    Quantity                 INT           NOT NULL DEFAULT 0,
    Flag                     TINYINT(1)    NOT NULL DEFAULT 0,
    Comment                  VARCHAR(4000) NULL,
    ExtendedCost             DECIMAL(12,2) NOT NULL DEFAULT 0,
    OverrideExtendedCost     DECIMAL(12,2) NOT NULL DEFAULT 0,
    OverrideExtendedCostFlag TINYINT(1)    NOT NULL DEFAULT 0,
    UNIQUE KEY (ID, EventsSeq, EventAttributesSeq)
);
-- The consents an excursion asks for: one overall consent (OverallFlag 1) and any additional ones.
CREATE TABLE IF NOT EXISTS renvivik_dbo.EventConsents (
    EventConsentSeq          INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EventsSeq                INT           NOT NULL,
    EventConsentDescription  VARCHAR(4000) NULL,
    OverallFlag              TINYINT(1)    NOT NULL DEFAULT 0,
    RequiredFlag             TINYINT(1)    NOT NULL DEFAULT 0,
    SortOrder                INT           NOT NULL DEFAULT 0
);
-- The immunisations an excursion requires (read by dbo.spsMedicalImmunisationCommPortal, 64_mydetails.sql).
CREATE TABLE IF NOT EXISTS renvivik_dbo.EventImmunisations (
    EventsSeq                INT           NOT NULL,
    ImmunisationCode         VARCHAR(20)   NOT NULL,
    RequiredFlag             TINYINT(1)    NOT NULL DEFAULT 1,
    PRIMARY KEY (EventsSeq, ImmunisationCode)
);
-- A student's dietary and physical requirements (the wizard's step 4).
CREATE TABLE IF NOT EXISTS renvivik_dbo.CommunityRequirements (
    ID                       INT           NOT NULL PRIMARY KEY,
    DietaryRequirementDescription VARCHAR(100) NULL,
    DietaryRequirements      VARCHAR(4000) NULL,
    PhysicalRequirements     VARCHAR(4000) NULL
);
-- The portal's form settings, which dbo.LookupFormItems (64_mydetails.sql) reads: made here, as the wizard's seed fills it.
CREATE TABLE IF NOT EXISTS renvivik_dbo.FormItems (
    Application              VARCHAR(50)   NOT NULL,
    Form                     VARCHAR(50)   NOT NULL,
    Page                     VARCHAR(50)   NOT NULL,
    Section                  VARCHAR(100)  NOT NULL DEFAULT '',
    Field                    VARCHAR(100)  NOT NULL DEFAULT '',
    HideFlag                 TINYINT(1)    NOT NULL DEFAULT 0,
    ReadOnlyFlag             TINYINT(1)    NOT NULL DEFAULT 0,
    PRIMARY KEY (Application, Form, Page, Section, Field)
);
-- A consent given (or refused) for an attendee, by whom and when.
CREATE TABLE IF NOT EXISTS renvivik_dbo.EventAttendeeConsents (
    EventAttendeeConsentSeq  INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EventsSeq                INT           NOT NULL,
    EventConsentSeq          INT           NOT NULL,
    AttendeeID               INT           NOT NULL,
    ConsentGivenFlag         TINYINT(1)    NOT NULL DEFAULT 0,
    ConsentGivenByID         INT           NULL,
    ConsentStatusCode        VARCHAR(20)   NULL,
    ConsentDate              DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY ux_EventAttendeeConsents (EventConsentSeq, AttendeeID)
);

DELIMITER //

-- The statuses, all or those of one meaning or one code.
CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupCommunityEventStatusWithSynergyMeaning (IN SynergyMeaning VARCHAR(30), IN Code VARCHAR(10))
    COMMENT 'defaults: SynergyMeaning=NULL, Code=NULL'
BEGIN
    SELECT s.Code, s.Description, s.SynergyMeaning
    FROM renvivik_dbo.luCommunityEventStatus s
    WHERE (IFNULL(SynergyMeaning, '') = '' OR s.SynergyMeaning = SynergyMeaning)
      AND (IFNULL(Code, '') = '' OR s.Code = Code)
    ORDER BY s.SortOrder, s.Code;
END //

-- The events (or excursions) of a member: with IncludeChildren those of the member and of the member's students,
-- else the member's own; shown on the web from EventFromDate on, of a status, of a payment category, or one event.
-- Attending can be answered online only for an event with payment options, an apology while it is pending; neither
-- once the event has passed. Consent: 1 given, 0 refused, NULL not answered; Payment: 1 when paid in full; Price of a
-- free excursion 'Free' (ExcursionModel.IsFreeEvent), else the amount.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommPortalEvents (IN CommunityEventsCurrentID INT, IN EventFromDate DATETIME,
    IN EventToDate DATETIME, IN CommunityCurrEventStatus VARCHAR(10), IN IncludeChildren TINYINT(1), IN ShowWebOnlyFlag TINYINT(1),
    IN OnlinePaymentOptionLevelTwoSeq INT, IN FinanceDatabaseCode VARCHAR(50), IN RefPaymentTypeCode VARCHAR(10), IN EventsSeq INT,
    IN IsExcursion TINYINT(1))
    COMMENT 'defaults: EventFromDate=NULL, EventToDate=NULL, CommunityCurrEventStatus=NULL, IncludeChildren=0, ShowWebOnlyFlag=1, OnlinePaymentOptionLevelTwoSeq=0, FinanceDatabaseCode=NULL, RefPaymentTypeCode=NULL, EventsSeq=0, IsExcursion=0'
BEGIN
    SELECT CONCAT(e.EventsSeq, '_', c.ID) AS RowKey, e.EventsSeq, e.EventCode, e.EventDescription, e.EventDate, e.EventEndDate, e.RSVPDate,
           e.WebDateFrom, e.WebDateTo, e.EventDate AS FromDate, e.EventEndDate AS ToDate, e.EventDate AS StartTime, e.EventEndDate AS EndTime,
           IFNULL(e.WebComment, '') AS WebComment, IFNULL(e.AttireDescription, '') AS Attire, e.LocationCode, e.LocationContact,
           e.IncludeLocationHTMLFlag, e.IncludeLocationDescriptionFlag, e.IncludeLocationAddressFlag,
           c.ID AS InviteeID, m.NameExternal AS Invitee, s.Code AS EventStatusCode, s.Description AS EventStatus,
           s.SynergyMeaning AS EventStatusSynergyMeaning,
           CASE WHEN IFNULL(IsExcursion, 0) <> 0 AND e.Price = 0 THEN 'Free' ELSE CAST(e.Price AS CHAR) END AS Price, e.Price AS TotalAmount, c.AmountPaid,
           CASE WHEN e.Price > c.AmountPaid THEN 1 ELSE 0 END AS PayNowFlag,
           CASE WHEN e.MaximumAttendance = 0 THEN 0
                ELSE e.MaximumAttendance - (SELECT IFNULL(SUM(t.TicketsPurchased), 0) FROM renvivik_dbo.CommunityEventsCurrent t WHERE t.EventsSeq = e.EventsSeq) END AS TicketsAvailable,
           e.MaximumAttendance, e.MaximumTicketsPerAttendee,
           CASE WHEN e.OnlinePaymentOptionLevelThreeSeq > 0 AND s.SynergyMeaning IN ('PENDING', 'APOLOGY')
                     AND IFNULL(e.EventDate, NOW()) >= CURDATE() THEN 1 ELSE 0 END AS AttendingButtonEnabledFlag,
           CASE WHEN s.SynergyMeaning = 'PENDING' AND IFNULL(e.EventDate, NOW()) >= CURDATE() THEN 1 ELSE 0 END AS ApologyButtonEnabledFlag,
           e.OnlinePaymentOptionLevelOneSeq, e.OnlinePaymentOptionLevelTwoSeq, e.OnlinePaymentOptionLevelThreeSeq, e.ValidPaymentGatewayFlag,
           IFNULL(e.CommunityPortalActivityLabel, '') AS CommunityPortalActivityLabel, IFNULL(e.Level2Description, '') AS Level2Description,
           (SELECT MIN(ac.ConsentGivenFlag) FROM renvivik_dbo.EventConsents ec
              JOIN renvivik_dbo.EventAttendeeConsents ac ON ac.EventConsentSeq = ec.EventConsentSeq AND ac.AttendeeID = c.ID
             WHERE ec.EventsSeq = e.EventsSeq AND ec.OverallFlag = 1) AS Consent,
           CASE WHEN e.Price > 0 AND c.AmountPaid >= e.Price THEN 1 ELSE 0 END AS Payment,
           e.VerifyMedicalConditionsFlag, e.VerifyMedicationFlag, e.VerifyAllergiesFlag, e.VerifyOngoingMedicalConsentsFlag,
           e.VerifyImmunisationsFlag, e.VerifyMedicareDetails, e.VerifyHealthInsurance, e.VerifyEmergencyContactDetails,
           e.VerifyDoctorDetails, e.VerifyDentistDetails, e.ShowBloodType, e.ShowPhysicalRequirements, e.VerifyDietaryRequirements,
           e.VerifyAbilitiesFlag, e.ConfirmationEmailFlag,
           CASE WHEN EXISTS (SELECT 1 FROM renvivik_dbo.EventAttributes a WHERE a.EventsSeq = e.EventsSeq) THEN 1 ELSE 0 END AS HasAttributes
    FROM renvivik_dbo.Events e
    JOIN renvivik_dbo.CommunityEventsCurrent c ON c.EventsSeq = e.EventsSeq
    JOIN renvivik_dbo.Community m ON m.ID = c.ID
    JOIN renvivik_dbo.luCommunityEventStatus s ON s.Code = c.EventStatus
    WHERE (c.ID = CommunityEventsCurrentID
           OR (IFNULL(IncludeChildren, 0) <> 0 AND c.ID IN (SELECT sc.StudentID FROM renvivik_dbo.StudentContacts sc WHERE sc.ContactID = CommunityEventsCurrentID)))
      AND e.WebVisibleFlag = 1
      AND e.ExcursionFlag = IFNULL(IsExcursion, 0)
      AND (EventFromDate IS NULL OR IFNULL(e.WebDateTo, e.EventDate) >= EventFromDate)
      AND (EventToDate IS NULL OR e.EventDate <= EventToDate)
      AND (IFNULL(CommunityCurrEventStatus, '') = '' OR c.EventStatus = CommunityCurrEventStatus)
      AND (IFNULL(OnlinePaymentOptionLevelTwoSeq, 0) = 0 OR e.OnlinePaymentOptionLevelTwoSeq = OnlinePaymentOptionLevelTwoSeq)
      AND (IFNULL(EventsSeq, 0) = 0 OR e.EventsSeq = EventsSeq)
    ORDER BY e.EventDate, e.EventsSeq, m.NameExternal;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsEventDetails (IN EventsSeq INT)
BEGIN
    SELECT e.EventsSeq, e.EventCode, e.EventDescription, e.EventDate, e.EventEndDate, e.Price, e.MaximumAttendance, e.MaximumTicketsPerAttendee
    FROM renvivik_dbo.Events e WHERE e.EventsSeq = EventsSeq;
END //

-- An excursion for a student: its details, the student's medical details (none kept here: the my-details pages own
-- them), requirements (with what the excursion asks: 'Not Selected' when the student has no dietary requirement), and
-- its location.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsExcursionDetailsPortal (IN EventsSeq INT, IN StudentId INT)
    COMMENT 'defaults: StudentId=0'
BEGIN
    SELECT e.EventsSeq, e.EventCode, e.EventDescription, IFNULL(e.WebComment, '') AS WebComment,
           IFNULL(e.AttireDescription, '') AS attireDescription, e.EventDate, e.EventEndDate, e.RSVPDate
    FROM renvivik_dbo.Events e WHERE e.EventsSeq = EventsSeq;
    SELECT m.*, m.MedicareNumber AS MedicareNo, e.VerifyMedicareDetails, e.VerifyHealthInsurance, e.VerifyDoctorDetails,
           e.VerifyDentistDetails, e.VerifyEmergencyContactDetails
    FROM renvivik_dbo.Events e JOIN renvivik_dbo.CommunityMedical m ON m.ID = StudentId WHERE e.EventsSeq = EventsSeq;
    SELECT IFNULL(r.DietaryRequirementDescription, 'Not Selected') AS Description, IFNULL(r.DietaryRequirements, '') AS DietaryRequirements,
           IFNULL(r.PhysicalRequirements, '') AS PhysicalRequirements, e.VerifyDietaryRequirements
    FROM renvivik_dbo.Events e LEFT JOIN renvivik_dbo.CommunityRequirements r ON r.ID = StudentId
    WHERE e.EventsSeq = EventsSeq;
    SELECT l.LocationCode, l.LocationDescription, IFNULL(l.LocationAddress, '') AS LocationAddress, IFNULL(l.LocationHTML, '') AS LocationHTML
    FROM renvivik_dbo.Events e JOIN renvivik_dbo.luLocations l ON l.LocationCode = e.LocationCode
    WHERE e.EventsSeq = EventsSeq;
END //

-- The consents of an excursion for a student: first the overall consent, then the additional ones, each with what
-- was answered (EventAttendeeConsentSeq 0 and ConsentGivenFlag 0 when not yet answered).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsExcursionAttendeeConsents (IN EventsSeq INT, IN StudentID INT)
BEGIN
    SELECT ec.EventConsentSeq, IFNULL(ac.EventAttendeeConsentSeq, 0) AS EventAttendeeConsentSeq, IFNULL(ec.EventConsentDescription, '') AS EventConsentDescription,
           IFNULL(ac.ConsentGivenFlag, 0) AS ConsentGivenFlag, ec.RequiredFlag
    FROM renvivik_dbo.EventConsents ec
    LEFT JOIN renvivik_dbo.EventAttendeeConsents ac ON ac.EventConsentSeq = ec.EventConsentSeq AND ac.AttendeeID = StudentID
    WHERE ec.EventsSeq = EventsSeq AND ec.OverallFlag = 1
    ORDER BY ec.SortOrder, ec.EventConsentSeq;
    SELECT ec.EventConsentSeq, IFNULL(ac.EventAttendeeConsentSeq, 0) AS EventAttendeeConsentSeq, IFNULL(ec.EventConsentDescription, '') AS EventConsentDescription,
           IFNULL(ac.ConsentGivenFlag, 0) AS ConsentGivenFlag, ec.RequiredFlag
    FROM renvivik_dbo.EventConsents ec
    LEFT JOIN renvivik_dbo.EventAttendeeConsents ac ON ac.EventConsentSeq = ec.EventConsentSeq AND ac.AttendeeID = StudentID
    WHERE ec.EventsSeq = EventsSeq AND ec.OverallFlag = 0
    ORDER BY ec.SortOrder, ec.EventConsentSeq;
END //

-- Stores a consent of an attendee (a new one, or the answer already given when EventAttendeeConsentSeq names it).
-- The consent must belong to the excursion and the attendee must be invited to it.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spiExcursionAttendeeConsents (IN EventAttendeeConsentSeq INT, IN EventsSeq INT, IN EventConsentSeq INT,
    IN AttendeeID INT, IN ConsentGivenFlag TINYINT(1), IN ConsentGivenByID INT, IN ConsentStatusCode VARCHAR(20))
    COMMENT 'defaults: EventAttendeeConsentSeq=0, ConsentStatusCode=NULL'
BEGIN
    IF NOT EXISTS (SELECT 1 FROM renvivik_dbo.EventConsents ec JOIN renvivik_dbo.CommunityEventsCurrent c ON c.EventsSeq = ec.EventsSeq
                   WHERE ec.EventConsentSeq = EventConsentSeq AND ec.EventsSeq = EventsSeq AND c.ID = AttendeeID) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The attendee is not invited to this excursion or the consent is not one of its consents.';
    END IF;
    INSERT INTO renvivik_dbo.EventAttendeeConsents (EventsSeq, EventConsentSeq, AttendeeID, ConsentGivenFlag, ConsentGivenByID, ConsentStatusCode, ConsentDate)
    VALUES (EventsSeq, EventConsentSeq, AttendeeID, IFNULL(ConsentGivenFlag, 0), ConsentGivenByID, ConsentStatusCode, NOW())
    ON DUPLICATE KEY UPDATE ConsentGivenFlag = VALUES(ConsentGivenFlag), ConsentGivenByID = VALUES(ConsentGivenByID),
                            ConsentStatusCode = VALUES(ConsentStatusCode), ConsentDate = VALUES(ConsentDate);
END //

-- The fields of the consent confirmation mail (EmailManager.GetExcursionConsentsConfirmationTemplateFieldsReplaced) for an
-- attendee's excursion, its approver (who gave the consent) and the school; Attendee* / Approver* are their name forms.
-- Form, house and tutor group are not kept here.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spgExcursionConfirmationEmailTemplate (IN ApproverID INT, IN AttendeeID INT, IN EventSeq INT)
BEGIN
    SELECT e.EventDescription AS ExcursionDescription, IFNULL(e.WebComment, '') AS CommunityPortalContent, e.EventDate,
           IFNULL(e.EventEndDate, e.EventDate) AS EventEndDate, IFNULL(l.LocationDescription, '') AS LocationDescription,
           IFNULL(e.AttireDescription, '') AS AttireDescription,
           IFNULL((SELECT ec.EventConsentDescription FROM renvivik_dbo.EventConsents ec WHERE ec.EventsSeq = e.EventsSeq AND ec.OverallFlag = 1
                   ORDER BY ec.SortOrder LIMIT 1), '') AS OverallConsentDescription,
           IFNULL((SELECT c.Value FROM renvivik_dbo.Config c WHERE c.Key1 = 'CommunityPortal' AND c.Key2 = 'SchoolName' AND c.Key3 = '' LIMIT 1), '') AS SchoolName,
           IFNULL(t.NameExternal, CONCAT_WS(' ', t.Given1, t.Surname)) AS AttendeeNameExternal, CONCAT_WS(' ', t.Given1, t.Surname) AS AttendeeNameInternal,
           t.Surname AS AttendeeSurname, IFNULL(t.Preferred, t.Given1) AS AttendeePreferred,
           CONCAT_WS(' ', IFNULL(t.Preferred, t.Given1), t.Surname) AS AttendeePreferredFormal, IFNULL(t.Title, '') AS AttendeeTitle,
           CONCAT_WS(' ', IFNULL(t.Preferred, t.Given1), t.Surname) AS AttendeeDisplayName,
           IFNULL(a.NameExternal, CONCAT_WS(' ', a.Given1, a.Surname)) AS ApproverNameExternal, CONCAT_WS(' ', a.Given1, a.Surname) AS ApproverNameInternal,
           CONCAT_WS(' ', a.Given1, a.Surname) AS ApproverLegalFullName, a.Surname AS ApproverSurname, IFNULL(a.Preferred, a.Given1) AS ApproverPreferred,
           CONCAT_WS(' ', IFNULL(a.Preferred, a.Given1), a.Surname) AS ApproverPreferredFormal, IFNULL(a.Title, '') AS ApproverTitle,
           CONCAT_WS(' ', IFNULL(a.Preferred, a.Given1), a.Surname) AS ApproverDisplayName,
           CONCAT_WS(' ', a.Title, a.Given1, a.Surname) AS ApproverMailNamePrimary,
           IF(sp.ID IS NULL, CONCAT_WS(' ', a.Title, a.Given1, a.Surname), CONCAT_WS(' ', a.Title, a.Given1, '&', sp.Title, sp.Given1, a.Surname)) AS ApproverMailNameJoint,
           CONCAT_WS(' ', a.Title, a.Surname) AS ApproverMailSalutationPrimary,
           IF(sp.ID IS NULL, CONCAT_WS(' ', a.Title, a.Surname), CONCAT_WS(' ', a.Title, '&', sp.Title, a.Surname)) AS ApproverMailSalutationJoint,
           CAST(NULL AS CHAR(10)) AS AttendeeForm, CAST(NULL AS CHAR(100)) AS AttendeeFormDescription, CAST(NULL AS CHAR(10)) AS AttendeeHouse,
           CAST(NULL AS CHAR(100)) AS AttendeeHouseDescription, CAST(NULL AS CHAR(10)) AS AttendeeTutor, CAST(NULL AS CHAR(100)) AS AttendeeTutorDescription,
           CAST(NULL AS CHAR(200)) AS AttendeeTutorName, IFNULL(st.YearLevel, '') AS AttendeeYearLevel, IFNULL(y.Description, '') AS AttendeeYearLevelDescription,
           DATE_FORMAT(CURDATE(), '%d/%m/%Y') AS DateToday
    FROM renvivik_dbo.Events e
    JOIN renvivik_dbo.Community t ON t.ID = AttendeeID
    JOIN renvivik_dbo.Community a ON a.ID = ApproverID
    LEFT JOIN renvivik_dbo.Community sp ON sp.ID = a.SpouseID
    LEFT JOIN renvivik_dbo.luLocations l ON l.LocationCode = e.LocationCode
    LEFT JOIN renvivik_dbo.Students st ON st.ID = t.ID
    LEFT JOIN renvivik_dbo.luYearLevels y ON y.Campus = st.Campus AND y.YearLevel = st.YearLevel
    WHERE e.EventsSeq = EventSeq;
END //
-- An invitee's status (and comment) for an event.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spuCommunityEventsCurrent (IN ID INT, IN IDJoint INT, IN EventsSeq INT, IN EventMailName VARCHAR(200),
    IN EventFromDate DATETIME, IN EventToDate DATETIME, IN EventComment VARCHAR(4000), IN EventHours DECIMAL(12,2), IN EventStatus VARCHAR(10),
    IN EventTableNumber VARCHAR(20), IN EventTableCaptainFlag TINYINT(1), IN EventTableName VARCHAR(100), IN EventTotalCost DECIMAL(12,2),
    IN EventTotalReceived DECIMAL(12,2), IN AdditionalEventTickets INT)
    COMMENT 'defaults: IDJoint=NULL, EventMailName=NULL, EventFromDate=NULL, EventToDate=NULL, EventComment=NULL, EventHours=NULL, EventStatus=NULL, EventTableNumber=NULL, EventTableCaptainFlag=NULL, EventTableName=NULL, EventTotalCost=NULL, EventTotalReceived=NULL, AdditionalEventTickets=NULL'
BEGIN
    UPDATE renvivik_dbo.CommunityEventsCurrent c
    SET c.EventStatus = IFNULL(EventStatus, c.EventStatus), c.EventComment = IFNULL(EventComment, c.EventComment),
        c.TicketsPurchased = c.TicketsPurchased + IFNULL(AdditionalEventTickets, 0)
    WHERE c.ID = ID AND c.EventsSeq = EventsSeq;
END //

-- The ticket, checkbox and text attributes of an event (AttributeTypeIn: of that type only) with the invitee's answers;
-- TotalCost: what the invitee's tickets of the event cost together. Only current invitees are kept (PastAttendeeFlag).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spspvCommunityEventsCurrentAttributes (IN ID INT, IN EventsSeq INT, IN AttributeTypeIn VARCHAR(50), IN PastAttendeeFlag TINYINT(1))
    COMMENT 'defaults: AttributeTypeIn=NULL, PastAttendeeFlag=0'
BEGIN
    SELECT a.EventsSeq, ID AS ID, a.EventAttributesSeq, a.EventAttributesMasterSeq, a.AttributeDescription, a.AttributeType, a.SortOrder,
           IFNULL(v.Comment, '') AS Comment, IFNULL(v.Flag, 0) AS Flag, a.AttributeUnitPrice,
           IFNULL(v.CommunityEventsCurrentAttributesSeq, 0) AS CommunityEventsCurrentAttributesSeq, IFNULL(v.Quantity, 0) AS Quantity,
           IFNULL(v.OverrideExtendedCost, 0) AS OverrideExtendedCost, IFNULL(v.OverrideExtendedCostFlag, 0) AS OverrideExtendedCostFlag,
           IFNULL(v.ExtendedCost, 0) AS ExtendedCost,
           (SELECT IFNULL(SUM(CASE WHEN t.OverrideExtendedCostFlag = 1 THEN t.OverrideExtendedCost ELSE t.ExtendedCost END), 0)
            FROM renvivik_dbo.CommunityEventsCurrentAttributes t WHERE t.ID = ID AND t.EventsSeq = a.EventsSeq) AS TotalCost
    FROM renvivik_dbo.EventAttributes a
    LEFT JOIN renvivik_dbo.CommunityEventsCurrentAttributes v ON v.ID = ID AND v.EventsSeq = a.EventsSeq AND v.EventAttributesSeq = a.EventAttributesSeq
    WHERE a.EventsSeq = EventsSeq AND (IFNULL(AttributeTypeIn, '') = '' OR a.AttributeType = AttributeTypeIn)
    ORDER BY a.SortOrder, a.EventAttributesSeq;
END //

DELIMITER ;

-- Seed: the statuses; the school hall; Presentation Night for both students (pending), the Athletics Carnival
-- (Alex has sent an apology); the Year 10 camp, an excursion for both students asking an overall consent and two more
-- (the medical one required); Sam's museum visit, asking his medical details to be confirmed first; Sam's snow trip,
-- asking every check of the wizard (medical, immunisations with tetanus and MMR required, requirements, abilities).
INSERT IGNORE INTO renvivik_dbo.luCommunityEventStatus (Code, Description, SynergyMeaning, SortOrder)
VALUES ('PEND', 'Pending', 'PENDING', 10), ('ATT', 'Attending', 'ATTEND', 20), ('APOL', 'Apology', 'APOLOGY', 30),
       ('CONF', 'Confirmed', 'LOCKEDATTEND', 40), ('COMP', 'Completed', 'COMPLETED', 50),
       ('OPNR', 'Payment not received', 'ONLINEPAYMENTNOTRECEIVED', 60), ('RFNP', 'Ready', 'READYFORNEXTPROCESS', 70);
INSERT IGNORE INTO renvivik_dbo.luLocations (LocationCode, LocationDescription, LocationAddress, LocationHTML)
VALUES ('HALL', 'School Hall', '1 College Road, Renvivik', '<div>Enter by the north doors.</div>'),
       ('CANB', 'Canberra Youth Camp', '12 Lake Drive, Canberra ACT', '');
INSERT INTO renvivik_dbo.Events (EventsSeq, EventCode, EventDescription, EventDate, EventEndDate, RSVPDate, WebDateFrom, WebDateTo, WebComment,
    AttireDescription, LocationCode, IncludeLocationHTMLFlag, IncludeLocationDescriptionFlag, IncludeLocationAddressFlag, Price, ExcursionFlag)
VALUES (1, 'PRESNIGHT', 'Presentation Night', CURDATE() + INTERVAL 20 DAY + INTERVAL 19 HOUR, CURDATE() + INTERVAL 20 DAY + INTERVAL 21 HOUR,
        CURDATE() + INTERVAL 10 DAY, CURDATE() - INTERVAL 5 DAY, CURDATE() + INTERVAL 20 DAY,
        'Awards for the year''s achievements.\r\nFamilies welcome.', NULL, 'HALL', 1, 1, 1, 0, 0),
       (2, 'ATHCARN', 'Athletics Carnival', CURDATE() + INTERVAL 30 DAY, NULL, NULL, CURDATE() - INTERVAL 5 DAY, CURDATE() + INTERVAL 30 DAY,
        NULL, NULL, NULL, 0, 0, 0, 0, 0),
       (3, 'Y10CAMP', 'Year 10 Camp - Canberra', CURDATE() + INTERVAL 40 DAY, CURDATE() + INTERVAL 43 DAY, CURDATE() + INTERVAL 25 DAY,
        CURDATE() - INTERVAL 5 DAY, CURDATE() + INTERVAL 43 DAY, 'Three days of outdoor education in Canberra.',
        'Hiking boots, a warm jacket and a sleeping bag.', 'CANB', 0, 1, 1, 0, 1),
       (4, 'SCIMUS', 'Science Museum Visit', CURDATE() + INTERVAL 15 DAY + INTERVAL 9 HOUR, CURDATE() + INTERVAL 15 DAY + INTERVAL 15 HOUR,
        CURDATE() + INTERVAL 8 DAY, CURDATE() - INTERVAL 5 DAY, CURDATE() + INTERVAL 15 DAY, 'A day at the Science Museum.', NULL, NULL, 0, 0, 0, 0, 1),
       (5, 'SNOWTRIP', 'Snow Trip - Mt Buller', CURDATE() + INTERVAL 50 DAY, CURDATE() + INTERVAL 52 DAY, CURDATE() + INTERVAL 30 DAY,
        CURDATE() - INTERVAL 5 DAY, CURDATE() + INTERVAL 52 DAY, 'Two days of skiing at Mt Buller.', 'Warm waterproof clothing.', NULL, 0, 0, 0, 0, 1)
ON DUPLICATE KEY UPDATE EventCode = VALUES(EventCode), EventDescription = VALUES(EventDescription), EventDate = VALUES(EventDate),
    EventEndDate = VALUES(EventEndDate), RSVPDate = VALUES(RSVPDate), WebDateFrom = VALUES(WebDateFrom), WebDateTo = VALUES(WebDateTo),
    WebComment = VALUES(WebComment), AttireDescription = VALUES(AttireDescription), LocationCode = VALUES(LocationCode), ExcursionFlag = VALUES(ExcursionFlag);
INSERT IGNORE INTO renvivik_dbo.CommunityEventsCurrent (ID, EventsSeq, EventStatus, AmountPaid)
VALUES (2001, 1, 'PEND', 0), (2002, 1, 'PEND', 0), (2002, 2, 'APOL', 0), (2001, 3, 'PEND', 0), (2002, 3, 'PEND', 0), (2001, 4, 'PEND', 0),
       (2001, 5, 'PEND', 0);
-- Presentation Night asks for guest tickets (free), whether a wheelchair space is needed and the guests' names; Sam's
-- family has two guest tickets.
INSERT IGNORE INTO renvivik_dbo.EventAttributes (EventAttributesSeq, EventsSeq, EventAttributesMasterSeq, AttributeDescription, AttributeType, AttributeUnitPrice, SortOrder)
VALUES (1, 1, 1, 'Guest tickets', 'Ticket', 0, 10), (2, 1, 2, 'Wheelchair space needed', 'Checkbox', 0, 20), (3, 1, 3, 'Names of your guests', 'Text', 0, 30);
INSERT IGNORE INTO renvivik_dbo.CommunityEventsCurrentAttributes (ID, EventsSeq, EventAttributesSeq, Quantity, Flag, Comment)
VALUES (2001, 1, 1, 2, 0, NULL), (2001, 1, 3, 0, 0, 'Jane and Ben Citizen');
-- The museum visit asks the parent to confirm Sam's medical conditions and allergies first.
UPDATE renvivik_dbo.Events SET VerifyMedicalConditionsFlag = 1, VerifyAllergiesFlag = 1 WHERE EventsSeq = 4;
-- The snow trip asks every check: Sam has had MMR but not tetanus, which it requires; he is vegetarian.
UPDATE renvivik_dbo.Events SET VerifyMedicalConditionsFlag = 1, VerifyImmunisationsFlag = 1, VerifyDietaryRequirements = 1,
    ShowPhysicalRequirements = 1, VerifyAbilitiesFlag = 1 WHERE EventsSeq = 5;
INSERT IGNORE INTO renvivik_dbo.EventImmunisations (EventsSeq, ImmunisationCode, RequiredFlag) VALUES (5, 'MMR', 1), (5, 'TET', 1);
-- The camp mails a confirmation of the consent to the parent who gives it.
UPDATE renvivik_dbo.Events SET ConfirmationEmailFlag = 1 WHERE EventsSeq = 3;
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('CommunityPortal', 'Email', 'Excursion', 'ConsentConfirmation', 'HTMLFlag', 'Bool', 'False', 'Excursion consent confirmation mail: HTML (with the Style key) or plain text'),
    ('CommunityPortal', 'Email', 'Excursion', 'ConsentConfirmation', 'Subject', 'String', 'Consent given: {ExcursionDescription} for {NameExternal}', 'Excursion consent confirmation mail: subject'),
    ('CommunityPortal', 'Email', 'Excursion', 'ConsentConfirmation', 'Text', 'String', 'Dear {MailSalutationPrimary+},\r\n\r\nYou have given consent for {Preferred} to attend {ExcursionDescription} from {FromDate} {StartTime} to {ToDate} {EndTime} at {Location}.\r\n\r\n{OverallConsentText}\r\n\r\nAttire: {Attire}\r\n\r\n{SchoolName}', 'Excursion consent confirmation mail: text');
INSERT IGNORE INTO renvivik_dbo.CommunityRequirements (ID, DietaryRequirementDescription, DietaryRequirements, PhysicalRequirements)
VALUES (2001, 'Vegetarian', 'No meat or fish.', 'Uses his inhaler before exercise.');
INSERT IGNORE INTO renvivik_dbo.EventConsents (EventConsentSeq, EventsSeq, EventConsentDescription, OverallFlag, RequiredFlag, SortOrder)
VALUES (1, 3, 'I give permission for my child to attend the Year 10 Camp in Canberra.', 1, 0, 10),
       (2, 3, 'I consent to my child being photographed during the camp.', 0, 0, 20),
       (3, 3, 'I consent to emergency medical treatment being given to my child.', 0, 1, 30),
       (4, 4, 'I give permission for my child to visit the Science Museum.', 1, 0, 10),
       (5, 5, 'I give permission for my child to go on the snow trip.', 1, 0, 10);

-- The My Details forms the wizard may ask to confirm (shown, editable).
INSERT IGNORE INTO renvivik_dbo.FormItems (Application, Form, Page, Section, Field, HideFlag, ReadOnlyFlag)
VALUES ('Portal', 'MyDetails', 'medical', '', '', 0, 0), ('Portal', 'MyDetails', 'immunisationshealthcare', '', '', 0, 0),
       ('Portal', 'MyDetails', 'requirements', '', '', 0, 0), ('Portal', 'MyDetails', 'abilities', '', '', 0, 0);

-- The pages' texts: top blocks, the sold-out mark of a row and the question before an apology is sent.
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('CommunityPortal', 'CustomHTML', 'Events', 'Top', '', 'String', '<h2>[SchoolName] events</h2>', 'Events page: top'),
    ('CommunityPortal', 'CustomHTML', 'Events', 'Grid', 'SoldOut', 'String', '<span class="soldOut">(sold out)</span>', 'Events page: mark of a sold-out event'),
    ('CommunityPortal', 'Pages', 'Events', 'ConfirmRespondApology', '', 'String', 'Send an apology for this event?', 'Events page: question before an apology'),
    ('CommunityPortal', 'CustomHTML', 'ExcursionDetails', 'Top', '', 'String', '<h2>Excursions</h2>', 'Excursions page: top'),
    ('CommunityPortal', 'Pages', 'ExcursionDetails', 'ImmunisationRequiredText', '', 'String', 'This excursion requires immunisations not yet recorded:', 'Excursions page: the required immunisations not recorded');

-- The pages' menu items: Events for every member, Excursions for the students of a family.
INSERT IGNORE INTO renvivik_dbo.WebItems (WebItemSeq, PageName, PageURL, ParentWebItemSeq, SortOrder, EnabledFlag, SystemFlag, TypeCode)
VALUES (610, 'Events', 'events.aspx', 0, 75, 1, 1, 'PAGE'),
       (611, 'Excursions', 'ExcursionDetails.aspx', 0, 76, 1, 1, 'PAGE');
INSERT IGNORE INTO renvivik_dbo.WebItemAttribute (WebItemSeq, AttributeType, AttributeValue, ActiveFlag, YearLevelCampus, YearLevelGroup)
VALUES (610, 'StudentContactEnabled', '1', 1, '', ''), (610, 'StudentEnabled', '1', 1, '', ''), (610, 'CommunityMemberOnlyFlag', '1', 1, '', ''),
       (611, 'StudentContactEnabled', '1', 1, '', ''), (611, 'StudentEnabled', '1', 1, '', ''), (611, 'AllowCurrentFlag', '1', 1, '', '');
INSERT IGNORE INTO renvivik_dbo.CommPortalSideMenuPagesCommunityType (Page, Value) VALUES ('Events', 'A'), ('ExcursionDetails', 'C');
