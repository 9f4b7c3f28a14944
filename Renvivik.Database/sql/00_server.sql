-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the server — SQL Server databases and schemas as MariaDB databases, and the SQL logins.
-- Naming rule: SQL Server database D, schema S  ->  MariaDB database D_S (lower case), e.g. Renvivik.finance -> renvivik_finance.
-- Re-runnable: everything is created only if missing.

CREATE DATABASE IF NOT EXISTS master_dbo;
CREATE DATABASE IF NOT EXISTS renvivik_dbo;
CREATE DATABASE IF NOT EXISTS renvivik_finance;
CREATE DATABASE IF NOT EXISTS renvivik_media;
CREATE DATABASE IF NOT EXISTS renvivik_sif;
CREATE DATABASE IF NOT EXISTS renvivikshared_dbo;

-- SQL logins are MariaDB accounts; the stand-in checks LOGIN7's user and password against them.
-- sa: the administrator login the config tools connect with.
CREATE USER IF NOT EXISTS 'sa'@'%' IDENTIFIED BY 'Renvivik#Sa2026';
GRANT ALL PRIVILEGES ON *.* TO 'sa'@'%' WITH GRANT OPTION;
-- The application accounts of the Renvivik databases (their passwords stand encrypted in renvivik_dbo.SynDatabases
-- and renvivikshared_dbo.xreplSQLServers, see 10_config.sql). Named …User: the approle of application X is "RenvivikX" (Renvivik.Common).
CREATE USER IF NOT EXISTS 'RenvivikAppUser'@'%' IDENTIFIED BY 'App#Rvk2026';
CREATE USER IF NOT EXISTS 'RenvivikCoreAPIUser'@'%' IDENTIFIED BY 'CoreApi#Rvk2026';
CREATE USER IF NOT EXISTS 'RenvivikPortalUser'@'%' IDENTIFIED BY 'Portal#Rvk2026';
CREATE USER IF NOT EXISTS 'RenvivikSADTUser'@'%' IDENTIFIED BY 'Sadt#Rvk2026';
CREATE USER IF NOT EXISTS 'RenvivikServiceSuiteUser'@'%' IDENTIFIED BY 'Suite#Rvk2026';
CREATE USER IF NOT EXISTS 'RenvivikStudyPeriodUser'@'%' IDENTIFIED BY 'Study#Rvk2026';
CREATE USER IF NOT EXISTS 'RenvivikUserFormUser'@'%' IDENTIFIED BY 'Form#Rvk2026';
CREATE USER IF NOT EXISTS 'RenvivikWebServiceUser'@'%' IDENTIFIED BY 'WebSvc#Rvk2026';
CREATE USER IF NOT EXISTS 'RenvivikSynAPIUser'@'%' IDENTIFIED BY 'SynApi#Rvk2026';
CREATE USER IF NOT EXISTS 'RenvivikSIFUser'@'%' IDENTIFIED BY 'Sif#Rvk2026';
CREATE USER IF NOT EXISTS 'RenvivikInitialConnectUser'@'%' IDENTIFIED BY 'Initial#Rvk2026';
GRANT ALL PRIVILEGES ON `renvivik%`.* TO 'RenvivikAppUser'@'%';
GRANT SELECT, EXECUTE ON master_dbo.* TO 'RenvivikAppUser'@'%';
GRANT ALL PRIVILEGES ON `renvivik%`.* TO 'RenvivikCoreAPIUser'@'%';
GRANT SELECT, EXECUTE ON master_dbo.* TO 'RenvivikCoreAPIUser'@'%';
GRANT ALL PRIVILEGES ON `renvivik%`.* TO 'RenvivikPortalUser'@'%';
GRANT SELECT, EXECUTE ON master_dbo.* TO 'RenvivikPortalUser'@'%';
GRANT ALL PRIVILEGES ON `renvivik%`.* TO 'RenvivikSADTUser'@'%';
GRANT SELECT, EXECUTE ON master_dbo.* TO 'RenvivikSADTUser'@'%';
GRANT ALL PRIVILEGES ON `renvivik%`.* TO 'RenvivikServiceSuiteUser'@'%';
GRANT SELECT, EXECUTE ON master_dbo.* TO 'RenvivikServiceSuiteUser'@'%';
GRANT ALL PRIVILEGES ON `renvivik%`.* TO 'RenvivikStudyPeriodUser'@'%';
GRANT SELECT, EXECUTE ON master_dbo.* TO 'RenvivikStudyPeriodUser'@'%';
GRANT ALL PRIVILEGES ON `renvivik%`.* TO 'RenvivikUserFormUser'@'%';
GRANT SELECT, EXECUTE ON master_dbo.* TO 'RenvivikUserFormUser'@'%';
GRANT ALL PRIVILEGES ON `renvivik%`.* TO 'RenvivikWebServiceUser'@'%';
GRANT SELECT, EXECUTE ON master_dbo.* TO 'RenvivikWebServiceUser'@'%';
GRANT ALL PRIVILEGES ON `renvivik%`.* TO 'RenvivikSynAPIUser'@'%';
GRANT SELECT, EXECUTE ON master_dbo.* TO 'RenvivikSynAPIUser'@'%';
GRANT ALL PRIVILEGES ON `renvivik%`.* TO 'RenvivikSIFUser'@'%';
GRANT SELECT, EXECUTE ON master_dbo.* TO 'RenvivikSIFUser'@'%';
GRANT ALL PRIVILEGES ON `renvivik%`.* TO 'RenvivikInitialConnectUser'@'%';
GRANT SELECT, EXECUTE ON master_dbo.* TO 'RenvivikInitialConnectUser'@'%';
FLUSH PRIVILEGES;
