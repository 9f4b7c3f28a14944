-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's payments (payments.aspx, makepayment.aspx, managestoredcards.aspx, paymentplans.aspx) —
-- what PaymentManager, DebtorManager and LookupTableManager (Renvivik.CalnoNor.Manager) send through SynComPortDataAccessManager (Renvivik.Database):
--   dbo.spsOnlinePaymentOptions, dbo.spsOnlinePaymentOptionsLevelTwo, dbo.spsOnlinePaymentOptionsLevelThree,
--   dbo.spsOnlinePaymentMerchants, dbo.spsOnlinePaymentProviderFlag, dbo.spsOnlineMerchantCredential (+ the merchant
--   password batch: dbo.fnBase64toBin and DecryptByPassphrase), dbo.spiReceiptsOnline, dbo.spuReceiptsOnline,
--   dbo.spsReceiptsOnline, dbo.spuUpdateReceiptsOnlineTmpPaymentParamsXML, dbo.spuROTmpPaymentParamsXMLConcurrenyCheck,
--   dbo.LookupCreditCard, dbo.LookupRefOnlinePaymentGatewayProviderSuccessCodes, finance.spsBankCodePaymentCommPortal,
--   finance.fnrPORTAL_DebtorStudentValidDebtorIds, finance.spsDebtorVoluntaryContributions,
--   finance.spsDebtorCommunityDetails, finance.spgDebtorCRN, finance.spiDebtorPaymentMethodsOnline,
--   finance.spsDebtorPaymentMethodsOnline, spuDebtorPaymentMethodsOnline, spdDebtorPaymentMethodOnline,
--   spuDebtorPaymentMethodsOnlineActiveSeq (the debtor's ledgers and balances: 65_finance.sql); the payment plans'
--   finance.spsPaymentPlans, spsGetBalanceOwingForPaymentPlans, spsGetPaymentPlansDiscountsFlag,
--   spsGetDebtorPaymentPlanOnlyFlag, spsGetDebtorAllowPortalPaymentPlansFlag, spsGetPaymentPlansOutStandingChargesFlag,
--   spsVoluntaryContributionPlanOption, spsDebtorVoluntaryContributionPlan, spuPortalPaymentPlans.
-- The gateway is NAB Transact (the merchant's GatewayProviderCode): its addresses are config values pointing at the
-- stand-in stubs/NabTransact on 127.0.0.1:18091, which declines every payment.
-- Procedure parameters carry the SQL Server names without '@'. Columns inside procedures are always qualified.
-- Re-runnable: tables are created only if missing, the seed only added, routines are replaced.

-- The merchant (bank account) online payments are paid into; the password is kept as SQL Server's EncryptByPassphrase
-- would keep it, base64 text (here: AES under the passphrase, see DecryptByPassphrase below).
CREATE TABLE IF NOT EXISTS renvivik_dbo.OnlinePaymentMerchants (
    OnlinePaymentMerchantsSeq  INT           NOT NULL PRIMARY KEY,
    Description                VARCHAR(200)  NOT NULL,
    MerchantID                 VARCHAR(50)   NOT NULL,
    MerchantPassword           VARCHAR(500)  NULL,
    GatewayProviderCode        VARCHAR(20)   NOT NULL,
    SynFinanceDatabaseCode     VARCHAR(20)   NULL,
    ActiveFlag                 TINYINT(1)    NOT NULL DEFAULT 1
);

-- What a member can pay online (level two: a payment type's option, e.g. the debtor account) and its items (level three).
CREATE TABLE IF NOT EXISTS renvivik_dbo.OnlinePaymentOptionLevelTwo (
    OnlinePaymentOptionLevelTwoSeq  INT           NOT NULL PRIMARY KEY,
    Description                     VARCHAR(200)  NOT NULL,
    RefPaymentTypeCode              VARCHAR(10)   NOT NULL,
    OnlinePaymentMerchantsSeq       INT           NOT NULL,
    CommunityPortalActivityLabel    VARCHAR(200)  NULL,
    SortOrder                       INT           NOT NULL DEFAULT 0,
    ActiveFlag                      TINYINT(1)    NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS renvivik_dbo.OnlinePaymentOptionLevelThree (
    OnlinePaymentOptionLevelThreeSeq  INT            NOT NULL PRIMARY KEY,
    OnlinePaymentOptionLevelTwoSeq    INT            NOT NULL,
    Description                       VARCHAR(200)   NOT NULL,
    Amount                            DECIMAL(19,2)  NOT NULL DEFAULT 0,
    AllowUserToChangeAmountFlag       TINYINT(1)     NOT NULL DEFAULT 1,
    GLCode                            VARCHAR(20)    NULL,
    GLSubAllocationCode               VARCHAR(20)    NULL,
    OverrideTaxPercentage             DECIMAL(9,4)   NULL,
    TaxCode                           VARCHAR(10)    NULL,
    FundCode                          VARCHAR(20)    NULL,
    AppealCode                        VARCHAR(20)    NULL,
    NotifyStaffID                     INT            NULL,
    NotifyEmailAddress                VARCHAR(200)   NULL,
    PublishedFlag                     TINYINT(1)     NOT NULL DEFAULT 1
);

-- One online payment attempt: made before the card is sent to the bank (its Reference is the bank's reference ID),
-- updated with the bank's answer (OnlineProcessedBankStatus "code - text") and, once paid, its posting and receipt.
CREATE TABLE IF NOT EXISTS renvivik_dbo.ReceiptsOnline (
    ReceiptsOnlineSeq          INT            NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ID                         INT            NOT NULL,
    Reference                  VARCHAR(50)    NULL,
    Comment                    VARCHAR(1000)  NULL,
    TotalAmount                DECIMAL(19,2)  NOT NULL DEFAULT 0,
    CRN                        VARCHAR(50)    NULL,
    PostingNumber              INT            NOT NULL DEFAULT 0,
    ReceiptNumber              INT            NOT NULL DEFAULT 0,
    OnlineProcessedBankStatus  VARCHAR(500)   NULL,
    CreditCardReference        VARCHAR(50)    NULL,
    CreditCardType             VARCHAR(20)    NULL,
    RenvivikImportXML          LONGTEXT       NULL,
    TmpPaymentParamsXML        LONGTEXT       NULL,
    OnlinePaymentMerchantsSeq  INT            NOT NULL DEFAULT 0,
    CreatedDate                DATETIME       NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate               DATETIME       NULL
);

CREATE TABLE IF NOT EXISTS renvivik_dbo.LookupCreditCards (
    Code                          VARCHAR(10)    NOT NULL PRIMARY KEY,
    Description                   VARCHAR(100)   NOT NULL,
    UseOnCommPortalFlag           TINYINT(1)     NOT NULL DEFAULT 1,
    CashReceiptsSurchargeAmount   DECIMAL(19,2)  NOT NULL DEFAULT 0,
    CashReceiptsSurchargePercent  DECIMAL(9,4)   NOT NULL DEFAULT 0
);

-- The gateway answers ("code - text") that mean paid, per gateway.
CREATE TABLE IF NOT EXISTS renvivik_dbo.RefOnlinePaymentGatewayProviderSuccessCodes (
    Code                 VARCHAR(100) NOT NULL,
    GatewayProviderCode  VARCHAR(20)  NOT NULL,
    PRIMARY KEY (Code, GatewayProviderCode)
);

-- Finance: the bank account online receipts go to, the debtors' stored payment methods.
CREATE TABLE IF NOT EXISTS renvivik_finance.BankCodes (
    BankCode                  VARCHAR(10)   NOT NULL PRIMARY KEY,
    Description               VARCHAR(100)  NOT NULL,
    CommPortalPaymentsFlag    TINYINT(1)    NOT NULL DEFAULT 0
);

-- The school's name as the finance system knows it (the stored-card form's text names it: {EntityName}).
ALTER TABLE renvivik_finance.FinanceConfig ADD COLUMN IF NOT EXISTS EntityName VARCHAR(100) NULL;
UPDATE renvivik_finance.FinanceConfig SET EntityName = 'Renvivik College' WHERE EntityName IS NULL;

CREATE TABLE IF NOT EXISTS renvivik_finance.DebtorPaymentMethodsOnline (
    DebtorPaymentMethodsOnlineSeq  INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    DebtorID                       INT           NOT NULL,
    DebtorStudentID                INT           NOT NULL,
    PaymentMethodSeq               INT           NOT NULL,
    PaymentType                    VARCHAR(10)   NOT NULL,
    CRN                            VARCHAR(50)   NULL,
    Drawer                         VARCHAR(100)  NULL,
    CreditCardReference            VARCHAR(50)   NULL,
    CreditCardType                 VARCHAR(10)   NULL,
    CreditCardName                 VARCHAR(100)  NULL,
    CreditCardExpiryMonth          INT           NULL,
    CreditCardExpiryYear           INT           NULL,
    OnlinePaymentMerchantsSeq      INT           NULL,
    ActiveFlag                     TINYINT(1)    NOT NULL DEFAULT 0,
    HiddenFlag                     TINYINT(1)    NOT NULL DEFAULT 0,
    ProcessStatus                  VARCHAR(1)    NOT NULL DEFAULT 'C',
    OwnerID                        INT           NULL,
    CreditCardIssuingBank          VARCHAR(100)  NULL,
    EFTAccountBSB                  VARCHAR(10)   NULL,
    EFTAccountNumber               VARCHAR(20)   NULL,
    EFTBranchName                  VARCHAR(100)  NULL,
    EFTBankName                    VARCHAR(100)  NULL,
    AllowAutoPaymentFlag           TINYINT(1)    NOT NULL DEFAULT 0,
    AutoPaymentSplitPercent        DECIMAL(9,4)  NULL,
    AutoPaymentSplitAmount         DECIMAL(19,2) NULL,
    Comment                        VARCHAR(500)  NULL,
    ModifiedByPortalID             INT           NULL
);

DELIMITER //

-- The payment options (level two) a member sees on payments.aspx, with the label of their payment type.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsOnlinePaymentOptions (IN FinanceDatabaseCode VARCHAR(20), IN ID INT)
BEGIN
    SELECT o.OnlinePaymentOptionLevelTwoSeq, o.Description AS KeyDescription, o.RefPaymentTypeCode AS PaymentTypeCode,
           o.CommunityPortalActivityLabel, o.OnlinePaymentMerchantsSeq
    FROM renvivik_dbo.OnlinePaymentOptionLevelTwo o
    JOIN renvivik_dbo.OnlinePaymentMerchants m ON m.OnlinePaymentMerchantsSeq = o.OnlinePaymentMerchantsSeq AND m.ActiveFlag = 1
    WHERE o.ActiveFlag = 1
    ORDER BY o.SortOrder, o.OnlinePaymentOptionLevelTwoSeq;
END //

-- Level-two options: one (OnlinePaymentOptionLevelTwoSeq > 0), none (-1) or all (0), optionally of one payment type.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsOnlinePaymentOptionsLevelTwo (IN OnlinePaymentOptionLevelTwoSeq INT,
    IN PaymentTypeCode VARCHAR(10), IN FinanceDatabaseCode VARCHAR(20))
BEGIN
    SELECT o.OnlinePaymentOptionLevelTwoSeq, o.Description, o.RefPaymentTypeCode, o.OnlinePaymentMerchantsSeq,
           o.CommunityPortalActivityLabel, o.SortOrder
    FROM renvivik_dbo.OnlinePaymentOptionLevelTwo o
    WHERE o.ActiveFlag = 1
      AND (OnlinePaymentOptionLevelTwoSeq = 0 OR o.OnlinePaymentOptionLevelTwoSeq = OnlinePaymentOptionLevelTwoSeq)
      AND (IFNULL(PaymentTypeCode, '') = '' OR o.RefPaymentTypeCode = PaymentTypeCode)
    ORDER BY o.SortOrder, o.OnlinePaymentOptionLevelTwoSeq;
END //

-- Level-three items: one item, or those of a level-two option (-1/-1: none), published ones only when asked.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsOnlinePaymentOptionsLevelThree (IN OnlinePaymentOptionLevelThreeSeq INT,
    IN onlinePaymentOptionLevelTwoSeq INT, IN ShowOnlyPublishedFlag TINYINT(1))
BEGIN
    SELECT t.OnlinePaymentOptionLevelThreeSeq, t.OnlinePaymentOptionLevelTwoSeq, t.Description, t.Amount,
           t.AllowUserToChangeAmountFlag, t.GLCode, t.GLSubAllocationCode, t.OverrideTaxPercentage, t.TaxCode,
           t.FundCode, t.AppealCode, t.NotifyStaffID, t.NotifyEmailAddress
    FROM renvivik_dbo.OnlinePaymentOptionLevelThree t
    WHERE (OnlinePaymentOptionLevelThreeSeq > 0 AND t.OnlinePaymentOptionLevelThreeSeq = OnlinePaymentOptionLevelThreeSeq
           OR OnlinePaymentOptionLevelThreeSeq = 0 AND t.OnlinePaymentOptionLevelTwoSeq = onlinePaymentOptionLevelTwoSeq)
      AND (IFNULL(ShowOnlyPublishedFlag, 0) = 0 OR t.PublishedFlag = 1)
    ORDER BY t.OnlinePaymentOptionLevelThreeSeq;
END //

-- The merchants: all active ones (0) or the one a level-two option pays into.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsOnlinePaymentMerchants (IN OnlinePaymentOptionLevelTwoSeq INT, IN SynFinanceDatabaseCode VARCHAR(20))
BEGIN
    SELECT m.OnlinePaymentMerchantsSeq, m.Description, m.MerchantID, m.GatewayProviderCode, m.SynFinanceDatabaseCode
    FROM renvivik_dbo.OnlinePaymentMerchants m
    WHERE m.ActiveFlag = 1
      AND (OnlinePaymentOptionLevelTwoSeq = 0 OR m.OnlinePaymentMerchantsSeq IN
           (SELECT o.OnlinePaymentMerchantsSeq FROM renvivik_dbo.OnlinePaymentOptionLevelTwo o
            WHERE o.OnlinePaymentOptionLevelTwoSeq = OnlinePaymentOptionLevelTwoSeq))
    ORDER BY m.OnlinePaymentMerchantsSeq;
END //

-- Whether the gateway of an option's merchant (or of the merchant given) takes online payments: an active merchant of
-- a known gateway (NAB).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsOnlinePaymentProviderFlag (IN OnlinePaymentOptionLevelTwoSeq INT,
    IN OnlinePaymentMerchantsSeq INT, OUT ValidFlag TINYINT(1))
BEGIN
    SELECT CASE WHEN COUNT(*) > 0 THEN 1 ELSE 0 END INTO ValidFlag
    FROM renvivik_dbo.OnlinePaymentMerchants m
    WHERE m.ActiveFlag = 1 AND m.GatewayProviderCode = 'NAB'
      AND (IFNULL(OnlinePaymentMerchantsSeq, 0) > 0 AND m.OnlinePaymentMerchantsSeq = OnlinePaymentMerchantsSeq
           OR IFNULL(OnlinePaymentMerchantsSeq, 0) = 0 AND m.OnlinePaymentMerchantsSeq IN
              (SELECT o.OnlinePaymentMerchantsSeq FROM renvivik_dbo.OnlinePaymentOptionLevelTwo o
               WHERE o.ActiveFlag = 1 AND o.OnlinePaymentOptionLevelTwoSeq = OnlinePaymentOptionLevelTwoSeq));
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsOnlineMerchantCredential (IN OnlinePaymentMerchantsSeq INT)
BEGIN
    SELECT m.OnlinePaymentMerchantsSeq, m.MerchantID, IFNULL(m.SynFinanceDatabaseCode, '') AS SynFinanceDatabaseCode
    FROM renvivik_dbo.OnlinePaymentMerchants m
    WHERE m.OnlinePaymentMerchantsSeq = OnlinePaymentMerchantsSeq;
END //

-- T-SQL's base64 to binary helper of the merchant password batch.
CREATE OR REPLACE FUNCTION renvivik_dbo.fnBase64toBin (Base64 VARCHAR(500)) RETURNS VARBINARY(500) DETERMINISTIC
BEGIN
    RETURN FROM_BASE64(Base64);
END //

-- SQL Server's built-in DecryptByPassphrase for the batches run in the main database: the stand-in's cipher is AES
-- keyed by the passphrase (the seed below stores TO_BASE64(AES_ENCRYPT(password, passphrase))).
CREATE OR REPLACE FUNCTION renvivik_dbo.DecryptByPassphrase (Passphrase VARCHAR(200), Cipher VARBINARY(500)) RETURNS VARBINARY(500) DETERMINISTIC
BEGIN
    RETURN AES_DECRYPT(Cipher, Passphrase);
END //

-- A new online receipt: its sequence and the reference the bank is given for it.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spiReceiptsOnline (IN ID INT, IN Comment VARCHAR(1000), IN TotalAmount DECIMAL(19,2),
    OUT ReceiptsOnlineSeq INT, OUT Reference VARCHAR(50))
BEGIN
    INSERT INTO renvivik_dbo.ReceiptsOnline (ID, Comment, TotalAmount) VALUES (ID, Comment, IFNULL(TotalAmount, 0));
    SET ReceiptsOnlineSeq = LAST_INSERT_ID();
    SET Reference = CONCAT('CP', LPAD(ReceiptsOnlineSeq, 8, '0'));
    UPDATE renvivik_dbo.ReceiptsOnline r SET r.Reference = Reference WHERE r.ReceiptsOnlineSeq = ReceiptsOnlineSeq;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spuReceiptsOnline (IN ID INT, IN Reference VARCHAR(50), IN Comment VARCHAR(1000),
    IN TotalAmount DECIMAL(19,2), IN ReceiptsOnlineSeq INT, IN CRN VARCHAR(50), IN PostingNumber INT, IN ReceiptNumber INT,
    IN OnlineProcessedBankStatus VARCHAR(500), IN CreditCardReference VARCHAR(50), IN CreditCardType VARCHAR(20),
    IN RenvivikImportXML LONGTEXT, IN OnlinePaymentMerchantsSeq INT)
BEGIN
    UPDATE renvivik_dbo.ReceiptsOnline r
    SET r.Comment = Comment, r.TotalAmount = IFNULL(TotalAmount, 0), r.CRN = CRN, r.PostingNumber = IFNULL(PostingNumber, 0),
        r.ReceiptNumber = IFNULL(ReceiptNumber, 0), r.OnlineProcessedBankStatus = OnlineProcessedBankStatus,
        r.CreditCardReference = CreditCardReference, r.CreditCardType = CreditCardType, r.RenvivikImportXML = RenvivikImportXML,
        r.OnlinePaymentMerchantsSeq = IFNULL(OnlinePaymentMerchantsSeq, 0), r.ModifiedDate = NOW()
    WHERE r.ReceiptsOnlineSeq = ReceiptsOnlineSeq;
END //

-- One receipt by its reference; IsPaid once it has been receipted.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsReceiptsOnline (IN Reference VARCHAR(50))
BEGIN
    SELECT r.ReceiptsOnlineSeq, r.ID, r.Reference AS TransactionReferenceID, r.Comment, r.PostingNumber, r.ReceiptNumber,
           r.CreatedDate AS Date, r.OnlineProcessedBankStatus, r.CreditCardReference, r.CreditCardType, r.RenvivikImportXML,
           r.TotalAmount, r.TmpPaymentParamsXML, r.OnlinePaymentMerchantsSeq,
           CASE WHEN r.ReceiptNumber > 0 THEN 1 ELSE 0 END AS IsPaid
    FROM renvivik_dbo.ReceiptsOnline r
    WHERE r.Reference = Reference;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spuUpdateReceiptsOnlineTmpPaymentParamsXML (IN ReceiptsOnlineSeq INT, IN TmpPaymentParamsXML LONGTEXT)
BEGIN
    UPDATE renvivik_dbo.ReceiptsOnline r SET r.TmpPaymentParamsXML = TmpPaymentParamsXML, r.ModifiedDate = NOW()
    WHERE r.ReceiptsOnlineSeq = ReceiptsOnlineSeq;
END //

-- Claims a receipt for processing: stores the parameters and answers whether another endpoint had claimed it first.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spuROTmpPaymentParamsXMLConcurrenyCheck (IN ReceiptsOnlineSeq INT,
    IN TmpPaymentParamsXML LONGTEXT, OUT IsPaymentBeingProcessed TINYINT(1))
BEGIN
    SELECT CASE WHEN IFNULL(r.TmpPaymentParamsXML, '') LIKE '%<FirstProcessingEndpoint>%' THEN 1 ELSE 0 END
    INTO IsPaymentBeingProcessed
    FROM renvivik_dbo.ReceiptsOnline r WHERE r.ReceiptsOnlineSeq = ReceiptsOnlineSeq;
    IF IFNULL(IsPaymentBeingProcessed, 0) = 0 THEN
        UPDATE renvivik_dbo.ReceiptsOnline r SET r.TmpPaymentParamsXML = TmpPaymentParamsXML, r.ModifiedDate = NOW()
        WHERE r.ReceiptsOnlineSeq = ReceiptsOnlineSeq;
        SET IsPaymentBeingProcessed = 0;
    END IF;
END //

-- Card types (one, or all with an empty code), those used on the portal only when asked; the description may name
-- the surcharge.
CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupCreditCard (IN Code VARCHAR(10), IN UseOnCommPortalFlag TINYINT(1),
    IN ShowSurchargeInDescriptionFlag TINYINT(1))
BEGIN
    SELECT c.Code,
           CASE WHEN IFNULL(ShowSurchargeInDescriptionFlag, 0) = 1 AND c.CashReceiptsSurchargePercent > 0
                THEN CONCAT(c.Description, ' (', TRIM(TRAILING '.' FROM TRIM(TRAILING '0' FROM c.CashReceiptsSurchargePercent)), '% surcharge)')
                ELSE c.Description END AS Description,
           c.CashReceiptsSurchargeAmount, c.CashReceiptsSurchargePercent
    FROM renvivik_dbo.LookupCreditCards c
    WHERE (IFNULL(Code, '') = '' OR c.Code = Code) AND (IFNULL(UseOnCommPortalFlag, 0) = 0 OR c.UseOnCommPortalFlag = 1)
    ORDER BY c.Description;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupRefOnlinePaymentGatewayProviderSuccessCodes ()
BEGIN
    SELECT s.Code, s.GatewayProviderCode FROM renvivik_dbo.RefOnlinePaymentGatewayProviderSuccessCodes s ORDER BY s.GatewayProviderCode, s.Code;
END //

CREATE OR REPLACE PROCEDURE renvivik_finance.spsBankCodePaymentCommPortal (OUT BankCode VARCHAR(10))
BEGIN
    SELECT MIN(b.BankCode) INTO BankCode FROM renvivik_finance.BankCodes b WHERE b.CommPortalPaymentsFlag = 1;
END //

-- finance.spsCommPortDebtorNames (the debtor accounts, DebtorIDFull "debtor/student", DebtorName, StudentName) and
-- finance.spgDebtorBalance (TotalOwing, Overdue, …, computed from the ledger) serve the finance page too: 65_finance.sql.

-- The debtor ids the signed-in member may pay for (table function: key, debtor id): the member's own debtor accounts.
CREATE OR REPLACE PROCEDURE renvivik_finance.fnrPORTAL_DebtorStudentValidDebtorIds (IN DebtorId INT)
BEGIN
    SELECT d.DebtorStudentID AS KeyID, d.DebtorID FROM renvivik_finance.Debtors d WHERE d.DebtorID = DebtorId AND d.ActiveFlag = 1;
END //

-- The voluntary contributions a payment of the account may carry: each active one the portal offers, at the yearly
-- amount the account chose with its plan (else the option offered by default); none of no amount.
CREATE OR REPLACE PROCEDURE renvivik_finance.spsDebtorVoluntaryContributions (IN DebtorID INT, IN DebtorStudentID INT)
BEGIN
    SELECT v.GLCode AS ContributionGLCode, v.TaxCode AS ContributionTaxCode, o.DefaultAnnualContributionAmount AS ContributionAmount,
           v.Description AS ContributionDescription, v.AddToTotalFlag AS ContributionAddTotalFlag,
           CAST(ROW_NUMBER() OVER (ORDER BY v.SortOrder, v.VoluntaryContributionPlanSeq) AS INT) AS ContributionNumber, v.FundCode, v.AppealCode
    FROM renvivik_finance.VoluntaryContributionPlans v
    JOIN renvivik_finance.VoluntaryContributionPlanOptions o ON o.VoluntaryContributionPlanSeq = v.VoluntaryContributionPlanSeq
         AND o.VoluntaryContributionPlanOptionSeq = IFNULL((SELECT MAX(d.VoluntaryContributionPlanOptionSeq) FROM renvivik_finance.DebtorVoluntaryContributions d
                 WHERE d.DebtorID = DebtorID AND d.DebtorStudentID = DebtorStudentID AND d.VoluntaryContributionPlanSeq = v.VoluntaryContributionPlanSeq),
             (SELECT MIN(x.VoluntaryContributionPlanOptionSeq) FROM renvivik_finance.VoluntaryContributionPlanOptions x
              WHERE x.VoluntaryContributionPlanSeq = v.VoluntaryContributionPlanSeq AND x.DefaultFlag = 1 AND x.ActiveFlag = 1))
    WHERE v.ActiveFlag = 1 AND v.WebFlag = 1 AND o.DefaultAnnualContributionAmount > 0
    ORDER BY v.SortOrder, v.VoluntaryContributionPlanSeq;
END //

-- A debtor account's contact details: where its mail goes (EmailAddress, by EmailAddressCode: ED the member's default
-- address, EH her home and EO her occupation one in dbo.CommunityEmails, D the account's own or else her default: the
-- one Miscelaneous_ajax.ashx's UpdateDebtorEmailAddress writes), how its instalments are paid automatically
-- (PaymentAutoDeductMethod: N none, the member pays herself).
CREATE OR REPLACE PROCEDURE renvivik_finance.spsDebtorCommunityDetails (IN ID INT, IN DebtorStudentID INT)
BEGIN
    SELECT d.DebtorID, d.DebtorStudentID, d.Surname, d.Given1, d.EmailAddressCode,
           CASE d.EmailAddressCode
               WHEN 'EH' THEN (SELECT e.Email FROM renvivik_dbo.CommunityEmails e WHERE e.ID = d.DebtorID AND e.EmailCode = 'H')
               WHEN 'EO' THEN (SELECT e.Email FROM renvivik_dbo.CommunityEmails e WHERE e.ID = d.DebtorID AND e.EmailCode = 'O')
               WHEN 'ED' THEN c.DefaultEmail
               ELSE IFNULL(NULLIF(d.EmailAddress, ''), c.DefaultEmail) END AS EmailAddress,
           IFNULL((SELECT 'C' FROM renvivik_finance.DebtorPaymentMethodsOnline p WHERE p.DebtorID = d.DebtorID
                   AND p.DebtorStudentID = d.DebtorStudentID AND p.ActiveFlag = 1 LIMIT 1), 'N') AS PaymentAutoDeductMethod
    FROM renvivik_finance.Debtors d LEFT JOIN renvivik_dbo.Community c ON c.ID = d.DebtorID
    WHERE d.DebtorID = ID AND (d.DebtorStudentID = DebtorStudentID OR IFNULL(DebtorStudentID, 0) = 0)
    ORDER BY d.DebtorStudentID
    LIMIT 1;
END //

-- A new customer reference number (CRN) the bank stores a card of a debtor account under: debtor, student, a counter.
CREATE OR REPLACE PROCEDURE renvivik_finance.spgDebtorCRN (IN DebtorID INT, IN DebtorStudentID INT)
BEGIN
    SELECT CONCAT(DebtorID, LPAD(IFNULL(DebtorStudentID, 0), 5, '0'),
                  LPAD((SELECT COUNT(*) + 1 FROM renvivik_finance.DebtorPaymentMethodsOnline p
                        WHERE p.DebtorID = DebtorID AND p.DebtorStudentID = DebtorStudentID), 3, '0')) AS CRN;
END //

-- A payment method of a debtor account being stored: the row (ProcessStatus as the portal sends it, e.g. P pending until
-- the bank stores the card under its CRN) and its number among the account's methods.
CREATE OR REPLACE PROCEDURE renvivik_finance.spiDebtorPaymentMethodsOnline (IN DebtorID INT, IN DebtorStudentID INT,
    INOUT PaymentMethodSeq INT, IN CRN VARCHAR(50), IN PaymentType VARCHAR(10), IN Drawer VARCHAR(100), IN ProcessStatus VARCHAR(1),
    IN CreditCardType VARCHAR(10), IN CreditCardReference VARCHAR(50), IN CreditCardExpiryMonth INT, IN CreditCardExpiryYear INT,
    IN CreditCardIssuingBank VARCHAR(100), IN EFTAccountBSB VARCHAR(10), IN EFTAccountNumber VARCHAR(20), IN EFTBranchName VARCHAR(100),
    IN EFTBankName VARCHAR(100), IN AllowAutoPaymentFlag TINYINT(1), IN AutoPaymentSplitPercent DECIMAL(9,4),
    IN AutoPaymentSplitAmount DECIMAL(19,2), IN Comment VARCHAR(500), IN ModifiedByPortalID INT)
BEGIN
    SELECT IFNULL(MAX(p.PaymentMethodSeq), 0) + 1 INTO PaymentMethodSeq
    FROM renvivik_finance.DebtorPaymentMethodsOnline p WHERE p.DebtorID = DebtorID AND p.DebtorStudentID = DebtorStudentID;
    INSERT INTO renvivik_finance.DebtorPaymentMethodsOnline (DebtorID, DebtorStudentID, PaymentMethodSeq, PaymentType, CRN, Drawer,
        CreditCardReference, CreditCardType, CreditCardName, CreditCardExpiryMonth, CreditCardExpiryYear, ProcessStatus, OwnerID,
        CreditCardIssuingBank, EFTAccountBSB, EFTAccountNumber, EFTBranchName, EFTBankName, AllowAutoPaymentFlag,
        AutoPaymentSplitPercent, AutoPaymentSplitAmount, Comment, ModifiedByPortalID)
    VALUES (DebtorID, DebtorStudentID, PaymentMethodSeq, IFNULL(PaymentType, 'CARDBANK'), CRN, Drawer, CreditCardReference,
        CreditCardType, Drawer, CreditCardExpiryMonth, CreditCardExpiryYear, IFNULL(ProcessStatus, 'P'), ModifiedByPortalID,
        CreditCardIssuingBank, EFTAccountBSB, EFTAccountNumber, EFTBranchName, EFTBankName, IFNULL(AllowAutoPaymentFlag, 0),
        AutoPaymentSplitPercent, AutoPaymentSplitAmount, Comment, ModifiedByPortalID);
END //

-- A debtor's stored online payment methods (credit cards "CARDBANK", direct debit "EFT"); OwnerFlag: stored by the
-- signed-in member; CreditCardExpiry "MM/YY"; DebtorActiveSeq 1: the account's automatic payment option;
-- DebtorPaymentActivatedByCommunityID: another member who made one of the account's methods its automatic option. A
-- method still pending at the bank (V) is listed only when asked for by its number.
CREATE OR REPLACE PROCEDURE renvivik_finance.spsDebtorPaymentMethodsOnline (IN DebtorPaymentMethodsOnlineSeq INT, IN DebtorID INT,
    IN DebtorStudentID INT, IN PaymentMethodSeq INT, IN PaymentType VARCHAR(10), IN AllowAutoPaymentFlag TINYINT(1),
    IN ShowHiddenFlag TINYINT(1), IN LoggedInUserID INT, IN OnlinePaymentMerchantsSeq INT, IN ShowDistinctFlag TINYINT(1),
    IN ShowCreditCardSurchargeDescriptionFlag TINYINT(1))
BEGIN
    SELECT p.DebtorPaymentMethodsOnlineSeq, p.DebtorID, p.DebtorStudentID, CONCAT(p.DebtorID, '/', p.DebtorStudentID) AS DebtorIDFull,
           IFNULL(c.NameExternal, '') AS DebtorName, p.PaymentMethodSeq, p.PaymentType, p.CRN, p.Drawer, p.CreditCardReference,
           CONCAT(LPAD(p.CreditCardExpiryMonth, 2, '0'), '/', LPAD(p.CreditCardExpiryYear, 2, '0')) AS CreditCardExpiry,
           p.CreditCardType, IFNULL(l.Description, p.CreditCardType) AS CreditCardTypeDescription, p.CreditCardName,
           p.CreditCardExpiryMonth, p.CreditCardExpiryYear, p.OnlinePaymentMerchantsSeq, p.ActiveFlag, p.HiddenFlag,
           p.ProcessStatus, CASE WHEN IFNULL(p.OwnerID, p.DebtorID) = LoggedInUserID THEN 1 ELSE 0 END AS OwnerFlag,
           p.ActiveFlag AS DebtorActiveSeq, p.CreditCardIssuingBank, p.EFTAccountBSB, p.EFTAccountNumber, p.EFTBranchName, p.EFTBankName,
           IFNULL((SELECT a.ModifiedByPortalID FROM renvivik_finance.DebtorPaymentMethodsOnline a WHERE a.DebtorID = p.DebtorID
                   AND a.DebtorStudentID = p.DebtorStudentID AND a.ActiveFlag = 1 AND a.HiddenFlag = 0
                   AND a.ModifiedByPortalID <> LoggedInUserID LIMIT 1), 0) AS DebtorPaymentActivatedByCommunityID
    FROM renvivik_finance.DebtorPaymentMethodsOnline p
    LEFT JOIN renvivik_dbo.Community c ON c.ID = p.DebtorStudentID
    LEFT JOIN renvivik_dbo.LookupCreditCards l ON l.Code = p.CreditCardType
    WHERE p.DebtorID = DebtorID
      AND (DebtorStudentID IS NULL OR p.DebtorStudentID = DebtorStudentID)
      AND (PaymentMethodSeq IS NULL OR p.PaymentMethodSeq = PaymentMethodSeq)
      AND (IFNULL(PaymentType, '') = '' OR p.PaymentType = PaymentType)
      AND (IFNULL(DebtorPaymentMethodsOnlineSeq, 0) = 0 OR p.DebtorPaymentMethodsOnlineSeq = DebtorPaymentMethodsOnlineSeq)
      AND (OnlinePaymentMerchantsSeq IS NULL OR p.OnlinePaymentMerchantsSeq = OnlinePaymentMerchantsSeq)
      AND (IFNULL(ShowHiddenFlag, 0) = 1 OR p.HiddenFlag = 0)
      AND (p.ProcessStatus <> 'V' OR IFNULL(PaymentMethodSeq, 0) > 0 OR IFNULL(DebtorPaymentMethodsOnlineSeq, 0) > 0)
    ORDER BY p.DebtorStudentID, p.PaymentMethodSeq;
END //

-- A method back from the bank (or edited): its details, stored (C) and, when asked, the account's automatic option. The
-- same card or account already stored for the account is refused (Output "Duplicate …").
CREATE OR REPLACE PROCEDURE renvivik_finance.spuDebtorPaymentMethodsOnline (IN DebtorID INT, IN DebtorStudentID INT,
    IN PaymentMethodSeq INT, IN DebtorActiveSeq INT, IN PaymentType VARCHAR(10), IN Drawer VARCHAR(100), IN CreditCardType VARCHAR(10),
    IN CreditCardReference VARCHAR(50), IN CreditCardExpiryMonth INT, IN CreditCardExpiryYear INT, IN CreditCardIssuingBank VARCHAR(100),
    IN EFTAccountBSB VARCHAR(10), IN EFTAccountNumber VARCHAR(20), IN EFTBranchName VARCHAR(100), IN EFTBankName VARCHAR(100),
    IN AllowAutoPaymentFlag TINYINT(1), IN AutoPaymentSplitPercent DECIMAL(9,4), IN AutoPaymentSplitAmount DECIMAL(19,2),
    IN Comment VARCHAR(500), IN OnlinePaymentMerchantsSeq INT, IN ModifiedByPortalID INT, IN OwnerID INT, IN CreatedByID INT,
    OUT Output VARCHAR(200))
BEGIN
    SET Output = '';
    IF EXISTS (SELECT 1 FROM renvivik_finance.DebtorPaymentMethodsOnline p WHERE p.DebtorID = DebtorID
               AND p.DebtorStudentID = DebtorStudentID AND p.PaymentMethodSeq <> PaymentMethodSeq AND p.HiddenFlag = 0
               AND p.ProcessStatus <> 'V'
               AND (IFNULL(CreditCardReference, '') <> '' AND p.CreditCardReference = CreditCardReference
                    AND p.CreditCardExpiryMonth = CreditCardExpiryMonth AND p.CreditCardExpiryYear = CreditCardExpiryYear
                    OR IFNULL(EFTAccountNumber, '') <> '' AND p.EFTAccountBSB = EFTAccountBSB AND p.EFTAccountNumber = EFTAccountNumber)) THEN
        SET Output = 'Duplicate payment method: this card or account is already stored.';
    ELSE
        IF IFNULL(DebtorActiveSeq, 0) > 0 THEN
            UPDATE renvivik_finance.DebtorPaymentMethodsOnline p SET p.ActiveFlag = 0
            WHERE p.DebtorID = DebtorID AND p.DebtorStudentID = DebtorStudentID AND p.PaymentMethodSeq <> PaymentMethodSeq;
        END IF;
        UPDATE renvivik_finance.DebtorPaymentMethodsOnline p
        SET p.PaymentType = IFNULL(PaymentType, p.PaymentType), p.Drawer = IFNULL(Drawer, p.Drawer), p.CreditCardName = IFNULL(Drawer, p.CreditCardName),
            p.CreditCardType = IFNULL(CreditCardType, p.CreditCardType), p.CreditCardReference = IFNULL(CreditCardReference, p.CreditCardReference),
            p.CreditCardExpiryMonth = IFNULL(CreditCardExpiryMonth, p.CreditCardExpiryMonth),
            p.CreditCardExpiryYear = IFNULL(CreditCardExpiryYear, p.CreditCardExpiryYear),
            p.CreditCardIssuingBank = IFNULL(CreditCardIssuingBank, p.CreditCardIssuingBank), p.EFTAccountBSB = IFNULL(EFTAccountBSB, p.EFTAccountBSB),
            p.EFTAccountNumber = IFNULL(EFTAccountNumber, p.EFTAccountNumber), p.EFTBranchName = IFNULL(EFTBranchName, p.EFTBranchName),
            p.EFTBankName = IFNULL(EFTBankName, p.EFTBankName), p.AllowAutoPaymentFlag = IFNULL(AllowAutoPaymentFlag, p.AllowAutoPaymentFlag),
            p.AutoPaymentSplitPercent = IFNULL(AutoPaymentSplitPercent, p.AutoPaymentSplitPercent),
            p.AutoPaymentSplitAmount = IFNULL(AutoPaymentSplitAmount, p.AutoPaymentSplitAmount), p.Comment = IFNULL(Comment, p.Comment),
            p.OnlinePaymentMerchantsSeq = IFNULL(NULLIF(OnlinePaymentMerchantsSeq, 0), p.OnlinePaymentMerchantsSeq),
            p.ActiveFlag = CASE WHEN DebtorActiveSeq IS NULL THEN p.ActiveFlag WHEN DebtorActiveSeq > 0 THEN 1 ELSE 0 END,
            p.OwnerID = IFNULL(OwnerID, p.OwnerID), p.ModifiedByPortalID = IFNULL(ModifiedByPortalID, p.ModifiedByPortalID), p.ProcessStatus = 'C'
        WHERE p.DebtorID = DebtorID AND p.DebtorStudentID = DebtorStudentID AND p.PaymentMethodSeq = PaymentMethodSeq;
        IF ROW_COUNT() = 0 THEN
            SET Output = CONCAT('No payment method ', IFNULL(PaymentMethodSeq, ''), ' of debtor account ', DebtorID, '/', DebtorStudentID, '.');
        END IF;
    END IF;
END //

-- A stored method the member deletes: kept, hidden from the lists and no longer used for automatic payments.
CREATE OR REPLACE PROCEDURE renvivik_finance.spdDebtorPaymentMethodOnline (IN DebtorPaymentMethodsOnlineSeq INT, IN DebtorID INT,
    IN DebtorStudentID INT, IN PaymentMethodSeq INT, IN ModifiedByPortalID INT)
BEGIN
    UPDATE renvivik_finance.DebtorPaymentMethodsOnline p SET p.HiddenFlag = 1, p.ActiveFlag = 0, p.ModifiedByPortalID = ModifiedByPortalID
    WHERE p.DebtorPaymentMethodsOnlineSeq = DebtorPaymentMethodsOnlineSeq AND p.DebtorID = DebtorID
      AND p.DebtorStudentID = DebtorStudentID AND p.PaymentMethodSeq = PaymentMethodSeq;
END //

-- The account's automatic payment option: one method made it (DebtorActiveSeq > 0, the others stop), one stops
-- (DebtorActiveSeq 0), or all stop (PaymentMethodSeq -1).
CREATE OR REPLACE PROCEDURE renvivik_finance.spuDebtorPaymentMethodsOnlineActiveSeq (IN DebtorID INT, IN DebtorStudentID INT,
    IN PaymentMethodSeq INT, IN DebtorActiveSeq INT, IN ModifiedByPortalID INT)
BEGIN
    UPDATE renvivik_finance.DebtorPaymentMethodsOnline p
    SET p.ActiveFlag = CASE WHEN p.PaymentMethodSeq = PaymentMethodSeq AND DebtorActiveSeq > 0 THEN 1 ELSE 0 END,
        p.ModifiedByPortalID = ModifiedByPortalID
    WHERE p.DebtorID = DebtorID AND p.DebtorStudentID = DebtorStudentID
      AND (PaymentMethodSeq = -1 OR p.PaymentMethodSeq = PaymentMethodSeq OR DebtorActiveSeq > 0 AND p.ActiveFlag = 1);
END //

DELIMITER ;

-- Payment plans (paymentplans.aspx): the plans the school offers a debtor account this year, its choice, the
-- instalments they spread, voluntary contributions (none offered here). finance.spsPaymentPlans answers four result
-- sets: the selectable plans, the account's current plan, the plans' review messages, the account's plan no longer
-- selectable. A plan's instalments spread what the account owes today and the charges still to come.
CREATE TABLE IF NOT EXISTS renvivik_finance.PaymentPlans (
    PaymentPlanSeq          INT            NOT NULL PRIMARY KEY,
    Description             VARCHAR(200)   NOT NULL,
    FileYear                INT            NOT NULL,
    NumberOfInstalments     INT            NOT NULL DEFAULT 1,
    SchoolDiscountPercent   DECIMAL(9,4)   NOT NULL DEFAULT 0,
    SelfDiscountPercent     DECIMAL(9,4)   NOT NULL DEFAULT 0,
    PortalFlag              TINYINT(1)     NOT NULL DEFAULT 1,
    ActiveFlag              TINYINT(1)     NOT NULL DEFAULT 1,
    SchoolReview            VARCHAR(1000)  NULL,
    SelfReview              VARCHAR(1000)  NULL
);
-- Whether a plan's instalment figure is shown less its discount.
ALTER TABLE renvivik_finance.PaymentPlans ADD COLUMN IF NOT EXISTS UseDiscountedPaymentAmountFlag TINYINT(1) NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS renvivik_finance.DebtorPaymentPlans (
    DebtorID            INT         NOT NULL,
    DebtorStudentID     INT         NOT NULL,
    PaymentPlanSeq      INT         NOT NULL,
    MethodAtSelection   TINYINT(1)  NOT NULL DEFAULT 1,
    AgreedDate          DATETIME    NOT NULL,
    SysRolloverFlag     TINYINT(1)  NOT NULL DEFAULT 0,
    PRIMARY KEY (DebtorID, DebtorStudentID)
);

-- A debtor account the school lets choose only a plan it administers (finance.spsGetDebtorPaymentPlanOnlyFlag).
ALTER TABLE renvivik_finance.Debtors ADD COLUMN IF NOT EXISTS PaymentPlanOnlyFlag TINYINT(1) NOT NULL DEFAULT 0;

-- Voluntary contributions the school asks with the payment plans (a building fund, ...): each one's GL account, tax code,
-- fund and appeal, the text shown beside it (InfoText) and whether a payment adds it by default (AddToTotalFlag); its
-- options are the annual amounts a family may choose; what an account chose is kept with its plan selection.
CREATE TABLE IF NOT EXISTS renvivik_finance.VoluntaryContributionPlans (
    VoluntaryContributionPlanSeq        INT           NOT NULL PRIMARY KEY,
    Description                         VARCHAR(200)  NOT NULL,
    InfoText                            VARCHAR(1000) NULL,
    GLCode                              VARCHAR(20)   NULL,
    TaxCode                             VARCHAR(10)   NULL,
    FundCode                            VARCHAR(20)   NULL,
    AppealCode                          VARCHAR(20)   NULL,
    AddToTotalFlag                      TINYINT(1)    NOT NULL DEFAULT 0,
    WebFlag                             TINYINT(1)    NOT NULL DEFAULT 1,
    ActiveFlag                          TINYINT(1)    NOT NULL DEFAULT 1,
    SortOrder                           INT           NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS renvivik_finance.VoluntaryContributionPlanOptions (
    VoluntaryContributionPlanOptionSeq  INT           NOT NULL PRIMARY KEY,
    VoluntaryContributionPlanSeq        INT           NOT NULL,
    Description                         VARCHAR(200)  NOT NULL,
    DefaultAnnualContributionAmount     DECIMAL(19,2) NOT NULL DEFAULT 0,
    DefaultFlag                         TINYINT(1)    NOT NULL DEFAULT 0,
    ActiveFlag                          TINYINT(1)    NOT NULL DEFAULT 1,
    SortOrder                           INT           NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS renvivik_finance.DebtorVoluntaryContributions (
    DebtorVoluntaryContributionsSeq     INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    DebtorID                            INT           NOT NULL,
    DebtorStudentID                     INT           NOT NULL,
    VoluntaryContributionPlanSeq        INT           NOT NULL,
    VoluntaryContributionPlanOptionSeq  INT           NOT NULL,
    PortalPaymentPlansSelectionsSeq     INT           NULL,
    InstalmentAmount                    DECIMAL(19,2) NOT NULL DEFAULT 0,
    ModifiedByID                        INT           NULL,
    ModifiedDate                        DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Each plan selection made on the portal, as the member saw it (MethodAtSelection 1: she pays each instalment herself).
CREATE TABLE IF NOT EXISTS renvivik_finance.PortalPaymentPlansSelections (
    PortalPaymentPlansSelectionsSeq  INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    DebtorID                         INT           NOT NULL,
    DebtorStudentID                  INT           NOT NULL,
    PaymentPlanSeq                   INT           NOT NULL,
    MethodAtSelection                TINYINT(1)    NOT NULL,
    BalanceAtSelection               VARCHAR(50)   NULL,
    SelectionsDiscountFigure         VARCHAR(50)   NULL,
    InstalmentFigure                 VARCHAR(50)   NULL,
    ModifiedByID                     INT           NULL,
    SelectedDate                     DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP
);

DELIMITER //

CREATE OR REPLACE PROCEDURE renvivik_finance.spsPaymentPlans (IN DebtorID INT, IN DebtorStudentID INT, IN FileYear INT,
    IN PortalFlag TINYINT(1), IN ActiveFlag TINYINT(1))
    COMMENT 'defaults: ActiveFlag=NULL'
BEGIN
    SELECT p.PaymentPlanSeq, p.Description, p.FileYear, p.NumberOfInstalments, p.NumberOfInstalments AS Instalments,
           p.SchoolDiscountPercent, p.SelfDiscountPercent, p.SchoolDiscountPercent AS SchoolAdministerDiscount,
           p.SelfDiscountPercent AS UserAdministerDiscount, p.UseDiscountedPaymentAmountFlag
    FROM renvivik_finance.PaymentPlans p
    WHERE (FileYear IS NULL OR p.FileYear = FileYear) AND (IFNULL(PortalFlag, 0) = 0 OR p.PortalFlag = 1)
      AND (ActiveFlag IS NULL OR p.ActiveFlag = ActiveFlag)
    ORDER BY p.PaymentPlanSeq;
    SELECT d.PaymentPlanSeq, d.MethodAtSelection, d.MethodAtSelection AS SelfAdministerFlag, d.AgreedDate, d.SysRolloverFlag, p.Description
    FROM renvivik_finance.DebtorPaymentPlans d JOIN renvivik_finance.PaymentPlans p ON p.PaymentPlanSeq = d.PaymentPlanSeq AND p.ActiveFlag = 1
    WHERE d.DebtorID = DebtorID AND d.DebtorStudentID = IFNULL(DebtorStudentID, d.DebtorStudentID);
    SELECT p.PaymentPlanSeq, p.SchoolReview, p.SelfReview FROM renvivik_finance.PaymentPlans p WHERE p.ActiveFlag = 1;
    SELECT d.PaymentPlanSeq, d.MethodAtSelection, d.AgreedDate, d.SysRolloverFlag, p.Description
    FROM renvivik_finance.DebtorPaymentPlans d JOIN renvivik_finance.PaymentPlans p ON p.PaymentPlanSeq = d.PaymentPlanSeq AND p.ActiveFlag = 0
    WHERE d.DebtorID = DebtorID AND d.DebtorStudentID = IFNULL(DebtorStudentID, d.DebtorStudentID);
END //

-- What a plan would spread, from the account's ledger (DebtorStudentID 0: all the debtor's accounts): the balance owing
-- today (InstalmentSeq 0, once the account has been charged at all), each charge still to come (InstalmentSeq 1, 2, …) and, unless only the lines are asked for,
-- their total (InstalmentSeq 9000000: PaymentPlanAmount; DiscountAmountBasis, the charges still to come, is what a
-- plan's discount applies to).
CREATE OR REPLACE PROCEDURE renvivik_finance.spsGetBalanceOwingForPaymentPlans (IN DebtorID INT, IN DebtorStudentID INT, IN LineItemsOnlyFlag TINYINT(1))
BEGIN
    DECLARE Owing, ToCome DECIMAL(19,2);
    SELECT IFNULL(SUM(CASE WHEN t.TransactionDate <= NOW() THEN t.TransactionAmount END), 0),
           IFNULL(SUM(CASE WHEN t.TransactionDate > NOW() THEN t.TransactionAmount END), 0) INTO Owing, ToCome
    FROM renvivik_finance.DebtorTransactions t
    WHERE t.DebtorID = DebtorID AND (IFNULL(DebtorStudentID, 0) = 0 OR t.DebtorStudentID = DebtorStudentID);
    SELECT 'amount' AS AmountType, 0 AS InstalmentSeq, CAST('Balance owing today' AS CHAR(200)) AS Description, Owing AS Amount,
           Owing AS PaymentPlanAmount, CAST(0 AS DECIMAL(19,2)) AS DiscountAmountBasis,
           CAST('Balance owing today' AS CHAR(1200)) AS `Desc`, CAST('' AS CHAR(50)) AS LabelText, CAST(NULL AS DECIMAL(19,2)) AS SubAmount
    FROM DUAL WHERE EXISTS (SELECT 1 FROM renvivik_finance.DebtorTransactions t WHERE t.DebtorID = DebtorID
                            AND (IFNULL(DebtorStudentID, 0) = 0 OR t.DebtorStudentID = DebtorStudentID) AND t.TransactionAmount > 0)
    UNION ALL
    SELECT 'amount', ROW_NUMBER() OVER (ORDER BY t.TransactionDate, t.TransactionSeq),
           CONCAT(t.PortalDescription, ' (due ', DATE_FORMAT(t.TransactionDate, '%d/%m/%Y'), ')'), t.TransactionAmount,
           t.TransactionAmount, t.TransactionAmount,
           CONCAT(t.PortalDescription, ' (due ', DATE_FORMAT(t.TransactionDate, '%d/%m/%Y'), ')'), '', NULL
    FROM renvivik_finance.DebtorTransactions t
    WHERE t.DebtorID = DebtorID AND (IFNULL(DebtorStudentID, 0) = 0 OR t.DebtorStudentID = DebtorStudentID) AND t.TransactionDate > NOW()
    UNION ALL
    SELECT 'amount', 9000000, 'Total for your plan', Owing + ToCome, Owing + ToCome, ToCome, 'Total for your plan', '', NULL
    FROM DUAL WHERE IFNULL(LineItemsOnlyFlag, 0) = 0
    -- the voluntary contributions offered (9000100 on, LabelText "options:<plan>" gives the choice of its amounts, Desc
    -- "<description>|<info>", SubAmount the yearly amount the account chose), then the total with them (9000195)
    UNION ALL
    SELECT 'donation', 9000100 + ROW_NUMBER() OVER (ORDER BY v.SortOrder, v.VoluntaryContributionPlanSeq), v.Description, NULL, NULL, NULL,
           CONCAT(v.Description, '|', IFNULL(v.InfoText, '')), CONCAT('options:', v.VoluntaryContributionPlanSeq),
           (SELECT o.DefaultAnnualContributionAmount FROM renvivik_finance.DebtorVoluntaryContributions d
            JOIN renvivik_finance.VoluntaryContributionPlanOptions o ON o.VoluntaryContributionPlanOptionSeq = d.VoluntaryContributionPlanOptionSeq
            WHERE d.DebtorID = DebtorID AND d.DebtorStudentID = IFNULL(DebtorStudentID, 0) AND d.VoluntaryContributionPlanSeq = v.VoluntaryContributionPlanSeq
            ORDER BY d.DebtorVoluntaryContributionsSeq DESC LIMIT 1)
    FROM renvivik_finance.VoluntaryContributionPlans v
    WHERE v.ActiveFlag = 1 AND v.WebFlag = 1 AND IFNULL(LineItemsOnlyFlag, 0) = 0
    UNION ALL
    SELECT 'amount', 9000195, 'Total with your contributions', Owing + ToCome, Owing + ToCome, ToCome, 'Total with your contributions', '', NULL
    FROM DUAL WHERE IFNULL(LineItemsOnlyFlag, 0) = 0
      AND EXISTS (SELECT 1 FROM renvivik_finance.VoluntaryContributionPlans v WHERE v.ActiveFlag = 1 AND v.WebFlag = 1);
END //

-- No discount when no plan is offered (flag, reason).
CREATE OR REPLACE PROCEDURE renvivik_finance.spsGetPaymentPlansDiscountsFlag (IN DebtorID INT, IN DebtorStudentID INT)
BEGIN
    SELECT CASE WHEN EXISTS (SELECT 1 FROM renvivik_finance.PaymentPlans p WHERE p.ActiveFlag = 1
                             AND (p.SchoolDiscountPercent > 0 OR p.SelfDiscountPercent > 0)) THEN 1 ELSE 0 END AS DiscountFlag,
           '' AS Reason;
END //

-- Whether the account (DebtorStudentID 0: any of the debtor's accounts) may choose only a plan the school administers.
CREATE OR REPLACE PROCEDURE renvivik_finance.spsGetDebtorPaymentPlanOnlyFlag (IN DebtorID INT, IN DebtorStudentID INT)
BEGIN
    SELECT MAX(d.PaymentPlanOnlyFlag) AS PaymentPlanOnlyFlag FROM renvivik_finance.Debtors d
    WHERE d.DebtorID = DebtorID AND (d.DebtorStudentID = DebtorStudentID OR IFNULL(DebtorStudentID, 0) = 0)
    HAVING COUNT(*) > 0;
END //

CREATE OR REPLACE PROCEDURE renvivik_finance.spsGetDebtorAllowPortalPaymentPlansFlag (IN DebtorID INT, IN DebtorStudentID INT)
BEGIN
    SELECT d.ActiveFlag AS AllowPortalPaymentPlansFlag FROM renvivik_finance.Debtors d
    WHERE d.DebtorID = DebtorID AND (d.DebtorStudentID = DebtorStudentID OR IFNULL(DebtorStudentID, 0) = 0) LIMIT 1;
END //

-- A row once the account's agreed plan has begun to be charged, a charge since it was agreed (the plan can then no
-- longer be changed).
CREATE OR REPLACE PROCEDURE renvivik_finance.spsGetPaymentPlansOutStandingChargesFlag (IN DebtorID INT, IN DebtorStudentID INT)
BEGIN
    SELECT d.PaymentPlanSeq FROM renvivik_finance.DebtorPaymentPlans d
    WHERE d.DebtorID = DebtorID AND d.DebtorStudentID = DebtorStudentID
      AND EXISTS (SELECT 1 FROM renvivik_finance.DebtorTransactions t WHERE t.DebtorID = d.DebtorID
                  AND (d.DebtorStudentID = 0 OR t.DebtorStudentID = d.DebtorStudentID) AND t.TransactionAmount > 0
                  AND t.TransactionDate >= d.AgreedDate AND t.TransactionDate <= NOW());
END //

-- The options of the voluntary contributions offered with the plans (ActiveFlag NULL: active or not; WebFlag 1: those the
-- portal offers).
CREATE OR REPLACE PROCEDURE renvivik_finance.spsVoluntaryContributionPlanOption (IN ActiveFlag TINYINT(1), IN DebtorID INT,
    IN DebtorStudentID INT, IN WebFlag TINYINT(1))
BEGIN
    SELECT o.VoluntaryContributionPlanSeq, o.VoluntaryContributionPlanOptionSeq, o.Description, o.DefaultAnnualContributionAmount, o.DefaultFlag
    FROM renvivik_finance.VoluntaryContributionPlanOptions o
    JOIN renvivik_finance.VoluntaryContributionPlans v ON v.VoluntaryContributionPlanSeq = o.VoluntaryContributionPlanSeq
    WHERE (ActiveFlag IS NULL OR (v.ActiveFlag = ActiveFlag AND o.ActiveFlag = ActiveFlag)) AND (IFNULL(WebFlag, 0) = 0 OR v.WebFlag = 1)
    ORDER BY v.SortOrder, v.VoluntaryContributionPlanSeq, o.SortOrder, o.VoluntaryContributionPlanOptionSeq;
END //

-- One contribution's options as the plans page offers them: Code "<option>:<yearly amount>", the option chosen by the
-- account (else the school's default) flagged.
CREATE OR REPLACE PROCEDURE renvivik_finance.spsGetVoluntaryDonationOptions (IN PlanSeq INT, IN DebtorID INT, IN DebtorStudentID INT)
BEGIN
    DECLARE chosen INT DEFAULT (SELECT d.VoluntaryContributionPlanOptionSeq FROM renvivik_finance.DebtorVoluntaryContributions d
        WHERE d.DebtorID = DebtorID AND d.DebtorStudentID = DebtorStudentID AND d.VoluntaryContributionPlanSeq = PlanSeq
        ORDER BY d.DebtorVoluntaryContributionsSeq DESC LIMIT 1);
    SELECT CONCAT(o.VoluntaryContributionPlanOptionSeq, ':', o.DefaultAnnualContributionAmount) AS Code, o.Description,
           CASE WHEN o.VoluntaryContributionPlanOptionSeq = IFNULL(chosen, -1) OR (chosen IS NULL AND o.DefaultFlag = 1) THEN 1 ELSE 0 END AS DefaultFlag
    FROM renvivik_finance.VoluntaryContributionPlanOptions o
    WHERE o.VoluntaryContributionPlanSeq = PlanSeq AND o.ActiveFlag = 1
    ORDER BY o.SortOrder, o.VoluntaryContributionPlanOptionSeq;
END //

-- A contribution chosen with a plan selection (the first of a selection's calls clears the account's earlier choices);
-- option 0: none chosen.
CREATE OR REPLACE PROCEDURE renvivik_finance.spiDebtorVoluntaryContribution (IN DebtorID INT, IN DebtorStudentID INT,
    IN VoluntaryContributionPlanSeq INT, IN VoluntaryContributionPlanOptionSeq INT, IN PortalPaymentPlansSelectionsSeq INT,
    IN ModfiedByID INT, IN InstalmentAmount DECIMAL(19,2), IN RemovePreviousRowsFlag TINYINT(1))
    COMMENT 'defaults: ModfiedByID=NULL, RemovePreviousRowsFlag=0; types: InstalmentAmount=money'
BEGIN
    IF IFNULL(RemovePreviousRowsFlag, 0) = 1 THEN
        DELETE d FROM renvivik_finance.DebtorVoluntaryContributions d WHERE d.DebtorID = DebtorID AND d.DebtorStudentID = DebtorStudentID;
    END IF;
    IF IFNULL(VoluntaryContributionPlanOptionSeq, 0) <> 0 THEN
        INSERT INTO renvivik_finance.DebtorVoluntaryContributions (DebtorID, DebtorStudentID, VoluntaryContributionPlanSeq,
            VoluntaryContributionPlanOptionSeq, PortalPaymentPlansSelectionsSeq, InstalmentAmount, ModifiedByID)
        VALUES (DebtorID, DebtorStudentID, VoluntaryContributionPlanSeq, VoluntaryContributionPlanOptionSeq,
            PortalPaymentPlansSelectionsSeq, IFNULL(InstalmentAmount, 0), ModfiedByID);
    END IF;
END //

-- A plan chosen (AdministerOption 1: she pays each instalment herself): the account's plan from now, and the selection
-- as she saw it.
CREATE OR REPLACE PROCEDURE renvivik_finance.spuPortalPaymentPlans (IN PaymentPlanSeq INT, IN DebtorID INT, IN DebtorStudentID INT,
    IN AdministerOption TINYINT(1), IN BalanceAtSelection VARCHAR(50), IN SelectionsDiscountFigure VARCHAR(50),
    IN InstalmentFigure VARCHAR(50), OUT Message VARCHAR(500), OUT SavedSelectionSeq INT)
BEGIN
    INSERT INTO renvivik_finance.DebtorPaymentPlans (DebtorID, DebtorStudentID, PaymentPlanSeq, MethodAtSelection, AgreedDate, SysRolloverFlag)
    VALUES (DebtorID, DebtorStudentID, PaymentPlanSeq, IFNULL(AdministerOption, 1), NOW(), 0)
    ON DUPLICATE KEY UPDATE PaymentPlanSeq = VALUES(PaymentPlanSeq), MethodAtSelection = VALUES(MethodAtSelection),
        AgreedDate = VALUES(AgreedDate), SysRolloverFlag = 0;
    INSERT INTO renvivik_finance.PortalPaymentPlansSelections (DebtorID, DebtorStudentID, PaymentPlanSeq, MethodAtSelection,
        BalanceAtSelection, SelectionsDiscountFigure, InstalmentFigure, ModifiedByID)
    VALUES (DebtorID, DebtorStudentID, PaymentPlanSeq, IFNULL(AdministerOption, 1), BalanceAtSelection, SelectionsDiscountFigure,
        InstalmentFigure, DebtorID);
    SET SavedSelectionSeq = LAST_INSERT_ID();
    SET Message = '';
END //

-- The contributions the account chose with its plan: each one's option and yearly amount.
CREATE OR REPLACE PROCEDURE renvivik_finance.spsDebtorVoluntaryContributionPlan (IN DebtorID INT, IN DebtorStudentID INT)
BEGIN
    SELECT d.VoluntaryContributionPlanSeq, d.VoluntaryContributionPlanOptionSeq, o.DefaultAnnualContributionAmount
    FROM renvivik_finance.DebtorVoluntaryContributions d
    JOIN renvivik_finance.VoluntaryContributionPlanOptions o ON o.VoluntaryContributionPlanOptionSeq = d.VoluntaryContributionPlanOptionSeq
    WHERE d.DebtorID = DebtorID AND d.DebtorStudentID = DebtorStudentID
    ORDER BY d.VoluntaryContributionPlanSeq;
END //

DELIMITER ;

-- Seed: one NAB merchant (test mode; password "abcd1234"), the debtor account option, a uniform shop with two items,
-- card types, NAB's approved answers, the receipts bank account.
INSERT IGNORE INTO renvivik_dbo.OnlinePaymentMerchants (OnlinePaymentMerchantsSeq, Description, MerchantID, MerchantPassword, GatewayProviderCode, SynFinanceDatabaseCode)
VALUES (1, 'Renvivik College online payments', 'XYZ0010', TO_BASE64(AES_ENCRYPT('abcd1234', 'Merchant;Password')), 'NAB', '');
INSERT IGNORE INTO renvivik_dbo.OnlinePaymentOptionLevelTwo (OnlinePaymentOptionLevelTwoSeq, Description, RefPaymentTypeCode, OnlinePaymentMerchantsSeq, CommunityPortalActivityLabel, SortOrder)
VALUES (1, 'School fees account', 'DEB', 1, 'Pay your school fees account', 10),
       (2, 'Uniform shop', 'GL', 1, 'Pay for uniform items', 20);
INSERT IGNORE INTO renvivik_dbo.OnlinePaymentOptionLevelThree (OnlinePaymentOptionLevelThreeSeq, OnlinePaymentOptionLevelTwoSeq, Description, Amount, AllowUserToChangeAmountFlag, GLCode, TaxCode)
VALUES (1, 2, 'Winter blazer', 145.00, 0, '4100', 'GST'), (2, 2, 'School hat', 25.00, 0, '4100', 'GST');
INSERT IGNORE INTO renvivik_dbo.LookupCreditCards (Code, Description, UseOnCommPortalFlag, CashReceiptsSurchargeAmount, CashReceiptsSurchargePercent)
VALUES ('VISA', 'Visa', 1, 0, 0), ('MC', 'MasterCard', 1, 0, 0), ('AMEX', 'American Express', 1, 0, 1.5);
INSERT IGNORE INTO renvivik_dbo.RefOnlinePaymentGatewayProviderSuccessCodes (Code, GatewayProviderCode)
VALUES ('00 - Approved', 'NAB'), ('08 - Approved', 'NAB'), ('11 - Approved', 'NAB');
INSERT IGNORE INTO renvivik_finance.BankCodes (BankCode, Description, CommPortalPaymentsFlag) VALUES ('NAB1', 'NAB operating account', 1);
-- Jane's Visa card, stored at the bank under its CRN for Sam's account.
INSERT IGNORE INTO renvivik_finance.DebtorPaymentMethodsOnline (DebtorPaymentMethodsOnlineSeq, DebtorID, DebtorStudentID, PaymentMethodSeq,
    PaymentType, CRN, Drawer, CreditCardReference, CreditCardType, CreditCardName, CreditCardExpiryMonth, CreditCardExpiryYear,
    OnlinePaymentMerchantsSeq, ProcessStatus, OwnerID, CreditCardIssuingBank, AllowAutoPaymentFlag, ModifiedByPortalID)
VALUES (1, 1001, 2001, 1, 'CARDBANK', '100102001001', 'Jane Citizen', '444433...111', 'VISA', 'Jane Citizen', 12, 29, 1, 'C', 1001, 'NAB', 1, 1001);

-- This year's payment plans: in full (2.5% off what is still to be charged when she pays it herself), by term, by month.
INSERT IGNORE INTO renvivik_finance.PaymentPlans (PaymentPlanSeq, Description, FileYear, NumberOfInstalments, SchoolDiscountPercent,
    SelfDiscountPercent, UseDiscountedPaymentAmountFlag, SchoolReview, SelfReview)
SELECT 1, 'Pay in full', YEAR(NOW()), 1, 0, 2.5, 1,
       'Plan {PaymentPlanNumber}: we will deduct {PaymentFigure}[debitSys] of the {FullAmountOwing} owing.',
       'Plan {PaymentPlanNumber}: you pay {PaymentFigure} yourself of the {FullAmountOwing} owing.<span class="discountInfo"> Your discount: {DiscountValue}.</span>'
UNION ALL SELECT 2, 'Termly instalments', YEAR(NOW()), 4, 0, 0, 0,
       'Plan {PaymentPlanNumber}: we will deduct {PaymentFigure} each term[debitSys] of the {FullAmountOwing} owing.',
       'Plan {PaymentPlanNumber}: you pay {PaymentFigure} yourself each term of the {FullAmountOwing} owing.'
UNION ALL SELECT 3, 'Monthly instalments', YEAR(NOW()), 10, 0, 0, 0,
       'Plan {PaymentPlanNumber}: we will deduct {PaymentFigure} each month[debitSys] of the {FullAmountOwing} owing.',
       'Plan {PaymentPlanNumber}: you pay {PaymentFigure} yourself each month of the {FullAmountOwing} owing.';

-- The building fund, asked with the plans: nothing, $100 or $200 a year (tax deductible).
INSERT IGNORE INTO renvivik_finance.VoluntaryContributionPlans (VoluntaryContributionPlanSeq, Description, InfoText, GLCode, TaxCode,
    FundCode, AppealCode, AddToTotalFlag, SortOrder)
VALUES (1, 'Building Fund (voluntary)', 'Gifts to the building fund are tax deductible.', '2950', 'FRE', 'BLDG', 'BF2026', 0, 10);
INSERT IGNORE INTO renvivik_finance.VoluntaryContributionPlanOptions (VoluntaryContributionPlanOptionSeq, VoluntaryContributionPlanSeq,
    Description, DefaultAnnualContributionAmount, DefaultFlag, SortOrder)
VALUES (1, 1, 'No contribution', 0, 1, 10), (2, 1, '$100 a year', 100.00, 0, 20), (3, 1, '$200 a year', 200.00, 0, 30);

-- The payment pages and their menu items (finance pages a debtor opens for herself), the config values they read.
INSERT IGNORE INTO renvivik_dbo.WebItems (WebItemSeq, PageName, PageURL, ParentWebItemSeq, SortOrder, EnabledFlag, SystemFlag, TypeCode)
VALUES (660, 'Payments', 'payments.aspx', 0, 86, 1, 1, 'PAGE'),
       (661, 'Make a Payment', 'makepayment.aspx', 0, 87, 1, 1, 'PAGE'),
       (662, 'Stored Cards', 'managestoredcards.aspx', 0, 88, 1, 1, 'PAGE'),
       (663, 'Payment Plans', 'paymentplans.aspx', 0, 89, 1, 1, 'PAGE');
INSERT INTO renvivik_dbo.WebItemAttribute (WebItemSeq, AttributeType, AttributeValue, ActiveFlag, YearLevelCampus, YearLevelGroup)
SELECT w.WebItemSeq, a.AttributeType, '1', 1, '', ''
FROM renvivik_dbo.WebItems w CROSS JOIN (SELECT 'StudentContactEnabled' AS AttributeType UNION ALL SELECT 'CommunityMemberOnlyFlag') a
WHERE w.WebItemSeq BETWEEN 660 AND 663
  AND NOT EXISTS (SELECT 1 FROM renvivik_dbo.WebItemAttribute x WHERE x.WebItemSeq = w.WebItemSeq AND x.AttributeType = a.AttributeType);
INSERT IGNORE INTO renvivik_dbo.CommPortalSideMenuPagesCommunityType (Page, Value)
VALUES ('Payments', 'A'), ('MakePayment', 'A'), ('ManageStoredCards', 'A'), ('PaymentPlans', 'A'), ('PaymentReceipt', 'A');

INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('CommunityPortal', 'Payment', 'CreditCard', 'EnabledFlag', '', 'Bool', 'True', 'Members pay online by credit card'),
    ('CommunityPortal', 'Payment', 'DirectDebit', 'EnabledFlag', '', 'Bool', 'False', 'Members store direct debit accounts'),
    ('CommunityPortal', 'Payment', 'ProviderName', '', '', 'String', '', 'Global payment provider (empty: each merchant''s gateway)'),
    ('CommunityPortal', 'Payment', 'LiveUpdateFlag', '', '', 'Bool', 'False', 'Payments are posted to finance at once'),
    ('CommunityPortal', 'Payment', 'MerchantPassword', 'PassPhrase', '', 'String', 'Merchant;Password', 'Passphrase the merchants'' passwords are encrypted under'),
    ('CommunityPortal', 'Payment', 'NAB', 'Live', 'EnabledFlag', 'Bool', 'False', 'NAB Transact live (else its test gateway)'),
    ('CommunityPortal', 'Payment', 'NAB', 'Test', 'TransactionPaymentFingerprintURL', 'String', 'http://127.0.0.1:18091/directpost/genfingerprint', 'NAB test: fingerprint'),
    ('CommunityPortal', 'Payment', 'NAB', 'Test', 'TransactionPaymentSubmitURL', 'String', 'http://127.0.0.1:18091/directpost/authorise', 'NAB test: card payment form'),
    ('CommunityPortal', 'Payment', 'NAB', 'Test', 'CRNFingerprintURL', 'String', 'http://127.0.0.1:18091/crn/genfingerprint', 'NAB test: stored card fingerprint'),
    ('CommunityPortal', 'Payment', 'NAB', 'Test', 'CRNManageURL', 'String', 'http://127.0.0.1:18091/crn/manage', 'NAB test: stored card form'),
    ('CommunityPortal', 'Payment', 'NAB', 'Test', 'XMLTransactionPaymentSubmitURL', 'String', 'http://127.0.0.1:18091/xmlapi/periodic', 'NAB test: stored card payment'),
    ('CommunityPortal', 'Payment', 'NAB', 'Test', 'SuppressCoreAPICallBack', 'String', 'True', 'The portal finishes test payments itself'),
    ('CommunityPortal', 'CustomHTML', 'Payments', 'Top', '', 'String', '<h2>Payments</h2>', 'Payments page: top'),
    ('CommunityPortal', 'CustomHTML', 'MakePayment', 'Top', '', 'String', '<h2>Make a payment</h2>', 'Make a payment page: top'),
    ('CommunityPortal', 'CustomHTML', 'ManageStoredCards', 'Top', '', 'String', '<h2>Stored cards</h2>', 'Stored cards page: top'),
    ('CommunityPortal', 'CustomHTML', 'PaymentPlans', 'Top', '', 'String', '<h2>Payment plans</h2>', 'Payment plans page: top'),
    ('CommunityPortal', 'Pages', 'MakePayment', 'SaveDetailsForNextTimeLabel', '', 'String', 'Save my card for next time', 'Make a payment: store the card');

-- The payment receipt page (paymentreceipt.aspx): its top.
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('CommunityPortal', 'CustomHTML', 'PaymentReceipt', 'Top', '', 'String', '<h2>Payment receipt</h2>', 'Payment receipt page: top');
