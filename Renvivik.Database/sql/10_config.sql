-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: configuration — what the config tools (Renvivik.Configuration.Manager ConfigManager, WindowsApplication1, CreateConfigCommandLine) read:
--   master..spSynGetDatabaseList @ShowRenvivikShared, <db>..spsSynDatabases @ShowAllDatabasesFlag,
--   RenvivikShared..spsxreplSQLServers @ServerName, <db>.dbo.fnTenantCode(@DatabaseName).
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults
-- ("defaults: Name=literal, ..."), given to parameters the caller leaves out.
-- Columns inside procedures are always qualified (a bare name equal to a parameter means the parameter in MariaDB).

-- Every product database says who it is: its name as SQL Server shows it, its version, its tenant code.
CREATE TABLE IF NOT EXISTS renvivik_dbo.DatabaseInfo (
    DatabaseName     VARCHAR(128) NOT NULL PRIMARY KEY,
    DatabaseVersion  VARCHAR(20)  NOT NULL,
    TenantCode       VARCHAR(20)  NULL,
    SharedFlag       TINYINT(1)   NOT NULL DEFAULT 0
);
INSERT IGNORE INTO renvivik_dbo.DatabaseInfo (DatabaseName, DatabaseVersion, TenantCode, SharedFlag)
VALUES ('Renvivik', '72.0', 'RVK01', 0);

CREATE TABLE IF NOT EXISTS renvivikshared_dbo.DatabaseInfo LIKE renvivik_dbo.DatabaseInfo;
INSERT IGNORE INTO renvivikshared_dbo.DatabaseInfo (DatabaseName, DatabaseVersion, TenantCode, SharedFlag)
VALUES ('RenvivikShared', '72.0', NULL, 1);

-- The application accounts of a database, one row per schema (dbo: the applications, sif: the SIF agent).
-- Passwords are kept as the applications keep them in their config files: RenvivikEncryptUtils.Encrypt (Renvivik.Utilities) under the
-- product's common key; each account is a SQL login (MariaDB account) made in 00_server.sql.
CREATE TABLE IF NOT EXISTS renvivik_dbo.SynDatabases (
    SchemaName                 VARCHAR(128) NOT NULL PRIMARY KEY,
    ActiveFlag                 TINYINT(1)   NOT NULL DEFAULT 1,
    RenvivikUserName           VARCHAR(128) NULL,
    RenvivikPassword           VARCHAR(512) NULL,
    CoreAPIUserName            VARCHAR(128) NULL,
    CoreAPIPassword            VARCHAR(512) NULL,
    CommunityPortalUserName    VARCHAR(128) NULL,
    CommunityPortalPassword    VARCHAR(512) NULL,
    ArrivalDepartureUserName   VARCHAR(128) NULL,
    ArrivalDeparturePassword   VARCHAR(512) NULL,
    ServiceSuiteUserName       VARCHAR(128) NULL,
    ServiceSuitePassword       VARCHAR(512) NULL,
    StudyPeriodUserName        VARCHAR(128) NULL,
    StudyPeriodPassword        VARCHAR(512) NULL,
    UserFormSimpleUserName     VARCHAR(128) NULL,
    UserFormSimplePassword     VARCHAR(512) NULL,
    WebServiceUserName         VARCHAR(128) NULL,
    WebServicePassword         VARCHAR(512) NULL,
    SynAPIUserName             VARCHAR(128) NULL,
    SynAPIPassword             VARCHAR(512) NULL,
    SIFUsername                VARCHAR(128) NULL,
    SIFPassword                VARCHAR(512) NULL
);
INSERT IGNORE INTO renvivik_dbo.SynDatabases (SchemaName, RenvivikUserName, RenvivikPassword, CoreAPIUserName, CoreAPIPassword,
    CommunityPortalUserName, CommunityPortalPassword, ArrivalDepartureUserName, ArrivalDeparturePassword,
    ServiceSuiteUserName, ServiceSuitePassword, StudyPeriodUserName, StudyPeriodPassword, UserFormSimpleUserName, UserFormSimplePassword,
    WebServiceUserName, WebServicePassword, SynAPIUserName, SynAPIPassword)
