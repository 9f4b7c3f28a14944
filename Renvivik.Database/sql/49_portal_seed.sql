-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's seed — one school with a parent (community member) and two students, and an admin user; the
-- portal's pages and their attributes; the config values the sign-in and the mails need.
-- Sign-ins (authentication mode 4: the user name is the community ID; an admin signs in with a staff login):
--   parent   1001  Parent#2026   (Jane Citizen, jane.citizen@example.org; students 2001 Sam and 2002 Alex)
--   student  2001  Student#2026
--   admin    admin Admin#2026    on login.aspx?admin=1 (staff login "admin" of member 900 Pat Admin)
--   token sign-in: intro.aspx?tok=6f1c2a52-8a0e-4d2b-9a55-1f3c7b0e2d01 (parent 1001)
--   handover sign-in: intro.aspx?SynHO=0b8d3f7e-5c21-4e9a-8f60-2a4d9c1e7b35 (parent 1001 showing student 2001)
-- Passwords are RenvivikEncryptUtils.Encrypt (Renvivik.Utilities) of the plain text under the product's common key.
-- Re-runnable: rows are added only if missing (a password changed through the portal stays changed).

INSERT IGNORE INTO renvivik_dbo.Community (ID, Title, Surname, Given1, Preferred, NameExternal, DefaultEmail, NetworkLoginName, CommunityPassword, SpouseID)
VALUES (1001, 'Mrs', 'Citizen', 'Jane', 'Jane', 'Mrs Jane Citizen', 'jane.citizen@example.org', 'jcitizen',
        'QhOD7MenBxRLtRCIKdjgfCso0jsLC2XEua+M5ecazJ7UtEXS/xISFakU6lTF3mXFsjLRgL9qMYzFcjSbdwf7pfjEW/AHNePE4oQAQDafjLs=', NULL),
       (2001, NULL, 'Citizen', 'Sam', 'Sam', 'Sam Citizen', 'sam.citizen@students.example.org', 'scitizen',
        'zUgnJ7mG0BHnDqNbKdCw5lQVWm/vATSZVWHl20wAK+B0VyjfX0fsHbXZm+CGO3z5ZZf0/tJBzzGFAxFoQn6JJiyff0WgdJ/d6G3z21+3p9U=', NULL),
       (2002, NULL, 'Citizen', 'Alex', 'Alex', 'Alex Citizen', 'alex.citizen@students.example.org', 'acitizen', NULL, NULL),
       (900, 'Mr', 'Admin', 'Pat', 'Pat', 'Mr Pat Admin', 'pat.admin@school.example.org', 'admin',
        'AkM7QpMfiz+wWIpjx/J/xvhU6WNzxONFLPGHf9OqHm7qUMS8WoNtvZX3DDc2jfcAHbfGIDSKsRm/5YhoeAIrRvdEyeG6Iaoxx3X5LqDckYg=', NULL);

INSERT IGNORE INTO renvivik_dbo.FileSemesters (FileYear, FileSemester, Description, StartDate, EndDate, SystemCurrentFlag, CommPortalCurrentFlag)
VALUES (2026, 1, '2026 Semester 1', '2026-01-27', '2026-06-26', 0, 0), (2026, 2, '2026 Semester 2', '2026-07-13', '2026-12-11', 1, 1);

INSERT IGNORE INTO renvivik_dbo.Students (ID, FileYear, FileSemester, YearLevel, Campus, StudentStatus)
VALUES (2001, 2026, 1, '7', 'S', 'C'), (2002, 2026, 1, '10', 'S', 'C');

INSERT IGNORE INTO renvivik_dbo.StudentContacts (StudentID, ContactID, PortalApprovalFlag, ReportsFlag, NormalMailFlag)
VALUES (2001, 1001, 1, 1, 1), (2002, 1001, 1, 1, 1);

INSERT IGNORE INTO renvivik_dbo.ConfigUsers (ConfigUserID, ID, LoginName, UserName, ActiveFlag) VALUES (1, 900, 'admin', 'Pat Admin', 1);
INSERT IGNORE INTO renvivik_dbo.ConfigUserRights (LoginName, FullResource, SelectFlag, UpdateFlag, InsertFlag, DeleteFlag)
VALUES ('admin', 'SYS|CommunityPortalMaint', 1, 1, 1, 1), ('admin', 'DEB|DebtorMaint', 1, 1, 1, 1);

INSERT IGNORE INTO renvivik_dbo.CommunitySecurityTokens (SecurityTokenGuid, ID, ExpiryDate)
VALUES ('6f1c2a52-8a0e-4d2b-9a55-1f3c7b0e2d01', 1001, '2099-12-31 00:00:00');
INSERT IGNORE INTO renvivik_dbo.PortalHandOverCredentials (HandOverGUID, CommunityID, StudentID, RedirectURL, ExpiryDate)
VALUES ('0b8d3f7e-5c21-4e9a-8f60-2a4d9c1e7b35', 1001, 2001, NULL, '2099-12-31 00:00:00');

