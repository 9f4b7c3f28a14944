-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's "my account" page (myaccount.aspx) — what CommunityManager (Renvivik.CalnoNor.Manager) sends through
-- SynComPortDataAccessManager.GetCommunityContactDetailsDataTable (Renvivik.Database): dbo.spsCommPortalCommunityContactDetails (ID),
-- one row of the member's contact details whose column names the page's body text (config
-- CommunityPortal|CustomHTML|MyAccount|Body, {ColumnName} placeholders) turns into text boxes; on submit the page
-- mails the typed and the stored values to the school (config CommunityPortal|Email|ContactDetails|...).
-- Then the seed of the parent's phones and the page's config.
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

-- A member's phone numbers (the address book's other details stand in Community).
CREATE TABLE IF NOT EXISTS renvivik_dbo.CommunityPhones (
    ID                       INT           NOT NULL PRIMARY KEY,
    HomePhone                VARCHAR(50)   NULL,
    MobilePhone              VARCHAR(50)   NULL,
    BusinessPhone            VARCHAR(50)   NULL
);

DELIMITER //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsCommPortalCommunityContactDetails (IN ID INT)
BEGIN
    SELECT IFNULL(c.DefaultEmail, '') AS Email, IFNULL(p.MobilePhone, '') AS MobilePhone, IFNULL(p.HomePhone, '') AS HomePhone,
           IFNULL(p.BusinessPhone, '') AS BusinessPhone
    FROM renvivik_dbo.Community c
    LEFT JOIN renvivik_dbo.CommunityPhones p ON p.ID = c.ID
    WHERE c.ID = ID;
END //

DELIMITER ;

INSERT IGNORE INTO renvivik_dbo.CommunityPhones (ID, HomePhone, MobilePhone, BusinessPhone)
VALUES (1001, '03 9555 1234', '0400 111 222', NULL);

-- The page's body (a text box for each {column}, a free text box and the submit button) and the mail to the school.
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('CommunityPortal', 'CustomHTML', 'MyAccount', 'Body', '', 'String',
     '<table class="contact_table"><tr><td>Email</td><td>{Email}</td></tr><tr><td>Mobile phone</td><td>{MobilePhone}</td></tr><tr><td>Home phone</td><td>{HomePhone}</td></tr><tr><td>Business phone</td><td>{BusinessPhone}</td></tr><tr><td>Other changes</td><td>{FreeTextMultiline}</td></tr></table>{SubmitButton}',
     'My account page: the contact details form'),
    ('CommunityPortal', 'CustomHTML', 'MyAccount', 'BodyStudent', '', 'String',
     '<table class="contact_table"><tr><td>Email</td><td>{Email}</td></tr><tr><td>Mobile phone</td><td>{MobilePhone}</td></tr><tr><td>Other changes</td><td>{FreeTextMultiline}</td></tr></table>{SubmitButton}',
     'My account page: the contact details form of a student'),
    ('CommunityPortal', 'Email', 'ContactDetails', 'ToAddress', '', 'String', 'office@school.example.org', 'My account: the school''s address for changed contact details'),
    ('CommunityPortal', 'Email', 'ContactDetails', 'SchoolAdmin', 'Subject', 'String', 'Contact details from the community portal', 'My account: subject of the mail to the school'),
    ('CommunityPortal', 'Email', 'ContactDetails', 'SchoolAdmin', 'Text', 'String',
     'Hello,<br>{LoggedInUsersName} (ID {LoggedInUsersID}) submitted these contact details for {ChangedName} (ID {ChangedID}):<br>{AllValues}',
     'My account: text of the mail to the school'),
    ('CommunityPortal', 'Email', 'ContactDetails', 'SchoolAdmin', 'FieldFormat', 'String', '{ColumnName}: {NewValue} (was {OldValue}) {ChangedIndicator}', 'My account: one field in the mail'),
    ('CommunityPortal', 'Email', 'ContactDetails', 'StudentContact', 'ChangedIndicator', 'String', '*changed*', 'My account: mark of a changed field'),
    ('CommunityPortal', 'Email', 'ContactDetails', 'SchoolAdmin', 'HTMLFlag', 'Bool', 'False', 'My account: the mail to the school is plain text'),
    ('CommunityPortal', 'Email', 'ContactDetails', 'StudentContact', 'EnabledFlag', 'Bool', 'False', 'My account: no copy to the member'),
    ('CommunityPortal', 'Email', 'ContactDetails', 'StudentContact', 'HTMLFlag', 'Bool', 'False', 'My account: the lists of fields are plain text'),
    ('CommunityPortal', 'Email', 'ContactDetails', 'SendEmailToAllConfigKey5Flag', '', 'Bool', 'False', 'My account: one address for every student');