VALUES ('dbo', 'RenvivikAppUser', 'Fuj6zBXGiCt8pH/5nx2P91F1fTll2X4i98Zvo1dLlRj0SG+Nt22DJeAVeB+FyZ1ilAaMlV0Xw2H+dOTxKmJwEscVbaovthaRRoQPz+qJSNU=', 'RenvivikCoreAPIUser', 'Ysf5jQlhqJCr+CL6ufBBRK180wPisCkNGcYtd9ejUdOKcsx3gYDYS6m/aP8n4GXXTagU6GxCJ7O4avpLmp3NzG1YkVzCS7q8sWuJZnEA7Vc=',
    'RenvivikPortalUser', 'Y7jTssauPQTvd3QEObGBZaTYWEAuSxgbugvXNUb8Yv0TJMKYlfzDjJb2s018mxFS07BcRW3nJAqv9bcTg9mUp3vuztZOwVvm/zN/Dluvly0=', 'RenvivikSADTUser', 'ak4Dz+pD+0XpDe4aW4+T/EX2bPqKkU9XtuMXU2VinVKDtmh3glA0kO2fnpju9axkE9cM3YWkToLpGtd3lCGnmMiDEM+JPLRnSbJ0swqc19U=',
    'RenvivikServiceSuiteUser', 'vq48dogSxUzywElnRTWD24QcQ7KbWlmIIzvtHxOCybMgtGtVubtvtg5dFIJEhI6uzrZXZuZs046zLHq4/SZrvn884Olj6QEF1C4l8V/4+gs=', 'RenvivikStudyPeriodUser', 't3/3L7aKhs2D40BZzHFV55pPMsuIqMBGDLySiJj6y0I0jpSqaeHiCaOl2wiUIBXzrzY7kMtu52kEtewObPV/JObcdvOPEr5SMXTlTg3QcA4=', 'RenvivikUserFormUser', 'TbaFMKkIeT6yPCMtIPYZwfRJGAXrohAvQJDpCkiIsditnGLt6PVwYNI2zv55YN8gd1Kp0JGvxDx0vQf4aBrJfkpvVEqHSIlwW/9FaNojDAA=',
    'RenvivikWebServiceUser', 'AjeQ5TEgSWCktoFuRSJ57zTWGsJWAVbw9ByqrK21lb8MJ4SXvOm35kKGHK4gTCJY/QXvIkH8fWPDYrDuLyAzJnUoNOpmvWj0XW+ER/5PZmQ=', 'RenvivikSynAPIUser', 'vbdMVSJar9dJuNr9YHEqcntZSwD9qJajKt3xc3Xu+p0+iFHQIZ/g4w3xW2PaUqkNNwRQPR/Kp5wAmbVlkTaoPYIb4R2QLEanfOe0OewSg+8=');
INSERT IGNORE INTO renvivik_dbo.SynDatabases (SchemaName, SIFUsername, SIFPassword) VALUES ('sif', 'RenvivikSIFUser', 'R+9py1eU8FKbEITTmMZsfOKw33pKiinblfpqg2ParzQAiHtazwZMkC0nmLmguaU6XKM3S78MNKyhm5MwzHyEQWhXbaaECda+283nQgnQ83M=');

-- The shared database's initial-connect login per SQL Server.
CREATE TABLE IF NOT EXISTS renvivikshared_dbo.xreplSQLServers (
    ServerName              VARCHAR(128) NOT NULL PRIMARY KEY,
    InitialConnectUserName  VARCHAR(128) NOT NULL,
    InitialConnectPassword  VARCHAR(512) NOT NULL
);
INSERT IGNORE INTO renvivikshared_dbo.xreplSQLServers (ServerName, InitialConnectUserName, InitialConnectPassword)
VALUES ('127.0.0.1,14330', 'RenvivikInitialConnectUser', '3yND6nm7ApWg0ZW/lcDegOgwfJ7dqD5X1EtGb+7ILyQLNPCznSmhq2oBS5c1FuQlqhOXrRcfo93Ltf498R9QMGsjyxfsITme9jJuv13ErXc='),
       ('localhost,14330', 'RenvivikInitialConnectUser', '3yND6nm7ApWg0ZW/lcDegOgwfJ7dqD5X1EtGb+7ILyQLNPCznSmhq2oBS5c1FuQlqhOXrRcfo93Ltf498R9QMGsjyxfsITme9jJuv13ErXc=');