-- The school (for ?tc= on a multi-tenant portal): this database.
INSERT IGNORE INTO renvivik_dbo.xreplSchoolLogins (SchoolCode, SchoolName, ServerName, DatabaseName, ReportServerName, UserName, Password, TemplateSchoolCode)
VALUES ('RVK01', 'Renvivik College', '127.0.0.1,14330', 'Renvivik', '127.0.0.1,14330', 'RenvivikPortalUser',
        'Y7jTssauPQTvd3QEObGBZaTYWEAuSxgbugvXNUb8Yv0TJMKYlfzDjJb2s018mxFS07BcRW3nJAqv9bcTg9mUp3vuztZOwVvm/zN/Dluvly0=', NULL);

-- The portal's pages.
INSERT IGNORE INTO renvivik_dbo.RefWebItemAttributeType (AttributeType, AttributeValueType, Description)
VALUES ('StudentContactEnabled', 'bool', 'Student contacts (parents) may open the page'),
       ('GuardianEnabled', 'bool', 'Guardians may open the page'),
       ('StudentEnabled', 'bool', 'Current students may open the page'),
       ('PastStudentEnabled', 'bool', 'Past students may open the page'),
       ('FutureStudentEnabled', 'bool', 'Future students may open the page'),
       ('CommunityMemberOnlyFlag', 'bool', 'Members without students may open the page'),
       ('AllowCurrentFlag', 'bool', 'Side menu lists current students'),
       ('AllowFutureFlag', 'bool', 'Side menu lists future students'),
       ('AllowPastFlag', 'bool', 'Side menu lists past students'),
       ('AllowPortalFlag', 'bool', 'Side menu lists portal-approved contacts only'),
       ('RefModuleCode', 'string', 'Module the page belongs to');

INSERT IGNORE INTO renvivik_dbo.WebItems (WebItemSeq, PageName, PageURL, ParentWebItemSeq, SortOrder, EnabledFlag, SystemFlag, TypeCode)
VALUES (1, 'Home', 'intro.aspx', 0, 10, 1, 1, 'PAGE'),
       (2, 'My Account', 'myaccount.aspx', 0, 20, 1, 1, 'PAGE'),
       (3, 'Calendar', 'Calendar.aspx', 0, 30, 1, 1, 'PAGE'),
       (4, 'Timetable', 'tmtbl.aspx', 0, 40, 1, 1, 'PAGE'),
       (5, 'Absences', 'absences.aspx', 0, 50, 1, 1, 'PAGE'),
       (6, 'Attendances', 'attendances.aspx', 0, 60, 1, 1, 'PAGE'),
       (7, 'Documents', 'docs.aspx', 0, 70, 1, 1, 'PAGE'),
       (8, 'Results', 'stures.aspx', 0, 80, 1, 1, 'PAGE'),
       (9, 'Self Assessment', 'selfassessment.aspx', 0, 90, 1, 1, 'PAGE'),
       (10, 'Contact Us', 'contacts.aspx', 0, 100, 1, 1, 'PAGE'),
       (11, 'Class Contacts', 'studentparentcontacts.aspx', 0, 105, 1, 1, 'PAGE'),
       (99, 'Logout', 'logout.aspx', 0, 990, 1, 1, 'PAGE');

INSERT IGNORE INTO renvivik_dbo.WebItemAttribute (WebItemSeq, AttributeType, AttributeValue, ActiveFlag, YearLevelCampus, YearLevelGroup)
VALUES (1, 'StudentContactEnabled', '1', 1, '', ''), (1, 'StudentEnabled', '1', 1, '', ''), (1, 'CommunityMemberOnlyFlag', '1', 1, '', ''),
       (1, 'GuardianEnabled', '1', 1, '', ''), (1, 'PastStudentEnabled', '1', 1, '', ''), (1, 'FutureStudentEnabled', '1', 1, '', ''),
       (1, 'AllowCurrentFlag', '1', 1, '', ''), (1, 'AllowFutureFlag', '1', 1, '', ''), (1, 'AllowPastFlag', '1', 1, '', ''), (1, 'AllowPortalFlag', '0', 1, '', ''),
       (2, 'StudentContactEnabled', '1', 1, '', ''), (2, 'StudentEnabled', '1', 1, '', ''), (2, 'CommunityMemberOnlyFlag', '1', 1, '', ''),
       (3, 'StudentContactEnabled', '1', 1, '', ''), (3, 'StudentEnabled', '1', 1, '', ''), (3, 'CommunityMemberOnlyFlag', '1', 1, '', ''),
       (4, 'StudentContactEnabled', '1', 1, '', ''), (4, 'StudentEnabled', '1', 1, '', ''), (4, 'AllowCurrentFlag', '1', 1, '', ''),
       (5, 'StudentContactEnabled', '1', 1, '', ''), (5, 'StudentEnabled', '1', 1, '', ''), (5, 'AllowCurrentFlag', '1', 1, '', ''),
       (6, 'StudentContactEnabled', '1', 1, '', ''), (6, 'StudentEnabled', '1', 1, '', ''), (6, 'AllowCurrentFlag', '1', 1, '', ''),
       (7, 'StudentContactEnabled', '1', 1, '', ''), (7, 'StudentEnabled', '1', 1, '', ''), (7, 'CommunityMemberOnlyFlag', '1', 1, '', ''),
       (7, 'AllowCurrentFlag', '1', 1, '', ''),
       (8, 'StudentContactEnabled', '1', 1, '', ''), (8, 'StudentEnabled', '1', 1, '', ''), (8, 'AllowCurrentFlag', '1', 1, '', ''),
       (9, 'StudentEnabled', '1', 1, '', ''), (9, 'AllowCurrentFlag', '1', 1, '', ''),
       (10, 'StudentContactEnabled', '1', 1, '', ''), (10, 'StudentEnabled', '1', 1, '', ''), (10, 'AllowCurrentFlag', '1', 1, '', ''),
       (11, 'StudentContactEnabled', '1', 1, '', ''), (11, 'AllowCurrentFlag', '1', 1, '', ''),
       (99, 'StudentContactEnabled', '1', 1, '', ''), (99, 'StudentEnabled', '1', 1, '', ''), (99, 'CommunityMemberOnlyFlag', '1', 1, '', '');

