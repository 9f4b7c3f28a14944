-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: debtors (finance) — the debtor entity that DataAccessManager.GetDebtor (Renvivik DebtorManager.GetDebtor /
-- GetBPayReference) reads through dbo.spgDebtor @DebtorId, @DebtorStudentId.
-- A debtor account is kept per debtor and student ledger (DebtorID, DebtorStudentID); BPAYReference is the
-- customer reference number the debtor pays by BPAY with.
-- Columns inside procedures are always qualified (a bare name equal to a parameter means the parameter in MariaDB).
-- Re-runnable: the table is created only if missing, the seed only added, routines are replaced.

CREATE TABLE IF NOT EXISTS renvivik_finance.Debtors (
    DebtorID          INT          NOT NULL,
    DebtorStudentID   INT          NOT NULL,
    Surname           VARCHAR(100) NOT NULL,
    Given1            VARCHAR(100) NULL,
    AddressLine1      VARCHAR(200) NULL,
    AddressLine2      VARCHAR(200) NULL,
    AddressSuburb     VARCHAR(100) NULL,
    AddressState      VARCHAR(10)  NULL,
    AddressPostCode   VARCHAR(10)  NULL,
    EmailAddress      VARCHAR(200) NULL,
    MobilePhone       VARCHAR(20)  NULL,
    BPAYReference     VARCHAR(20)  NULL,
    ActiveFlag        TINYINT(1)   NOT NULL DEFAULT 1,
    PRIMARY KEY (DebtorID, DebtorStudentID)
);

-- Seed: the parent 1001 pays for students 2001 and 2002 (see 49_portal_seed.sql).
INSERT IGNORE INTO renvivik_finance.Debtors (DebtorID, DebtorStudentID, Surname, Given1, AddressLine1, AddressLine2,
    AddressSuburb, AddressState, AddressPostCode, EmailAddress, MobilePhone, BPAYReference)
VALUES (1001, 2001, 'Citizen', 'Jane', '12 Example Street', '', 'Carlton', 'VIC', '3053', 'parent1001@example.org',
        '0412345678', '100120013'),
       (1001, 2002, 'Citizen', 'Jane', '12 Example Street', '', 'Carlton', 'VIC', '3053', 'parent1001@example.org',
        '0412345678', '100120024');

DELIMITER //

-- One debtor account: the row of the debtor and student ledger, none when there is no such account.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spgDebtor (
    IN DebtorId INT,
    IN DebtorStudentId INT)
BEGIN
    SELECT d.DebtorID, d.DebtorStudentID, d.Surname, d.Given1, d.AddressLine1, d.AddressLine2, d.AddressSuburb,
           d.AddressState, d.AddressPostCode, d.EmailAddress, d.MobilePhone, d.BPAYReference, d.ActiveFlag
    FROM renvivik_finance.Debtors d
    WHERE d.DebtorID = DebtorId AND d.DebtorStudentID = DebtorStudentId;
END //

DELIMITER ;
