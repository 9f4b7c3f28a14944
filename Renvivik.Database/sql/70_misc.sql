-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's miscellaneous and Core API handlers (Miscelaneous_ajax.ashx, Ajax/CoreAPI_Ajax.ashx) — what
-- SynComPortDataAccessManager (Renvivik.Database) sends for them: dbo.spsCommunitySpouseID (GetSpouseID, also asked by the menu's
-- debtor check), dbo.spiCommunityDefaultEmail (UpdateCommunityDefaultEmail: ID, DefaultEmailAddress, OUT ErrorMessage —
-- a message instead of a change when the address is not one), dbo.spsReqTokenKey (GetCurrentUserTokenKey: CommunityId,
-- OUT TokenKey — the member's key the Core API token request carries; a member without one gets a new one),
-- dbo.spuCommunityTypeEmail (UpdateCommunityTypeEmail: ID, EmailAddress, EmailType home/occupation, OUT ErrorMessage — the
-- debtor's address when her debtor account mails to her home or occupation email, EmailAddressCode EH/EO: her H or O
-- address in dbo.CommunityEmails, 57_email.sql).
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

-- The key of each member for the Core API's token requests.
CREATE TABLE IF NOT EXISTS renvivik_dbo.CommunityTokenKeys (
    ID                  INT           NOT NULL PRIMARY KEY,
    TokenKey            CHAR(36)      NOT NULL,
    CreatedDate         DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Where a debtor account's mail goes (finance.spsDebtorCommunityDetails, 66_payments.sql: ED default, EH home, EO
-- occupation, D the account's own or else the default). A member's home and occupation addresses are her H and O
-- rows of dbo.CommunityEmails; columns an earlier run added for them are dropped.
ALTER TABLE renvivik_dbo.Community DROP COLUMN IF EXISTS Email, DROP COLUMN IF EXISTS BusinessEmail;
ALTER TABLE renvivik_finance.Debtors ADD COLUMN IF NOT EXISTS EmailAddressCode VARCHAR(2) NOT NULL DEFAULT 'D';

DELIMITER //

-- A member's spouse (one row; none when the member is unknown).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommunitySpouseID (IN ID INT)
BEGIN
    SELECT c.ID, IFNULL(c.SpouseID, 0) AS SpouseID FROM renvivik_dbo.Community c WHERE c.ID = ID;
END //

-- Why an email address cannot be stored for a member (NULL: it can): not an address, or no such member.
CREATE OR REPLACE FUNCTION renvivik_dbo.fnCommunityEmailAddressError (ID INT, EmailAddress VARCHAR(200)) RETURNS VARCHAR(500)
BEGIN
    IF EmailAddress IS NULL OR EmailAddress NOT REGEXP '^[^@[:space:]]+@[^@[:space:]]+[.][^@[:space:]]+$' THEN
        RETURN CONCAT('''', IFNULL(EmailAddress, ''), ''' is not a valid email address.');
    ELSEIF NOT EXISTS (SELECT 1 FROM renvivik_dbo.Community c WHERE c.ID = ID) THEN
        RETURN 'The community member does not exist.';
    END IF;
    RETURN NULL;
END //

-- Sets a member's default email address; an address that is not one leaves it and says why.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spiCommunityDefaultEmail (IN ID INT, IN DefaultEmailAddress VARCHAR(200), OUT ErrorMessage VARCHAR(500))
BEGIN
    SET ErrorMessage = renvivik_dbo.fnCommunityEmailAddressError(ID, DefaultEmailAddress);
    IF ErrorMessage IS NULL THEN
        UPDATE renvivik_dbo.Community c SET c.DefaultEmail = DefaultEmailAddress WHERE c.ID = ID;
    END IF;
END //

-- Sets a member's home or occupation email address; an address that is not one leaves it and says why.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spuCommunityTypeEmail (IN ID INT, IN EmailAddress VARCHAR(200), IN EmailType VARCHAR(20), OUT ErrorMessage VARCHAR(500))
BEGIN
    SET ErrorMessage = renvivik_dbo.fnCommunityEmailAddressError(ID, EmailAddress);
    IF ErrorMessage IS NULL THEN
        IF EmailType IN ('home', 'occupation') THEN
            INSERT INTO renvivik_dbo.CommunityEmails (ID, EmailCode, Email)
            VALUES (ID, IF(EmailType = 'home', 'H', 'O'), EmailAddress)
            ON DUPLICATE KEY UPDATE Email = VALUES(Email);
        ELSE
            SET ErrorMessage = CONCAT('''', IFNULL(EmailType, ''), ''' is not a type of email address.');
        END IF;
    END IF;
END //

-- The member's Core API token key (made on first request).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsReqTokenKey (IN CommunityId VARCHAR(20), OUT TokenKey VARCHAR(36))
BEGIN
    INSERT IGNORE INTO renvivik_dbo.CommunityTokenKeys (ID, TokenKey)
    SELECT c.ID, UUID() FROM renvivik_dbo.Community c WHERE CAST(c.ID AS CHAR) = CommunityId;
    SET TokenKey = (SELECT k.TokenKey FROM renvivik_dbo.CommunityTokenKeys k WHERE CAST(k.ID AS CHAR) = CommunityId);
END //

DELIMITER ;
