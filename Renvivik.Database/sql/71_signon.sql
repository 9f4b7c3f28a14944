-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's sign-on from other systems.
-- SAML single sign-on (login modes 14/15): the login mode and the IdP's addresses and certificate are items of the
-- portal's config file (SynCommPortal.xml, written by the config tools), not of the database, so nothing here turns
-- SAML on; the IdP's NameID is the member's Community.NetworkLoginName (seed: parent 1001 is 'jcitizen').
-- The config value below makes the SAML messages' IssueInstant a 24-hour time.
-- Desire2Learn sign-on (signon.aspx -> SignOn/D2LSignOnPage.aspx): what LoginManager.GetD2LInstallCodeAndKey (Renvivik.CalnoNor.Manager)
-- reads through SynComPortDataAccessManager (Renvivik.Database): dbo.spsRenvivikTrustedVendors (the trusted vendor of a code: its
-- D2L institute code, server variable name, verification key and vendor token), and the config values that name the
-- sign-on page, D2L's GUID web service (on this machine: the D2L server is not part of the product) and its version;
-- and the page a failed sign-on goes to outside login modes 4 and 9 (ExceptionManager.OnAuthenticationFailException).
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

CREATE TABLE IF NOT EXISTS renvivik_dbo.CommPortalTrustedVendors (
    Code                VARCHAR(20)   NOT NULL PRIMARY KEY,
    Description         VARCHAR(100)  NULL,
    DesireToLearnFlag   TINYINT(1)    NOT NULL DEFAULT 0,
    InstituteCode       VARCHAR(100)  NULL,
    ServerVariableName  VARCHAR(100)  NULL,
    VerificationKey     VARCHAR(200)  NULL,
    VendorToken         VARCHAR(200)  NULL,
    ActiveFlag          TINYINT(1)    NOT NULL DEFAULT 1
);

DELIMITER //

-- The active trusted vendor of a code; with DesireToLearnFlag = 1 only a Desire2Learn vendor.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsRenvivikTrustedVendors (IN Code VARCHAR(20), IN DesireToLearnFlag TINYINT(1))
    COMMENT 'defaults: DesireToLearnFlag=0'
BEGIN
    SELECT v.Code, v.Description, v.DesireToLearnFlag, v.InstituteCode, v.ServerVariableName, v.VerificationKey, v.VendorToken
    FROM renvivik_dbo.CommPortalTrustedVendors v
    WHERE v.Code = Code AND v.ActiveFlag = 1
      AND (IFNULL(DesireToLearnFlag, 0) = 0 OR v.DesireToLearnFlag = 1);
END //

DELIMITER ;

INSERT IGNORE INTO renvivik_dbo.CommPortalTrustedVendors (Code, Description, DesireToLearnFlag, InstituteCode, ServerVariableName, VerificationKey, VendorToken)
VALUES ('D2L', 'Desire2Learn learning environment', 1, 'RENVIVIK', 'D2L_SSO', 'renvivik-d2l-key', '');

INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('CommunityPortal', 'Authentication', 'SingleSignOn', 'AuthenticatePage', '', 'String', 'SignOn/D2LSignOnPage.aspx', 'signon.aspx hands the sign-on on to this page'),
    ('CommunityPortal', 'Authentication', 'SingleSignOn', 'WebServiceURL', '', 'String', 'http://127.0.0.1:18096/d2l/Guid.asmx', 'Desire2Learn GUID web service that validates a sign-on guid'),
    ('CommunityPortal', 'Authentication', 'SingleSignOn', 'TrustedVendor', 'Code', 'String', 'D2L', 'Trusted vendor (CommPortalTrustedVendors) of the sign-on'),
    ('CommunityPortal', 'Authentication', 'Desire2Learn', 'WebServiceMethod', 'version', 'Int', '2', 'Desire2Learn GUID web service: 1 legacy, 2 current'),
    ('CommunityPortal', 'Authentication', 'NonDBAuthenticationFailure', 'RedirectPage', '', 'String', '~/AuthenticationFailPage.aspx', 'A failed sign-on outside login modes 4 and 9 goes to this page'),
    ('FeatureToggle', 'SAML', '24hrIssueInstant', 'Enabled', '', 'Bool', 'True', 'SAML messages: IssueInstant as a 24-hour time');
