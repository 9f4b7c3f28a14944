/*
 * Exposes a set of SQL Server stored procedures and scalar functions as static methods. Most
 * methods follow one path: GetRenvivikSqlParameters names the procedure, AddParamItem binds the
 * arguments, and RenvivikSqlServerConnect runs it. Depending on the method, the caller gets the
 * whole DataTable, one value from the first row, or nothing. Some lookups return an empty string
 * when no rows come back, while others index Rows[0] directly and throw instead. A static Lazy
 * holds the database list and is swapped for a fresh one whenever the portal's clear-cache trigger
 * fires.
 */
using log4net;
using Renvivik.Common;
using Renvivik.Common.SynComPort;
using Renvivik.Database.Connect;
using Renvivik.Extensions;
using Renvivik.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace Renvivik.Database
{
    public static partial class SynComPortDataAccessManager
    {
        #region Private variables
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        // The below has the line  m_synDatabases = new Lazy<IEnumerable<SpsSynDatabasesRecord>>(CreateSpsSynDatabasesRecord)
        // Then has the handler to recreate the list when there's a trigger to clear the cache here
        private static readonly Func<IEnumerable<SpsSynDatabasesRecord>> CreateSpsSynDatabasesRecord = () =>
        {
            // The handler is registered only when the factory runs, which happens when the Lazy
            // value is first read. The handler does not reload anything itself. It replaces the
            // Lazy, so the next read of its Value runs the factory and the query again.
            PortalGlobal.ClearCacheObservable.OnTrigger += (s, e) =>
            {
                m_synDatabases = new Lazy<IEnumerable<SpsSynDatabasesRecord>>(CreateSpsSynDatabasesRecord);
            };
            // The procedure is called with @ShowAllDatabasesFlag set to true. The resulting
            // sequence is what the Lazy caches until the next cache clear.
            return Query<SpsSynDatabasesRecord>("spsSynDatabases", new Dictionary<string, object>()
                                                        {
                                                            {"@ShowAllDatabasesFlag", true}
                                                        });
        };

        /// <summary>
        /// This initializer must stay textually below CreateSpsSynDatabasesRecord. Static
        /// initializers in one file run in order, so the delegate would still be null if this line
        /// came first. The default Lazy constructor uses ExecutionAndPublication mode, so
        /// concurrent first reads run the factory once.
        /// </summary>
        private static Lazy<IEnumerable<SpsSynDatabasesRecord>> m_synDatabases = new Lazy<IEnumerable<SpsSynDatabasesRecord>>(CreateSpsSynDatabasesRecord);

        #endregion

        #region New ActionMessage implementations
        public static DataTable GetDependentTasks(int taskID)
        {
            RenvivikSqlParameters parms = GetRenvivikSqlParameters("dbo.spsActionMessageTaskDependencies");
            parms.AddParamItem("@TasksSeq", taskID);
            return RenvivikSqlServerConnect.GetSqlDataTable(parms);
        }

        public static DataTable GetFieldsChangedForTasks(int actionMessageSeq, bool showMatchedValues)
        {
            var parms = GetRenvivikSqlParameters("dbo.spsxfriCommunityXref");
            parms.AddParamItem("@ActionMessageSeq", actionMessageSeq);
            parms.AddParamItem("@IncludeMatchedFlag", showMatchedValues);
            return RenvivikSqlServerConnect.GetSqlDataTable(parms);
        }

        /// <summary>
        /// Returns the community-member rows linked to the action message sequence.
        /// </summary>
        public static DataTable GetFieldsChangedCommunityMembers(int actionMessageSeq)
        {
            var parms = GetRenvivikSqlParameters("dbo.spsxfriCommunityXrefCommunityMembers");
            parms.AddParamItem("@ActionMessageSeq", actionMessageSeq);
            return RenvivikSqlServerConnect.GetSqlDataTable(parms);
        }

        public static DataTable GetTasksListWorkFlow(int taskID)
        {
            var parms = GetRenvivikSqlParameters("dbo.spsTasksWorkflow");
            parms.AddParamItem("@TasksSeq", taskID);
            return RenvivikSqlServerConnect.GetSqlDataTable(parms);
        }

        /// <summary>
        /// Supplies the task details DataTable used for the advanced tab.
        /// </summary>
        public static DataTable GetAdvancedTabTaskDetails(int taskID)
        {
            var parms = GetRenvivikSqlParameters("dbo.spsTaskDetails");
            parms.AddParamItem("@TasksSeq", taskID);
            return RenvivikSqlServerConnect.GetSqlDataTable(parms);
        }

        /// <summary>
        /// Returns related tasks for the given task sequence.
        /// </summary>
        public static DataTable GetRelatedTasks(int taskID)
        {
            RenvivikSqlParameters parms = GetRenvivikSqlParameters("dbo.spsActionMessageTaskRelated");
            parms.AddParamItem("@TasksSeq", taskID);
            return RenvivikSqlServerConnect.GetSqlDataTable(parms);
        }

        public static DataTable GetActionCentreUserPreferences(int userID)
        {
            RenvivikSqlParameters parms = GetRenvivikSqlParameters("dbo.spsActionUserPreferences");
            parms.AddParamItem("@ID", userID);
            return RenvivikSqlServerConnect.GetSqlDataTable(parms);
        }

        public static DataTable GetActionMessageDetails(int userID, int actionMessageSubscriberSeq, string dataSets)
        {
            RenvivikSqlParameters parms = GetRenvivikSqlParameters("dbo.spsActionMessageSubscriberPortal");
            parms.AddParamItem("@ID", userID);
            parms.AddParamItem("@FilterActionMessageSubscriberSeq", actionMessageSubscriberSeq);
            parms.AddParamItem("@DataSets", dataSets);
            return RenvivikSqlServerConnect.GetSqlDataTable(parms);
        }

        /// <summary>
        /// Lists the subscribers of a single action message.
        /// </summary>
        public static DataTable GetActionMessageSubscribers(int actionMessageSeq)
        {
            RenvivikSqlParameters parms = GetRenvivikSqlParameters("dbo.spsActionMessageSubscriberList");
            parms.AddParamItem("@ActionMessageSeq", actionMessageSeq);
            return RenvivikSqlServerConnect.GetSqlDataTable(parms);
        }

        /// <summary>
        /// Returns semester preference rows for a student in the given file year.
        /// </summary>
        public static DataTable GetSportsFileSemesterPreferencesDataTable(int studentID, int fileYear)
        {
            RenvivikSqlParameters parms = GetRenvivikSqlParameters("dbo.spsCoCurricularFileSemesterPreferences");
            parms.AddParamItem("@FileType", null);  // Always null as we are only concerned with Sports
            parms.AddParamItem("@StudentID", studentID);
            parms.AddParamItem("@FileYear", fileYear);
            return RenvivikSqlServerConnect.GetSqlDataTable(parms);
        }

        public static DataTable GetSportsElectivesForStudentDataTable(int studentID, int fileYear, int fileSemester)
        {
            RenvivikSqlParameters parms = GetRenvivikSqlParameters("dbo.spsCoCurricularElectivesForStudent");
            parms.AddParamItem("@FileType", null);  // Always null as we are only concerned with Sports
            parms.AddParamItem("@StudentID", studentID);
            parms.AddParamItem("@FileYear", fileYear);
            parms.AddParamItem("@FileSemester", fileSemester);
            return RenvivikSqlServerConnect.GetSqlDataTable(parms);
        }

        /// <summary>
        /// The method returns true whenever ExecuteSql returns. A failure can only surface as an
        /// exception thrown from that call, so callers never see false.
        /// </summary>
        public static bool SaveSportsElectivesForStudent(int studentID, int fileSemester, int preferenceNum, int electiveSubjectClassSeq)
        {
            RenvivikSqlParameters parms = GetRenvivikSqlParameters("dbo.spiCoCurricularElectivesForStudent");
            parms.AddParamItem("@FileType", null);  // Always null as we are only concerned with Sports
            parms.AddParamItem("@StudentID", studentID);
            parms.AddParamItem("@FileSemester", fileSemester);
            parms.AddParamItem("@SubjectClassesSeq", electiveSubjectClassSeq);
            parms.AddParamItem("@Preference", preferenceNum);
            RenvivikSqlServerConnect.ExecuteSql(parms);

            return true;
        }

        /// <summary>
        /// Only the first row's Prefix column is read. An empty result yields string.Empty rather
        /// than null, so callers can concatenate without checks.
        /// </summary>
        public static string GetMyDetailsPendingValuePrefix()
        {
            var parms = GetRenvivikSqlParameters("dbo.spsMyDetailsPendingValuePrefix");
            DataTable prefixData = RenvivikSqlServerConnect.GetSqlDataTable(parms);
            if (prefixData.IGotRows())
            {
                return prefixData.Rows[0]["Prefix"].IToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the same first-row, empty-on-no-rows pattern as GetMyDetailsPendingValuePrefix, but
        /// against the database-value procedure.
        /// </summary>
        public static string GetMyDetailsDatabaseValuePrefix()
        {
            var parms = GetRenvivikSqlParameters("dbo.spsMyDetailsDatabaseValuePrefix");
            DataTable prefixData = RenvivikSqlServerConnect.GetSqlDataTable(parms);
            if (prefixData.IGotRows())
            {
                return prefixData.Rows[0]["Prefix"].IToString();
            }
            return string.Empty;
        }

        public static string GetMedicalConditionDefaultVisibility()
        {
            var parms = GetRenvivikSqlParameters("dbo.LookupMedicalConditionVisibility");
            parms.AddParamItem("@DefaultPortalOnlyFlag", true);
            DataTable visibilityData = RenvivikSqlServerConnect.GetSqlDataTable(parms);
            if (visibilityData.IGotRows())
            {
                return visibilityData.Rows[0]["Code"].IToString();
            }
            return string.Empty;
        }

        public static DataTable GetCalendarAppointment(int id, DateTime fromDate, DateTime ToDate)
        {
            var parms = GetRenvivikSqlParameters("dbo.spsCalendarAppointmentWeb");
            parms.AddParamItem("@ID", id);
            parms.AddParamItem("@FromDateTime", fromDate);
            parms.AddParamItem("@ToDateTime", ToDate);
            return RenvivikSqlServerConnect.GetSqlDataTable(parms);
        }

        public static DataTable GetUserloginData(Guid idamGUID)
        {
            var parms = GetRenvivikSqlParameters("dbo.spsGetUserLoginData");
            parms.AddParamItem("@SelectByValue", DBNull.Value);
            parms.AddParamItem("@GUID", idamGUID);
            return RenvivikSqlServerConnect.GetSqlDataTable(parms);
        }

        public static DataTable GetUserloginData(string selectByValue)
        {
            var parms = GetRenvivikSqlParameters("dbo.spsGetUserLoginData");
            parms.AddParamItem("@SelectByValue", selectByValue);
            return RenvivikSqlServerConnect.GetSqlDataTable(parms);
        }

        public static DataTable GetConfirmationDetails(int id)
        {
            var parms = GetRenvivikSqlParameters("dbo.spsMyDetailsConfirmationPortal");
            parms.AddParamItem("@UserID", id);
            return RenvivikSqlServerConnect.GetSqlDataTable(parms);
        }

        public static void InsertMyDetailsConfirmation(Renvivik.Model.ConfirmationOfDetails.NewConfirmationModel newConfirmation)
        {
            var parms = GetRenvivikSqlParameters("dbo.spiMyDetailsConfirmation");
            parms.AddParamItem("@ID", newConfirmation.ConfirmeeID);
            parms.AddParamItem("@ConfirmationFlagID", newConfirmation.ConfirmationFlagID);
            // @ConfirmedDate is always sent as null. The other values come from the model
            // unchanged.
            parms.AddParamItem("@ConfirmedDate", null);
            parms.AddParamItem("@ConfirmedBy", newConfirmation.ConfirmedBy);
            parms.AddParamItem("@ModifiedBy", newConfirmation.ModifiedBy);
            parms.AddParamItem("@ManualReason", newConfirmation.ManualReason);
            parms.AddParamItem("@Snapshot", newConfirmation.Snapshot);
            RenvivikSqlServerConnect.ExecuteSql(parms);
        }

        /// <summary>
        /// Only the first row is returned. If the procedure produces no rows, Rows[0] throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static DataRow GetExcursionConfirmationTemplateData(int approverID, int attendeeID, int eventSeq)
        {
            var parms = GetRenvivikSqlParameters("dbo.spgExcursionConfirmationEmailTemplate");
            parms.AddParamItem("@ApproverID", approverID);
            parms.AddParamItem("@AttendeeID", attendeeID);
            parms.AddParamItem("@EventSeq", eventSeq);
            return RenvivikSqlServerConnect.GetSqlDataTable(parms).Rows[0];
        }

        public static int AddCommunityCorrespondence(Renvivik.Model.EmailAndCorrespondence.CommunityCorrespondenceModel m)
        {
            var parms = GetRenvivikSqlParameters("media.spiCommunityCorrespondence");
            parms.AddParamItem("@Type", m.Type);
            parms.AddParamItem("@Module", m.Module);
            parms.AddParamItem("@Subject", m.Subject);
            parms.AddParamItem("@Content", m.Content);
            parms.AddParamItem("@SenderID", GetCommunityPortalSystemID(parms.UserName));
            parms.AddParamItem("@SenderEmail", m.SenderEmail);
            parms.AddParamItem("@CC", m.Cc);
            parms.AddParamItem("@BCC", m.Bcc);
            parms.AddParamItem("@Recipients", m.Recipients);
            parms.AddParamItem("@ClassificationCode", m.ClassificationCode);
            // This is declared as an output parameter with no input value. The procedure fills it,
            // and it is read back only after ExecuteSql has run.
            parms.AddParamItem("@CommunityCorrespondenceSeq", null, ParameterDirection.Output);
            RenvivikSqlServerConnect.ExecuteSql(parms);
            return Convert.ToInt32(parms.OutputParamValue("@CommunityCorrespondenceSeq"));

        }

        /// <summary>
        /// Adds one recipient row per call. m.CommunityCorrespondenceSeq must refer to a header
        /// already inserted, such as the value returned by AddCommunityCorrespondence.
        /// </summary>
        public static void AddCommunityCorrespondenceRecipients(Renvivik.Model.EmailAndCorrespondence.CommunityCorrespondenceRecipientsModel m)
        {
            var parms = GetRenvivikSqlParameters("media.spiCommunityCorrespondenceRecipients");
            parms.AddParamItem("@CommunityCorrespondenceSeq", m.CommunityCorrespondenceSeq);
            parms.AddParamItem("@RecipientID", m.RecipientID);
            parms.AddParamItem("@RecipientPhoneNo", m.RecipientPhoneNo);
            parms.AddParamItem("@RecipientEmail", m.RecipientEmail);
            parms.AddParamItem("@Subject", m.Subject);
            parms.AddParamItem("@Content", m.Content);
            parms.AddParamItem("@SentFlag", m.SentFlag);
            RenvivikSqlServerConnect.ExecuteSql(parms);
        }

        public static int GetCommunityPortalSystemID(string username)
        {
            // A null username becomes an empty string before binding. The result is column 0 of
            // the first row. Field<int> throws InvalidCastException if the function returns NULL,
            // and Rows[0] throws if no row comes back.
            return RunGeneralQuery("SELECT dbo.fnGetConfigUserID(@UserName)", new Dictionary<string, object>()
                {
                    {"@UserName", username ?? string.Empty}
                }).Rows[0].Field<int>(0);
        }

        public static bool IsModuleInstalled(string moduleCode)
        {
            // Follows the same pattern as GetCommunityPortalSystemID, but reads column 0 as a
            // bool. A null module code is sent as an empty string.
            return RunGeneralQuery("SELECT dbo.fnIsModuleInstalled(@ModuleCode)", new Dictionary<string, object>()
                {
                    {"@ModuleCode", moduleCode ?? string.Empty}
                }).Rows[0].Field<bool>(0);
        }

        public static string GetDocumentClassificationCode(string synergyMeaning)
        {
            // retVal starts as an empty string so that the no-rows case returns it without further
            // branching.
            var retVal = string.Empty;

            var parms = GetRenvivikSqlParameters("dbo.spsDocumentClassificationCode");
            parms.AddParamItem("@SynergyMeaning", synergyMeaning);

            var result = RenvivikSqlServerConnect.GetSqlDataTable(parms);
            // Passing the empty string to IToString gives the default used for the Code value.
            if (result.Rows.IAny())
            {
                retVal = result.Rows[0]["Code"].IToString("");
            }

            return retVal;

        }

        /// <summary>
        /// Returns the whole DataTable rather than a single ID value. Reading the column is left to
        /// the caller.
        /// </summary>
        public static DataTable GetCommunityAddressID(int communityID)
        {
            var parms = GetRenvivikSqlParameters("dbo.spsCommunityAddressID");
            parms.AddParamItem("@CommunityID", communityID);
            return RenvivikSqlServerConnect.GetSqlDataTable(parms);
        }
        #endregion
    }
}
