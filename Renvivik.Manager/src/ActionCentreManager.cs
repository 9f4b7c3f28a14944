/*
 * Most methods pass their arguments straight to DataAccessManager and return its result, so
 * callers reach the action-centre queries without touching the database layer. A few methods add
 * their own logic. The per-user enabled check keeps its answer in SessionManager.Model, so only
 * the first call in a session queries the database. Two lookup lists are held in application-wide
 * cache through CacheManager, and each has an overload that bypasses the cache. The payroll
 * transfer checks permission and a request flag first, then reads JSON parameters from the HTTP
 * request and runs a finance stored procedure.
 */
using Renvivik.Common;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Web;

namespace Renvivik.Manager
{
    public class ActionCentreManager
    {
        /// <summary>
        /// Logger named after this class, taken from the declaring type of the static initialiser
        /// by reflection.
        /// </summary>
        static readonly log4net.ILog _resultLogger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region GetActionMessagesSummaryPanel

        /// <summary>
        /// GetActionMessagesSummaryPanel
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="format"></param>
        /// <returns>table</returns>
        public static DataTable GetActionMessagesSummaryPanel(int userID, string format = "S")
        {
            // The format argument defaults to "S" and is forwarded unchanged; any other value is
            // left for the data layer to interpret.
            return DataAccessManager.GetActionMessagesSummaryPanel(userID, format);
        }
        #endregion // GetActionMessagesSummaryPanel

        #region GetActionMessageCounts

        /// <summary>
        /// GetActionMessageCounts
        /// </summary>
        /// <param name="userID"></param>
        /// <returns>table</returns>
        public static DataTable GetActionMessageCounts(int userID)
        {
            return DataAccessManager.GetActionMessageCounts(userID);
        }
        #endregion // GetActionMessageCounts

        #region GetActionUserPreferences

        /// <summary>
        /// GetActionUserPreferences
        /// </summary>
        /// <param name="userID"></param>
        /// <returns>table</returns>
        public static DataTable GetActionUserPreferences(int userID)
        {
            return DataAccessManager.GetActionUserPreferences(userID);
        }
        #endregion // GetActionUserPreferences

        #region GetActionUserSubscriptionPreferences

        /// <summary>
        /// GetActionUserSubscriptionPreferences
        /// </summary>
        /// <param name="userID"></param>
        /// <returns>table</returns>
        public static DataTable GetActionUserSubscriptionPreferences(int userID)
        {
            return DataAccessManager.GetActionUserSubscriptionPreferences(userID);
        }
        #endregion // GetActionUserSubscriptionPreferences

        #region SaveActionUserPreferences

        /// <summary>
        /// SaveActionUserPreferences
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="createReminderMessagesFlag"></param>
        /// <param name="reminderDaysBeforeDue"></param>
        /// <param name="createOverdueMessagesFlag"></param>
        /// <param name="actionCentreActiveFlag"></param>
        /// <param name="receiveEmailsForMessagesNotSubscribed"></param>
        public static void SaveActionUserPreferences(int ID, bool createReminderMessagesFlag, int reminderDaysBeforeDue, bool createOverdueMessagesFlag, bool actionCentreActiveFlag, bool receiveEmailsForMessagesNotSubscribed)
        {
            // All six values are forwarded in the same order with no checks, so a zero or negative
            // reminderDaysBeforeDue reaches the data layer as is.
            DataAccessManager.SaveActionUserPreferences(ID, createReminderMessagesFlag, reminderDaysBeforeDue, createOverdueMessagesFlag, actionCentreActiveFlag, receiveEmailsForMessagesNotSubscribed);
        }
        #endregion // SaveActionUserPreferences

        #region GetActionMessageForSubscriberMaster

        /// <summary>
        /// GetActionMessageForSubscriberMaster
        /// </summary>
        /// <param name="filterModel"></param>
        /// <returns>table</returns>
        public static DataTable GetActionMessageForSubscriberMaster(ActionMessageSubscriberCriteriaModel filterModel)
        {
            return DataAccessManager.GetActionMessageForSubscriberMaster(filterModel);
        }
        #endregion // GetActionMessageForSubscriberMaster