DELIMITER //

-- The Renvivik databases on this server (those with a DatabaseInfo row); the shared one only when asked.
CREATE OR REPLACE PROCEDURE master_dbo.spSynGetDatabaseList (IN ShowRenvivikShared TINYINT(1))
    COMMENT 'defaults: ShowRenvivikShared=0'
BEGIN
    DECLARE done INT DEFAULT 0;
    DECLARE db VARCHAR(128);
    DECLARE sql_union LONGTEXT DEFAULT '';
    DECLARE cur CURSOR FOR
        SELECT t.TABLE_SCHEMA FROM information_schema.TABLES t
        WHERE t.TABLE_NAME = 'DatabaseInfo' AND t.TABLE_SCHEMA LIKE '%!_dbo' ESCAPE '!' ORDER BY t.TABLE_SCHEMA;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
    OPEN cur;
    read_loop: LOOP
        FETCH cur INTO db;
        IF done THEN LEAVE read_loop; END IF;
        SET sql_union = CONCAT(sql_union, IF(sql_union = '', '', ' UNION ALL '),
            'SELECT i.DatabaseName, i.DatabaseVersion FROM `', db, '`.DatabaseInfo i WHERE i.SharedFlag = 0 OR ', IFNULL(ShowRenvivikShared, 0) + 0);
    END LOOP;
    CLOSE cur;
    IF sql_union = '' THEN
        SELECT CAST(NULL AS CHAR(128)) AS DatabaseName, CAST(NULL AS CHAR(20)) AS DatabaseVersion FROM DUAL WHERE 1 = 0;
    ELSE
        SET @__dblist = CONCAT('SELECT x.DatabaseName, x.DatabaseVersion FROM (', sql_union, ') x ORDER BY x.DatabaseName');
        PREPARE stmt FROM @__dblist;
        EXECUTE stmt;
        DEALLOCATE PREPARE stmt;
    END IF;
END //

-- The database's application accounts, one row per schema; inactive rows only with ShowAllDatabasesFlag.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsSynDatabases (IN ShowAllDatabasesFlag TINYINT(1))
    COMMENT 'defaults: ShowAllDatabasesFlag=0'
BEGIN
    SELECT s.SchemaName, s.ActiveFlag, s.RenvivikUserName, s.RenvivikPassword, s.CoreAPIUserName, s.CoreAPIPassword,
           s.CommunityPortalUserName, s.CommunityPortalPassword, s.ArrivalDepartureUserName, s.ArrivalDeparturePassword,
           s.ServiceSuiteUserName, s.ServiceSuitePassword, s.StudyPeriodUserName, s.StudyPeriodPassword,
           s.UserFormSimpleUserName, s.UserFormSimplePassword, s.WebServiceUserName, s.WebServicePassword,
           s.SynAPIUserName, s.SynAPIPassword, s.SIFUsername, s.SIFPassword
    FROM renvivik_dbo.SynDatabases s
    WHERE s.ActiveFlag <> 0 OR IFNULL(ShowAllDatabasesFlag, 0) <> 0
    ORDER BY s.SchemaName;
END //

-- The initial-connect login kept for a SQL Server (all servers when ServerName is NULL).
CREATE OR REPLACE PROCEDURE renvivikshared_dbo.spsxreplSQLServers (IN ServerName VARCHAR(128))
    COMMENT 'defaults: ServerName=NULL'
BEGIN
    SELECT x.ServerName, x.InitialConnectUserName, x.InitialConnectPassword
    FROM renvivikshared_dbo.xreplSQLServers x
    WHERE ServerName IS NULL OR x.ServerName = ServerName
    ORDER BY x.ServerName;
END //

-- The tenant code of a database (of this one when DatabaseName is NULL or unknown).
CREATE OR REPLACE FUNCTION renvivik_dbo.fnTenantCode (DatabaseName VARCHAR(128)) RETURNS VARCHAR(20)
    READS SQL DATA
BEGIN
    RETURN IFNULL((SELECT i.TenantCode FROM renvivik_dbo.DatabaseInfo i WHERE i.DatabaseName = DatabaseName LIMIT 1),
                  (SELECT i.TenantCode FROM renvivik_dbo.DatabaseInfo i ORDER BY i.DatabaseName LIMIT 1));
END //

DELIMITER ;
