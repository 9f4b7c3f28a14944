-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's Action Centre (actioncentre.aspx with UserControlsActionCentre and ActionCentre_Ajax.ashx) —
-- what ActionCentreManager and LookupTableManager (Renvivik.CalnoNor.Manager) send through SynComPortDataAccessManager (Renvivik.Database):
--   dbo.spsActionMessageSubscriberPortal (DataSets, ID, Filter...): a member's messages (the grid, and with
--       FilterActionMessageSubscriberSeq one message's details); dbo.spsActionMessageSubscriberList (ActionMessageSeq);
--   dbo.spsActionMessageTaskDependencies, dbo.spsActionMessageTaskRelated, dbo.spsTaskDetails, dbo.spsTasksWorkflow
--       (TasksSeq): the task tabs and the workflow tree (KeyFieldName TasksSeq, ParentFieldName ParentTasksSeq);
--   dbo.spsxfriCommunityXref, dbo.spsxfriCommunityXrefCommunityMembers (ActionMessageSeq): the fields-changed tab;
--   dbo.LookupTaskStatus; dbo.spsActionUserPreferences (ID);
--   and what the ajax handler runs: spuActionMessageSubscriberActioned (ID, ActionMessageSubscriberSeq: mark read),
--       spuTaskItem (TasksSeq, ...: start / complete / save a task with its Advanced tab), spuxfriCommunityDetail
--       (xfriCommunityXrefSeq, AcceptedFlag: a changed field accepted or rejected), sptxfriCommunityDetail (TasksSeq: apply
--       them), spsActionMessageCountsPortal (42_portal_frame.sql).
-- Then the seed: messages, tasks and a workflow of parent 1001 (49_portal_seed.sql), the page's menu item and config.
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

CREATE TABLE IF NOT EXISTS renvivik_dbo.LookupTaskStatus (
    Code                     VARCHAR(10)   NOT NULL PRIMARY KEY,
    Description              VARCHAR(100)  NOT NULL,
    SortOrder                INT           NOT NULL DEFAULT 0
);

