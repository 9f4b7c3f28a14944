-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: config values — dbo.Config, the keyed settings that DataAccessManager.GetConfigValue / SetConfigValue /
-- ConfigValueExists and SynComPortDataAccessManager.GetConfigValue / UpdateConfigKey read and write through
-- dbo.spgConfigValue and dbo.spuConfig.
-- A key has up to five parts, Key1..Key5; callers send them either one by one (@Key1..@Key5, missing ones left out)
-- or as @FullKey "Key1|Key2|Key3|Key4|Key5" (fewer parts allowed; a fifth part keeps any further '|').
-- Missing parts are stored as ''.
-- Re-runnable: the table is created only if missing, routines are replaced.

CREATE TABLE IF NOT EXISTS renvivik_dbo.Config (
    ConfigSeq            INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Key1                 VARCHAR(100)  NOT NULL DEFAULT '',
    Key2                 VARCHAR(100)  NOT NULL DEFAULT '',
    Key3                 VARCHAR(100)  NOT NULL DEFAULT '',
    Key4                 VARCHAR(100)  NOT NULL DEFAULT '',
    Key5                 VARCHAR(100)  NOT NULL DEFAULT '',
    Type                 VARCHAR(20)   NULL,
    Value                VARCHAR(4000) NULL,
    DefaultValue         VARCHAR(4000) NULL,
    SystemOnlyFlag       TINYINT(1)    NOT NULL DEFAULT 0,
    CentrallyManagedFlag TINYINT(1)    NOT NULL DEFAULT 0,
    Comment              VARCHAR(1000) NULL,
    QUATAVIOComment      VARCHAR(1000) NULL,
    UNIQUE KEY UX_Config_Keys (Key1, Key2, Key3, Key4, Key5)
);

DELIMITER //

-- Part n (1..5) of a full key "Key1|Key2|Key3|Key4|Key5"; '' when the key has fewer parts. Part 5 keeps the rest.
CREATE OR REPLACE FUNCTION renvivik_dbo.fnConfigKeyPart (FullKey VARCHAR(1000), PartNo INT) RETURNS VARCHAR(1000)
    DETERMINISTIC
BEGIN
    DECLARE rest VARCHAR(1000) DEFAULT IFNULL(FullKey, '');
    DECLARE i INT DEFAULT 1;
    WHILE i < PartNo DO
        IF LOCATE('|', rest) = 0 THEN RETURN ''; END IF;
        SET rest = SUBSTRING(rest, LOCATE('|', rest) + 1);
        SET i = i + 1;
    END WHILE;
    IF PartNo < 5 AND LOCATE('|', rest) > 0 THEN RETURN SUBSTRING(rest, 1, LOCATE('|', rest) - 1); END IF;
    RETURN rest;
END //

-- A config value: the stored value of the key, else DefaultValue; whether the key exists; whether it is centrally
-- managed. The portal also sends the student and user it asks for (PortalStudentID, PortalUserID).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spgConfigValue (
    IN FullKey VARCHAR(1000),
    IN DefaultValue VARCHAR(4000),
    OUT Value VARCHAR(4000),
    OUT CentrallyManagedFlag TINYINT(1),
    OUT RecordExistsFlag TINYINT(1),
    IN PortalStudentID INT,
    IN PortalUserID INT)
    COMMENT 'defaults: DefaultValue=NULL, PortalStudentID=NULL, PortalUserID=NULL'
BEGIN
    DECLARE k1, k2, k3, k4, k5 VARCHAR(1000);
    SET k1 = renvivik_dbo.fnConfigKeyPart(FullKey, 1), k2 = renvivik_dbo.fnConfigKeyPart(FullKey, 2),
        k3 = renvivik_dbo.fnConfigKeyPart(FullKey, 3), k4 = renvivik_dbo.fnConfigKeyPart(FullKey, 4),
        k5 = renvivik_dbo.fnConfigKeyPart(FullKey, 5);
    SET Value = DefaultValue, CentrallyManagedFlag = 0, RecordExistsFlag = 0;
    IF EXISTS (SELECT 1 FROM renvivik_dbo.Config c
               WHERE c.Key1 = k1 AND c.Key2 = k2 AND c.Key3 = k3 AND c.Key4 = k4 AND c.Key5 = k5) THEN
        SELECT IFNULL(c.Value, DefaultValue), c.CentrallyManagedFlag, 1
        INTO Value, CentrallyManagedFlag, RecordExistsFlag
        FROM renvivik_dbo.Config c
        WHERE c.Key1 = k1 AND c.Key2 = k2 AND c.Key3 = k3 AND c.Key4 = k4 AND c.Key5 = k5;
    END IF;
END //

-- Sets a config value, adding the key when it is new. The key comes as Key1..Key5 or, when Key1 is not sent, as
-- FullKey. Type and the comments are kept when not sent.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spuConfig (
    IN Key1 VARCHAR(100),
    IN Key2 VARCHAR(100),
    IN Key3 VARCHAR(100),
    IN Key4 VARCHAR(100),
    IN Key5 VARCHAR(100),
    IN FullKey VARCHAR(1000),
    IN Type VARCHAR(20),
    IN Value VARCHAR(4000),
    IN QUATAVIOComment VARCHAR(1000),
    IN Comment VARCHAR(1000))
    COMMENT 'defaults: Key1=NULL, Key2=NULL, Key3=NULL, Key4=NULL, Key5=NULL, FullKey=NULL, Type=NULL, Value=NULL, QUATAVIOComment=NULL, Comment=NULL'
BEGIN
    DECLARE k1, k2, k3, k4, k5 VARCHAR(1000);
    IF Key1 IS NULL AND FullKey IS NOT NULL THEN
        SET k1 = renvivik_dbo.fnConfigKeyPart(FullKey, 1), k2 = renvivik_dbo.fnConfigKeyPart(FullKey, 2),
            k3 = renvivik_dbo.fnConfigKeyPart(FullKey, 3), k4 = renvivik_dbo.fnConfigKeyPart(FullKey, 4),
            k5 = renvivik_dbo.fnConfigKeyPart(FullKey, 5);
    ELSE
        SET k1 = IFNULL(Key1, ''), k2 = IFNULL(Key2, ''), k3 = IFNULL(Key3, ''), k4 = IFNULL(Key4, ''), k5 = IFNULL(Key5, '');
    END IF;
    IF EXISTS (SELECT 1 FROM renvivik_dbo.Config c
               WHERE c.Key1 = k1 AND c.Key2 = k2 AND c.Key3 = k3 AND c.Key4 = k4 AND c.Key5 = k5) THEN
        UPDATE renvivik_dbo.Config c
        SET c.Value = Value, c.Type = IFNULL(Type, c.Type),
            c.QUATAVIOComment = IFNULL(QUATAVIOComment, c.QUATAVIOComment), c.Comment = IFNULL(Comment, c.Comment)
        WHERE c.Key1 = k1 AND c.Key2 = k2 AND c.Key3 = k3 AND c.Key4 = k4 AND c.Key5 = k5;
    ELSE
        INSERT INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, QUATAVIOComment, Comment)
        VALUES (k1, k2, k3, k4, k5, Type, Value, QUATAVIOComment, Comment);
    END IF;
END //

DELIMITER ;