INSERT IGNORE INTO renvivik_dbo.CommPortalSideMenuPagesCommunityType (Page, Value) VALUES ('Introduction', 'A'), ('MyAccount', 'A'), ('TimeTable', 'C'), ('Absences', 'C'), ('Attendances', 'C'), ('Docs', 'A'), ('Results', 'C'), ('SelfAssessment', 'C'), ('ContactUs', 'C'), ('StudentParentContacts', 'C');

-- Config values the sign-in, the frame and the mails read (the portal's SMTP sink: start-portal.sh).
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('CommunityPortal', 'SchoolName', '', '', '', 'String', 'Renvivik College', 'Name of the school'),
    ('Middleware', 'Core', 'URL', '', '', 'String', 'http://127.0.0.1:8090/', 'Address of the Core API'),
    ('CommunityPortal', 'SMTP', 'ServerName', '', '', 'String', '127.0.0.1', 'SMTP server of the portal''s mails'),
    ('CommunityPortal', 'SMTP', 'ServerPort', '', '', 'Int', '2525', 'SMTP port'),
    ('CommunityPortal', 'SMTP', 'ServerUserName', '', '', 'String', '', 'SMTP user (none)'),
    ('CommunityPortal', 'SMTP', 'ServerPassword', '', '', 'String', '', 'SMTP password (none)'),
    ('CommunityPortal', 'SMTP', 'ServerTLSMode', '', '', 'Bool', 'False', 'SMTP over TLS'),
    ('CommunityPortal', 'Email', 'FromAddress', '', '', 'String', 'portal@school.example.org', 'Sender of the portal''s mails'),
    ('CommunityPortal', 'Email', 'FromName', '', '', 'String', 'Renvivik College Community Portal', 'Sender name'),
    ('CommunityPortal', 'Email', 'ForgotPassword', 'SubjectText', '', 'String', 'Your community portal password', 'Forgotten-password mail: subject'),
    ('CommunityPortal', 'Email', 'ForgotPassword', 'BodyText', '', 'String',
        '<p>Dear [Name],</p><p>Your community portal sign-in is <b>[UserName]</b> and your password is <b>[Password]</b>.</p><p>[SchoolName]</p>',
        'Forgotten-password mail: body'),
    ('CommunityPortal', 'Login', 'ForgottenPassword', 'SendToSpouse', 'EnabledFlag', 'Bool', 'False', 'Forgotten-password mail also to the spouse'),
    ('CommunityPortal', 'CustomHTML', 'Login', 'Top', '', 'String', '<h2>Welcome to the [SchoolName] Community Portal</h2>', 'Login page: top'),
    ('CommunityPortal', 'CustomHTML', 'Login', 'Bottom', '', 'String', '<p>Contact the school office if you cannot sign in.</p>', 'Login page: bottom'),
    ('CommunityPortal', 'MaintenanceMode', 'MaintenanceModeOverride', '', '', 'Bool', 'False', 'True keeps everyone but admins out'),
    ('CommunityPortal', 'MaintenanceMode', 'LogoutUserMode', '', '', 'Bool', 'False', 'True signs out who is signed in (not admins) when maintenance starts'),
    ('CommunityPortal', 'EncryptURLQueryString', 'EnabledFlag', '', '', 'Bool', 'False', 'Encrypt the query strings of the portal''s links'),
    ('CommunityPortal', 'Students', 'EnableMedia', '', '', 'Bool', 'True', 'Students see media'),
    ('CommunityPortal', 'Styles', 'ReportsNewWindow', '', '', 'Bool', 'False', 'Reports open in a new window'),
    ('CommunityPortal', 'Styles', 'ShowHeader', '', '', 'Bool', 'True', 'Show the page header'),
    ('CommunityPortal', 'Styles', 'ShowMenu', '', '', 'Bool', 'True', 'Show the menu'),
    ('CommunityPortal', 'Styles', 'SideMenu', 'IntroPageFlag', '', 'Bool', 'True', 'The introduction page shows the side menu');