-- A task (ParentTasksSeq: its workflow's parent task; a root task has none).
CREATE TABLE IF NOT EXISTS renvivik_dbo.Tasks (
    TasksSeq                 INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ParentTasksSeq           INT           NULL,
    Description              VARCHAR(500)  NOT NULL,
    Status                   VARCHAR(10)   NOT NULL DEFAULT 'N',
    AllocatedToID            INT           NULL,
    Reference                VARCHAR(200)  NULL,
    StartDate                DATETIME      NULL,
    DueDate                  DATETIME      NULL,
    ClosedDate               DATETIME      NULL,
    TimeUnits                VARCHAR(10)   NULL,
    OriginalEstimate         DECIMAL(9,2)  NULL,
    CurrentEstimate          DECIMAL(9,2)  NULL,
    Elapsed                  DECIMAL(9,2)  NULL,
    PercentComplete          INT           NULL,
    UseReminderInterval      TINYINT(1)    NULL,
    ReminderDate             DATETIME      NULL,
    ReminderInterval         INT           NULL,
    ReminderUnits            VARCHAR(10)   NULL,
    ReminderFrom             VARCHAR(10)   NULL,
    CreatedDateTime          DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP
);
-- A task that cannot start before another one is closed.
CREATE TABLE IF NOT EXISTS renvivik_dbo.TaskDependencies (
    TasksSeq                 INT           NOT NULL,
    DependsOnTasksSeq        INT           NOT NULL,
    PRIMARY KEY (TasksSeq, DependsOnTasksSeq)
);

-- A message of the action centre (Category Info, Alert, Task or Workflow) and who gets it.
CREATE TABLE IF NOT EXISTS renvivik_dbo.ActionMessages (
    ActionMessageSeq         INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    MessageTypeCode          VARCHAR(50)   NOT NULL,
    Category                 VARCHAR(20)   NOT NULL,
    PortalDescription        VARCHAR(200)  NOT NULL,
    Summary                  VARCHAR(500)  NULL,
    MessageText              TEXT          NULL,
    TasksSeq                 INT           NULL,
    OriginatorID             INT           NULL,
    OriginatorSystem         VARCHAR(50)   NULL,
    CreatedDateTime          DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ActionedDateTime         DATETIME      NULL,
    ActionedByID             INT           NULL
);
CREATE TABLE IF NOT EXISTS renvivik_dbo.ActionMessageSubscribers (
    ActionMessageSubscriberSeq INT         NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ActionMessageSeq         INT           NOT NULL,
    ID                       INT           NOT NULL,
    SubscriptionType         VARCHAR(20)   NOT NULL,
    ActionedDateTime         DATETIME      NULL
);
-- The values a task's message brings for a member's details (the fields-changed tab): AcceptedFlag 1 accepted, 0
-- rejected, NULL not yet decided; TransferredDate once applied.
CREATE TABLE IF NOT EXISTS renvivik_dbo.xfriCommunityXref (
    xfriCommunityXrefSeq     INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ActionMessageSeq         INT           NOT NULL,
    ID                       INT           NOT NULL,
    FieldName                VARCHAR(100)  NOT NULL,
    NewValue                 VARCHAR(500)  NULL,
    AcceptedFlag             TINYINT(1)    NULL,
    TransferredDate          DATETIME      NULL
);
-- Which messages a member's action centre lists (new ones, read or actioned ones).
CREATE TABLE IF NOT EXISTS renvivik_dbo.ActionUserPreferences (
    ID                       INT           NOT NULL PRIMARY KEY,
    DisplayNewFlag           TINYINT(1)    NOT NULL DEFAULT 1,
    DisplayReadActionedFlag  TINYINT(1)    NOT NULL DEFAULT 0
);

DELIMITER //

-- A member's messages, newest first (TasksSeq 0: not a task). ActionedFlag: 'N' only those the member has not actioned (read), 'Y' only those
-- actioned, '' all, 'X' none. Info/Alert/Task flags keep those subscription types (Workflow goes with Task).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsActionMessageSubscriberPortal (IN DataSets VARCHAR(10), IN ID INT,
    IN FilterActionedFlag VARCHAR(1), IN FilterInfoFlag TINYINT(1), IN FilterTaskFlag TINYINT(1), IN FilterAlertFlag TINYINT(1),
    IN FilterDescription VARCHAR(200), IN FilterSummary VARCHAR(500), IN FilterOriginator VARCHAR(200),
    IN FilterCreatedFrom DATETIME, IN FilterCreatedTo DATETIME, IN FilterActionedFrom DATETIME, IN FilterActionedTo DATETIME,
    IN FilterOriginatedByMeFlag TINYINT(1), IN FilterMessageTypeCode VARCHAR(50), IN FilterActionMessageSubscriberSeq INT)
    COMMENT 'defaults: DataSets=''D'', FilterActionedFlag='''', FilterInfoFlag=1, FilterTaskFlag=1, FilterAlertFlag=1, FilterDescription=NULL, FilterSummary=NULL, FilterOriginator=NULL, FilterCreatedFrom=NULL, FilterCreatedTo=NULL, FilterActionedFrom=NULL, FilterActionedTo=NULL, FilterOriginatedByMeFlag=0, FilterMessageTypeCode=NULL, FilterActionMessageSubscriberSeq=NULL'
BEGIN
    SELECT s.ActionMessageSubscriberSeq, m.ActionMessageSeq, IFNULL(m.TasksSeq, 0) AS TasksSeq, m.Category, s.SubscriptionType, m.MessageTypeCode,
           CASE WHEN s.SubscriptionType IN ('Task', 'Workflow') THEN IFNULL(t.Status, 'N')
                WHEN s.ActionedDateTime IS NULL THEN 'Unread' ELSE 'Read' END AS ActionMessageSubscriberStatus,
           s.SubscriptionType AS SubscriberTypeIcon,
           m.PortalDescription, m.Summary, t.Description AS TaskDescription, t.DueDate AS TaskDueDate, m.MessageText,
           m.CreatedDateTime, m.ActionedDateTime, s.ActionedDateTime AS SubscriberActionedDateTime,
           CONCAT_WS(' ', ab.Title, ab.Given1, ab.Surname) AS ActionedByName,
           IFNULL(m.OriginatorSystem, 'Portal') AS CalcOriginatorSystem,
           IFNULL((SELECT c.Value FROM renvivik_dbo.Config c WHERE c.Key1 = 'CommunityPortal' AND c.Key2 = 'SchoolName' AND c.Key3 = '' LIMIT 1), 'Not Selected') AS SchoolName,
           CONCAT_WS(' ', o.Title, o.Given1, o.Surname) AS OriginatorUser
    FROM renvivik_dbo.ActionMessageSubscribers s
    JOIN renvivik_dbo.ActionMessages m ON m.ActionMessageSeq = s.ActionMessageSeq
    LEFT JOIN renvivik_dbo.Tasks t ON t.TasksSeq = m.TasksSeq
    LEFT JOIN renvivik_dbo.Community o ON o.ID = m.OriginatorID
    LEFT JOIN renvivik_dbo.Community ab ON ab.ID = m.ActionedByID
    WHERE s.ID = ID
      AND (FilterActionMessageSubscriberSeq IS NULL OR s.ActionMessageSubscriberSeq = FilterActionMessageSubscriberSeq)
      AND (FilterActionMessageSubscriberSeq IS NOT NULL OR (
               (IFNULL(FilterActionedFlag, '') = ''
                OR (FilterActionedFlag = 'N' AND s.ActionedDateTime IS NULL AND (s.SubscriptionType NOT IN ('Task', 'Workflow') OR IFNULL(t.Status, 'N') <> 'C'))
                OR (FilterActionedFlag = 'Y' AND (s.ActionedDateTime IS NOT NULL OR (s.SubscriptionType IN ('Task', 'Workflow') AND t.Status = 'C'))))
           AND ((IFNULL(FilterInfoFlag, 1) = 1 AND s.SubscriptionType = 'Info') OR (IFNULL(FilterAlertFlag, 1) = 1 AND s.SubscriptionType = 'Alert')
                OR (IFNULL(FilterTaskFlag, 1) = 1 AND s.SubscriptionType IN ('Task', 'Workflow')))
           AND (IFNULL(FilterDescription, '') = '' OR m.PortalDescription LIKE CONCAT('%', FilterDescription, '%'))
           AND (IFNULL(FilterSummary, '') = '' OR m.Summary LIKE CONCAT('%', FilterSummary, '%'))
           AND (IFNULL(FilterOriginator, '') = '' OR CONCAT_WS(' ', o.Given1, o.Surname) LIKE CONCAT('%', FilterOriginator, '%'))
           AND (FilterCreatedFrom IS NULL OR m.CreatedDateTime >= FilterCreatedFrom) AND (FilterCreatedTo IS NULL OR m.CreatedDateTime <= FilterCreatedTo)
           AND (FilterActionedFrom IS NULL OR s.ActionedDateTime >= FilterActionedFrom) AND (FilterActionedTo IS NULL OR s.ActionedDateTime <= FilterActionedTo)
           AND (IFNULL(FilterOriginatedByMeFlag, 0) = 0 OR m.OriginatorID = ID)
           AND (IFNULL(FilterMessageTypeCode, '') = '' OR m.MessageTypeCode = FilterMessageTypeCode)))
    ORDER BY m.CreatedDateTime DESC, s.ActionMessageSubscriberSeq DESC;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsActionMessageSubscriberList (IN ActionMessageSeq INT)
BEGIN
    SELECT s.ID, IFNULL(c.NameExternal, CONCAT_WS(' ', c.Given1, c.Surname)) AS UserName, s.SubscriptionType
    FROM renvivik_dbo.ActionMessageSubscribers s
    LEFT JOIN renvivik_dbo.Community c ON c.ID = s.ID
    WHERE s.ActionMessageSeq = ActionMessageSeq
    ORDER BY s.ActionMessageSubscriberSeq;
END //

-- The member reads (actions) one of HER messages: only her own subscriber row is marked, once; her counts follow.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spuActionMessageSubscriberActioned (IN ID INT, IN ActionMessageSubscriberSeq INT)
BEGIN
    UPDATE renvivik_dbo.ActionMessageSubscribers s SET s.ActionedDateTime = NOW()
    WHERE s.ActionMessageSubscriberSeq = ActionMessageSubscriberSeq AND s.ID = ID AND s.ActionedDateTime IS NULL;
    CALL renvivik_dbo.spuActionCentreMemberCounts(ID);
END //

-- Keeps a member's counts (ActionCentreMembers, read by spsActionMessageCountsPortal) in step with her messages.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spuActionCentreMemberCounts (IN ID INT)
BEGIN
    UPDATE renvivik_dbo.ActionCentreMembers a SET
        a.UnreadCount = (SELECT COUNT(*) FROM renvivik_dbo.ActionMessageSubscribers s
                         WHERE s.ID = a.ID AND s.SubscriptionType IN ('Info', 'Alert') AND s.ActionedDateTime IS NULL),
        a.TaskCount = (SELECT COUNT(*) FROM renvivik_dbo.ActionMessageSubscribers s
                       JOIN renvivik_dbo.ActionMessages m ON m.ActionMessageSeq = s.ActionMessageSeq
                       LEFT JOIN renvivik_dbo.Tasks t ON t.TasksSeq = m.TasksSeq
                       WHERE s.ID = a.ID AND s.SubscriptionType IN ('Task', 'Workflow') AND IFNULL(t.Status, 'N') <> 'C')
    WHERE a.ID = ID;
END //

-- Start, complete or save a task (the Advanced tab): a value left NULL stays as it is. A task whose dependencies are not
-- closed cannot start or close. Closing a task actions its messages.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spuTaskItem (IN TasksSeq INT, IN Status VARCHAR(10), IN StartDate DATETIME, IN DueDate DATETIME,
    IN ClosedDate DATETIME, IN PercentComplete INT, IN CurrentEstimate DECIMAL(9,2), IN Elapsed DECIMAL(9,2), IN Description VARCHAR(500),
    IN TimeUnits VARCHAR(10), IN OriginalEstimate DECIMAL(9,2), IN UseReminderInterval TINYINT(1), IN ReminderDate DATETIME,
    IN ReminderInterval INT, IN ReminderUnits VARCHAR(10), IN ReminderFrom VARCHAR(10))
    COMMENT 'defaults: Status=NULL, StartDate=NULL, DueDate=NULL, ClosedDate=NULL, PercentComplete=NULL, CurrentEstimate=NULL, Elapsed=NULL, Description=NULL, TimeUnits=NULL, OriginalEstimate=NULL, UseReminderInterval=NULL, ReminderDate=NULL, ReminderInterval=NULL, ReminderUnits=NULL, ReminderFrom=NULL'
BEGIN
    IF (Status IN ('I', 'C') OR StartDate IS NOT NULL OR ClosedDate IS NOT NULL) AND EXISTS (
        SELECT 1 FROM renvivik_dbo.TaskDependencies d JOIN renvivik_dbo.Tasks p ON p.TasksSeq = d.DependsOnTasksSeq
        WHERE d.TasksSeq = TasksSeq AND p.Status <> 'C') THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The task depends on tasks that are not completed.';
    END IF;
    UPDATE renvivik_dbo.Tasks t SET
        t.Status = IFNULL(Status, t.Status), t.StartDate = IFNULL(StartDate, t.StartDate), t.DueDate = IFNULL(DueDate, t.DueDate),
        t.ClosedDate = IFNULL(ClosedDate, t.ClosedDate), t.PercentComplete = IFNULL(PercentComplete, t.PercentComplete),
        t.CurrentEstimate = IFNULL(CurrentEstimate, t.CurrentEstimate), t.Elapsed = IFNULL(Elapsed, t.Elapsed),
        t.Description = IFNULL(Description, t.Description), t.TimeUnits = IFNULL(TimeUnits, t.TimeUnits),
        t.OriginalEstimate = IFNULL(OriginalEstimate, t.OriginalEstimate), t.UseReminderInterval = IFNULL(UseReminderInterval, t.UseReminderInterval),
        t.ReminderDate = IFNULL(ReminderDate, t.ReminderDate), t.ReminderInterval = IFNULL(ReminderInterval, t.ReminderInterval),
        t.ReminderUnits = IFNULL(ReminderUnits, t.ReminderUnits), t.ReminderFrom = IFNULL(ReminderFrom, t.ReminderFrom)
    WHERE t.TasksSeq = TasksSeq;
    IF Status = 'C' THEN
        UPDATE renvivik_dbo.ActionMessages m SET m.ActionedDateTime = IFNULL(m.ActionedDateTime, NOW()),
            m.ActionedByID = IFNULL(m.ActionedByID, (SELECT t.AllocatedToID FROM renvivik_dbo.Tasks t WHERE t.TasksSeq = TasksSeq))
        WHERE m.TasksSeq = TasksSeq;
        UPDATE renvivik_dbo.ActionCentreMembers a SET a.TaskCount = (SELECT COUNT(*) FROM renvivik_dbo.ActionMessageSubscribers s
                       JOIN renvivik_dbo.ActionMessages m ON m.ActionMessageSeq = s.ActionMessageSeq
                       LEFT JOIN renvivik_dbo.Tasks t ON t.TasksSeq = m.TasksSeq
                       WHERE s.ID = a.ID AND s.SubscriptionType IN ('Task', 'Workflow') AND IFNULL(t.Status, 'N') <> 'C');
    END IF;
END //

-- The tasks a task waits for (not yet completed).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsActionMessageTaskDependencies (IN TasksSeq INT)
BEGIN
    SELECT p.TasksSeq, p.Description, p.Status, IFNULL(ls.Description, p.Status) AS StatusDescription, 'Task' AS SubscriptionType,
           p.CreatedDateTime, p.ClosedDate AS ActionedDateTime, p.DueDate
    FROM renvivik_dbo.TaskDependencies d
    JOIN renvivik_dbo.Tasks p ON p.TasksSeq = d.DependsOnTasksSeq
    LEFT JOIN renvivik_dbo.LookupTaskStatus ls ON ls.Code = p.Status
    WHERE d.TasksSeq = TasksSeq AND p.Status <> 'C'
    ORDER BY p.TasksSeq;
END //

-- The other tasks of the same parent.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsActionMessageTaskRelated (IN TasksSeq INT)
BEGIN
    SELECT r.TasksSeq, r.Description, r.Status, IFNULL(ls.Description, r.Status) AS StatusDescription, 'Task' AS SubscriptionType,
           r.CreatedDateTime, r.ClosedDate AS ActionedDateTime, r.DueDate
    FROM renvivik_dbo.Tasks t
    JOIN renvivik_dbo.Tasks r ON r.ParentTasksSeq = t.ParentTasksSeq AND r.TasksSeq <> t.TasksSeq
    LEFT JOIN renvivik_dbo.LookupTaskStatus ls ON ls.Code = r.Status
    WHERE t.TasksSeq = TasksSeq
    ORDER BY r.TasksSeq;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsTaskDetails (IN TasksSeq INT)
BEGIN
    SELECT t.TasksSeq, t.ParentTasksSeq, t.Description, t.Status, t.StartDate, t.DueDate, t.ClosedDate, t.TimeUnits,
           t.OriginalEstimate, t.CurrentEstimate, t.Elapsed, t.PercentComplete, t.UseReminderInterval, t.ReminderDate,
           t.ReminderInterval, t.ReminderUnits, t.ReminderFrom
    FROM renvivik_dbo.Tasks t WHERE t.TasksSeq = TasksSeq;
END //

-- The whole workflow a task belongs to: from its root task down, one row per task.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsTasksWorkflow (IN TasksSeq INT)
BEGIN
    DECLARE rootSeq INT DEFAULT TasksSeq;
    DECLARE parentSeq INT;
    DECLARE depth INT DEFAULT 0;
    SET parentSeq = (SELECT t.ParentTasksSeq FROM renvivik_dbo.Tasks t WHERE t.TasksSeq = rootSeq);
    WHILE parentSeq IS NOT NULL AND depth < 50 DO
        SET rootSeq = parentSeq, depth = depth + 1;
        SET parentSeq = (SELECT t.ParentTasksSeq FROM renvivik_dbo.Tasks t WHERE t.TasksSeq = rootSeq);
    END WHILE;
    WITH RECURSIVE wf AS (
        SELECT t.TasksSeq, t.ParentTasksSeq FROM renvivik_dbo.Tasks t WHERE t.TasksSeq = rootSeq
        UNION ALL
        SELECT c.TasksSeq, c.ParentTasksSeq FROM renvivik_dbo.Tasks c JOIN wf ON c.ParentTasksSeq = wf.TasksSeq
    )
    SELECT t.TasksSeq, t.ParentTasksSeq, t.Description, IFNULL(ls.Description, t.Status) AS Status,
           CONCAT_WS(' ', a.Given1, a.Surname) AS AllocatedToName, t.Reference,
           t.OriginalEstimate AS Estimated, t.PercentComplete AS Actual,
           CASE WHEN EXISTS (SELECT 1 FROM renvivik_dbo.Tasks c WHERE c.ParentTasksSeq = t.TasksSeq) THEN 1 ELSE 0 END AS ChildrenExistFlag,
           CASE WHEN t.ParentTasksSeq IS NULL THEN 0 ELSE 1 END AS IsSubTaskFlag
    FROM wf JOIN renvivik_dbo.Tasks t ON t.TasksSeq = wf.TasksSeq
    LEFT JOIN renvivik_dbo.LookupTaskStatus ls ON ls.Code = t.Status
    LEFT JOIN renvivik_dbo.Community a ON a.ID = t.AllocatedToID
    ORDER BY t.TasksSeq;
END //

-- The value a member holds now of a field the fields-changed tab names (a column of Community or CommunityPhones).
CREATE OR REPLACE FUNCTION renvivik_dbo.fnxfriCommunityValue (ID INT, FieldName VARCHAR(100)) RETURNS VARCHAR(500) READS SQL DATA
BEGIN
    RETURN (SELECT CASE FieldName WHEN 'Title' THEN c.Title WHEN 'Given1' THEN c.Given1 WHEN 'Preferred' THEN c.Preferred
                   WHEN 'Surname' THEN c.Surname WHEN 'DefaultEmail' THEN c.DefaultEmail WHEN 'HomePhone' THEN p.HomePhone
                   WHEN 'MobilePhone' THEN p.MobilePhone WHEN 'BusinessPhone' THEN p.BusinessPhone END
            FROM renvivik_dbo.Community c LEFT JOIN renvivik_dbo.CommunityPhones p ON p.ID = c.ID WHERE c.ID = ID);
END //

-- The fields-changed tab: the values a task's message brings for a member's details, not yet applied, beside the value
-- held now; matched values (the same as held) only with IncludeMatchedFlag.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsxfriCommunityXref (IN ActionMessageSeq INT, IN IncludeMatchedFlag TINYINT(1))
    COMMENT 'defaults: IncludeMatchedFlag=0'
BEGIN
    SELECT x.xfriCommunityXrefSeq, x.FieldName, renvivik_dbo.fnxfriCommunityValue(x.ID, x.FieldName) AS OldValue, x.NewValue
    FROM renvivik_dbo.xfriCommunityXref x
    WHERE x.ActionMessageSeq = ActionMessageSeq AND x.TransferredDate IS NULL
      AND (IFNULL(IncludeMatchedFlag, 0) = 1 OR IFNULL(renvivik_dbo.fnxfriCommunityValue(x.ID, x.FieldName), '') <> IFNULL(x.NewValue, ''))
    ORDER BY x.xfriCommunityXrefSeq;
END //

-- The members the changes apply to.
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsxfriCommunityXrefCommunityMembers (IN ActionMessageSeq INT)
BEGIN
    SELECT DISTINCT c.ID, CONCAT_WS(' ', c.Title, IFNULL(c.Preferred, c.Given1), c.Surname) AS MailNamePrimaryPreferred
    FROM renvivik_dbo.xfriCommunityXref x JOIN renvivik_dbo.Community c ON c.ID = x.ID
    WHERE x.ActionMessageSeq = ActionMessageSeq
    ORDER BY c.ID;
END //

-- A value accepted (1) or rejected (0) in the tab (the handler's C#456D).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spuxfriCommunityDetail (IN xfriCommunityXrefSeq INT, IN AcceptedFlag TINYINT(1))
BEGIN
    UPDATE renvivik_dbo.xfriCommunityXref x SET x.AcceptedFlag = AcceptedFlag
    WHERE x.xfriCommunityXrefSeq = xfriCommunityXrefSeq AND x.TransferredDate IS NULL;
END //

-- Apply (the handler's E#789F, for the task the page shows): the accepted values of its messages are written to the
-- members' details, the accepted and rejected ones are done; when no value other than the one held is left undecided
-- the task is completed.
CREATE OR REPLACE PROCEDURE renvivik_dbo.sptxfriCommunityDetail (IN TasksSeq INT)
BEGIN
    DECLARE seq INT;
    DECLARE vID INT;
    DECLARE vField VARCHAR(100);
    DECLARE vValue VARCHAR(500);
    SET seq = (SELECT MIN(x.xfriCommunityXrefSeq) FROM renvivik_dbo.xfriCommunityXref x JOIN renvivik_dbo.ActionMessages m ON m.ActionMessageSeq = x.ActionMessageSeq
               WHERE m.TasksSeq = TasksSeq AND x.AcceptedFlag = 1 AND x.TransferredDate IS NULL);
    WHILE seq IS NOT NULL DO
        SELECT x.ID, x.FieldName, x.NewValue INTO vID, vField, vValue FROM renvivik_dbo.xfriCommunityXref x WHERE x.xfriCommunityXrefSeq = seq;
        IF vField IN ('HomePhone', 'MobilePhone', 'BusinessPhone') THEN
            INSERT IGNORE INTO renvivik_dbo.CommunityPhones (ID) VALUES (vID);
            UPDATE renvivik_dbo.CommunityPhones p SET p.HomePhone = IF(vField = 'HomePhone', vValue, p.HomePhone),
                p.MobilePhone = IF(vField = 'MobilePhone', vValue, p.MobilePhone), p.BusinessPhone = IF(vField = 'BusinessPhone', vValue, p.BusinessPhone)
            WHERE p.ID = vID;
        ELSE
            UPDATE renvivik_dbo.Community c SET c.Title = IF(vField = 'Title', vValue, c.Title), c.Given1 = IF(vField = 'Given1', vValue, c.Given1),
                c.Preferred = IF(vField = 'Preferred', vValue, c.Preferred), c.Surname = IF(vField = 'Surname', vValue, c.Surname),
                c.DefaultEmail = IF(vField = 'DefaultEmail', vValue, c.DefaultEmail)
            WHERE c.ID = vID;
        END IF;
        UPDATE renvivik_dbo.xfriCommunityXref x SET x.TransferredDate = NOW() WHERE x.xfriCommunityXrefSeq = seq;
        SET seq = (SELECT MIN(x.xfriCommunityXrefSeq) FROM renvivik_dbo.xfriCommunityXref x JOIN renvivik_dbo.ActionMessages m ON m.ActionMessageSeq = x.ActionMessageSeq
                   WHERE m.TasksSeq = TasksSeq AND x.AcceptedFlag = 1 AND x.TransferredDate IS NULL);
    END WHILE;
    UPDATE renvivik_dbo.xfriCommunityXref x JOIN renvivik_dbo.ActionMessages m ON m.ActionMessageSeq = x.ActionMessageSeq SET x.TransferredDate = NOW()
    WHERE m.TasksSeq = TasksSeq AND x.AcceptedFlag = 0 AND x.TransferredDate IS NULL;
    IF NOT EXISTS (SELECT 1 FROM renvivik_dbo.xfriCommunityXref x JOIN renvivik_dbo.ActionMessages m ON m.ActionMessageSeq = x.ActionMessageSeq
                   WHERE m.TasksSeq = TasksSeq AND x.TransferredDate IS NULL
                     AND IFNULL(renvivik_dbo.fnxfriCommunityValue(x.ID, x.FieldName), '') <> IFNULL(x.NewValue, '')) THEN
        UPDATE renvivik_dbo.xfriCommunityXref x JOIN renvivik_dbo.ActionMessages m ON m.ActionMessageSeq = x.ActionMessageSeq SET x.TransferredDate = NOW()
        WHERE m.TasksSeq = TasksSeq AND x.TransferredDate IS NULL;
        CALL renvivik_dbo.spuTaskItem(TasksSeq, 'C', NULL, NULL, NOW(), 100, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL);
    END IF;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.LookupTaskStatus ()
BEGIN
    SELECT l.Code, l.Description FROM renvivik_dbo.LookupTaskStatus l ORDER BY l.SortOrder, l.Code;
END //

CREATE OR REPLACE PROCEDURE renvivik_dbo.spsActionUserPreferences (IN ID INT)
BEGIN
    SELECT p.ID, p.DisplayNewFlag, p.DisplayReadActionedFlag FROM renvivik_dbo.ActionUserPreferences p WHERE p.ID = ID;
END //

DELIMITER ;

-- Seed: the action centre is on; parent 1001 has two unread messages (an info and an alert), one read info, a task
-- (return a consent form) and a workflow task (Alex's Year 11 subject selections, in the enrolment workflow whose
-- deposit waits for it), and a task to check the details the school received for her (the fields-changed tab: her home
-- and business phone, and her title as held); student 2001 has an info of his own.
INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('System', 'ActionCentre', 'Enabled', '', '', 'Bool', 'True', 'The portal shows the action centre'),
    ('System', 'ActionCentre', 'HtmlStyle', 'Portal', '', 'String', '<style>.ActionMessageHtml{font-family:sans-serif}</style>', 'Style put into HTML message texts');
INSERT IGNORE INTO renvivik_dbo.LookupTaskStatus (Code, Description, SortOrder) VALUES ('N', 'Not Started', 10), ('I', 'In Progress', 20), ('C', 'Completed', 30);

INSERT INTO renvivik_dbo.Tasks (TasksSeq, ParentTasksSeq, Description, Status, AllocatedToID, Reference, StartDate, DueDate, ClosedDate, TimeUnits, OriginalEstimate, PercentComplete, UseReminderInterval, ReminderDate)
VALUES (1, NULL, 'Return the signed Year 7 camp consent form', 'N', 1001, 'Camp 2026', NULL, '2026-12-18', NULL, 'D', 1, 0, 0, '2026-12-16'),
       (2, NULL, 'Check the contact details received', 'N', 1001, 'Contact details', NULL, '2026-12-21', NULL, 'D', 1, 0, 0, '2026-12-19'),
       (10, NULL, 'Enrolment 2027: Alex Citizen, Year 11', 'I', 900, 'Enrolment 2027', '2026-12-01', '2027-01-20', NULL, 'D', 30, 20, NULL, NULL),
       (11, 10, 'Choose the Year 11 subjects', 'N', 1001, 'Subject selection', NULL, '2026-12-20', NULL, 'D', 2, 0, 0, '2026-12-18'),
       (12, 10, 'Pay the enrolment deposit', 'N', 1001, 'Deposit', NULL, '2027-01-15', NULL, 'D', 1, 0, NULL, NULL)
ON DUPLICATE KEY UPDATE ParentTasksSeq = VALUES(ParentTasksSeq), Description = VALUES(Description), Status = VALUES(Status),
    AllocatedToID = VALUES(AllocatedToID), StartDate = VALUES(StartDate), DueDate = VALUES(DueDate), ClosedDate = VALUES(ClosedDate),
    PercentComplete = VALUES(PercentComplete), TimeUnits = VALUES(TimeUnits), OriginalEstimate = VALUES(OriginalEstimate), CurrentEstimate = NULL,
    Elapsed = NULL, UseReminderInterval = VALUES(UseReminderInterval), ReminderDate = VALUES(ReminderDate), ReminderInterval = NULL,
    ReminderUnits = NULL, ReminderFrom = NULL;
INSERT IGNORE INTO renvivik_dbo.TaskDependencies (TasksSeq, DependsOnTasksSeq) VALUES (12, 11);

INSERT INTO renvivik_dbo.ActionMessages (ActionMessageSeq, MessageTypeCode, Category, PortalDescription, Summary, MessageText, TasksSeq, OriginatorID, OriginatorSystem, CreatedDateTime)
VALUES (1, 'USER_Info_I', 'Info', 'School photos', 'Photo day is on Friday', 'Students wear their full winter uniform for the school photos.', NULL, 900, 'Portal', NOW() - INTERVAL 2 DAY),
       (2, 'USER_Alert_A', 'Alert', 'Library book overdue', 'Sam has a library book overdue', 'Please return "The Hobbit" to the library this week.', NULL, 900, 'Portal', NOW() - INTERVAL 1 DAY),
       (3, 'USER_Info_I', 'Info', 'Term dates', 'Term 1 2027 starts on 28 January', 'The school year 2027 starts on Thursday 28 January.', NULL, 900, 'Portal', NOW() - INTERVAL 10 DAY),
       (4, 'USER_Task_T', 'Task', 'Consent form', 'Return the camp consent form', 'Sign and return the Year 7 camp consent form.', 1, 900, 'Portal', NOW() - INTERVAL 3 DAY),
       (5, 'USER_WorkflowTask_W', 'Workflow', 'Enrolment 2027', 'Choose Alex''s Year 11 subjects', 'Choose the Year 11 subjects for 2027 before the deposit is paid.', 11, 900, 'Portal', NOW() - INTERVAL 4 DAY),
       (6, 'USER_Info_I', 'Info', 'Music recital', 'Year 7 music recital', 'Sam plays in the recital on Tuesday.', NULL, 900, 'Portal', NOW() - INTERVAL 5 HOUR),
       (7, 'WSCOMDET_T', 'Task', 'Contact details', 'Check the contact details we received', 'Accept or reject each value we received, then apply them.', 2, 900, 'Portal', NOW() - INTERVAL 6 DAY)
ON DUPLICATE KEY UPDATE ActionedDateTime = NULL, ActionedByID = NULL, TasksSeq = VALUES(TasksSeq), CreatedDateTime = VALUES(CreatedDateTime);
INSERT INTO renvivik_dbo.ActionMessageSubscribers (ActionMessageSubscriberSeq, ActionMessageSeq, ID, SubscriptionType, ActionedDateTime)
VALUES (1, 1, 1001, 'Info', NULL), (2, 2, 1001, 'Alert', NULL), (3, 3, 1001, 'Info', NOW() - INTERVAL 9 DAY),
       (4, 4, 1001, 'Task', NULL), (5, 5, 1001, 'Workflow', NULL), (6, 6, 2001, 'Info', NULL), (7, 7, 1001, 'Task', NULL)
ON DUPLICATE KEY UPDATE ActionMessageSeq = VALUES(ActionMessageSeq), ID = VALUES(ID), SubscriptionType = VALUES(SubscriptionType),
    ActionedDateTime = VALUES(ActionedDateTime);
INSERT INTO renvivik_dbo.xfriCommunityXref (xfriCommunityXrefSeq, ActionMessageSeq, ID, FieldName, NewValue, AcceptedFlag, TransferredDate)
VALUES (1, 7, 1001, 'HomePhone', '03 9555 9876', NULL, NULL), (2, 7, 1001, 'BusinessPhone', '03 9666 0000', NULL, NULL),
       (3, 7, 1001, 'Title', 'Mrs', NULL, NULL)
ON DUPLICATE KEY UPDATE ActionMessageSeq = VALUES(ActionMessageSeq), ID = VALUES(ID), FieldName = VALUES(FieldName), NewValue = VALUES(NewValue),
    AcceptedFlag = NULL, TransferredDate = NULL;

INSERT INTO renvivik_dbo.ActionCentreMembers (ID, ActionCentreEnabledFlag, ActionCentreActiveFlag) VALUES (1001, 1, 1), (2001, 1, 1)
ON DUPLICATE KEY UPDATE ActionCentreEnabledFlag = 1, ActionCentreActiveFlag = 1;
-- Jane lists her new messages and those she has read or actioned.
INSERT IGNORE INTO renvivik_dbo.ActionUserPreferences (ID, DisplayNewFlag, DisplayReadActionedFlag) VALUES (1001, 1, 1);
CALL renvivik_dbo.spuActionCentreMemberCounts(1001);
CALL renvivik_dbo.spuActionCentreMemberCounts(2001);

-- The page (the menu hides it; the frame's action centre tile opens it).
INSERT IGNORE INTO renvivik_dbo.WebItems (WebItemSeq, PageName, PageURL, ParentWebItemSeq, SortOrder, EnabledFlag, SystemFlag, TypeCode)
VALUES (670, 'Action Centre', 'actioncentre.aspx', 0, 15, 1, 1, 'PAGE');
INSERT IGNORE INTO renvivik_dbo.WebItemAttribute (WebItemSeq, AttributeType, AttributeValue, ActiveFlag, YearLevelCampus, YearLevelGroup)
VALUES (670, 'StudentContactEnabled', '1', 1, '', ''), (670, 'StudentEnabled', '1', 1, '', ''), (670, 'CommunityMemberOnlyFlag', '1', 1, '', '');
INSERT IGNORE INTO renvivik_dbo.CommPortalSideMenuPagesCommunityType (Page, Value) VALUES ('ActionCentre', 'A');