        #region GetActionMessageForSubscriberSummary

        /// <summary>
        /// GetActionMessageForSubscriberSummary
        /// </summary>
        /// <param name="filterModel"></param>
        /// <returns>table</returns>
        public static DataTable GetActionMessageForSubscriberSummary(ActionMessageSubscriberCriteriaModel filterModel)
        {
            return DataAccessManager.GetActionMessageForSubscriberSummary(filterModel);
        }
        #endregion // GetActionMessageForSubscriberSummary

        #region IsActionCentreEnabledForUserFlag

        /// <summary>
        /// IsActionCentreEnabledForUserFlag
        /// </summary>
        /// <returns>true/false</returns>
        public static bool IsActionCentreEnabledForUserFlag()
        {
            // Null means the flag has not been worked out for this session yet. A stored false is
            // not null, so a false answer is also kept, and the database is not asked again while
            // the flag stays set.
            if (SessionManager.Model.IsActionCentreEnabledForUserFlag == null)
            {
                // Reuses the message-count query because its first row also carries the two
                // enablement columns.
                DataTable table = GetActionMessageCounts(SessionManager.Model.UserID);
                if (table.IGotRows())
                {
                    // Only the first row is read; any further rows are ignored.
                    DataRow row = table.Rows[0];
                    // Both columns must convert to true. For example, ActionCentreEnabledFlag true
                    // with ActionCentreActiveFlag false stores false.
                    SessionManager.Model.IsActionCentreEnabledForUserFlag = row["ActionCentreEnabledFlag"].IToBool() && row["ActionCentreActiveFlag"].IToBool();
                }
                else
                {
                    // No rows means the user has no action-centre record, so the feature is
                    // treated as off.
                    SessionManager.Model.IsActionCentreEnabledForUserFlag = false;
                }
            }

            // Converts the nullable session value to a plain bool for the caller.
            return SessionManager.Model.IsActionCentreEnabledForUserFlag.IToBool();
        }
        #endregion // IsActionCentreEnabledForUserFlag

        #region IsActionCentreEnabledForCommunityMemberFlag

        /// <summary>
        /// IsActionCentreEnabledForCommunityMemberFlag
        /// </summary>
        /// <param name="UserID">UserID</param>
        /// <returns>true/false</returns>
        public static bool IsActionCentreEnabledForCommunityMemberFlag(int UserID)
        {
            // Same test as IsActionCentreEnabledForUserFlag, but for any user ID and without
            // session caching, so every call queries the database.
            bool isEnabled = false;
            {
                DataTable table = GetActionMessageCounts(UserID);
                if (table.IGotRows())
                {
                    DataRow row = table.Rows[0];
                    isEnabled = row["ActionCentreEnabledFlag"].IToBool() && row["ActionCentreActiveFlag"].IToBool();
                }
                else
                {
                    // An empty result gives false, matching the session-based check.
                    isEnabled = false;
                }
            }

            return isEnabled;
        }
        #endregion // IsActionCentreEnabledForCommunityMemberFlag

        #region GetDependentTasks

        /// <summary>
        /// GetDependentTasks
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns>table</returns>
        public static DataTable GetDependentTasks(int taskID)
        {
            return DataAccessManager.GetDependentTasks(taskID);
        }
        #endregion // GetDependentTasks

        #region GetFieldsChangedForTasks

        /// <summary>
        /// GetFieldsChangedForTasks
        /// </summary>
        /// <param name="actionMessageSeq"></param>
        /// <param name="showMatchedValues"></param>
        /// <param name="payrollAuthenticateFlag"></param>
        /// <param name="showMatchedOverrideFlag"></param>
        /// <returns>table</returns>
        public static DataTable GetFieldsChangedForTasks(int actionMessageSeq, bool showMatchedValues, bool payrollAuthenticateFlag, out bool showMatchedOverrideFlag)
        {
            // showMatchedOverrideFlag is set by the data layer and handed back to the caller
            // alongside the table.
            return DataAccessManager.GetFieldsChangedForTasks(actionMessageSeq, showMatchedValues, payrollAuthenticateFlag, out showMatchedOverrideFlag);
        }
        #endregion // GetFieldsChangedForTasks

