-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's finance page (fin.aspx, finajax.ashx, repdis.aspx) — what DebtorManager, FinanceManager
-- and ReportManager (Renvivik.CalnoNor.Manager) send through SynComPortDataAccessManager (Renvivik.Database) about a debtor's ledgers (one per debtor and
-- student, renvivik_finance.Debtors of 30_debtor.sql):
--   finance.spsCommPortDebtorNames (CommunityID): the debtor's ledgers, read as DebtorID, DebtorStudentID, DisplayName
--     (DebtorIDFull, DebtorName, StudentName for the payment pages); finance.Debtors (PrimaryOnlyFlag, OverrideInstalmentFreq), finance.FinanceConfig and
--     finance.luDebtorSubLedger read by ad-hoc SQL;
--   finance.spgDebtorBalance (DebtorID, DebtorStudentID, ProcessDate, NoResultsInDataSetFlag): TotalOwing, Overdue,
--     CurrentNotYetNotified, OverallBalance, Prepaid, InstalmentsNotCharged (also what the payment pages read);
--   finance.spsDebtorStatementRecipientsCommPortal (DebtorID, DebtorStudentID, CommunityID): the viewer as a recipient;
--   finance.spsLastDebtorStatement (DebtorID, DebtorStudentID, PortalFlag): date and balance of the newest statement;
--   finance.spDebtorStatementSet, finance.spDebtorReceiptsSet, finance.spDebtorTransactionsSet: the statement, receipt
--     and transaction histories (the newest N, a month of a year, or one statement's transactions);
--   finance.fnrPORTAL_DebtorStudentValidStatementKeys (DebtorId): the statement numbers a user may open (a table-valued
--     function: a procedure returning key, value; the debtor ids, fnrPORTAL_DebtorStudentValidDebtorIds, are in
--     66_payments.sql);
--   finance.spsDebtorStatementBalancesRecipients, media.spsDebtorStatementsDocuments,
--     media.spiDebtorStatementsDocumentsPreviewLog: a statement's recipient, its stored PDF and who viewed it;
--   finance.GeneralLedgerPostingControl / finance.BankingConfig: a receipt's stationery (the receipt report's name),
--     finance.vCashReceiptsEntry: what the receipt report prints (Renvivik.CalnoNor.Web/src/Reports), dbo.spsConfigReports: a report's set-up,
--     dbo.spsReportingUserDetail: the accounts reports run under;
--   dbo.LookupDebtorInstalmentFrequency and finance.spuDebtorInstalmentFrequency (finajax.ashx);
--   finance.spiDebtorAutoTuition: the tuition billing run, what it would charge (WhatIfFlag, the page's "Total
--     Billable") or its posting; finance.spsFinanceUserProcExsists: whether a finance procedure a user form names exists.
-- The ledger holds charges (positive) and receipts (negative); a transaction printed on a statement carries its
-- StatementNumber, one not yet notified has none; a charge dated after the day asked for is an instalment not yet
-- charged. Seed dates are relative to the year the database is laid out in (this year and last), so the page's
-- month/year filters (last year and this year) find them.
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced, the seed only added.

ALTER TABLE renvivik_finance.Debtors ADD COLUMN IF NOT EXISTS PrimaryOnlyFlag TINYINT(1) NOT NULL DEFAULT 0;
ALTER TABLE renvivik_finance.Debtors ADD COLUMN IF NOT EXISTS OverrideInstalmentFreq VARCHAR(10) NULL;

CREATE TABLE IF NOT EXISTS renvivik_finance.FinanceConfig (
    FinanceConfigSeq           INT          NOT NULL PRIMARY KEY,
    DebtorSubLedgerActiveFlag  TINYINT(1)   NOT NULL DEFAULT 0,
    DebtorInstalmentsFrequency VARCHAR(10)  NULL
);
-- The database's role in a replication of Synergy jobs (Master or Slave: finance.GetSynergyJOBDBType, 69_admin.sql).
ALTER TABLE renvivik_finance.FinanceConfig ADD COLUMN IF NOT EXISTS SynergyJOBDBType VARCHAR(20) NOT NULL DEFAULT 'Master';

CREATE TABLE IF NOT EXISTS renvivik_finance.luDebtorSubLedger (
    DebtorStudentID            INT          NOT NULL PRIMARY KEY,
    Description                VARCHAR(100) NOT NULL,
    ActiveFlag                 TINYINT(1)   NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS renvivik_finance.BankingConfig (
    BankCode                   VARCHAR(10)  NOT NULL PRIMARY KEY,
    Description                VARCHAR(100) NOT NULL,
    ReceiptStationeryCode      VARCHAR(10)  NULL
);
CREATE TABLE IF NOT EXISTS renvivik_finance.GeneralLedgerPostingControl (
    PostingNumber              INT          NOT NULL PRIMARY KEY,
    PostingDate                DATETIME     NOT NULL,
    PostingDescription         VARCHAR(200) NULL,
    BankCode                   VARCHAR(10)  NULL
);

-- A debtor ledger's transactions.
CREATE TABLE IF NOT EXISTS renvivik_finance.DebtorTransactions (
    TransactionSeq             INT          NOT NULL PRIMARY KEY,
    DebtorID                   INT          NOT NULL,
    DebtorStudentID            INT          NOT NULL,
    TransactionDate            DATETIME     NOT NULL,
    TransactionType            VARCHAR(10)  NOT NULL,          -- INV charge, REC receipt
    PortalDescription          VARCHAR(200) NOT NULL,
    TransactionAmount          DECIMAL(12,2) NOT NULL,         -- charges positive, receipts negative
    StatementNumber            INT          NULL,              -- the statement it was notified on
    ReceiptNumber              INT          NULL,
    PostingNumber              INT          NULL,
    PaymentMethod              VARCHAR(50)  NULL,
    KEY (DebtorID, DebtorStudentID)
);

-- The statements issued to a debtor ledger, and who received each (a recipient may read it on the portal).
CREATE TABLE IF NOT EXISTS renvivik_finance.DebtorStatements (
    StatementNumber            INT          NOT NULL PRIMARY KEY,
    DebtorID                   INT          NOT NULL,
    DebtorStudentID            INT          NOT NULL,
    StatementDate              DATETIME     NOT NULL,
    StatementDueDate           DATETIME     NULL,
    StatementBalance           DECIMAL(12,2) NOT NULL,
    StatementDescription       VARCHAR(200) NULL,
    CommPortalVisibleFlag      TINYINT(1)   NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS renvivik_finance.DebtorStatementBalancesRecipients (
    DebtorStatementBalancesRecipientsSeq INT NOT NULL PRIMARY KEY,
    StatementNumber            INT          NOT NULL,
    DebtorID                   INT          NOT NULL,
    DebtorStudentID            INT          NOT NULL,
    RecipientID                INT          NOT NULL,
    AuthorisedFlag             TINYINT(1)   NOT NULL DEFAULT 1
);
-- The statement's PDF as sent to a recipient, and each time the portal showed it.
CREATE TABLE IF NOT EXISTS renvivik_media.DebtorStatementsDocuments (
    DebtorStatementsDocumentsSeq INT        NOT NULL PRIMARY KEY,
    DebtorStatementBalancesRecipientsSeq INT NOT NULL,
    Description                VARCHAR(200) NOT NULL,
    DocumentType               VARCHAR(10)  NOT NULL DEFAULT 'PDF',
    Document                   LONGBLOB     NULL
);
CREATE TABLE IF NOT EXISTS renvivik_media.DebtorStatementsDocumentsPreviewLog (
    DebtorStatementsDocumentsPreviewLogSeq INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    StatementNumber            INT          NOT NULL,
    DebtorID                   INT          NOT NULL,
    DebtorStudentID            INT          NOT NULL,
    ViewedByID                 INT          NOT NULL,
    ViewedDate                 DATETIME     NOT NULL
);

CREATE TABLE IF NOT EXISTS renvivik_dbo.luDebtorInstalmentFrequency (
    Code                       VARCHAR(10)  NOT NULL PRIMARY KEY,
    Description                VARCHAR(100) NOT NULL,
    SortOrder                  INT          NOT NULL DEFAULT 0,
    DefaultInstalmentCount     INT          NOT NULL DEFAULT 1,
    InstalmentDays             INT          NOT NULL DEFAULT 0,
    InstalmentMonths           INT          NOT NULL DEFAULT 0,
    ActiveFlag                 TINYINT(1)   NOT NULL DEFAULT 1
);
-- the discount a frequency earns (the instalment selector names it)
ALTER TABLE renvivik_dbo.luDebtorInstalmentFrequency ADD COLUMN IF NOT EXISTS DiscountPercent DECIMAL(5,2) NOT NULL DEFAULT 0;

-- The printed receipt's data (the receipt report reads it, selecting one receipt by its posting and number): each receipt
-- of a debtor ledger with whom it was received from and the bank it was banked to.
CREATE OR REPLACE VIEW renvivik_finance.vCashReceiptsEntry AS
SELECT t.PostingNumber AS ReceiptPostingNumber, t.ReceiptNumber, t.TransactionDate AS ReceiptDate, t.DebtorID, t.DebtorStudentID,
       CONCAT(d.Given1, ' ', d.Surname) AS ReceivedFrom, t.PortalDescription AS Description, -t.TransactionAmount AS Amount,
       t.PaymentMethod, g.BankCode
FROM renvivik_finance.DebtorTransactions t
JOIN renvivik_finance.Debtors d ON d.DebtorID = t.DebtorID AND d.DebtorStudentID = t.DebtorStudentID
LEFT JOIN renvivik_finance.GeneralLedgerPostingControl g ON g.PostingNumber = t.PostingNumber
WHERE t.TransactionType = 'REC';

-- The reports the school has set up (the report display reads whether a report runs on the report server).
CREATE TABLE IF NOT EXISTS renvivik_dbo.ConfigReports (
    ReportCode                 VARCHAR(50)   NOT NULL PRIMARY KEY,
    Description                VARCHAR(200)  NOT NULL,
    Module                     VARCHAR(20)   NULL,
    CrystalFlag                TINYINT(1)    NOT NULL DEFAULT 1,
    UseReportServerFlag        TINYINT(1)    NOT NULL DEFAULT 0,
    FinanceFlag                TINYINT(1)    NOT NULL DEFAULT 0
);

-- The database accounts reports run under, per finance schema (passwords encrypted); none set: reports run under the
-- portal's own account.
CREATE TABLE IF NOT EXISTS renvivik_dbo.ReportingUserDetail (
    SchemaName                          VARCHAR(50)   NOT NULL PRIMARY KEY,
    CrystaldboReportPortalUserName      VARCHAR(100)  NOT NULL,
    CrystaldboReportPortalPassword      VARCHAR(500)  NOT NULL,
    CrystalFinanceReportPortalUserName  VARCHAR(100)  NOT NULL,
    CrystalFinanceReportPortalPassword  VARCHAR(500)  NOT NULL
);

-- The tuition a year level is charged each semester (the billing run's fee schedule).
CREATE TABLE IF NOT EXISTS renvivik_finance.TuitionFees (
    FileYear                   INT           NOT NULL,
    FileSemester               INT           NOT NULL,
    YearLevel                  VARCHAR(10)   NOT NULL,
    Description                VARCHAR(200)  NOT NULL,
    Amount                     DECIMAL(12,2) NOT NULL,
    PRIMARY KEY (FileYear, FileSemester, YearLevel)
);

DELIMITER //

-- The ledgers of a debtor (one per student, DebtorIDFull "debtor/student"), named after the student (the finance page's
-- side menu reads DisplayName, the payment pages DebtorName and StudentName).
CREATE OR REPLACE PROCEDURE renvivik_finance.spsCommPortDebtorNames (IN CommunityID INT)
BEGIN
    SELECT d.DebtorID, d.DebtorStudentID, CONCAT(d.DebtorID, '/', d.DebtorStudentID) AS DebtorIDFull,
           IFNULL(c.NameExternal, CONCAT(d.Given1, ' ', d.Surname)) AS DebtorName, c.NameExternal AS StudentName,
           IFNULL(c.NameExternal, CONCAT(d.Given1, ' ', d.Surname)) AS DisplayName
    FROM renvivik_finance.Debtors d
    LEFT JOIN renvivik_dbo.Community c ON c.ID = d.DebtorStudentID
    WHERE d.DebtorID = CommunityID AND d.ActiveFlag = 1
    ORDER BY d.DebtorStudentID;
END //

-- The ledger's balance on ProcessDate: everything dated up to then (OverallBalance), of which the charges not yet on a
-- statement (CurrentNotYetNotified); what is owed on the statements less every receipt (TotalOwing, never below 0), of
-- which on statements already due (Overdue); a credit balance (Prepaid); the charges dated after ProcessDate
-- (InstalmentsNotCharged).
CREATE OR REPLACE PROCEDURE renvivik_finance.spgDebtorBalance (IN DebtorID INT, IN DebtorStudentID INT, IN ProcessDate DATETIME,
    IN NoResultsInDataSetFlag TINYINT(1))
    COMMENT 'defaults: ProcessDate=NULL, NoResultsInDataSetFlag=0'
BEGIN
    DECLARE asAt DATETIME DEFAULT IFNULL(ProcessDate, NOW());
    DECLARE overall DECIMAL(12,2);
    DECLARE notNotified DECIMAL(12,2);
    DECLARE notCharged DECIMAL(12,2);
    DECLARE dueCharged DECIMAL(12,2);
    DECLARE paid DECIMAL(12,2);
    SELECT IFNULL(SUM(CASE WHEN t.TransactionDate <= asAt THEN t.TransactionAmount END), 0),
           IFNULL(SUM(CASE WHEN t.TransactionDate <= asAt AND t.StatementNumber IS NULL AND t.TransactionAmount > 0 THEN t.TransactionAmount END), 0),
           IFNULL(SUM(CASE WHEN t.TransactionDate > asAt AND t.TransactionAmount > 0 THEN t.TransactionAmount END), 0),
           IFNULL(SUM(CASE WHEN t.TransactionDate <= asAt AND t.TransactionAmount > 0 AND s.StatementDueDate <= asAt THEN t.TransactionAmount END), 0),
           IFNULL(SUM(CASE WHEN t.TransactionDate <= asAt AND t.TransactionAmount < 0 THEN -t.TransactionAmount END), 0)
      INTO overall, notNotified, notCharged, dueCharged, paid
    FROM renvivik_finance.DebtorTransactions t
    LEFT JOIN renvivik_finance.DebtorStatements s ON s.StatementNumber = t.StatementNumber
    WHERE t.DebtorID = DebtorID AND t.DebtorStudentID = DebtorStudentID;
    IF IFNULL(NoResultsInDataSetFlag, 0) = 0 THEN
        SELECT DebtorID AS DebtorID, DebtorStudentID AS DebtorStudentID, GREATEST(overall - notNotified, 0) AS TotalOwing,
               GREATEST(dueCharged - paid, 0) AS Overdue, notNotified AS CurrentNotYetNotified, overall AS OverallBalance,
               GREATEST(-overall, 0) AS Prepaid, notCharged AS InstalmentsNotCharged;
    END IF;
END //

-- The viewer (CommunityID) as a recipient of the ledger's statements: none when the viewer receives none.
CREATE OR REPLACE PROCEDURE renvivik_finance.spsDebtorStatementRecipientsCommPortal (IN DebtorID INT, IN DebtorStudentID INT, IN CommunityID INT)
BEGIN
    SELECT DISTINCT r.RecipientID, IFNULL(c.NameExternal, c.Surname) AS RecipientName
    FROM renvivik_finance.DebtorStatementBalancesRecipients r
    JOIN renvivik_finance.DebtorStatements s ON s.StatementNumber = r.StatementNumber
    LEFT JOIN renvivik_dbo.Community c ON c.ID = r.RecipientID
    WHERE r.DebtorID = DebtorID AND r.DebtorStudentID = DebtorStudentID AND r.RecipientID = CommunityID AND r.AuthorisedFlag = 1;
END //

-- The ledger's newest statement (on the portal: the newest shown there): its date and balance.
CREATE OR REPLACE PROCEDURE renvivik_finance.spsLastDebtorStatement (IN DebtorID INT, IN DebtorStudentID INT, IN PortalFlag TINYINT(1))
    COMMENT 'defaults: PortalFlag=0'
BEGIN
    SELECT s.StatementDate, s.StatementBalance, s.StatementNumber
    FROM renvivik_finance.DebtorStatements s
    WHERE s.DebtorID = DebtorID AND s.DebtorStudentID = DebtorStudentID
      AND (IFNULL(PortalFlag, 0) = 0 OR s.CommPortalVisibleFlag = 1)
    ORDER BY s.StatementDate DESC, s.StatementNumber DESC
    LIMIT 1;
END //

-- The ledger's statements: the newest DisplayLastStatementIssueMonthValue (flag set), else those of month ShowForMonth of
-- year ShowForYear; on the portal only those shown there and, for a viewer other than the debtor, those sent to the
-- viewer; LastViewedDateShort is when the viewer last opened it on the portal.
CREATE OR REPLACE PROCEDURE renvivik_finance.spDebtorStatementSet (IN DebtorID INT, IN DebtorStudentID INT, IN ShowForMonth INT,
    IN ShowForYear INT, IN DisplayLastStatementIssueMonthFlag TINYINT(1), IN DisplayLastStatementIssueMonthValue INT,
    IN OrderFlag VARCHAR(4), IN CommPortalFlag TINYINT(1), IN RecipientCommunityID INT)
    COMMENT 'defaults: ShowForMonth=0, ShowForYear=0, DisplayLastStatementIssueMonthFlag=0, DisplayLastStatementIssueMonthValue=0, OrderFlag=''DESC'', CommPortalFlag=0, RecipientCommunityID=NULL'
BEGIN
    DECLARE lastN INT DEFAULT CASE WHEN IFNULL(DisplayLastStatementIssueMonthFlag, 0) = 1 THEN IFNULL(DisplayLastStatementIssueMonthValue, 0) ELSE 2147483647 END;
    SELECT s.StatementNumber, s.StatementDate, s.StatementDueDate, s.StatementBalance, s.StatementDescription,
           (SELECT MAX(l.ViewedDate) FROM renvivik_media.DebtorStatementsDocumentsPreviewLog l
            WHERE l.StatementNumber = s.StatementNumber AND l.ViewedByID = RecipientCommunityID) AS LastViewedDateShort
    FROM renvivik_finance.DebtorStatements s
    WHERE s.DebtorID = DebtorID AND s.DebtorStudentID = DebtorStudentID
      AND (IFNULL(DisplayLastStatementIssueMonthFlag, 0) = 1
           OR (MONTH(s.StatementDate) = ShowForMonth AND YEAR(s.StatementDate) = ShowForYear))
      AND (IFNULL(CommPortalFlag, 0) = 0
           OR (s.CommPortalVisibleFlag = 1
               AND (RecipientCommunityID IS NULL OR s.DebtorID = RecipientCommunityID
                    OR EXISTS (SELECT 1 FROM renvivik_finance.DebtorStatementBalancesRecipients r
                               WHERE r.StatementNumber = s.StatementNumber AND r.RecipientID = RecipientCommunityID AND r.AuthorisedFlag = 1))))
    ORDER BY CASE WHEN UPPER(IFNULL(OrderFlag, 'DESC')) = 'ASC' THEN s.StatementDate END ASC,
             CASE WHEN UPPER(IFNULL(OrderFlag, 'DESC')) = 'ASC' THEN NULL ELSE s.StatementDate END DESC,
             s.StatementNumber DESC
    LIMIT lastN;
END //

-- The ledger's receipts up to today, newest first: the newest DisplayLastStatementIssueMonthValue (flag set), else those
-- of month ShowForMonth of year ShowForYear. Amounts as paid (positive).
CREATE OR REPLACE PROCEDURE renvivik_finance.spDebtorReceiptsSet (IN DebtorID INT, IN DebtorStudentID INT, IN LoggedInID INT,
    IN ShowForMonth INT, IN ShowForYear INT, IN DisplayLastStatementIssueMonthFlag TINYINT(1), IN DisplayLastStatementIssueMonthValue INT,
    IN WebFlag TINYINT(1))
    COMMENT 'defaults: LoggedInID=NULL, ShowForMonth=0, ShowForYear=0, DisplayLastStatementIssueMonthFlag=0, DisplayLastStatementIssueMonthValue=0, WebFlag=0'
BEGIN
    DECLARE lastN INT DEFAULT CASE WHEN IFNULL(DisplayLastStatementIssueMonthFlag, 0) = 1 THEN IFNULL(DisplayLastStatementIssueMonthValue, 0) ELSE 2147483647 END;
    SELECT t.TransactionSeq, t.TransactionDate, t.ReceiptNumber, t.PostingNumber, -t.TransactionAmount AS TransactionAmount,
           IFNULL(t.PaymentMethod, '') AS PaymentMethodDisplay, t.PortalDescription
    FROM renvivik_finance.DebtorTransactions t
    WHERE t.DebtorID = DebtorID AND t.DebtorStudentID = DebtorStudentID AND t.TransactionType = 'REC' AND t.TransactionDate <= NOW()
      AND (IFNULL(DisplayLastStatementIssueMonthFlag, 0) = 1
           OR (MONTH(t.TransactionDate) = ShowForMonth AND YEAR(t.TransactionDate) = ShowForYear))
    ORDER BY t.TransactionDate DESC, t.TransactionSeq DESC
    LIMIT lastN;
END //

-- The ledger's transactions up to today: those of one statement (StatementID), else of month ShowForMonth of year
-- ShowForYear, else the newest DisplayLastStatementIssueMonthValue; newest first unless orderResults is 1.
CREATE OR REPLACE PROCEDURE renvivik_finance.spDebtorTransactionsSet (IN DebtorID INT, IN DebtorStudentID INT, IN ShowForMonth INT,
    IN ShowForYear INT, IN DisplayLastStatementIssueMonthFlag TINYINT(1), IN DisplayLastStatementIssueMonthValue INT, IN StatementID INT,
    IN orderResults INT, IN ComPortalFlag TINYINT(1))
    COMMENT 'defaults: ShowForMonth=0, ShowForYear=0, DisplayLastStatementIssueMonthFlag=0, DisplayLastStatementIssueMonthValue=0, StatementID=0, orderResults=-1, ComPortalFlag=0'
BEGIN
    DECLARE lastN INT DEFAULT CASE WHEN IFNULL(StatementID, 0) = 0 AND IFNULL(ShowForMonth, 0) = 0 THEN IFNULL(DisplayLastStatementIssueMonthValue, 0) ELSE 2147483647 END;
    SELECT t.TransactionSeq, t.TransactionDate, t.TransactionType, t.PortalDescription, t.TransactionAmount, t.StatementNumber, t.ReceiptNumber
    FROM renvivik_finance.DebtorTransactions t
    WHERE t.DebtorID = DebtorID AND t.DebtorStudentID = DebtorStudentID AND t.TransactionDate <= NOW()
      AND (CASE WHEN IFNULL(StatementID, 0) <> 0 THEN t.StatementNumber = StatementID
                WHEN IFNULL(ShowForMonth, 0) <> 0 THEN MONTH(t.TransactionDate) = ShowForMonth AND YEAR(t.TransactionDate) = ShowForYear
                ELSE 1 END)
    ORDER BY CASE WHEN IFNULL(orderResults, -1) = 1 THEN t.TransactionDate END ASC,
             CASE WHEN IFNULL(orderResults, -1) = 1 THEN NULL ELSE t.TransactionDate END DESC,
             t.TransactionSeq DESC
    LIMIT lastN;
END //

-- The statement numbers of a debtor's ledgers shown on the portal; key and value are the statement number.
CREATE OR REPLACE PROCEDURE renvivik_finance.fnrPORTAL_DebtorStudentValidStatementKeys (IN DebtorId INT)
BEGIN
    SELECT s.StatementNumber AS StatementKey, s.StatementNumber FROM renvivik_finance.DebtorStatements s
    WHERE s.DebtorID = DebtorId AND s.CommPortalVisibleFlag = 1;
END //

-- The recipient row of a statement of a ledger for the viewer (ID), authorised ones only when AuthorisedFlag is set;
-- DebtorStudentID 0: the statement's own ledger of the debtor (the latest statement is opened by its number).
CREATE OR REPLACE PROCEDURE renvivik_finance.spsDebtorStatementBalancesRecipients (IN StatementNumber INT, IN DebtorID INT,
    IN DebtorStudentID INT, IN ID INT, IN AuthorisedFlag TINYINT(1))
    COMMENT 'defaults: ID=NULL, AuthorisedFlag=0'
BEGIN
    SELECT r.DebtorStatementBalancesRecipientsSeq, r.StatementNumber, r.DebtorID, r.DebtorStudentID, r.RecipientID
    FROM renvivik_finance.DebtorStatementBalancesRecipients r
    WHERE r.StatementNumber = StatementNumber AND r.DebtorID = DebtorID AND (IFNULL(DebtorStudentID, 0) = 0 OR r.DebtorStudentID = DebtorStudentID)
      AND (ID IS NULL OR r.RecipientID = ID) AND (IFNULL(AuthorisedFlag, 0) = 0 OR r.AuthorisedFlag = 1)
    ORDER BY r.DebtorStatementBalancesRecipientsSeq;
END //

-- A recipient's stored statement documents (one of them when DebtorStatementsDocumentsSeq is given), with the file.
CREATE OR REPLACE PROCEDURE renvivik_media.spsDebtorStatementsDocuments (IN DebtorStatementsDocumentsSeq INT,
    IN DebtorStatementBalancesRecipientsSeq INT, IN DatabaseCode VARCHAR(50))
    COMMENT 'defaults: DebtorStatementsDocumentsSeq=0, DatabaseCode=NULL'
BEGIN
    SELECT d.DebtorStatementsDocumentsSeq, d.DebtorStatementBalancesRecipientsSeq, d.Description, d.DocumentType, d.Document
    FROM renvivik_media.DebtorStatementsDocuments d
    WHERE d.DebtorStatementBalancesRecipientsSeq = DebtorStatementBalancesRecipientsSeq
      AND (IFNULL(DebtorStatementsDocumentsSeq, 0) = 0 OR d.DebtorStatementsDocumentsSeq = DebtorStatementsDocumentsSeq)
    ORDER BY d.DebtorStatementsDocumentsSeq DESC;
END //

CREATE OR REPLACE PROCEDURE renvivik_media.spiDebtorStatementsDocumentsPreviewLog (IN StatementNumber INT, IN DebtorID INT,
    IN DebtorStudentID INT, IN ViewedByID INT)
BEGIN
    INSERT INTO renvivik_media.DebtorStatementsDocumentsPreviewLog (StatementNumber, DebtorID, DebtorStudentID, ViewedByID, ViewedDate)
    VALUES (StatementNumber, DebtorID, DebtorStudentID, ViewedByID, NOW());
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupDebtorInstalmentFrequency ()
BEGIN
    SELECT f.Code, f.Description, f.SortOrder, f.DefaultInstalmentCount, f.InstalmentDays, f.InstalmentMonths, f.ActiveFlag,
           f.DiscountPercent
    FROM renvivik_dbo.luDebtorInstalmentFrequency f
    WHERE f.ActiveFlag = 1
    ORDER BY f.SortOrder, f.Code;
END //

-- The tuition billing run: each student of a debtor ledger (one debtor and student, or all) is charged the fee of his
-- year level for the year and semester (all semesters when none is given). WhatIfFlag: only answer what would be
-- charged; else the charges are posted to the ledgers under a new posting (PostingNumber).
CREATE OR REPLACE PROCEDURE renvivik_finance.spiDebtorAutoTuition (IN FileYear INT, IN FileSemester INT, IN PostingDate DATETIME,
    IN PostingDescription VARCHAR(200), IN ProcessDate DATETIME, IN TransactionDate DATETIME, IN Period INT, IN WhatIfFlag TINYINT(1),
    IN ChargeYear11Flag TINYINT(1), IN ChargeYear12Flag TINYINT(1), IN IncludeNotChargedAsSibFlag TINYINT(1), IN StudentCampus VARCHAR(10),
    IN YearLevelFrom INT, IN YearLevelTo INT, IN AllTuitionVariationTypesFlag TINYINT(1), IN TuitionVariationType VARCHAR(20),
    IN TuitionVariationIncludeFlag TINYINT(1), IN ClosePostingFlag TINYINT(1), IN SpecialBillingType VARCHAR(20),
    IN ClearSpecialBillingTypeFlag TINYINT(1), IN ProcessEntryDateFlag TINYINT(1), IN DebtorID INT, IN DebtorStudentID INT,
    OUT PostingNumber INT)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS AutoTuition;
    CREATE TEMPORARY TABLE AutoTuition AS
    SELECT d.DebtorID, d.DebtorStudentID, s.ID AS StudentID, s.YearLevel, f.FileYear, f.FileSemester,
           CONCAT(f.Description, ' ', f.FileYear, ' semester ', f.FileSemester) AS TransactionDescription, f.Amount AS TransactionAmount
    FROM renvivik_finance.Debtors d
    JOIN renvivik_dbo.Students s ON s.ID = d.DebtorStudentID AND s.StudentStatus = 'C'
    JOIN renvivik_finance.TuitionFees f ON f.YearLevel = s.YearLevel AND f.FileYear = IFNULL(FileYear, YEAR(NOW()))
         AND (FileSemester IS NULL OR f.FileSemester = FileSemester)
    WHERE d.ActiveFlag = 1 AND (DebtorID IS NULL OR d.DebtorID = DebtorID) AND (DebtorStudentID IS NULL OR d.DebtorStudentID = DebtorStudentID)
      AND (IFNULL(StudentCampus, '') = '' OR s.Campus = StudentCampus)
      AND (YearLevelFrom IS NULL OR s.YearLevel + 0 >= YearLevelFrom) AND (YearLevelTo IS NULL OR s.YearLevel + 0 <= YearLevelTo)
      AND (IFNULL(ChargeYear11Flag, 1) = 1 OR s.YearLevel <> '11') AND (IFNULL(ChargeYear12Flag, 1) = 1 OR s.YearLevel <> '12');
    SET PostingNumber = NULL;
    IF IFNULL(WhatIfFlag, 1) = 0 AND EXISTS (SELECT 1 FROM AutoTuition) THEN
        SELECT IFNULL(MAX(g.PostingNumber), 0) + 1 INTO PostingNumber FROM renvivik_finance.GeneralLedgerPostingControl g;
        INSERT INTO renvivik_finance.GeneralLedgerPostingControl (PostingNumber, PostingDate, PostingDescription)
        VALUES (PostingNumber, IFNULL(PostingDate, NOW()), IFNULL(PostingDescription, 'Tuition fees'));
        INSERT INTO renvivik_finance.DebtorTransactions (TransactionSeq, DebtorID, DebtorStudentID, TransactionDate, TransactionType,
            PortalDescription, TransactionAmount, PostingNumber)
        SELECT (SELECT IFNULL(MAX(t.TransactionSeq), 0) FROM renvivik_finance.DebtorTransactions t)
                   + ROW_NUMBER() OVER (ORDER BY a.DebtorID, a.DebtorStudentID, a.FileSemester),
               a.DebtorID, a.DebtorStudentID, IFNULL(TransactionDate, NOW()), 'INV', a.TransactionDescription, a.TransactionAmount, PostingNumber
        FROM AutoTuition a;
    END IF;
    SELECT a.DebtorID, a.DebtorStudentID, a.StudentID, a.YearLevel, a.FileYear, a.FileSemester, a.TransactionDescription, a.TransactionAmount
    FROM AutoTuition a ORDER BY a.DebtorID, a.DebtorStudentID, a.FileSemester;
    DROP TEMPORARY TABLE AutoTuition;
END //

-- A report's set-up by its code (the report file's name); IsHotReportsFlag: asked for by a report run at once.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsConfigReports (IN ReportCode VARCHAR(50), IN IsHotReportsFlag TINYINT(1))
BEGIN
    SELECT r.ReportCode AS Resource1, r.Description, r.Module, r.CrystalFlag, r.UseReportServerFlag, r.FinanceFlag
    FROM renvivik_dbo.ConfigReports r WHERE r.ReportCode = ReportCode;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsReportingUserDetail (IN SchemaName VARCHAR(50))
BEGIN
    SELECT u.SchemaName, u.CrystaldboReportPortalUserName, u.CrystaldboReportPortalPassword, u.CrystalFinanceReportPortalUserName,
           u.CrystalFinanceReportPortalPassword
    FROM renvivik_dbo.ReportingUserDetail u WHERE u.SchemaName = SchemaName;
END //

-- Whether a finance procedure a user form runs exists (a row when it does), named with or without its schema.
CREATE OR REPLACE PROCEDURE renvivik_finance.spsFinanceUserProcExsists (IN ProcName VARCHAR(200))
BEGIN
    SELECT r.ROUTINE_NAME FROM information_schema.ROUTINES r
    WHERE r.ROUTINE_SCHEMA = 'renvivik_finance' AND r.ROUTINE_TYPE = 'PROCEDURE'
      AND r.ROUTINE_NAME = SUBSTRING_INDEX(REPLACE(REPLACE(ProcName, '[', ''), ']', ''), '.', -1);
END //

-- The ledger's own instalment frequency; Message says why nothing was changed (empty when it was).
CREATE OR REPLACE PROCEDURE renvivik_finance.spuDebtorInstalmentFrequency (IN DebtorID INT, IN DebtorStudentID INT,
    IN DebtorInstalmentFreq VARCHAR(10), OUT Message VARCHAR(200))
BEGIN
    SET Message = '';
    IF NOT EXISTS (SELECT 1 FROM renvivik_dbo.luDebtorInstalmentFrequency f WHERE f.Code = DebtorInstalmentFreq AND f.ActiveFlag = 1) THEN
        SET Message = CONCAT('Instalment frequency ''', IFNULL(DebtorInstalmentFreq, ''), ''' is not valid.');
    ELSEIF NOT EXISTS (SELECT 1 FROM renvivik_finance.Debtors d WHERE d.DebtorID = DebtorID AND d.DebtorStudentID = DebtorStudentID) THEN
        SET Message = CONCAT('There is no debtor account ', DebtorID, '/', DebtorStudentID, '.');
    ELSE
        UPDATE renvivik_finance.Debtors d SET d.OverrideInstalmentFreq = DebtorInstalmentFreq
        WHERE d.DebtorID = DebtorID AND d.DebtorStudentID = DebtorStudentID;
    END IF;
END //

DELIMITER ;

-- Seed: the finance settings, the portal's Finance page (for parents; the menu hides it from a member without ledgers)
-- and its config values.
INSERT IGNORE INTO renvivik_finance.FinanceConfig (FinanceConfigSeq, DebtorSubLedgerActiveFlag, DebtorInstalmentsFrequency) VALUES (1, 0, 'T');
INSERT IGNORE INTO renvivik_dbo.luDebtorInstalmentFrequency (Code, Description, SortOrder, DefaultInstalmentCount, InstalmentDays, InstalmentMonths)
VALUES ('W', 'Weekly', 10, 40, 7, 0), ('F', 'Fortnightly', 20, 20, 14, 0), ('M', 'Monthly', 30, 10, 0, 1), ('T', 'Termly', 40, 4, 0, 3);
INSERT IGNORE INTO renvivik_dbo.WebItems (WebItemSeq, PageName, PageURL, ParentWebItemSeq, SortOrder, EnabledFlag, SystemFlag, TypeCode)
VALUES (650, 'Finance', 'fin.aspx', 0, 650, 1, 1, 'PAGE');
INSERT IGNORE INTO renvivik_dbo.WebItemAttribute (WebItemSeq, AttributeType, AttributeValue, ActiveFlag, YearLevelCampus, YearLevelGroup)
VALUES (650, 'StudentContactEnabled', '1', 1, '', ''), (650, 'CommunityMemberOnlyFlag', '1', 1, '', '');
INSERT IGNORE INTO renvivik_dbo.CommPortalSideMenuPagesCommunityType (Page, Value) VALUES ('Finance', 'A');
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('CommunityPortal', 'CustomHTML', 'Finance', 'Top', '', 'String', '<h2>Finance</h2>', 'Finance page: top'),
    ('CommunityPortal', 'Pages', 'Finance', 'VoluntaryContributionAmount', '', 'String', '0', 'Voluntary contribution added to the amount owing (0: none)'),
    ('CommunityPortal', 'Students', 'Finance', 'ShowTotalOwingOverdueFlag', '', 'Bool', 'True', 'Finance page shows the total owing/overdue'),
    ('CommunityPortal', 'Students', 'Finance', 'ShowChargesNotYetNotified', '', 'Bool', 'True', 'Finance page shows charges not yet notified and the overall balance'),
    ('CommunityPortal', 'Students', 'Finance', 'InstallmentModification', 'AllowFlag', 'Bool', 'True', 'Debtors may change their instalment frequency'),
    ('CommunityPortal', 'Styles', 'EnableCrystalReport', '', '', 'Bool', 'True', 'Receipts link to their printed receipt');

-- This year's tuition per semester (students of 49_portal_seed.sql: Sam in year 7, Alex in year 10).
INSERT IGNORE INTO renvivik_finance.TuitionFees (FileYear, FileSemester, YearLevel, Description, Amount)
VALUES (2026, 1, '7', 'Tuition fees year 7', 3000.00), (2026, 2, '7', 'Tuition fees year 7', 3000.00),
       (2026, 1, '10', 'Tuition fees year 10', 3600.00), (2026, 2, '10', 'Tuition fees year 10', 3600.00);

-- The printed receipts (Renvivik.CalnoNor.Web/src/Reports), one per receipt stationery.
INSERT IGNORE INTO renvivik_dbo.ConfigReports (ReportCode, Description, Module, UseReportServerFlag, FinanceFlag)
VALUES ('rcpt', 'Receipt', 'FIN', 0, 1), ('rcptA', 'Receipt (operating account stationery)', 'FIN', 0, 1);

-- The banks receipts are banked to and their receipt stationery, and the postings of the seeded receipts.
INSERT IGNORE INTO renvivik_finance.BankingConfig (BankCode, Description, ReceiptStationeryCode) VALUES ('CBA', 'Operating account', 'A'), ('NAB', 'Fees account', NULL);
INSERT IGNORE INTO renvivik_finance.GeneralLedgerPostingControl (PostingNumber, PostingDate, PostingDescription, BankCode)
VALUES (6501, MAKEDATE(YEAR(NOW()), 1) + INTERVAL 40 DAY, 'Receipts batch', 'CBA'),
       (6502, MAKEDATE(YEAR(NOW()), 1) + INTERVAL 139 DAY, 'Receipts batch', 'NAB');

-- Ledger 1001/2001 (Sam): Term 1 fees on last year's December statement 6501, paid in February; Term 2 fees on the May
-- statement 6502, $1000 paid; the camp levy on the August statement 6503, $500 paid; Term 4 fees on this month's
-- statement 6506, not yet due; an excursion of $80 not yet notified; an instalment of $400 due next month. Balance
-- today: $1330 overall, $1250 owing of which $250 overdue.
-- Ledger 1001/2002 (Alex): music tuition of $980.50 on this month's statement 6504, not yet due.
-- Another family's ledger, 1002/2003, with its statement 6505 and receipt 65009 (not the parent's to see).
INSERT IGNORE INTO renvivik_finance.Debtors (DebtorID, DebtorStudentID, Surname, Given1, EmailAddress, BPAYReference)
VALUES (1002, 2003, 'Nguyen', 'Linh', 'linh.nguyen@example.org', '100220031');
INSERT IGNORE INTO renvivik_finance.DebtorStatements (StatementNumber, DebtorID, DebtorStudentID, StatementDate, StatementDueDate, StatementBalance, StatementDescription)
VALUES (6501, 1001, 2001, MAKEDATE(YEAR(NOW()) - 1, 1) + INTERVAL 11 MONTH, MAKEDATE(YEAR(NOW()) - 1, 1) + INTERVAL 11 MONTH + INTERVAL 30 DAY, 1500.00, 'December statement'),
       (6502, 1001, 2001, MAKEDATE(YEAR(NOW()), 1) + INTERVAL 4 MONTH, MAKEDATE(YEAR(NOW()), 1) + INTERVAL 4 MONTH + INTERVAL 30 DAY, 1500.00, 'May statement'),
       (6503, 1001, 2001, MAKEDATE(YEAR(NOW()), 1) + INTERVAL 7 MONTH, MAKEDATE(YEAR(NOW()), 1) + INTERVAL 7 MONTH + INTERVAL 30 DAY, 750.00, 'August statement'),
       (6506, 1001, 2001, CURDATE() - INTERVAL 14 DAY, CURDATE() + INTERVAL 16 DAY, 1250.00, 'Term 4 statement'),
       (6504, 1001, 2002, CURDATE() - INTERVAL 14 DAY, CURDATE() + INTERVAL 16 DAY, 980.50, 'Term 4 statement'),
       (6505, 1002, 2003, MAKEDATE(YEAR(NOW()), 1) + INTERVAL 7 MONTH, MAKEDATE(YEAR(NOW()), 1) + INTERVAL 7 MONTH + INTERVAL 30 DAY, 900.00, 'August statement');
INSERT IGNORE INTO renvivik_finance.DebtorStatementBalancesRecipients (DebtorStatementBalancesRecipientsSeq, StatementNumber, DebtorID, DebtorStudentID, RecipientID)
VALUES (6501, 6501, 1001, 2001, 1001), (6502, 6502, 1001, 2001, 1001), (6503, 6503, 1001, 2001, 1001), (6506, 6506, 1001, 2001, 1001),
       (6504, 6504, 1001, 2002, 1001), (6505, 6505, 1002, 2003, 1002);
INSERT IGNORE INTO renvivik_finance.DebtorTransactions (TransactionSeq, DebtorID, DebtorStudentID, TransactionDate, TransactionType, PortalDescription,
    TransactionAmount, StatementNumber, ReceiptNumber, PostingNumber, PaymentMethod)
VALUES (6501, 1001, 2001, MAKEDATE(YEAR(NOW()) - 1, 1) + INTERVAL 10 MONTH + INTERVAL 14 DAY, 'INV', 'Tuition fees Term 1', 1500.00, 6501, NULL, NULL, NULL),
       (6502, 1001, 2001, MAKEDATE(YEAR(NOW()), 1) + INTERVAL 1 MONTH + INTERVAL 9 DAY, 'REC', 'Payment - thank you', -1500.00, 6502, 65001, 6501, 'BPAY'),
       (6503, 1001, 2001, MAKEDATE(YEAR(NOW()), 1) + INTERVAL 3 MONTH + INTERVAL 14 DAY, 'INV', 'Tuition fees Term 2', 1500.00, 6502, NULL, NULL, NULL),
       (6504, 1001, 2001, MAKEDATE(YEAR(NOW()), 1) + INTERVAL 4 MONTH + INTERVAL 19 DAY, 'REC', 'Payment - thank you', -1000.00, 6503, 65002, 6502, 'Credit card'),
       (6505, 1001, 2001, MAKEDATE(YEAR(NOW()), 1) + INTERVAL 6 MONTH + INTERVAL 14 DAY, 'INV', 'Year 10 camp levy', 250.00, 6503, NULL, NULL, NULL),
       (6506, 1001, 2001, MAKEDATE(YEAR(NOW()), 1) + INTERVAL 7 MONTH + INTERVAL 24 DAY, 'REC', 'Payment - thank you', -500.00, 6506, 65003, 6501, 'EFTPOS'),
       (6509, 1001, 2001, CURDATE() - INTERVAL 20 DAY, 'INV', 'Tuition fees Term 4', 1000.00, 6506, NULL, NULL, NULL),
       (6507, 1001, 2001, CURDATE() - INTERVAL 10 DAY, 'INV', 'Science excursion', 80.00, NULL, NULL, NULL, NULL),
       (6508, 1001, 2001, CURDATE() + INTERVAL 1 MONTH, 'INV', 'Tuition instalment', 400.00, NULL, NULL, NULL, NULL),
       (6511, 1001, 2002, CURDATE() - INTERVAL 20 DAY, 'INV', 'Music tuition', 980.50, 6504, NULL, NULL, NULL),
       (6521, 1002, 2003, MAKEDATE(YEAR(NOW()), 1) + INTERVAL 6 MONTH, 'INV', 'Tuition fees', 900.00, 6505, NULL, NULL, NULL),
       (6522, 1002, 2003, MAKEDATE(YEAR(NOW()), 1) + INTERVAL 7 MONTH + INTERVAL 9 DAY, 'REC', 'Payment - thank you', -900.00, NULL, 65009, 6502, 'BPAY');
-- Each statement's PDF as sent (a one-page PDF naming it).
INSERT IGNORE INTO renvivik_media.DebtorStatementsDocuments (DebtorStatementsDocumentsSeq, DebtorStatementBalancesRecipientsSeq, Description, DocumentType, Document)
SELECT r.DebtorStatementBalancesRecipientsSeq, r.DebtorStatementBalancesRecipientsSeq, CONCAT('Statement ', r.StatementNumber), 'PDF',
       CONCAT('%PDF-1.4\n1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj\n2 0 obj<</Type/Pages/Kids[3 0 R]/Count 1>>endobj\n',
              '3 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 595 842]>>endobj\n% Statement ', r.StatementNumber, ' of debtor ', r.DebtorID,
              '/', r.DebtorStudentID, '\ntrailer<</Root 1 0 R>>\n%%EOF\n')
FROM renvivik_finance.DebtorStatementBalancesRecipients r WHERE r.DebtorStatementBalancesRecipientsSeq BETWEEN 6501 AND 6506;
