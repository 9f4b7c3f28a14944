/*
 * Wraps stored-procedure calls for action-centre tasks, sports and co-curricular classes, teams,
 * students and schedules, and events and excursions, as part of the static DataAccessManager. Most
 * methods follow one pattern: GetRenvivikSqlParams names the procedure, AddParamItem attaches
 * named inputs, and the result comes back through GetSqlDataTable as a DataTable. Methods that
 * write, or that need a value back, call ExecuteSQL and then read an Output parameter from the
 * same parameter object, so the output is read only after execution. The only shared state read
 * here is the session configuration, consulted in the payroll branch of the changed-fields lookup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Renvivik.Common;
using Renvivik.Extensions;
using Renvivik.Interface;
using Renvivik.Model;
using Renvivik.Utilities;

// ReSharper disable MethodOverloadWithOptionalParameter
// ReSharper disable InconsistentNaming
// ReSharper disable once CheckNamespace
namespace Renvivik.Database
{
    public static partial class DataAccessManager
    {

        public static DataTable GetFieldsChangedForTasks(int actionMessageSeq, bool showMatchedValues, bool payrollAuthenticateFlag, out bool showMatchedOverrideFlag)
        {
            // Assigned first because only the staff-details branch and the finance-enabled payroll
            // branch write it; every other path returns with it still false.
            showMatchedOverrideFlag = false;
            // The message type is looked up from the action message sequence, so the caller only
            // needs the sequence to get the right field set.
            var messageTypeCode = GetMessageTypeCodeForActionMessage(actionMessageSeq);
            var financeDatabaseInUse = false;                            // Is the Finance Database in use?

            switch (messageTypeCode)
            {
                case "SYSINT_SIF_StaffDetails_T":
                    {
                        // Staff details come from the main database and are the only branch here
                        // that always returns an override value.
                        var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsxfriStaffDetails");
                        renvivikSqlParams.AddParamItem("@ActionMessageSeq", actionMessageSeq);
                        renvivikSqlParams.AddParamItem("@IncludeMatchedFlag", showMatchedValues);

                        // Added as Output with a null input so the procedure can report a value
                        // that is read back after ExecuteSQL.
                        renvivikSqlParams.AddParamItem("@ShowMatchedOverrideFlag", null, ParameterDirection.Output);

                        ExecuteSQL(renvivikSqlParams);

                        // Read after ExecuteSQL because the output parameter has no value until
                        // the procedure has run; IToBool turns the returned object into the out
                        // flag.
                        showMatchedOverrideFlag = renvivikSqlParams.OutputParamValue("@ShowMatchedOverrideFlag").IToBool();

                        return GetSqlDataTable(renvivikSqlParams);
                    }
                // Payroll data is served only from the finance procedure, and only when the
                // finance database is in use and the caller has passed payroll authentication.
                case "SYSINT_SIF_StaffPayrollDetails_T":
                    var staffPayrollDataTable = new DataTable();
                    var configFileDatabase = DataAccessManager.GetSessionModel().ConfigFileDatabase;
                    // Finance counts as in use only when the configuration is a single database
                    // and finance permission is also set. For example, SingleDatabaseFlag false
                    // with FinancePermissionFlag true gives false, and no payroll query runs.
                    financeDatabaseInUse = configFileDatabase.SingleDatabaseFlag ? configFileDatabase.FinancePermissionFlag : false;
                    // Both conditions must hold; if either is false the method skips the query and
                    // the flag stays false.
                    if (financeDatabaseInUse && payrollAuthenticateFlag)
                    {
                        // Uses the finance parameter builder rather than GetRenvivikSqlParams, so
                        // this call goes through the finance connection with a finance-schema
                        // procedure.
                        var renvivikSqlParams = GetRenvivikSqlParamsFinance("finance.spsxfriStaffPayroll");
                        renvivikSqlParams.AddParamItem("@ActionMessageSeq", actionMessageSeq);
                        renvivikSqlParams.AddParamItem("@IncludeMatchedFlag", showMatchedValues);

                        renvivikSqlParams.AddParamItem("@ShowMatchedOverrideFlag", null, ParameterDirection.Output);

                        ExecuteSQL(renvivikSqlParams);

                        showMatchedOverrideFlag = renvivikSqlParams.OutputParamValue("@ShowMatchedOverrideFlag").IToBool();

                        staffPayrollDataTable = GetSqlDataTable(renvivikSqlParams);
                    }
                    // When the query is skipped, the freshly constructed DataTable has no columns
                    // and no rows, which callers receive in place of payroll data.
                    return staffPayrollDataTable;           //Empty data table required
                // Any other message type is handled as a community cross-reference change. No
                // output parameter is added here, so showMatchedOverrideFlag stays false.
                default:
                    {
                        var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsxfriCommunityXref");
                        renvivikSqlParams.AddParamItem("@ActionMessageSeq", actionMessageSeq);
                        renvivikSqlParams.AddParamItem("@IncludeMatchedFlag", showMatchedValues);

                        return GetSqlDataTable(renvivikSqlParams);
                    }
            }
        }

        /// <summary>
        /// Returns the community members linked to a cross-reference action message, keyed only by
        /// the message sequence.
        /// </summary>
        public static DataTable GetFieldsChangedCommunityMembers(int actionMessageSeq)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsxfriCommunityXrefCommunityMembers");
            renvivikSqlParams.AddParamItem("@ActionMessageSeq", actionMessageSeq);
            return GetSqlDataTable(renvivikSqlParams);
        }

        public static DataTable GetTasksListWorkFlow(int taskID)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsTasksWorkflow");
            renvivikSqlParams.AddParamItem("@TasksSeq", taskID);
            return GetSqlDataTable(renvivikSqlParams);
        }

        /// <summary>
        /// Resolves the task that owns an action message by reading TasksSeq from the first row the
        /// action-message lookup returns.
        /// </summary>
        public static int GetTaskIDForActionMessage(int actionMessageSeq)
        {
            // Zero is the result when the message is not found, so callers receive 0 rather than
            // an exception for an unknown sequence.
            var taskID = 0;
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsActionMessage");
            renvivikSqlParams.AddParamItem("@Seq", actionMessageSeq);
            var actionMessageResult = DataAccessManager.GetSqlDataTable(renvivikSqlParams);

            // Guards the row access; with several rows only the first is used.
            if (actionMessageResult.Rows.Count > 0)
            {
                taskID = actionMessageResult.Rows[0]["TasksSeq"].IToInt();
            }

            return taskID;
        }

        /// <summary>
        /// Returns the detail rows shown on the advanced tab for a task.
        /// </summary>
        public static DataTable GetAdvancedTabTaskDetails(int taskID)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsTaskDetails");
            renvivikSqlParams.AddParamItem("@TasksSeq", taskID);
            return GetSqlDataTable(renvivikSqlParams);
        }

        /// <summary>
        /// Lists tasks related to the given task through action messages.
        /// </summary>
        public static DataTable GetRelatedTasks(int taskID)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsActionMessageTaskRelated");
            renvivikSqlParams.AddParamItem("@TasksSeq", taskID);
            return GetSqlDataTable(renvivikSqlParams);
        }

        /// <summary>
        /// Calls the config-users procedure with no filter, so the whole list it returns is offered
        /// for reallocation.
        /// </summary>
        public static DataTable GetConfigUsersForTaskReallocate()
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsConfigUsers");
            return GetSqlDataTable(renvivikSqlParams);
        }

        public static DataTable GetTaskLinkTypes()
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsTaskLinkType");
            return GetSqlDataTable(renvivikSqlParams);
        }

        public static DataTable GetActionCentreUserPreferences(int userID)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsActionUserPreferences");
            renvivikSqlParams.AddParamItem("@ID", userID);
            return GetSqlDataTable(renvivikSqlParams);
        }

        public static void SwapTaskPositions(int taskID, int swapNodeSeq)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spuTasksSwapSort");
            renvivikSqlParams.AddParamItem("@TasksSeq1", taskID);
            renvivikSqlParams.AddParamItem("@TasksSeq2", swapNodeSeq);
            ExecuteSQL(renvivikSqlParams);
        }

        /// <summary>
        /// Lists the sports/co-curricular file-type programs available to a user; the module code
        /// is fixed, so programs of other modules are not returned.
        /// </summary>
        public static DataTable GetSportsCoCurricularFileTypeProgramDataTable(string userName)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("spsFileTypeProgramForUser");
            renvivikSqlParams.AddParamItem("@ModuleCode", "SPTCOCUR");
            renvivikSqlParams.AddParamItem("@UserName", userName);
            return GetSqlDataTable(renvivikSqlParams);
        }

        /// <summary>
        /// Reads one program by code through the same procedure as the per-user list, mapped to
        /// SpsFileTypeProgram. ElementAt(0) throws ArgumentOutOfRangeException when no row matches,
        /// so an unknown code fails rather than returning null.
        /// </summary>
        public static SpsFileTypeProgram GetSportsCoCurricularFileTypeProgramModel(string fileTypeProgramCode)
        {
            IConnectionPropertiesReadOnly database = null;
            return Query<SpsFileTypeProgram>("spsFileTypeProgramForUser", database, new Dictionary<string, object> { { "@Code", fileTypeProgramCode }, { "@ModuleCode", "SPTCOCUR" } }).ElementAt(0);
        }

        /// <summary>
        /// Searches subject classes using every criteria field; the search is always limited to
        /// sports and co-curricular classes by the fixed flag.
        /// </summary>
        public static DataTable GetSportsCoCurricularSubjectClassesDataTable(SportsCocurricularClassSearchCriteriaModel searchCriteriaModel)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spSubjectClassesSet");
            renvivikSqlParams.AddParamItem("@FileType", searchCriteriaModel.FileType);
            renvivikSqlParams.AddParamItem("@FileYear", searchCriteriaModel.FileYear);
            renvivikSqlParams.AddParamItem("@FileSemester", searchCriteriaModel.FileSemester);
            renvivikSqlParams.AddParamItem("@ClassCampus", searchCriteriaModel.Campus);
            renvivikSqlParams.AddParamItem("@ClassCode", searchCriteriaModel.ClassCode);
            renvivikSqlParams.AddParamItem("@Description", searchCriteriaModel.ClassDescription);
            renvivikSqlParams.AddParamItem("@SchoolStaffCode", searchCriteriaModel.StaffCode);
            renvivikSqlParams.AddParamItem("@SubjectClassesSeq", searchCriteriaModel.SubjectClassesSeq);
            renvivikSqlParams.AddParamItem("@YearLevel", searchCriteriaModel.YearLevel);
            renvivikSqlParams.AddParamItem("@SportsCoCurricularFlag", true);
            return GetSqlDataTable(renvivikSqlParams);
        }

        /// <summary>
        /// Returns the levels found for classes in a file, semester, campus and year level; class
        /// code, staff and description are not passed here.
        /// </summary>
        public static DataTable GetSportsCoCurricularSubjectClassesLevelsDataTable(SportsCocurricularClassSearchCriteriaModel searchCriteriaModel)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsSubjectClassesLevels");
            renvivikSqlParams.AddParamItem("@FileType", searchCriteriaModel.FileType);
            renvivikSqlParams.AddParamItem("@FileYear", searchCriteriaModel.FileYear);
            renvivikSqlParams.AddParamItem("@FileSemester", searchCriteriaModel.FileSemester);
            renvivikSqlParams.AddParamItem("@ClassCampus", searchCriteriaModel.Campus);
            renvivikSqlParams.AddParamItem("@YearLevel", searchCriteriaModel.YearLevel);
            return GetSqlDataTable(renvivikSqlParams);
        }

        /// <summary>
        /// Loads a single subject class by sequence with a different procedure from the criteria
        /// search of the same name.
        /// </summary>
        public static DataTable GetSportsCoCurricularSubjectClassesDataTable(int subjectClassesSeq)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsSubjectClasses");
            renvivikSqlParams.AddParamItem("@SubjectClassesSeq", subjectClassesSeq);
            return GetSqlDataTable(renvivikSqlParams);
        }

        /// <summary>
        /// Returns the maintenance record for one co-curricular class.
        /// </summary>
        public static DataTable GetSportsCoCurricularSubjectClassMaintModelDataTable(int subjectClassesSeq)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsSubjectClassCoCurricularUno");
            renvivikSqlParams.AddParamItem("@SubjectClassesSeq", subjectClassesSeq);
            return GetSqlDataTable(renvivikSqlParams);
        }

        /// <summary>
        /// Returns the child teams under a master class; the three flags decide whether the master
        /// class row, the unallocated class row and students who have left are included in the same
        /// result.
        /// </summary>
        public static DataTable GetSportsCoCurricularChildTeamsDataTable(int subjectClassesSeq, bool includeMasterClassInDataset, bool includeUnallocatedClassInDataset, bool includeStudentsLeftFlag)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsSubjectClassesCoCurricularChild");
            renvivikSqlParams.AddParamItem("@MasterSubjectClassesSeq", subjectClassesSeq);
            renvivikSqlParams.AddParamItem("@IncludeMasterClassInDataset", includeMasterClassInDataset);
            renvivikSqlParams.AddParamItem("@IncludeUnallocatedClassInDataset", includeUnallocatedClassInDataset);
            renvivikSqlParams.AddParamItem("@IncludeStudentsLeftFlag", includeStudentsLeftFlag);
            return GetSqlDataTable(renvivikSqlParams);
        }
        /// <summary>
        /// Looks up the positions available for a class's learning area.
        /// </summary>
        public static DataTable GetSportsCoCurricularPositionsDataTable(int subjectClassesSeq)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.LookupLearningAreaPosition");
            renvivikSqlParams.AddParamItem("@SubjectClassesSeq", subjectClassesSeq);
            return GetSqlDataTable(renvivikSqlParams);
        }

        /// <summary>
        /// Inserts a class and returns its new sequence both as the return value and through the
        /// out parameter, so either can be used.
        /// </summary>
        public static int InsertSportsCoCurricularSubjectClass(SubjectClassesRecord subjClassesRec, out int aSubjectClassesSeqOut)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spiSubjectClasses");
            renvivikSqlParams.AddParamItem("@FileType", subjClassesRec.FileType);
            renvivikSqlParams.AddParamItem("@FileYear", subjClassesRec.FileYear);
            renvivikSqlParams.AddParamItem("@FileSemester", subjClassesRec.FileSemester);
            renvivikSqlParams.AddParamItem("@ClassCampus", subjClassesRec.ClassCampus);
            renvivikSqlParams.AddParamItem("@ClassCode", subjClassesRec.ClassCode);
            renvivikSqlParams.AddParamItem("@Description", subjClassesRec.Description);
            renvivikSqlParams.AddParamItem("@StaffID", subjClassesRec.StaffID);
            // Filled by the procedure with the new sequence and read only after ExecuteSQL.
            renvivikSqlParams.AddParamItem("@SubjectClassesSeqOut", null, ParameterDirection.Output);

            ExecuteSQL(renvivikSqlParams);

            // Convert.ToInt32 turns a null output into 0, while a DBNull value throws
            // InvalidCastException.
            aSubjectClassesSeqOut = Convert.ToInt32(renvivikSqlParams.OutputParamValue("@SubjectClassesSeqOut"));

            return aSubjectClassesSeqOut;
        }

        /// <summary>
        /// Lists the students of one class. specialMode, fileType and ageAtFormat are passed
        /// through to the procedure unchanged.
        /// </summary>
        public static DataTable GetSportsClassStudentDataTable(int aSubjectClassesSeq, bool includeStudentsLeftFlag, string specialMode, string fileType, string ageAtFormat)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsClassStudentCoCurricular");
            renvivikSqlParams.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);
            renvivikSqlParams.AddParamItem("@IncludeStudentsLeftFlag", includeStudentsLeftFlag);
            renvivikSqlParams.AddParamItem("@SpecialMode", specialMode);
            renvivikSqlParams.AddParamItem("@FileType", fileType);
            renvivikSqlParams.AddParamItem("@AgeAtFormat", ageAtFormat);
            return GetSqlDataTable(renvivikSqlParams);
        }

        /// <summary>
        /// Lists students across a whole file, semester and campus for one program, narrowed by
        /// boarder type, left and stopped flags, and optional surname and preferred-name text.
        /// </summary>
        public static DataTable GetSportsClassStudentAllDataTable(bool aIncludeStudentsLeftFlag, string aSportsCoCurricularFileTypeProgramCode, string fileType, string fileYear, string fileSemester, string classCampus, string boarderType, bool includeStudentsStoppedFlag, string surname, string preferred)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsClassStudentCoCurricularAllMode");
            renvivikSqlParams.AddParamItem("@FileType", fileType);
            renvivikSqlParams.AddParamItem("@FileYear", fileYear);
            renvivikSqlParams.AddParamItem("@FileSemester", fileSemester);
            renvivikSqlParams.AddParamItem("@ClassCampus", classCampus);
            renvivikSqlParams.AddParamItem("@BoarderType", boarderType);
            renvivikSqlParams.AddParamItem("@IncludeStudentsLeftFlag", aIncludeStudentsLeftFlag);
            renvivikSqlParams.AddParamItem("@SportsCoCurricularFileTypeProgramCode", aSportsCoCurricularFileTypeProgramCode);
            renvivikSqlParams.AddParamItem("@IncludeStudentsStoppedFlag", includeStudentsStoppedFlag);
            renvivikSqlParams.AddParamItem("@Surname", surname);
            renvivikSqlParams.AddParamItem("@Preferred", preferred);
            return GetSqlDataTable(renvivikSqlParams);
        }

        /// <summary>
        /// Returns the schedule of one class, always sorted ascending; the two flags add filters
        /// independently and can be combined.
        /// </summary>
        public static DataTable GetSportsCoCurricularScheduledEventsDataTable(int subjectClassesSeq, bool showCurrentSchedulesOnlyFlag, bool showFutureSchedulesOnlyFlag)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsSubjectClassScheduleCoCurricular");
            renvivikSqlParams.AddParamItem("@SubjectClassesSeq", subjectClassesSeq);
            // With the future-only flag, @DateFrom is today's local date at midnight, so events
            // earlier today are still included; without it no date bound is sent.
            if (showFutureSchedulesOnlyFlag)
            {
                renvivikSqlParams.AddParamItem("@DateFrom", DateTime.Today);
            }

            // The current-schedules filter is requested through @SpecialMode, not through a date
            // parameter.
            if (showCurrentSchedulesOnlyFlag)
            {
                renvivikSqlParams.AddParamItem("@SpecialMode", "CurrentSchedules");
            }

            renvivikSqlParams.AddParamItem("@SortAscendingFlag", true);

            return GetSqlDataTable(renvivikSqlParams);
        }

        /// <summary>
        /// Uses the same schedule procedure as the single-class method but scopes by file, semester
        /// and campus; the nullable dates and the special mode are always sent, even when null.
        /// </summary>
        public static DataTable GetSportsCoCurricularAllScheduledEventsDataTable(string fileType, string fileYear, string fileSemester, string classCampus, string specialMode, DateTime? dateFrom, DateTime? dateTo)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsSubjectClassScheduleCoCurricular");
            renvivikSqlParams.AddParamItem("@FileType", fileType);
            renvivikSqlParams.AddParamItem("@FileYear", fileYear);
            renvivikSqlParams.AddParamItem("@FileSemester", fileSemester);
            renvivikSqlParams.AddParamItem("@ClassCampus", classCampus);
            renvivikSqlParams.AddParamItem("@SpecialMode", specialMode);
            renvivikSqlParams.AddParamItem("@DateFrom", dateFrom);
            renvivikSqlParams.AddParamItem("@DateTo", dateTo);
            renvivikSqlParams.AddParamItem("@SortAscendingFlag", true);

            return GetSqlDataTable(renvivikSqlParams);
        }
        /// <summary>
        /// Returns the students attached to one scheduled slot.
        /// </summary>
        public static DataTable GetSportsCoCurricularScheduledEventsStudentsDataTable(int staffScheduleSeq)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsStaffScheduleSlotStudentsCoCurricular");
            renvivikSqlParams.AddParamItem("@StaffScheduleSeq", staffScheduleSeq);
            return GetSqlDataTable(renvivikSqlParams);
        }
        /// <summary>
        /// Returns the attributes already assigned to an event; the method below returns those it
        /// does not use.
        /// </summary>
        public static DataTable GetEventAttributes(int eventsSeq)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsEventAttributes");
            renvivikSqlParams.AddParamItem("@EventsSeq", eventsSeq);
            return GetSqlDataTable(renvivikSqlParams);
        }
        public static DataTable GetEventAttributesNotUsed(int eventsSeq)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsEventAttributesNotUsed");
            renvivikSqlParams.AddParamItem("@EventsSeq", eventsSeq);
            return GetSqlDataTable(renvivikSqlParams);
        }

        /// <summary>
        /// Reads level-three online payment options for a level-two payment type within one
        /// database code.
        /// </summary>
        public static DataTable GetEventInformation(string onlinePaymentLevelTwoRefPaymentTypeCode, string synDatabaseCode)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsOnlinePaymentOptionLevelThree");
            renvivikSqlParams.AddParamItem("@OnlinePaymentLevelTwoRefPaymentTypeCode", onlinePaymentLevelTwoRefPaymentTypeCode);
            renvivikSqlParams.AddParamItem("@SynDatabaseCode", synDatabaseCode);
            return GetSqlDataTable(renvivikSqlParams);
        }

        
        /// <summary>
        /// Returns the master list of event attributes, with no filter.
        /// </summary>
        public static DataTable GetEventMasterAttributes()
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsEventMasterAttributes");
            return GetSqlDataTable(renvivikSqlParams);
        }
        /// <summary>
        /// Event details by sequence; the overload below calls the same procedure keyed by event
        /// code.
        /// </summary>
        public static DataTable GetEventDetails(int eventsSeq)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsEventDetails");
            renvivikSqlParams.AddParamItem("@EventsSeq", eventsSeq);
            return GetSqlDataTable(renvivikSqlParams);
        }

        public static DataTable GetEventDetails(string eventCode)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsEventDetails");
            renvivikSqlParams.AddParamItem("@EventCode", eventCode);
            return GetSqlDataTable(renvivikSqlParams);
        }
        /// <summary>
        /// Decides from the row count of the gateway procedure alone; the columns of the result are
        /// never read.
        /// </summary>
        public static bool IsGatewayProviderConfigured()
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsGatewayProviderConfigured");
            var result = GetSqlDataTable(renvivikSqlParams);
            return result.Rows.Count > 0 ? false : true;
        }
        /// <summary>
        /// Counts the people currently on an event for the given status; the result comes back as a
        /// table, not a number.
        /// </summary>
        public static DataTable GetEventCurrentPeopleCount(int eventsSeq, string eventStatus)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsCommunityEventsCurrentPeopleCount");
            renvivikSqlParams.AddParamItem("@EventsSeq", eventsSeq);
            renvivikSqlParams.AddParamItem("@EventsStatus", eventStatus);
            return GetSqlDataTable(renvivikSqlParams);
        }
        /// <summary>
        /// Returns the organisers of one event.
        /// </summary>
        public static DataTable GetEventOrganisers(int eventsSeq)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsEventOrganisers");
            renvivikSqlParams.AddParamItem("@EventsSeq", eventsSeq);
            return GetSqlDataTable(renvivikSqlParams);
        }

        /// <summary>
        /// Copies an existing excursion, found by code, into a new event with a new code and
        /// description; each flag decides whether that part of the source is copied. Returns the
        /// new event sequence from the output parameter, which becomes 0 if the procedure leaves it
        /// null.
        /// </summary>
        public static int CopyExcursion(ExcursionCopyModel copyExcursion)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spiCopyExcursion");
            renvivikSqlParams.AddParamItem("@CopyFromEventCode", copyExcursion.CopyFromEventCode);
            renvivikSqlParams.AddParamItem("@NewEventCode", copyExcursion.NewEventCode);
            renvivikSqlParams.AddParamItem("@NewEventDescription", copyExcursion.NewEventDescription);
            renvivikSqlParams.AddParamItem("@DetailsFlag", copyExcursion.DetailsFlag);
            renvivikSqlParams.AddParamItem("@DetailsDatesFlag", copyExcursion.DetailsDatesFlag);
            renvivikSqlParams.AddParamItem("@ExcursionStatusFlag", copyExcursion.ExcursionStatusFlag);
            renvivikSqlParams.AddParamItem("@LocationFlag", copyExcursion.LocationFlag);
            renvivikSqlParams.AddParamItem("@AttributesFlag", copyExcursion.AttributesFlag);
            renvivikSqlParams.AddParamItem("@OrganisersFlag", copyExcursion.OrganisersFlag);
            renvivikSqlParams.AddParamItem("@AttendeesFlag", copyExcursion.AttendeesFlag);
            renvivikSqlParams.AddParamItem("@AttendeesStaffFlag", copyExcursion.AttendeesStaffFlag);
            renvivikSqlParams.AddParamItem("@AttendeesAssistantFlag", copyExcursion.AttendeesAssistantFlag);
            renvivikSqlParams.AddParamItem("@UpdateOfDetailsFlag", copyExcursion.UpdateOfDetailsFlag);
            renvivikSqlParams.AddParamItem("@ConsentFlag", copyExcursion.ConsentFlag);
            renvivikSqlParams.AddParamItem("@RequiredResourcesFlag", copyExcursion.RequiredResourcesFlag);
            renvivikSqlParams.AddParamItem("@WebFlag", copyExcursion.WebFlag);
            renvivikSqlParams.AddParamItem("@WebDatesFlag", copyExcursion.WebDatesFlag);
            renvivikSqlParams.AddParamItem("@NotificationsFlag", copyExcursion.NotificationsFlag);
            renvivikSqlParams.AddParamItem("@RisksFlag", copyExcursion.RisksFlag);
            renvivikSqlParams.AddParamItem("@GroupFlag", copyExcursion.GroupFlag);
            renvivikSqlParams.AddParamItem("@DocmanFlag", copyExcursion.DocmanFlag);
            renvivikSqlParams.AddParamItem("@NewCreatedEventsSeq", null, ParameterDirection.Output);
            ExecuteSQL(renvivikSqlParams);
            return Convert.ToInt32(renvivikSqlParams.OutputParamValue("@NewCreatedEventsSeq"));
        }

        public static DataTable GetEventLocation(int eventsSeq)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsEventLocation");
            renvivikSqlParams.AddParamItem("@EventSeq", eventsSeq);
            return GetSqlDataTable(renvivikSqlParams);
        }

        /// <summary>
        /// Saves an event's location settings: the three flags choose which location parts are
        /// included, plus a contact and a location code.
        /// </summary>
        public static void UpdateEventLocation(EventLocationModel eventLocation)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spuEventLocation");
            renvivikSqlParams.AddParamItem("@EventSeq", eventLocation.EventsSeq);
            renvivikSqlParams.AddParamItem("@IncludeLocationHTMLFlag", eventLocation.IncludeLocationHTMLFlag);
            renvivikSqlParams.AddParamItem("@IncludeLocationDescriptionFlag", eventLocation.IncludeLocationDescriptionFlag);
            renvivikSqlParams.AddParamItem("@IncludeLocationAddressFlag", eventLocation.IncludeLocationAddressFlag);
            renvivikSqlParams.AddParamItem("@LocationContact", eventLocation.LocationContact);
            renvivikSqlParams.AddParamItem("@LocationCode", eventLocation.LocationCode);
            ExecuteSQL(renvivikSqlParams);
        }

        /// <summary>
        /// Sends the whole DataTable as a table-valued parameter, so its columns must line up with
        /// the TSpiEventImmunisation table type for SQL Server to accept it.
        /// </summary>
        public static int UpdateEventImmunisation(DataTable EventImmunisation)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spiEventImmunisation");
            renvivikSqlParams.AddParamItem("@spiEventImmunisation", EventImmunisation, p =>
            {
                p.TableFlag = true;
                p.TableTypeName = "TSpiEventImmunisation";
            });
            ExecuteSQL(renvivikSqlParams);
            return 0;
        }

        /// <summary>
        /// Searches community records by ID, surname, first given name, company and staff code.
        /// </summary>
        public static DataTable GetGeneralSearchResults(string searchID, string searchSurname, string searchGiven1, string searchCompany, string searchStaffCode)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spsCommunity");
            renvivikSqlParams.AddParamItem("@ID", searchID);
            renvivikSqlParams.AddParamItem("@Surname", searchSurname);
            renvivikSqlParams.AddParamItem("@Given1", searchGiven1);
            renvivikSqlParams.AddParamItem("@OccupCompany", searchCompany);
            renvivikSqlParams.AddParamItem("@SchoolStaffCode", searchStaffCode);
            renvivikSqlParams.AddParamItem("@UseConstitSecurityFlag", true); // True or False value, False returns all records
            return GetSqlDataTable(renvivikSqlParams);
        }

        /// <summary>
        /// Passes the medical-condition rows as one table-valued parameter of type
        /// TSpiEventMedicalCondition, so the DataTable's columns must match that type.
        /// </summary>
        public static int UpdateEventMedicalCondition(DataTable EventMedicalCondition)
        {
            var renvivikSqlParams = GetRenvivikSqlParams("dbo.spiEventMedicalCondition");
            renvivikSqlParams.AddParamItem("@spiEventMedicalCondition", EventMedicalCondition, p =>
            {
                p.TableFlag = true;
                p.TableTypeName = "TSpiEventMedicalCondition";
            });
            ExecuteSQL(renvivikSqlParams);
            return 0;
        }

    }
}