        #region GetFieldsChangedCommunityMembers

        /// <summary>
        /// GetFieldsChangedCommunityMembers
        /// </summary>
        /// <param name="actionMessageSeq"></param>
        /// <returns>table</returns>
        public static DataTable GetFieldsChangedCommunityMembers(int actionMessageSeq)
        {
            return DataAccessManager.GetFieldsChangedCommunityMembers(actionMessageSeq);
        }
        #endregion // GetFieldsChangedCommunityMembers

        #region GetTasksListWorkFlow

        /// <summary>
        /// GetTasksListWorkFlow
        /// </summary>
        /// <param name="actionMessageSeq"></param>
        /// <returns>table</returns>
        public static DataTable GetTasksListWorkFlow(int actionMessageSeq)
        {
            return DataAccessManager.GetTasksListWorkFlow(actionMessageSeq);
        }
        #endregion // GetTasksListWorkFlow

        #region GetTaskIDForActionMessage

        /// <summary>
        /// GetTaskIDForActionMessage
        /// </summary>
        /// <param name="actionMessageSeq"></param>
        /// <returns>actionMessageSeq</returns>
        public static int GetTaskIDForActionMessage(int actionMessageSeq)
        {
            // Maps a message sequence number to its task ID, which the task-level methods such as
            // GetRelatedTasks and GetDependentTasks take.
            return DataAccessManager.GetTaskIDForActionMessage(actionMessageSeq);
        }
        #endregion // GetTaskIDForActionMessage

        #region GetAdvancedTabTaskDetails

        /// <summary>
        /// GetAdvancedTabTaskDetails
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns>table</returns>
        public static DataTable GetAdvancedTabTaskDetails(int taskID)
        {
            return DataAccessManager.GetAdvancedTabTaskDetails(taskID);
        }
        #endregion // GetAdvancedTabTaskDetails

        #region GetRelatedTasks

        /// <summary>
        /// GetRelatedTasks
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns>table</returns>
        public static DataTable GetRelatedTasks(int taskID)
        {
            return DataAccessManager.GetRelatedTasks(taskID);
        }
        #endregion // GetRelatedTasks

        #region GetConfigUsersForTaskReallocate

        /// <summary>
        /// GetConfigUsersForTaskReallocate
        /// </summary>
        /// <returns>table</returns>
        public static DataTable GetConfigUsersForTaskReallocate()
        {
            // The parameterless form always reads through the cache.
            return GetConfigUsersForTaskReallocate(false);
        }
        /// <summary>
        /// GetConfigUsersForTaskReallocate
        /// </summary>
        /// <param name="ignoreCache"></param>
        /// <returns>table</returns>
        public static DataTable GetConfigUsersForTaskReallocate(bool ignoreCache)
        {
            DataTable table = null;
            // The key is built from fixed strings plus the running method's name, so it is the
            // same for every user. Combined with application scope, one cached table is shared
            // across all sessions.
            string cacheKey = CacheManager.GenerateApplicationKey("ActionCenterManagers", "GetConfigUsersForTaskReallocate", MethodBase.GetCurrentMethod().Name);

            if (!ignoreCache)
            {
                // The cached object is cast straight to DataTable, so anything else stored under
                // this key would throw here.
                table = (DataTable)CacheManager.Get(cacheKey, true);
            }

            // The table is null either on a cache miss or when the cache was bypassed. In both
            // cases it is refetched and the cache entry is written again, so ignoreCache also
            // refreshes the shared copy for later callers.
            if (table == null)
            {
                table = DataAccessManager.GetConfigUsersForTaskReallocate();
                CacheManager.Add(cacheKey, table, CacheScope.Application);
            }

            return table;
        }
        #endregion // GetConfigUsersForTaskReallocate

        #region GetTaskLinkTypes

