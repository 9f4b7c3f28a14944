/*
 * Static entry points to Action Centre data, mostly passing calls straight through to
 * SynComPortDataAccessManager and returning its DataTable or DataSet. There are three generic
 * stored-procedure runners and a set of fixed queries for messages, tasks, changed fields and
 * subscribers. Two results are kept between calls. The community-member enablement flag is stored
 * on the session model and worked out only once. User preferences sit in session-scoped cache
 * entries keyed by user ID. The description style comes from configuration, not the database.
 */
using System.Collections.Generic;
using System.Data;
using Renvivik.Database;
using Renvivik.Model;
using Renvivik.Extensions;

namespace Renvivik.CalnoNor.Manager
{
    public class ActionCentreManager
    {
        /// <summary>
        /// The three stored-procedure runners differ only in the boolean passed to RunStoredProc
        /// and in whether its DataTable is handed back. This one passes true and discards the
        /// table.
        /// </summary>
        public static void RunProcWithOutputParams(string procName, Dictionary<string, object> input, ref Dictionary<string, object> output)
        {
            SynComPortDataAccessManager.RunStoredProc(procName, input, true);
        }

        public static DataTable RunProcAndReturnDataTable(string procName, Dictionary<string, object> dbParams)
        {
            return SynComPortDataAccessManager.RunStoredProc(procName, dbParams, true);
        }

        public static void ExecProcWithNoReturnvalues(string procName, Dictionary<string, object> dbParams)
        {
            SynComPortDataAccessManager.RunStoredProc(procName, dbParams, false);
        }

        /// <summary>
        /// The session model's flag acts as a lazy cache: null means not yet worked out. The first
        /// call reads the message counts and stores true or false, and later calls return the
        /// stored value whatever UserID they pass.
        /// </summary>
        public static bool IsActionCentreEnabledForCommunityMemberFlag(int UserID)
        {
            if (SynComPortSessionManager.Model.IsActionCentreEnabledForCommunityMemberFlag == null)
            {
                var dt = GetActionMessageCounts(UserID);
                if (dt.IGotRows())
                {
                    var dr = dt.Rows[0];
                    // Only the first row is read, and both columns must be true. For example,
                    // enabled 1 and active 0 stores false.
                    SynComPortSessionManager.Model.IsActionCentreEnabledForCommunityMemberFlag = dr["ActionCentreEnabledFlag"].IToBool() && dr["ActionCentreActiveFlag"].IToBool();
                }
                else
                    SynComPortSessionManager.Model.IsActionCentreEnabledForCommunityMemberFlag = false;
            }

            return SynComPortSessionManager.Model.IsActionCentreEnabledForCommunityMemberFlag.IToBool();
        }

        public static DataTable GetActionMessageCounts(int userID)
        {
            return SynComPortDataAccessManager.GetActionMessageCounts(userID);
        }

        public static DataSet GetActionMessageForSubscriber(ActionMessageSubscriberCriteriaModel filterModel)
        {
            return SynComPortDataAccessManager.GetActionMessageForSubscriber(filterModel);
        }

        public static DataTable GetDependentTasks(int taskID)
        {
            return SynComPortDataAccessManager.GetDependentTasks(taskID);
        }

        public static DataTable GetFieldsChangedForTasks(int actionMessageSeq, bool showMatchedValues)
        {
            return SynComPortDataAccessManager.GetFieldsChangedForTasks(actionMessageSeq, showMatchedValues);
        }

        public static DataTable GetFieldsChangedCommunityMembers(int actionMessageSeq)
        {
            return SynComPortDataAccessManager.GetFieldsChangedCommunityMembers(actionMessageSeq);
        }

        public static DataTable GetTasksListWorkFlow(int actionMessageSeq)
        {
            return SynComPortDataAccessManager.GetTasksListWorkFlow(actionMessageSeq);
        }

        public static DataTable GetAdvancedTabTaskDetails(int taskID)
        {
            return SynComPortDataAccessManager.GetAdvancedTabTaskDetails(taskID);
        }

        public static DataTable GetRelatedTasks(int taskID)
        {
            return SynComPortDataAccessManager.GetRelatedTasks(taskID);
        }

        /// <summary>
        /// Preferences are cached per session under a key built from the class name, method name
        /// and user ID. A miss reads the database and inserts the result, so different users get
        /// separate entries.
        /// </summary>
        public static DataTable GetActionCentreUserPreferences(int userID)
        {
            var key = CacheManager.GenerateKey("ActionCentreManager", "GetActionCentreUserPreferences", userID.ToString());
            DataTable usersPrefs = (DataTable)CacheManager.Get(key);
            if (usersPrefs == null)
            {
                usersPrefs = SynComPortDataAccessManager.GetActionCentreUserPreferences(userID);
                CacheManager.Insert(key, usersPrefs, CacheScope.Session);
            }

            return usersPrefs;
        }

        public static DataTable GetActionMessageDetails(int userID, int actionMessageSubscriberSeq, string dataSets)
        {
            return SynComPortDataAccessManager.GetActionMessageDetails(userID, actionMessageSubscriberSeq, dataSets);
        }

        public static DataTable GetActionMessageSubscribers(int actionMessageSeq)
        {
            return SynComPortDataAccessManager.GetActionMessageSubscribers(actionMessageSeq);
        }

        /// <summary>
        /// Read from configuration rather than from the database.
        /// </summary>
        public static string GetActionMessageDescriptionStyle()
        {
            return ConfigManager.GetActionMessageDescriptionStyle();
        }
    }
}
