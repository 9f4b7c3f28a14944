/*
 * Thin wrappers that each run one SQL Server stored procedure, covering object bookings and loans,
 * object types and categories, object tasks, timetables and student report archiving. Every method
 * follows the same sequence: get a parameter set for a named procedure from GetRenvivikSqlParams
 * or its Media variant, add input and output parameters, run it with ExecuteSQL, GetSqlDataTable
 * or GetSqlDataSet, and only then read outputs with OutputParamValue. No state is kept between
 * calls, because each call builds its own parameter set. Key lists travel as single CSV strings
 * and are passed through unchanged as one value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Renvivik.Common;
using static Renvivik.Common.RenvivikCommon;
using Renvivik.Extensions;
using Renvivik.Interface;
using Renvivik.Interface.Manager;
using Renvivik.Model;

namespace Renvivik.Database
{
    public static partial class DataAccessManager
    {
        #region Object Bookings
        /// <summary>
        /// Returns availability rows for one object number across a date range, filtered by
        /// category codes and type sequences given as CSV strings. All five inputs go through
        /// unchanged, and the procedure's result becomes the returned table.
        /// </summary>
        public static DataTable GetObjectCategoryAvailability(string aObjectNumber, DateTime aDateFrom, DateTime aDateTo, string objectTypeCategoryCodeCsv, string objectTypesSeqCsv)
        {
            DataTable lData;
            //spsObjectCategoryAvailability
            var lParams = GetRenvivikSqlParams("dbo.spsObjectCategoryAvailability");
            lParams.AddParamItem("@ObjectNumber", aObjectNumber);
            lParams.AddParamItem("@DateFrom", aDateFrom);
            lParams.AddParamItem("@DateTo", aDateTo);
            lParams.AddParamItem("@ObjectTypeCategoryCodeCSV", objectTypeCategoryCodeCsv);
            lParams.AddParamItem("@ObjectTypesSeqCSV", objectTypesSeqCsv);
            // GetSqlDataTable runs the procedure and hands back its result. The table is returned
            // as is, with no filtering or shaping here.
            lData = GetSqlDataTable(lParams);
            return lData;
        }
        /// <summary>
        /// Inserts a single booking row for one object. The method returns nothing, so neither a
        /// new sequence nor a status message from the insert reaches the caller.
        /// </summary>
        public static void AddObjectBooking(Int32 aObjectNumber,
            Int32 aBookedByID,
            Int32 aQuantity,
            DateTime aDateFrom,
            DateTime aDateTo,
            string aComment,
            string aStatusCode,
            bool aAccommodationFlag)
        {
            var lParams = GetRenvivikSqlParams("dbo.spiObjectBooking");
            lParams.AddParamItem("@ObjectNumber", aObjectNumber);
            lParams.AddParamItem("@BookedByID", aBookedByID);
            lParams.AddParamItem("@Quantity", aQuantity);
            lParams.AddParamItem("@DateFrom", aDateFrom);
            lParams.AddParamItem("@DateTo", aDateTo);
            lParams.AddParamItem("@Comment", aComment);
            lParams.AddParamItem("@StatusCode", aStatusCode);
            lParams.AddParamItem("@AccommodationFlag", aAccommodationFlag);
            ExecuteSQL(lParams);
        }

        /// <summary>
        ///     Update the Object Booking Details
        /// </summary>
        /// <param name="aObjectBookingsSeq"></param>
        /// <param name="aObjectNumber"></param>
        /// <param name="aBookedByID"></param>
        /// <param name="aDateFrom"></param>
        /// <param name="aDateTo"></param>
        /// <param name="aComment"></param>
        /// <param name="aStatusCode"></param>
        /// <param name="aAccommodationFlag"></param>
        /// <param name="aObjectBookingsType"></param>
        /// <param name="aPABXPIN"></param>
        /// <param name="aPABXPINStatusCode"></param>
        /// <returns>
        ///     0011 - Update on
        ///     0012 - Update successful
        ///     0013 - Update conflict
        /// </returns>
        public static string UpdateObjectBooking(Int32 aObjectBookingsSeq,
            Int32 aObjectNumber,
            Int32 aBookedByID,
            DateTime aDateFrom,
            DateTime aDateTo,
            string aComment,
            string aStatusCode,
            bool aAccommodationFlag,
            string aObjectBookingsType,
            Int32? aPABXPIN,
            string aPABXPINStatusCode
            )
        {
            // Unlike AddObjectBooking, this update also sends booking type and PABX fields and
            // reads back a status message. The outcome is reported through the returned code,
            // documented above as 0011, 0012 or 0013, so callers need to inspect it.
            var lParams = GetRenvivikSqlParams("dbo.spuObjectBooking");
            lParams.AddParamItem("@ObjectBookingsSeq", aObjectBookingsSeq);
            lParams.AddParamItem("@ObjectNumber", aObjectNumber);
            lParams.AddParamItem("@BookedByID", aBookedByID);
            lParams.AddParamItem("@DateFrom", aDateFrom);
            lParams.AddParamItem("@DateTo", aDateTo);
            lParams.AddParamItem("@Comment", aComment);
            lParams.AddParamItem("@StatusCode", aStatusCode);
            lParams.AddParamItem("@AccommodationFlag", aAccommodationFlag);
            lParams.AddParamItem("@ObjectBookingsType", aObjectBookingsType);
            // aPABXPIN is nullable, so a booking without a PIN passes null as this parameter's
            // value.
            lParams.AddParamItem("@PABXPIN", aPABXPIN);
            lParams.AddParamItem("@PABXPINStatusCode", aPABXPINStatusCode);
            // Hard-coded to 1, and no argument controls it, so every update made through this
            // method carries this flag set.
            lParams.AddParamItem("@BookByDateWebFlag", 1);
            // Declared as an output with no value. It is filled only by running the procedure,
            // which is why it is read after ExecuteSQL and not before.
            lParams.AddParamItem("@Message", null, ParameterDirection.Output); 

            ExecuteSQL(lParams);
            // ToString turns the output into the returned status text; per the summary, a
            // successful update yields "0012".
            return lParams.OutputParamValue("@Message").ToString();

        }

        /// <summary>
        /// Mark Bookings Selected Selected
        /// </summary>
        /// <param name="objectBookingsMasterMembersSeqCsv"></param>
        /// <param name="objectBookingsSeqCsv"></param>
        /// <param name="statusCodeSynergyMeaning"></param>
        public static void UpdateObjectBookingStatus(String objectBookingsMasterMembersSeqCsv,
            String objectBookingsSeqCsv,
            string statusCodeSynergyMeaning
            )
        {
            // Two CSV lists name the rows to change, one of master-member sequences and one of
            // booking sequences. Both get the same status value, so several keys are updated in a
            // single procedure run.
            var lParams = GetRenvivikSqlParams("dbo.spuObjectBookingsStatus");
            lParams.AddParamItem("@ObjectBookingsMasterMembersSeqCsv", objectBookingsMasterMembersSeqCsv);
            lParams.AddParamItem("@ObjectBookingsSeqCsv", objectBookingsSeqCsv);
            lParams.AddParamItem("@StatusCodeSynergyMeaning", statusCodeSynergyMeaning);

            ExecuteSQL(lParams);


        }

        /// <summary>
        /// Changes the status of one booking master row, identified by its sequence, and returns
        /// nothing.
        /// </summary>
        public static void UpdateObjectBookingMasterStatus(int aObjectBookingsMasterSeq, string aStatusCode)
        {
            var lParams = GetRenvivikSqlParams("dbo.spuObjectBookingsMasterStatus");
            lParams.AddParamItem("@ObjectBookingsMasterSeq", aObjectBookingsMasterSeq);
            lParams.AddParamItem("@StatusCode", aStatusCode);
            ExecuteSQL(lParams);
        }

        /// <summary>
        ///     Get the default Objects Booking Type
        /// </summary>
        /// <param name="communityID"></param>
        /// <returns></returns>
        public static string GetDefaultObjectBookingType(int communityID)
        {
            // Looks up the default booking type code for a community. The code arrives only
            // through the output parameter, read after ExecuteSQL.
            var lParams = GetRenvivikSqlParams("dbo.spgDefaultObjectBookingType");
            lParams.AddParamItem("@CommunityID", communityID);
            lParams.AddParamItem("@ObjectBookingsTypeCode", null, ParameterDirection.Output); 

            ExecuteSQL(lParams);
            return lParams.OutputParamValue("@ObjectBookingsTypeCode").ToString();
        }

        public static void DeleteObjectBooking(Int32 aObjectBookingsSeq)
        {
            var lParams = GetRenvivikSqlParams("dbo.spdObjectBookings");
            lParams.AddParamItem("@ObjectBookingsSeq", aObjectBookingsSeq);
            // False asks the procedure to carry out the delete rather than only check it. This
            // method offers no way to request the verify-only mode.
            lParams.AddParamItem("@VerifyOnlyFlag", false);
            ExecuteSQL(lParams);
        }

        public static int AddObjectBookingMaster(int objectBookingsMasterSeq, int bookedByID,
            DateTime dateFrom, DateTime dateTo, string comment, string objectBookingsType,
            string statusCode, bool createConstitFlag, DateTime? expiryDate)
        {
            var lParams = GetRenvivikSqlParams("dbo.spiObjectBookingsMaster");
            lParams.AddParamItem("@BookedByID", bookedByID);
            lParams.AddParamItem("@DateFrom", dateFrom);
            lParams.AddParamItem("@DateTo", dateTo);
            lParams.AddParamItem("@Comment", comment);
            lParams.AddParamItem("@ObjectBookingsType", objectBookingsType);
            lParams.AddParamItem("@StatusCode", statusCode);
            lParams.AddParamItem("@ObjectBookingMasterSeq", objectBookingsMasterSeq);
            lParams.AddParamItem("@CreateConstitFlag", createConstitFlag);
            lParams.AddParamItem("@ExpiryDate", expiryDate);
            // Always true here, whereas AddObjectBooking lets the caller choose the accommodation
            // flag.
            lParams.AddParamItem("@AccommodationFlag", true);
            lParams.AddParamItem("@ObjectBookingMasterSeqOut", null, ParameterDirection.Output);
            ExecuteSQL(lParams);
            // Convert.ToInt32 turns the output object into the int result, so an output of 57 is
            // returned as 57.
            return Convert.ToInt32(lParams.OutputParamValue("@ObjectBookingMasterSeqOut"));
        }

        /// <summary>
        /// Records a count of bookings for one type and category at a location under a master,
        /// without naming individual objects. bookingCount is sent exactly as given.
        /// </summary>
        public static void AddObjectBookingUnallocated(int objectBookingMasterSeq, int objectNumberLocation, int objectTypesSeq, string objectTypeCategoryCode, int bookingCount)
        {
            var lParams = GetRenvivikSqlParams("dbo.spiObjectBookingsUnallocated");
            lParams.AddParamItem("@ObjectBookingMasterSeq", objectBookingMasterSeq);
            lParams.AddParamItem("@ObjectNumberLocation", objectNumberLocation);
            lParams.AddParamItem("@ObjectTypesSeq", objectTypesSeq);
            lParams.AddParamItem("@ObjectTypeCategoryCode", objectTypeCategoryCode);
            lParams.AddParamItem("@BookingCount", bookingCount);
            ExecuteSQL(lParams);
        }

        /// <summary>
        /// Removes the unallocated rows for a master, keyed by the same master sequence that
        /// AddObjectBookingUnallocated takes.
        /// </summary>
        public static void DeleteObjectBookingUnallocated(int objectBookingMasterSeq)
        {
            var lParams = GetRenvivikSqlParams("dbo.spdObjectBookingsUnallocated");
            lParams.AddParamItem("@ObjectBookingMasterSeq", objectBookingMasterSeq);
            ExecuteSQL(lParams);
        }
        #endregion

        #region Objects Loans
        public static string AddObjectLoan(string objectBookingsSeqCsv)
        {

            var lParams = GetRenvivikSqlParams("dbo.spiObjectLoansBulk");
            lParams.AddParamItem("@ObjectBookingsSeqCsv", objectBookingsSeqCsv); 
            lParams.AddParamItem("@Message", null, ParameterDirection.Output); 

            ExecuteSQL(lParams);
            return lParams.OutputParamValue("@Message").ToString();
        }

        public static string UpdateObjectLoanReturn(string objectBookingsSeqCsv)
        {
            var lParams = GetRenvivikSqlParams("dbo.spuObjectLoansReturn");
            lParams.AddParamItem("@ObjectBookingsSeqCSV", objectBookingsSeqCsv);
            lParams.AddParamItem("@Message", null, ParameterDirection.Output); 

            ExecuteSQL(lParams);
            
            return lParams.OutputParamValue("@Message").ToString();
        }
        #endregion

        #region Object Type
        public static DataTable GetObjectTypeElements(string objectTypeSeqCsv)
        {
            
            // Gets element rows for one or more object types, selected by a CSV of type sequences
            // passed as one value.
            var lParams = GetRenvivikSqlParams("dbo.spsObjectTypeElements");
            lParams.AddParamItem("@ObjectTypesSeqCsv", objectTypeSeqCsv);
            return GetSqlDataTable(lParams);
        }

        public static DataTable GetObjectTypeAttributes(string objectTypeSeqCsv)
        {
            // Same input shape as GetObjectTypeElements, but it calls the attributes procedure and
            // returns its table.
            var lParams = GetRenvivikSqlParams("dbo.spsObjectTypeAttributes");
            lParams.AddParamItem("@ObjectTypesSeqCsv", objectTypeSeqCsv);
            return GetSqlDataTable(lParams);
        }

        public static DataTable GetObjectAttributeValues(string objectTypeAttributesSeqCsv, string selectedObjectTypesCsv)
        {
            // The DataTable and DataSet created here are replaced by the assignments below, so
            // only their declared types matter.
            var lData = new DataTable();
            var lDataSet = new DataSet();
            var lParams = GetRenvivikSqlParams("dbo.spsObjectAttributeValues");
            lParams.AddParamItem("@ObjectTypeAttributesSeqCsv", objectTypeAttributesSeqCsv);
            lParams.AddParamItem("@ObjectTypesSeqCsv", selectedObjectTypesCsv);
            lDataSet = GetSqlDataSet(lParams);
            // Takes the second result set (index 1) and drops the first. The procedure must return
            // at least two tables, or this index lookup throws.
            lData = lDataSet.Tables[1];
            return lData;
        }
        #endregion

        #region Object Tasks
        public static DataTable GetObjectTasks(int? communityID, string statusCode, bool includeClosedFlag)
        {
            var lParams = GetRenvivikSqlParams("dbo.spsObjectTasks");
            // The communityID argument is sent as @InitiatedByID, so tasks are filtered on that
            // parameter. A null argument goes through as the parameter value.
            lParams.AddParamItem("@InitiatedByID", communityID);
            lParams.AddParamItem("@StatusCode", statusCode);
            // includeClosedFlag decides whether closed tasks come back. statusCode is sent
            // alongside it unchanged.
            lParams.AddParamItem("@IncludeClosedTasksFlag", includeClosedFlag);
            
            return GetSqlDataTable(lParams);
            
        }

        /// <summary>
        ///     Get task detail for a specific task seq value
        /// </summary>
        /// <param name="objectTaskSeq"></param>
        /// <returns></returns>
        public static DataTable GetObjectTaskDetail(int objectTaskSeq)
        {
            var lParams = GetRenvivikSqlParams("dbo.spsObjectTaskDetail");
            // Fetches detail rows for one task sequence. The procedure's table is returned as is.
            lParams.AddParamItem("@ObjectTasksSeq", objectTaskSeq);
            
            return GetSqlDataTable(lParams);
            
        }

        public static void InsertObjectTask(ObjectTaskModel ot)
        {
            // Copies nine model fields into same-named parameters and inserts the task. No new
            // sequence is written back into the model.
            var lParams = GetRenvivikSqlParams("dbo.spiObjectTask");
            lParams.AddParamItem("@OpenedDate", ot.OpenedDate);
            lParams.AddParamItem("@InitiatedByID", ot.InitiatedByID);
            lParams.AddParamItem("@StatusCode", ot.StatusCode);
            lParams.AddParamItem("@Subject", ot.Subject);
            lParams.AddParamItem("@Description", ot.Description);
            lParams.AddParamItem("@ObjectNumber", ot.ObjectNumber);
            lParams.AddParamItem("@LevelCode", ot.LevelCode);
            lParams.AddParamItem("@SeverityCode", ot.SeverityCode);
            lParams.AddParamItem("@ObjectTaskType", ot.ObjectTaskType);
            ExecuteSQL(lParams);
        }
        #endregion

        #region Timetables

        public static DataTable GetTimeTableGroup()
        {
            // Takes no arguments and returns the full timetable group lookup table.
            var lParams = GetRenvivikSqlParams("dbo.LookupTimetableGroup");
            return GetSqlDataTable(lParams);
        }

        /// <summary>
        /// Stored procedure to calculate the number of the current day relative to the start of the timetable group passed in.
        /// The day must be a school day (ie- a weekend or public holidy does not count as a day)
        /// </summary>
        /// <param name="aTimetableGroup"></param>
        /// <param name="aDate"></param>
        /// <returns>current day (ie- 1 for the 1st day of a cyclic timetable)</returns>
        public static int GetTimetableDay(string aTimetableGroup, DateTime aDate)
        {
            int lCurrentDay;
            var lParams = GetRenvivikSqlParams("dbo.spgTimetableDay");
            lParams.AddParamItem("@TimeTableGroup", aTimetableGroup);
            lParams.AddParamItem("@Date", aDate);
            // Declared as an output with no value, so it holds a result only once ExecuteSQL has
            // run.
            lParams.AddParamItem("@CurrentDay", null, ParameterDirection.Output);

            ExecuteSQL(lParams);
            // The cyclic day number comes from @CurrentDay after execution. Per the summary, a
            // date on the first school day of the cycle gives 1, and weekends and public holidays
            // are not counted.
            lCurrentDay = Convert.ToInt32(lParams.OutputParamValue("@CurrentDay"));

            return lCurrentDay;
        }

        /// <summary>
        /// Stored procedure to get the timetable for a given year, semester, cyclic day and timetablegroup
        /// </summary>
        /// <param name="aTimetableGroup"></param>
        /// <param name="aFileYear"></param>
        /// <param name="aFileSemester"></param>
        /// <param name="aTimetableDay"></param>
        /// <param name="aFileType">optional; only passed on when not empty</param>
        /// <param name="aIncludeRecessFlag"></param>
        /// <param name="aIncludeBlankFlag">if true then periods that aren't on the timetable for this day will have full details for next, prev, now flags</param>
        /// <returns>timetable definition for the day</returns>
        public static DataTable GetTimetable(string aTimetableGroup, int aFileYear, int aFileSemester, int aTimetableDay, string aFileType, Boolean aIncludeRecessFlag, Boolean aIncludeBlankFlag)
        {
            var lParams = GetRenvivikSqlParams("dbo.spsTimetableDefinition");
            lParams.AddParamItem("@TimetableGroup", aTimetableGroup);
            lParams.AddParamItem("@FileYear", aFileYear);
            lParams.AddParamItem("@FileSemester", aFileSemester);
            lParams.AddParamItem("@DayNumber", aTimetableDay);
            // @FileType is added only for a non-empty aFileType. Both null and "" leave the
            // parameter off the call entirely, rather than sending a blank value.
            if (!String.IsNullOrEmpty(aFileType))
            {
                lParams.AddParamItem("@FileType", aFileType);
            }
            // The recess flag is sent under @IncludeRecess, without the Flag suffix the blank flag
            // uses on the next line.
            lParams.AddParamItem("@IncludeRecess", aIncludeRecessFlag);
            lParams.AddParamItem("@IncludeBlankFlag", aIncludeBlankFlag);

            return GetSqlDataTable(lParams);
        }

        /// <summary>
        /// Stored procedure to get the campus default timetable group
        /// </summary>
        /// <param name="aCampus"></param>
        /// <returns>timetable group for campus</returns>
        public static string GetCampusDefaultTimetableGroup(string aCampus)
        {
            // Gets the default timetable group for a campus. The group is read from the output
            // parameter once ExecuteSQL has run.
            var lParams = GetRenvivikSqlParams("dbo.spgCampusDefaultTimetableGroup");
            lParams.AddParamItem("@Campus", aCampus);
            lParams.AddParamItem("@TimetableGroup", null, ParameterDirection.Output);

            ExecuteSQL(lParams);

            // ToString turns the output value into the group name returned to the caller.
            return lParams.OutputParamValue("@TimetableGroup").ToString();
        }
        #endregion

        #region ObjectTypeCategory
        /// <summary>
        /// Three overloads call the same procedure, each with a different single filter. This one
        /// sends one type sequence, the next sends a CSV of sequences, and the third sends only the
        /// room-booking flag.
        /// </summary>
        public static DataTable GetObjectTypeCategories(int objectTypesSeq)
        {

            var lParams = GetRenvivikSqlParams("dbo.spsObjectTypeCategories");
            lParams.AddParamItem("@ObjectTypesSeq", objectTypesSeq); 

            return GetSqlDataTable(lParams);
        }


        public static DataTable GetObjectTypeCategories(string objectTypeSeqCsv)
        {

            var lParams = GetRenvivikSqlParams("dbo.spsObjectTypeCategories");
            // Sends @ObjectTypesSeqCsv instead of @ObjectTypesSeq, so categories for several types
            // come back in one call.
            lParams.AddParamItem("@ObjectTypesSeqCsv", objectTypeSeqCsv);

            return GetSqlDataTable(lParams);
        }

        public static DataTable GetObjectTypeCategories()
        {
            var lParams = GetRenvivikSqlParams("dbo.spsObjectTypeCategories");
            // Sends only @RoomBookingFlag set to true, so this overload filters by that flag
            // rather than by any type.
            lParams.AddParamItem("@RoomBookingFlag", true);
            return GetSqlDataTable(lParams);
        }
        #endregion

        #region StudentReports

        public static Int32? InsertStudentReportArchive(byte[] document, string sourcePath, string documentType, int? underlaySeq, Int32? systemProcessNumber, IKeepConnectionManagerMedia keepConnectionManager)
        {
            
            // The Media variant builds the parameter set with the supplied keep-connection
            // manager, unlike the plain GetRenvivikSqlParams used by most methods here.
            var lParams = GetRenvivikSqlParamsMedia("dbo.spiStudentReportsArchive", keepConnectionManager);

            // The report bytes travel as one parameter, alongside path, document type, underlay
            // and process number. CreateSystemProcess returns a value of the same name,
            // SystemProcessNumber.
            lParams.AddParamItem("@Document", document);
            lParams.AddParamItem("@SourcePath", sourcePath);
            lParams.AddParamItem("@DocumentType", documentType);
            lParams.AddParamItem("@UnderlaySeq", underlaySeq);
            lParams.AddParamItem("@SystemProcessNumber", systemProcessNumber);

            // Set after the inputs and before execution; InsertStudentReportArchiveLink sets it
            // the same way.
            lParams.IsPelnoVioFlag = false;
            lParams.AddParamItem("@StudentReportsArchiveSeq", null, ParameterDirection.Output);
            ExecuteSQL(lParams);
            // The new archive sequence is converted through IToInt with -1 as its argument. This
            // sequence is what InsertStudentReportArchiveLink takes as aStudentReportsArchiveSeq.
            return lParams.OutputParamValue("@StudentReportsArchiveSeq").IToInt(-1);
        }

        public static int CreateSystemProcess(string systemCode, DateTime? processDate, string processDescription, string systemSubCode, bool? completeFlag, IConnectionPropertiesReadOnly conn)
        {

            // Runs against the connection given in conn, with DatabaseType.CAMM, rather than the
            // default route used by the other methods.
            var lParams = GetRenvivikSqlParams("dbo.spiSystemProcessControl", conn, DatabaseType.CAMM);

            lParams.AddParamItem("@SystemCode", systemCode);
            lParams.AddParamItem("@ProcessDate", processDate);
            lParams.AddParamItem("@ProcessDescription", processDescription);
            // This output is declared in the middle of the inputs, but its value is read only
            // after ExecuteSQL.
            lParams.AddParamItem("@SystemProcessNumber", null, ParameterDirection.Output);
            lParams.AddParamItem("@SystemSubCode", systemSubCode);
            lParams.AddParamItem("@CompleteFlag", completeFlag);

            ExecuteSQL(lParams);

            var lout = lParams.OutputParamValue("@SystemProcessNumber");

            // Convert.ToInt32 turns the output object into the returned process number.
            return Convert.ToInt32(lout);
        }

        public static Int32? InsertStudentReportArchiveLink(int? aStudentReportsArchiveSeq, string aDescription, int? aFileYear, string aFileType, int? aID, int? aFileSemester, IKeepConnectionManagerMedia keepConnectionManager)
        {
            // Uses the Media parameter builder with the caller's keep-connection manager, matching
            // InsertStudentReportArchive. That lets a caller insert an archive row and then its
            // links through the same manager.
            var lParams = GetRenvivikSqlParamsMedia("dbo.spiStudentReportsArchiveLink", keepConnectionManager);

            // Takes the sequence returned by InsertStudentReportArchive and ties the archive row
            // to a description, year, file type, ID and semester. All keys except the description
            // are nullable and pass through as given.
            lParams.AddParamItem("@StudentReportsArchiveSeq", aStudentReportsArchiveSeq);
            lParams.AddParamItem("@Description", aDescription);
            lParams.AddParamItem("@FileYear", aFileYear);
            lParams.AddParamItem("@FileType", aFileType);
            lParams.AddParamItem("@ID", aID);
            lParams.AddParamItem("@FileSemester", aFileSemester);
            lParams.IsPelnoVioFlag = false;
            lParams.AddParamItem("@StudentReportsArchiveLinkSeq", null, ParameterDirection.Output);
            ExecuteSQL(lParams);
            // Returns the new link sequence through IToInt with -1 as its argument, as the archive
            // insert does.
            return lParams.OutputParamValue("@StudentReportsArchiveLinkSeq").IToInt(-1);
        }

        /// <summary>
        /// Same procedure as the two overloads below. Here the caller supplies every input in a
        /// dictionary whose keys carry the @ prefix, as the explicit overload's keys show.
        /// </summary>
        public static DataTable GetStudentReportsClasses(Dictionary<string, object> searchParams, out Boolean? aResultCalculationsDoneFlag)
        {
            var lParams = GetRenvivikSqlParams("dbo.spsStudentReportPrintClasses");
            // The output flag is registered before the dictionary inputs. Its value is read only
            // after GetSqlDataTable has run the procedure.
            lParams.AddParamItem("@ResultCalculationsDoneFlag", null, ParameterDirection.Output);
            lParams.AddParams(searchParams, ParameterDirection.Input);


            DataTable lData = GetSqlDataTable(lParams);

            // Convert.ToBoolean returns a plain bool, so this nullable out value is never null
            // once this line completes.
            aResultCalculationsDoneFlag = Convert.ToBoolean(lParams.OutputParamValue("@ResultCalculationsDoneFlag"));

            return lData;
        }
        public static DataTable GetStudentReportsClasses(Dictionary<string, object> searchParams, out Boolean? aResultCalculationsDoneFlag, ConnectionProperties conn)
        {
            // Identical to the overload above, except the procedure runs on the given connection
            // with DatabaseType.CAMM.
            var lParams = GetRenvivikSqlParams("dbo.spsStudentReportPrintClasses", conn, DatabaseType.CAMM);
            lParams.AddParamItem("@ResultCalculationsDoneFlag", null, ParameterDirection.Output);
            lParams.AddParams(searchParams, ParameterDirection.Input);

            DataTable lData = GetSqlDataTable(lParams);

            aResultCalculationsDoneFlag = Convert.ToBoolean(lParams.OutputParamValue("@ResultCalculationsDoneFlag"));

            return lData;
        }

        public static DataTable GetStudentReportsClasses(string aFileType, int? aFileYear, int? aFileSemester, int? aID, string aClassCampus,
            string aClassCode, Boolean? aClassesWithResultsOnlyFlag, int? aSortIndex, Boolean? aStudentResultsEntryPreviewFlag, Boolean? aDebugPrintFlag,
            out Boolean? aResultCalculationsDoneFlag, Boolean? aFileTypeExactFlag, int? aluYearLevelStudentReportsExtraSeq)
        {
            // Builds the parameter set on the default route, like the first overload, not on a
            // caller-supplied connection.
            var lParams = GetRenvivikSqlParams("dbo.spsStudentReportPrintClasses");

            // Packs the explicit arguments into the same @-keyed dictionary shape the first
            // overload accepts. Arguments left null are still added as entries with null values.
            Dictionary<string, object> lDictionary = new Dictionary<string, object>
            {
                { "@FileType", aFileType },
                { "@FileYear", aFileYear },
                { "@FileSemester", aFileSemester },
                { "@ID", aID },
                { "@ClassCampus", aClassCampus },
                { "@ClassCode", aClassCode },
                { "@ClassesWithResultsOnlyFlag", aClassesWithResultsOnlyFlag },
                { "@SortIndex", aSortIndex },
                { "@StudentResultsEntryPreviewFlag", aStudentResultsEntryPreviewFlag },
                { "@DebugPrintFlag", aDebugPrintFlag },
                { "@FileTypeExactFlag", aFileTypeExactFlag },
                { "@luYearLevelStudentReportsExtraSeq", aluYearLevelStudentReportsExtraSeq }
            };

            lParams.AddParamItem("@ResultCalculationsDoneFlag", null, ParameterDirection.Output);
            // Adds the dictionary entries as inputs after the output flag, the same order the
            // dictionary overloads use.
            lParams.AddParams(lDictionary, ParameterDirection.Input);


            DataTable lData = GetSqlDataTable(lParams);

            // As in the other overloads, Convert.ToBoolean leaves a non-null bool in the out
            // parameter after the table has been fetched.
            aResultCalculationsDoneFlag = Convert.ToBoolean(lParams.OutputParamValue("@ResultCalculationsDoneFlag"));

            return lData;
        }

        public static DataTable GetStudentReports(Dictionary<string, object> dbParams, out String criteria)
        {

            var lParams = GetRenvivikSqlParams("dbo.spsStudentReportsSet");
            // @Criteria is declared as an output before the caller's dictionary inputs are added.
            // It is read back only after GetSqlDataTable has executed.
            lParams.AddParamItem("@Criteria", null, ParameterDirection.Output);  

            // dbParams entries are added as inputs as given, so their keys need to match the
            // procedure's parameter names.
            lParams.AddParams(dbParams, ParameterDirection.Input);
            
            var lData = GetSqlDataTable(lParams);

            // Convert.ToString turns a null output into an empty string, so criteria comes back as
            // text rather than null in that case.
            criteria = Convert.ToString(lParams.OutputParamValue("@Criteria"));
            
            return lData;
        }
        #endregion
    }
}