        /// <summary>
        /// GetTaskLinkTypes
        /// </summary>
        /// <returns>table</returns>
        public static object GetTaskLinkTypes()
        {
            // This overload returns object while the bool overload returns DataTable, so callers
            // of the parameterless form must cast to use it as a table.
            return GetTaskLinkTypes(false);
        }
        /// <summary>
        /// GetTaskLinkTypes
        /// </summary>
        /// <param name="ignoreCache"></param>
        /// <returns>table</returns>
        public static DataTable GetTaskLinkTypes(bool ignoreCache)
        {
            DataTable table = null;
            // Same key pattern as the reallocation users list: fixed strings plus the method name,
            // cached once for the whole application.
            string cacheKey = CacheManager.GenerateApplicationKey("ActionCenterManagers", "GetTaskLinkTypes", MethodBase.GetCurrentMethod().Name);

            if (!ignoreCache)
            {
                table = (DataTable)CacheManager.Get(cacheKey, true);
            }

            if (table == null)
            {
                table = DataAccessManager.GetTaskLinkTypes();
                // Whatever the data layer returns is stored in application scope without checking
                // it first.
                CacheManager.Add(cacheKey, table, CacheScope.Application);
            }

            return table;
        }
        #endregion // GetTaskLinkTypes

        #region GetActionCentreUserPreferences

        /// <summary>
        /// GetActionCentreUserPreferences
        /// </summary>
        /// <param name="userID"></param>
        public static void GetActionCentreUserPreferences(int userID)
        {
            // Nothing is returned to the caller from this call.
            DataAccessManager.GetActionCentreUserPreferences(userID);
        }
        #endregion // GetActionCentreUserPreferences

        #region GetActionMessageDescriptionStyle

        /// <summary>
        /// GetActionMessageDescriptionStyle
        /// </summary>
        /// <returns></returns>
        public static string GetActionMessageDescriptionStyle()
        {
            // Reads from configuration through ConfigManager rather than from the database.
            return ConfigManager.GetActionMessageDescriptionStyle();
        }
        #endregion // GetActionMessageDescriptionStyle

        #region UserHasLoggedInSuccessfully
        public static void UserHasLoggedInSuccessfully()
        {
            // Runs the login stored procedure with no parameter list; a null enumerable is passed
            // explicitly through the cast so the intended overload is chosen.
            DataAccessManager.RunStoredProc("dbo.spOnLogin", (IEnumerable<KeyValuePair<string, object>>)null, false);
        }
        #endregion // UserHasLoggedInSuccessfully

        #region TransferPayrollDetailViaApi
        /// <summary>
        /// TransferPayrollDetailViaApi
        /// </summary>
        /// <param name="returnData"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static AjaxResponse TransferPayrollDetailViaApi(AjaxResponse returnData, HttpRequest request)
        {
            // Reads the flag from the request with false as the fallback value.
            bool isStaffDetailsActioned = request["isStaffDetailsActioned"].IToBool(false);

            // Both conditions must hold: the database configuration must grant finance permission,
            // and the request must say the linked staff-details message was actioned. Otherwise a
            // plain Exception is thrown before any parameters are read.
            if (!SessionManager.Model.ConfigFileDatabase.FinancePermissionFlag || !isStaffDetailsActioned)
            {
                throw new Exception("User does not have correct permission to transfer payroll details or the linked staff details message is not processed.");
            }

            // The request field "params" holds a JSON object whose keys and values become the
            // stored procedure's input parameters.
            Dictionary<string, object> inputParams = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(request["params"].IToString());
            // To Consume. hard coded for finance API does not need.
            string databaseName = request["DatabaseName"].IToString(string.Empty);
            // "paramsOut" names the output parameters as JSON. The dictionary is passed by ref, so
            // the finance call can fill or replace it.
            Dictionary<string, object> outputParams = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(request["paramsOut"].IToString());

            DataAccessManager.RunStoredProcFinance("finance.sptxfriPayrollDetail", inputParams, ref outputParams);

            // The output parameters are serialised back to JSON into the same AjaxResponse object
            // that was passed in, and that object is returned.
            returnData.Data = outputParams.IToJSON();

            return returnData;
        }
        #endregion // TransferPayrollDetailViaApi
    }
}
