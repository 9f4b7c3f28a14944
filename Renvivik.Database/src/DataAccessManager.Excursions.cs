/*
 * Wraps stored procedures for excursions, event consents and abilities, notification logs,
 * bulk-entry sessions, parent-teacher interview notes, dashboard tiles and details confirmation.
 * Most methods work the same way: GetRenvivikSqlParams names the procedure, AddParamItem attaches
 * the inputs, and the set is run through ExecuteSQL, GetSqlDataTable or GetSqlDataSet. Output and
 * input-output parameters are read with OutputParamValue only after that run, because the values
 * exist only once the procedure has executed. The methods share no state in this class part; each
 * builds its own parameter set per call. GetRestrictedRedColourRGB is the exception, reading a
 * cached-style lookup table instead of calling a procedure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.Model.ConfirmationOfDetails;
using Renvivik.Utilities;
using System.Web;
using System.Web.Hosting;

namespace Renvivik.Database
{
    public static partial class DataAccessManager
    {
        #region EventGeneralConsent

        /// <summary>
        /// Sends the whole DataTable to the procedure as one table-valued parameter, so every row
        /// is written in a single call rather than one call per row.
        /// </summary>
        public static int UpdateEventGeneralConsent(DataTable EventGeneralConsent)
        {
            var param = GetRenvivikSqlParams("dbo.spiEventGeneralConsent");
            // TableFlag marks the value as a table, and TableTypeName must match the user-defined
            // table type the procedure expects; the DataTable's columns have to line up with that
            // type or the call fails at the database.
            param.AddParamItem("@spiEventGeneralConsent", EventGeneralConsent, p =>
            {
                p.TableFlag = true;
                p.TableTypeName = "TSpiEventGeneralConsent";
            });

            ExecuteSQL(param);

            // The result is the constant 0 whatever the procedure did, so callers cannot use it as
            // a row count or success flag.
            return 0;
        }

        #endregion

        #region EventAbility

        /// <summary>
        /// Update EventAbilityDetails
        /// </summary>
        /// <param name="EventAbility"></param>
        public static int UpdateEventAbility(DataTable EventAbility)
        {
            // Same table-valued pattern as UpdateEventGeneralConsent, but bound to the
            // TSpiEventAbility type, so the DataTable needs that type's column layout.
            var param = GetRenvivikSqlParams("dbo.spiEventAbility");
            param.AddParamItem("@spiEventAbility", EventAbility, p =>
            {
                p.TableFlag = true;
                p.TableTypeName = "TSpiEventAbility";
            });

            ExecuteSQL(param);

            return 0;
        }

        #endregion

        #region EventConsents

        /// <summary>
        /// Returns a DataSet rather than a DataTable, so every result set the procedure emits comes
        /// back, one table each, in the order it produces them.
        /// </summary>
        public static DataSet GetEventConsents(int eventsSeq)
        {
            var param = GetRenvivikSqlParams("dbo.spsEventConsents");
            param.AddParamItem("@EventsSeq", eventsSeq);

            return GetSqlDataSet(param);
        }

        #endregion

        #region Excursions

        /// <summary>
        /// Get Excursion list of Attendees
        /// </summary>
        /// <param name="eventsSeq"></param>
        /// <param name="attendeeType"></param>
        /// <param name="statusCode"></param>
        /// <param name="constitsCSV"></param>
        /// <param name="NoConsentStatusOnly"></param>
        /// <returns>List of EventAttendees.</returns>
        public static DataTable GetExcursionAttendees(int eventsSeq, string attendeeType, string statusCode, string constitsCSV = "", bool NoConsentStatusOnly = false)
        {
            // Every filter is sent on each call, including the optional ones, so the procedure
            // always receives the CSV and the flag with their default values when the caller
            // leaves them out.
            var param = GetRenvivikSqlParams("dbo.spsExcursionAttendees");

            param.AddParamItem("@EventsSeq", eventsSeq);
            param.AddParamItem("@AttendeeType", attendeeType);
            param.AddParamItem("@StatusCode", statusCode);
            param.AddParamItem("@WithConstitTypesCSV", constitsCSV);
            param.AddParamItem("@NoConsentStatusOnly", NoConsentStatusOnly);

            return GetSqlDataTable(param);
        }

        /// <summary>
        /// The nullable flag lets callers pass null for the absence-event filter, which is passed
        /// straight to AddParamItem; the result is a DataSet, so more than one result set may come
        /// back.
        /// </summary>
        public static DataSet GetExcursionAbsences(int eventsSeq, string attendingStatuscode, bool?
            isAbsenceEventCreatedFlag)
        {
            var param = GetRenvivikSqlParams("dbo.spsExcursionAbsences");

            param.AddParamItem("@EventsSeq", eventsSeq);
            param.AddParamItem("@AttendeeEventStatusCode", attendingStatuscode);
            param.AddParamItem("@IsAbsenceEventCreatedFlag", isAbsenceEventCreatedFlag);

            return GetSqlDataSet(param);
        }

        /// <summary>
        /// Consents are scoped to one attendee on one event, keyed by both the event sequence and
        /// the student ID.
        /// </summary>
        public static DataSet GetExcursionConsents(int eventsSeq, int studentId)
        {
            var param = GetRenvivikSqlParams("dbo.spsExcursionAttendeeConsents");

            param.AddParamItem("@EventsSeq", eventsSeq);
            param.AddParamItem("@StudentID", studentId);

            return GetSqlDataSet(param);
        }

        public static DataTable GetExcursionStaff(int eventsSeq)
        {
            var param = GetRenvivikSqlParams("dbo.spsExcursionStaff");

            param.AddParamItem("@EventsSeq", eventsSeq);

            return GetSqlDataTable(param);
        }


        /// <summary>
        /// Writes one log row per call through ExecuteSQL and returns nothing, so any row count or
        /// new key the procedure produces is not surfaced to the caller.
        /// </summary>
        public static void InsertNotificationLog(int EventsSeq, string Text, DateTime DateTime, string NotificationType, int NotificationMode, int ID, string Status, int sent, int failed)
        {
            var param = GetRenvivikSqlParams("dbo.spiNotificationLog");
            param.AddParamItem("@EventsSeq", EventsSeq);
            param.AddParamItem("@Text", Text);
            param.AddParamItem("@DateTime", DateTime);
            param.AddParamItem("@NotificationType", NotificationType);
            param.AddParamItem("@NotificationMode", NotificationMode);
            param.AddParamItem("@ID", ID);
            param.AddParamItem("@Status", Status);
            param.AddParamItem("@Sent", sent);
            param.AddParamItem("@Failed", failed);

            ExecuteSQL(param);
        }
        #endregion

        #region EventsRisks

        /// <summary>
        /// Get Excursion Event Risks
        /// </summary>
        /// <param name="eventsSeq"></param>
        /// <returns></returns>
        public static DataTable GetEventRisks(int eventsSeq)
        {
            var param = GetRenvivikSqlParams("dbo.spsEventRisks");
            param.AddParamItem("@EventsSeq", eventsSeq);

            return GetSqlDataTable(param);
        }
        #endregion

        #region Event Groups

        public static DataTable GetEventSubGroupsAsLookup(int eventGroupSeq)
        {
            var param = GetRenvivikSqlParams("dbo.spsEventSubGroups");
            param.AddParamItem("@EventGroupSeq", eventGroupSeq);

            return GetSqlDataTable(param);
        }
        #endregion

        #region WkBulkEntry

        /// <summary>
        /// The session ID goes in and comes back out, so a caller can start or continue a
        /// bulk-entry session and learn the ID the procedure actually used.
        /// </summary>
        public static DataTable GetWkBulkEntry(int sessionID, bool tobeProcessedFlag, out int sessionIDOut)
        {
            var param = GetRenvivikSqlParams("dbo.spsWkBulkEntry");
            // InputOutput direction is what lets the procedure change this value; an Input-only
            // parameter would leave the out argument equal to what was sent.
            param.AddParamItem("@SessionID", sessionID, ParameterDirection.InputOutput);
            param.AddParamItem("@ToBeProcessedFlag", tobeProcessedFlag);

            var ret = GetSqlDataTable(param);
            // Read only after GetSqlDataTable has run; Convert.ToInt32 gives 0 if the value comes
            // back as a null reference.
            sessionIDOut = Convert.ToInt32(param.OutputParamValue("@SessionID"));
            return ret;
        }

        public static void DeleteWkBulkEntrySession(int sessionID)
        {
            var param = GetRenvivikSqlParams("dbo.spdwkBulkEntrySession");
            param.AddParamItem("@SessionID", sessionID);

            ExecuteSQL(param);
        }

        /// <summary>
        /// The entry sequences travel as one comma-separated string, so a caller flags many rows in
        /// the session with a single call.
        /// </summary>
        public static void UpdateWkBulkEntrySessionToBeProcessed(int sessionID, bool tobeProcessedFlag, string wkBulkEntrySeqCSV)
        {
            var param = GetRenvivikSqlParams("dbo.spuwkBulkEntrySessionToBeProcessed");
            param.AddParamItem("@SessionID", sessionID);
            param.AddParamItem("@ToBeProcessedFlag", tobeProcessedFlag);
            param.AddParamItem("@wkBulkEntrySeqCSV", wkBulkEntrySeqCSV);

            ExecuteSQL(param);
        }
        #endregion

        #region FutureStudentSatusBulk

        public static int UpdateFutureStudentStatusBulk(int sessionID, string status)
        {
            var param = GetRenvivikSqlParams("dbo.spuFutureStudentStatusBulk");
            param.AddParamItem("@SessionID", sessionID);
            param.AddParamItem("@Status", status);
            // Added with a null value and Output direction so the procedure can fill it; the value
            // is read after ExecuteSQL below.
            param.AddParamItem("@Count", null, ParameterDirection.Output);
            ExecuteSQL(param);

            return Convert.ToInt32(param.OutputParamValue("@Count"));
        }

        /// <summary>
        /// Maps each criteria field of the model one-to-one onto a procedure parameter; a field
        /// added to the model reaches the database only if a matching AddParamItem line is added
        /// here.
        /// </summary>
        public static void AddActivityBulk(FutureStudentStatusBulkSetCriteriaModel model)
        {
            var param = GetRenvivikSqlParams("dbo.spiActivityBulk");
            param.AddParamItem("@SessionID", model.SessionID);
            param.AddParamItem("@EnrolDateFrom", model.EnrolDateFrom);
            param.AddParamItem("@EnrolDateTo", model.EnrolDateTo);
            param.AddParamItem("@Campus", model.Campus);
            param.AddParamItem("@YearLevelFrom", model.YearLevelFrom);
            param.AddParamItem("@YearLevelTo", model.YearLevelTo);
            param.AddParamItem("@Status", model.Status);
            param.AddParamItem("@Form", model.Form);
            param.AddParamItem("@House", model.House);
            param.AddParamItem("@Tutor", model.Tutor);
            param.AddParamItem("@Boarder", model.Boarder);
            param.AddParamItem("@Gender", model.Gender);
            param.AddParamItem("@Activity", model.Activity);
            param.AddParamItem("@ActivityStatus", model.ActivityStatus);
            param.AddParamItem("@ActivityDateFrom", model.ActivityDateFrom);
            param.AddParamItem("@ActivityDateTo", model.ActivityDateTo);
            param.AddParamItem("@ToBeProcessedFlag", model.ToBeProcessedFlag);
            param.AddParamItem("@Priority", model.Priority);
            param.AddParamItem("@UseApplicationDataFlag", model.UseApplicationDataFlag);
            param.AddParamItem("@TagListFlag", model.TagListFlag);
            param.AddParamItem("@CourseCode", model.CourseCode);
            param.AddParamItem("@LinkedCourse", model.LinkedCourse);
            param.AddParamItem("@CourseStatus", model.CourseStatus);
            // The ID list travels as a single CSV string like the other bulk methods.
            param.AddParamItem("@IDCSV", model.IDCSV);

            ExecuteSQL(param);
        }
        #endregion

        #region ApprovalProcess
        public static DataTable GetEventApprovalProcessActivity(int eventsSeq)
        {
            var param = GetRenvivikSqlParams("dbo.spsEventApprovalProcessActivity");

            param.AddParamItem("@EventsSeq", eventsSeq);

            return GetSqlDataTable(param);
        }

        #endregion


        /// <summary>
        /// The method name says attendances, but the procedure it calls is the event scheduled
        /// appointments one, so the rows are whatever that procedure returns.
        /// </summary>
        public static DataTable GetEventAttendances(int eventsSeq)
        {
            var param = GetRenvivikSqlParams("dbo.spsEventScheduledAppointments");
            param.AddParamItem("@EventsSeq", eventsSeq);

            return GetSqlDataTable(param);
        }

        public static DataTable GetExcursionStaffAndAssistants(int eventsSeq)
        {
            var param = GetRenvivikSqlParams("dbo.spsExcursionStaffAndAssistants");
            param.AddParamItem("@EventsSeq", eventsSeq);

            return GetSqlDataTable(param);
        }

        public static DataTable GetStaffForEventAppointment(int eventsSeq)
        {
            var param = GetRenvivikSqlParams("dbo.spsStaffForEventAppointment");
            param.AddParamItem("@EventsSeq", eventsSeq);

            return GetSqlDataTable(param);
        }

        public static DataTable GetEventGroupTypes(int eventsSeq)
        {
            var param = GetRenvivikSqlParams("dbo.spsEventGroupTypes");
            param.AddParamItem("@EventsSeq", eventsSeq);

            return GetSqlDataTable(param);
        }

        public static DataTable GetEventNotificationDetails(int eventsSeq)
        {
            var param = GetRenvivikSqlParams("dbo.spsExcursionNotifications");
            param.AddParamItem("@EventsSeq", eventsSeq);

            return GetSqlDataTable(param);
        }

        public static DataTable GetAttendeeEventGroups(int eventsSeq, int attendeeID)
        {
            var param = GetRenvivikSqlParams("dbo.spsExcursionAttendeeEventGroups");
            param.AddParamItem("@EventsSeq", eventsSeq);
            param.AddParamItem("@AttendeeID", attendeeID);

            return GetSqlDataTable(param);
        }

        /// <summary>
        /// The event sequence is nullable and is passed through unchanged, so callers can ask for
        /// abilities without tying them to one event.
        /// </summary>
        public static DataTable GetAttendeeEventAbilities(int attendeeID, int? eventsSeq)
        {
            var param = GetRenvivikSqlParams("dbo.spsEventAttendeeAbilities");
            param.AddParamItem("@ID", attendeeID);
            param.AddParamItem("@EventsSeq", eventsSeq);

            return GetSqlDataTable(param);
        }

        public static DataTable GetAttendeeEventImmunisations(int attendeeID, int eventsSeq)
        {
            var param = GetRenvivikSqlParams("dbo.spsMedicalImmunisation");
            param.AddParamItem("@ID", attendeeID);
            param.AddParamItem("@EventsSeq", eventsSeq);

            return GetSqlDataTable(param);
        }

        public static DataTable GetAttendeeEventMedicalCondition(int attendeeID)
        {
            var param = GetRenvivikSqlParams("dbo.spsMedicalCondition");
            param.AddParamItem("@ID", attendeeID);

            return GetSqlDataTable(param);
        }



        #region StaffSubstitutesRequested

        public static DataTable GetStaffSubstitutesRequested(int aID, DateTime aDate, DateTime tDate)
        {
            var param = GetRenvivikSqlParams("dbo.spsStaffSubstitutesRequested");

            param.AddParamItem("@StaffID", aID);
            param.AddParamItem("@FromDate", aDate);
            param.AddParamItem("@ToDate", tDate);

            return GetSqlDataTable(param);
        }

        #endregion

        #region SubjectClassStaff

        /// <summary>
        /// Updates role and comment on one existing class-staff row identified by its sequence;
        /// nothing is returned.
        /// </summary>
        public static void UpdateClassStaffDetails(int aSubjectClassStaffSeq, string aStaffClassRoleCode, string aComment)
        {
            var param = GetRenvivikSqlParams("dbo.spuSubjectClassStaff");

            param.AddParamItem("@SubjectClassStaffSeq", aSubjectClassStaffSeq);
            param.AddParamItem("@StaffClassRoleCode", aStaffClassRoleCode);
            param.AddParamItem("@Comment", aComment);
            ExecuteSQL(param);
        }
        #endregion

        #region BulkGenerate | StudentAssessmentResultsBlank

        /// <summary>
        /// When aGenerateForAllSubjects is true the assessment sequence parameter is not sent at
        /// all, so the procedure runs without it instead of receiving a value.
        /// </summary>
        public static void GenerateBlankResults(string aFileType, int aFileYear, int aFileSemester, int aSubjectAssessmentsSeq, bool aGenerateForAllSubjects)
        {
            var param = GetRenvivikSqlParams("dbo.spiStudentAssessmentResultsBlank");

            param.AddParamItem("@FileType", aFileType);
            param.AddParamItem("@FileYear", aFileYear);
            param.AddParamItem("@FileSemester", aFileSemester);
            // Example: GenerateBlankResults("X", 2024, 1, 7, false) sends four parameters
            // including 7; the same call with true sends only file type, year and semester, and 7
            // is ignored.
            if (!aGenerateForAllSubjects)
            {
                param.AddParamItem("@SubjectAssessmentsSeq", aSubjectAssessmentsSeq);
            }
            ExecuteSQL(param);
        }
        #endregion

        #region GetNotificationLog

        /// <summary>
        /// Filters the log by notification type and event, the same two keys InsertNotificationLog
        /// writes.
        /// </summary>
        public static DataTable GetNotificationLog(string notificationType, int EventsSeq)
        {
            var param = GetRenvivikSqlParams("dbo.spsNotificationLog");

            param.AddParamItem("@NotificationType", notificationType);
            param.AddParamItem("@EventsSeq", EventsSeq);
            return GetSqlDataTable(param);
        }

        #endregion

        #region GetRequiredResources

        /// <summary>
        /// Resources here are the event's object bookings, fetched by event sequence.
        /// </summary>
        public static DataTable GetRequiredResources(int EventsSeq)
        {
            var param = GetRenvivikSqlParams("dbo.spsEventObjectBookings");

            param.AddParamItem("@EventsSeq", EventsSeq);
            return GetSqlDataTable(param);
        }

        #endregion

        #region GetStudentCareerPlans

        public static DataTable GetStudentCareerPlans(int StudentId)
        {
            var param = GetRenvivikSqlParams("dbo.spsCareerPlans");

            param.AddParamItem("@StudentId", StudentId);
            return GetSqlDataTable(param);
        }

        #endregion


        #region GetStudentServices

        public static DataTable GetStudentServices(int StudentId)
        {
            var param = GetRenvivikSqlParams("dbo.spsServices");

            param.AddParamItem("@StudentId", StudentId);
            return GetSqlDataTable(param);
        }
        #endregion

        /// <summary>
        /// Return the lookup colour for "Restricted" or red as a default
        /// </summary>
        /// <returns></returns>
        public static string GetRestrictedRedColourRGB()
        {
            // Fallback colour returned when the lookup holds no row with code RED.
            string restrictedRedRGB = "#FF5F57";

            DataTable dt = DataAccessManager.GetLookupDataTable("LookupSeverityColours");
            // DataTable.Select filters the in-memory rows; if several rows match, only the first
            // one found is used below.
            DataRow[] rows = dt.Select("Code = 'RED'");

            // Example: a lookup with one RED row gives that row's RGB value; a lookup with no RED
            // row leaves the fallback in place.
            if (rows.Length > 0)
            {
                restrictedRedRGB = rows[0]["RGB"].IToString();
            }

            return restrictedRedRGB;

        }

        #region GetCalendarAppointment
        public static DataTable GetCalendarAppointment(int id, DateTime fromDate, DateTime ToDate)
        {
            var param = GetRenvivikSqlParams("spsCalendarAppointmentWeb");

            param.AddParamItem("@ID", id);
            param.AddParamItem("@FromDateTime", fromDate);
            param.AddParamItem("@ToDateTime", ToDate);

            return GetSqlDataTable(param);
        }
        #endregion

        #region Teacher Interview supporting methods

        /// <summary>
        /// Only active cycles are requested, because the active flag is fixed to Y rather than
        /// taken from the caller.
        /// </summary>
        public static DataTable GetPTIInterviewCycle()
        {
            var param = GetRenvivikSqlParams("dbo.spsPTInterviewCycles");

            param.AddParamItem("@ActiveFlag", "Y");

            return GetSqlDataTable(param);
        }

        public static DataTable GetPTIInterviewSessions(string cycleCode)
        {
            var param = GetRenvivikSqlParams("dbo.spsPTInterviewSessions");

            param.AddParamItem("@PTICycleCode", cycleCode);

            return GetSqlDataTable(param);
        }

        public static DataTable GetPTIInterviewStaffCycle(int staffID)
        {
            var param = GetRenvivikSqlParams("dbo.spsPTInterviewStaffCycles");

            param.AddParamItem("@StaffID", staffID);

            return GetSqlDataTable(param);
        }

        public static DataTable GetPTIInterviewStaffSessions(int staffID, string cycleCode)
        {
            var param = GetRenvivikSqlParams("dbo.spsPTInterviewStaffSessions");

            param.AddParamItem("@StaffID", staffID);
            param.AddParamItem("@PTICycleCode", cycleCode);

            return GetSqlDataTable(param);
        }

        /// <summary>
        /// A schedule is narrowed by cycle code, session sequence and staff member together.
        /// </summary>
        public static DataTable GetPTIInterviewStaffSchedule(string cycleCode, int sessionSeq, int staffID)
        {
            var param = GetRenvivikSqlParams("dbo.spsPTInterviewStaffSchedule");

            param.AddParamItem("@PTICycleCode", cycleCode);
            param.AddParamItem("@PTISessionSeq", sessionSeq);
            param.AddParamItem("@StaffID", staffID);

            return GetSqlDataTable(param);
        }

        #endregion

        #region Teacher Interview Comnments/Notes

        /// <summary>
        /// Every note method here pins the document classification to PTI, so reads, inserts,
        /// updates and deletes all act on the same class of interview notes.
        /// </summary>
        public static DataTable GetStudentInterviewNote(int studentID, int interviewByID)
        {
            var param = GetRenvivikSqlParams("dbo.spsStudentInterview");

            param.AddParamItem("@ID", studentID);
            param.AddParamItem("@InterviewedByID", interviewByID);
            param.AddParamItem("@DocumentClassificationSynergyMeaning", "PTI");

            return GetSqlDataTable(param);
        }

        /// <summary>
        /// The interviewer comes from the staffid argument, not from the note model, and the
        /// insert's result set is returned as a DataTable.
        /// </summary>
        public static DataTable AddStudentInterviewNote(PTINoteModel note, int staffid)
        {
            var param = GetRenvivikSqlParams("dbo.spiStudentInterview");

            param.AddParamItem("@ID", note.StudentID);
            param.AddParamItem("@InterviewTopic", note.InterviewTopic);
            param.AddParamItem("@Comment", note.Comment);
            param.AddParamItem("@InterviewedByID", staffid);
            param.AddParamItem("@DocumentClassificationSynergyMeaning", "PTI");

            return GetSqlDataTable(param);
        }

        /// <summary>
        /// Rows are matched by StudentInterviewSeq alone; the student ID on the model is not sent.
        /// </summary>
        public static void UpdateStudentInterviewNote(PTINoteModel note)
        {
            var param = GetRenvivikSqlParams("dbo.spuStudentInterview");

            param.AddParamItem("@StudentInterviewSeq", note.StudentInterviewSeq);
            param.AddParamItem("@InterviewTopic", note.InterviewTopic);
            param.AddParamItem("@Comment", note.Comment);
            param.AddParamItem("@DocumentClassificationSynergyMeaning", "PTI");

            ExecuteSQL(param);
        }

        public static string DeleteStudentInterviewNote(PTINoteModel note)
        {
            var param = GetRenvivikSqlParams("dbo.spdStudentInterview");

            param.AddParamItem("@StudentInterviewSeq", note.StudentInterviewSeq);
            param.AddParamItem("@DocumentClassificationSynergyMeaning", "PTI");
            //info back parameters
            param.AddParamItem("@Message", null, ParameterDirection.Output);

            // The message is read after execution; reading it earlier would return no value from
            // the procedure.
            ExecuteSQL(param);

            return param.OutputParamValue("@Message").ToString();

        }

        #endregion


        #region GetHomeDashboardTiles

        /// <summary>
        /// Both filters are optional and are sent as null when omitted, letting the procedure
        /// decide what an unfiltered request returns.
        /// </summary>
        public static DataTable GetHomeDashboardTiles(int? communityID = null, string code = null)
        {
            var param = GetRenvivikSqlParams("dbo.spsDashboardTile");
            param.AddParamItem("@ID", communityID);
            param.AddParamItem("@Code", code);

            return GetSqlDataTable(param);
        }

        #endregion

        #region UpdateHomeDashboardTileIndex
        public static HomeDashboardTileModel UpdateHomeDashboardTileIndex(HomeDashboardTileModel m)
        {
            var param = GetRenvivikSqlParams("dbo.spuDashboardTile");
            param.AddParamItem("@ID", m.CommunityID);
            param.AddParamItem("@TileCode", m.Code);
            param.AddParamItem("@NewSortIndex", m.Index);
            param.AddParamItem("@NewVisibleFlag", m.Visible);
            param.AddParamItem("@Response", null, ParameterDirection.Output);

            ExecuteSQL(param);

            m.Response = param.OutputParamValue("@Response").ToString();

            return m;
        }
        #endregion

        #region GetOpenMyDetailsConfirmation

        /// <summary>
        /// Runs one procedure that yields a table plus three outputs: a message and two flags,
        /// folded into one ConfirmationOfDetailsModel.
        /// </summary>
        public static ConfirmationOfDetailsModel GetOpenMyDetailsConfirmation(int communityID, bool getContact)
        {
            var openConf = GetRenvivikSqlParams("dbo.spsOpenConfirmations");
            openConf.AddParamItem("@ID", communityID);
            openConf.AddParamItem("@GetContacts", getContact);
            openConf.AddParamItem("@Message", null, ParameterDirection.Output);
            openConf.AddParamItem("@StudentFlag", null, ParameterDirection.Output);
            openConf.AddParamItem("@ContactFlag", null, ParameterDirection.Output);

            // Object initializers run in the order written, so OpenConfirmations executes the
            // procedure before the three output parameters are read; moving those assignments
            // above it would read them before the call.
            return new ConfirmationOfDetailsModel
            {
                OpenConfirmations = GetSqlDataTable(openConf),
                Message = openConf.OutputParamValue("@Message").ToString(),
                IsStudentFlag = openConf.OutputParamValue("@StudentFlag").IToBool(),
                IsContactFlag = openConf.OutputParamValue("@ContactFlag").IToBool()
            };
        }

        #endregion

        #region GetMyDetailsConfirmationStatus
        /// <summary>
        /// The message is passed back through an out parameter and is set only after
        /// GetSqlDataTable has executed the procedure.
        /// </summary>
        public static DataTable GetMyDetailsConfirmationStatus(int communityID, out string message)
        {
            var statuses = GetRenvivikSqlParams("dbo.spsMyDetailsConfirmationStatus");
            statuses.AddParamItem("@ID", communityID);
            statuses.AddParamItem("@Message", null, ParameterDirection.Output);

            var dt = GetSqlDataTable(statuses);

            message = statuses.OutputParamValue("@Message").ToString();

            return dt;
        }
        #endregion
    }
}
