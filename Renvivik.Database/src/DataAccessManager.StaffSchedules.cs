/*
 * Wraps stored procedures for attendance, staff schedules, class schedules, course charges and
 * community correspondence as static methods of the shared DataAccessManager partial class. Each
 * method follows the same pattern. It gets a parameter set bound to a named procedure from
 * GetRenvivikSqlParams (or the Finance or Media variant), adds inputs and any output slots with
 * AddParamItem, then runs it with ExecuteSQL or fetches rows with GetSqlDataTable or
 * GetSqlDataSet. Output values, such as new keys and messages, are read from that same parameter
 * set only after execution. This part declares no fields, and each call builds its own parameter
 * set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Renvivik.Extensions;
using Renvivik.Interface;
using Renvivik.Model;

namespace Renvivik.Database
{
    public static partial class DataAccessManager
    {
        #region Attendance
        
        /// <summary>
        /// Get Attendance clash message
        /// </summary>
        public static string GetAttendanceClashMessage(DateTime aDateTimeFrom, DateTime aDateTimeTo, string aFileType, int aFileYear, int aFileSemester, int aStudentID, bool aStudentMessageFlag) {
            // The clash check sends the full time window together with the term context. The
            // student key goes in under the generic @ID name, and aStudentMessageFlag is forwarded
            // unchanged.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spgAttendanceClashMessage");
            sp.AddParamItem("@DateTimeFrom", aDateTimeFrom);
            sp.AddParamItem("@DateTimeTo", aDateTimeTo);
            sp.AddParamItem("@FileType", aFileType);
            sp.AddParamItem("@FileYear", aFileYear);
            sp.AddParamItem("@FileSemester", aFileSemester);
            sp.AddParamItem("@ID", aStudentID);
            sp.AddParamItem("@StudentMessageFlag", aStudentMessageFlag);
            // As in the course charge methods below, a DBNull @Message is turned into an empty
            // string.
            sp.AddParamItem("@Message", null, ParameterDirection.Output);
            // Output parameters hold their values only once ExecuteSQL has run, so the read of
            // @Message below must stay after this call.
            ExecuteSQL(sp);

            return sp.OutputParamValue("@Message") == DBNull.Value ? string.Empty : Convert.ToString(sp.OutputParamValue("@Message"));
        }
        
        /// <summary>
        /// Add Attendance to database
        /// </summary>
        public static int AddAttendance(int aAttendanceMasterSeq, int aID, DateTime aArrivalTime)
        {
            // Inserts one attendance row and returns its new key, which comes back through the
            // @AttendancesSeq output slot registered with a null starting value.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spiAttendances");
            sp.AddParamItem("@AttendanceMasterSeq", aAttendanceMasterSeq);
            sp.AddParamItem("@ID", aID);
            sp.AddParamItem("@LatearrivalTime", aArrivalTime);
            sp.AddParamItem("@AttendancesSeq", null, ParameterDirection.Output);
            ExecuteSQL(sp);

            // If the value read back is DBNull, Convert.ToInt32 throws InvalidCastException
            // instead of returning a default. A null value would instead give 0, which could look
            // like a real key to the caller.
            return Convert.ToInt32(sp.OutputParamValue("@AttendancesSeq"));
        }

        /// <summary>
        /// Delete Attendance from database
        /// </summary>
        public static void DeleteAttendance(int aAttendancesSeq)
        {
            // Removes one attendance by its key. Nothing is read back, so the caller gets no count
            // or message from this call.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spdAttendances");
            sp.AddParamItem("@AttendanceSeq", aAttendancesSeq);
            ExecuteSQL(sp);
        }
        
        /// <summary>
        /// Get Scheduled Attendance from database
        /// </summary>
        public static DataTable GetStaffScheduledAttendancesDataTable(int aStaffScheduleSeq)
        {
            // Returns the students attached to one staff schedule's slots, keyed only by the
            // schedule sequence.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spsStaffScheduleSlotStudents");
            sp.AddParamItem("@StaffScheduleSeq", aStaffScheduleSeq);
            return GetSqlDataTable(sp);
        }
        
        #endregion
        
        #region StaffSchedule

        /// <summary>
        /// Add StaffSchedule
        /// </summary>
        public static void AddStaffSchedule(
            int aStaffScheduleSeq,
            int aStaffID,
            DateTime aDateTimeFrom,
            DateTime aDateTimeTo,
            string aFileType,
            int aFileYear,
            int aFileSemester,
            string aClassCampus,
            string aClassCode,
            string aStudentIDCsv,
            bool aFastCreateFlag,
            string aRoom,
            string aTeamCode,
            string aComment,
            bool aRecurringAppointmentFlag,
            string aClassType)
        {
            // Creates a schedule without reading anything back. Unlike
            // AddStaffSchedule_ReturnStaffScheduleSeq, it registers neither @StaffScheduleSeqOut
            // nor @Message, so the caller gets no new key and no exception built from a message.
            // aStudentIDCsv carries all student IDs as one string.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spiStaffSchedule");
            sp.AddParamItem("@StaffScheduleSeq", aStaffScheduleSeq);
            sp.AddParamItem("@StaffID", aStaffID);
            sp.AddParamItem("@ScheduleDateTimeFrom", aDateTimeFrom);
            sp.AddParamItem("@ScheduleDateTimeTo", aDateTimeTo);
            sp.AddParamItem("@FileType", aFileType);
            sp.AddParamItem("@FileYear", aFileYear);
            sp.AddParamItem("@FileSemester", aFileSemester);
            sp.AddParamItem("@ClassCampus", aClassCampus);
            sp.AddParamItem("@ClassCode", aClassCode);
            sp.AddParamItem("@StudentIDCsv", aStudentIDCsv);
            sp.AddParamItem("@FastCreateFlag", aFastCreateFlag);
            sp.AddParamItem("@Room", aRoom);
            sp.AddParamItem("@TeamCode", aTeamCode);
            sp.AddParamItem("@Comment", aComment);
            sp.AddParamItem("@RecurringAppointmentFlag", aRecurringAppointmentFlag);
            sp.AddParamItem("@ClassType", aClassType);
            sp.AddParamItem("@PelnoVioFlag", 1); // Send a flag for PelnoVio to identify this stored procedure is executed from PelnoVio
            ExecuteSQL(sp);
        }

        /// <summary>
        /// Add StaffSchedule and returns StaffScheduleSeq
        /// </summary>
        public static int AddStaffSchedule_ReturnStaffScheduleSeq(
            int aStaffScheduleSeq,
            int aStaffID,
            DateTime aDateTimeFrom,
            DateTime aDateTimeTo,
            string aFileType,
            int aFileYear,
            int aFileSemester,
            string aClassCampus,
            string aClassCode,
            string aStudentIDCsv,
            bool aFastCreateFlag,
            string aRoom,
            string aTeamCode,
            string aComment,
            bool aRecurringAppointmentFlag,
            string aClassType)
        {
            // Sends the same procedure and the same input list as AddStaffSchedule, but the two
            // lists are built separately. A change to the procedure's inputs has to be made in
            // both methods to keep them in step.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spiStaffSchedule");
            sp.AddParamItem("@StaffScheduleSeq", aStaffScheduleSeq);
            sp.AddParamItem("@StaffID", aStaffID);
            sp.AddParamItem("@ScheduleDateTimeFrom", aDateTimeFrom);
            sp.AddParamItem("@ScheduleDateTimeTo", aDateTimeTo);
            sp.AddParamItem("@FileType", aFileType);
            sp.AddParamItem("@FileYear", aFileYear);
            sp.AddParamItem("@FileSemester", aFileSemester);
            sp.AddParamItem("@ClassCampus", aClassCampus);
            sp.AddParamItem("@ClassCode", aClassCode);
            sp.AddParamItem("@StudentIDCsv", aStudentIDCsv);
            sp.AddParamItem("@FastCreateFlag", aFastCreateFlag);
            sp.AddParamItem("@Room", aRoom);
            sp.AddParamItem("@TeamCode", aTeamCode);
            sp.AddParamItem("@Comment", aComment);
            sp.AddParamItem("@RecurringAppointmentFlag", aRecurringAppointmentFlag);
            sp.AddParamItem("@ClassType", aClassType);
            sp.AddParamItem("@PelnoVioFlag", 1); // Send a flag for PelnoVio to identify this stored procedure is executed from PelnoVio
            // Two output slots are registered before execution: the new schedule key and a
            // message. Both are read only after ExecuteSQL.
            sp.AddParamItem("@StaffScheduleSeqOut", null, ParameterDirection.Output);
            sp.AddParamItem("@Message", null, ParameterDirection.Output);
            ExecuteSQL(sp);
            // The key is read as text, so an empty or non-numeric value can be handled by the
            // parse below instead of failing in a direct cast.
            string staffScheduleSeq = sp.OutputParamValue("@StaffScheduleSeqOut").IToString();

            // A non-empty message counts as an error and is checked before the key. A call that
            // produces both a key and a message therefore throws rather than returning the key.
            string message = sp.OutputParamValue("@Message").IToString("");
            if (!message.IIsNullOrEmpty(true))
            {
                // Example: a message of "Room in use" raises an Exception whose text is "Error,
                // Room in use". Only the general Exception type is thrown here, so callers must
                // catch that.
                throw new Exception($"Error, {message}");
            }
            
            // Parse the integer value
            int seq = -1;
            // int.TryParse sets seq to 0 when parsing fails, which is why the failure path returns
            // the literal -1 instead of seq. Example: an output of 1234 reads as "1234" and
            // returns 1234, while a value such as "12a" falls through to -1.
            if (!staffScheduleSeq.IIsNullOrEmpty(true) && int.TryParse(staffScheduleSeq, out seq))
            {
                return seq;
            }

            // -1 is the marker for "no usable key produced", so callers should test for it before
            // using the result as a schedule sequence.
            return -1;
        }
        /// <summary>
        /// Update StaffSchedule Date and Time
        /// </summary>
        public static void UpdateStaffSchedule(int aStaffScheduleSeq, DateTime aStartDateTime, DateTime aEndDateTime, string aRoom,
                                               string aTeam, string aComment, bool aRecurringAppointmentFlag,
                                               string aClassType)
        {
            // Changes the time window, room, team, comment, recurring flag and class type of an
            // existing schedule. Staff, term, class and student fields are not sent, so this
            // method cannot change them.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spuStaffSchedule");
            sp.AddParamItem("@StaffScheduleSeq", aStaffScheduleSeq);
            sp.AddParamItem("@ScheduleDateTimeFrom", aStartDateTime);
            sp.AddParamItem("@ScheduleDateTimeTo", aEndDateTime);
            sp.AddParamItem("@Room", aRoom);
            sp.AddParamItem("@TeamCode", aTeam);
            sp.AddParamItem("@Comment", aComment);
            sp.AddParamItem("@RecurringAppointmentFlag", aRecurringAppointmentFlag);
            sp.AddParamItem("@ClassType", aClassType);
            ExecuteSQL(sp);
        }
        
        /// <summary>
        /// Delete StaffSchedule
        /// </summary>
        public static void DeleteStaffSchedule(int aStaffScheduleSeq,bool aRecurringAppointmentFlag)
        {
            // The recurring flag travels with the key, and its effect on the delete is handled
            // entirely by the procedure.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spdStaffSchedule");
            sp.AddParamItem("@StaffScheduleSeq", aStaffScheduleSeq);
            sp.AddParamItem("@RecurringAppointmentFlag",aRecurringAppointmentFlag);
            ExecuteSQL(sp);
        }

        /// <summary>
        /// Add StaffScheduleStudentClass
        /// </summary>
        public static void AddStaffScheduleStudentClass(int aStaffScheduleSeq, string aStudentIDCsv, int aFileYear, int aFileSemester,bool aRecurringAppointmentFlag)
        {
            // Links students, given as one ID string, to a schedule identified by its key, such as
            // the value returned by AddStaffSchedule_ReturnStaffScheduleSeq. Term year and
            // semester are passed alongside.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spiStaffScheduleStudentClass");
            sp.AddParamItem("@StaffScheduleSeq", aStaffScheduleSeq);
            sp.AddParamItem("@StudentIDCsv", aStudentIDCsv);
            sp.AddParamItem("@FileYear", aFileYear);
            sp.AddParamItem("@FileSemester", aFileSemester);
            sp.AddParamItem("@RecurringAppointmentFlag",aRecurringAppointmentFlag);
            ExecuteSQL(sp);
        }

        /// <summary>
        /// Delete StaffScheduleStudentClasses
        /// </summary>
        public static void DeleteStaffScheduleStudentClasses(int aStaffScheduleSeq, string aStudentIDCsv, bool aRecurringAppointmentFlag)
        {
            // The counterpart of AddStaffScheduleStudentClass: the same schedule key, student ID
            // string and recurring flag identify the links to remove.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spdStaffScheduleStudent");
            sp.AddParamItem("@StaffScheduleSeq", aStaffScheduleSeq);
            sp.AddParamItem("@StudentIDCsv", aStudentIDCsv);
            sp.AddParamItem("@RecurringAppointmentFlag",aRecurringAppointmentFlag);
            // @VerifyOnlyFlag is fixed to false. Unlike DeleteCourseCharge, this method gives
            // callers no way to request a verify-only run.
            sp.AddParamItem("@VerifyOnlyFlag", false);
            ExecuteSQL(sp);
        }
        
        /// <summary>
        /// Get StaffSchedule
        /// </summary>
        public static DataTable GetStaffTimetable(int aFileYear, int aFileSemester, int aStaffID, DateTime aStartDate, DateTime aEndDate)
        {
            // Fetches one staff member's timetable for a term and a date range. Both dates are
            // sent as given, with no check here that aStartDate comes before aEndDate.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spsStaffTimetableByDate");
            sp.AddParamItem("@FileYear", aFileYear);
            sp.AddParamItem("@FileSemester", aFileSemester);
            sp.AddParamItem("@StaffID", aStaffID);
            sp.AddParamItem("@StartDate", aStartDate);
            sp.AddParamItem("@EndDate", aEndDate);
            return GetSqlDataTable(sp);
        }
        
        /// <summary>
        /// Get StaffScheduleDefinitionDayAndTime 
        /// </summary>
        public static DataSet GetStaffScheduleDefinitionDayAndTime(int aStaffID)
        {
            // Uses GetSqlDataSet instead of GetSqlDataTable, so callers receive a DataSet that can
            // hold several result tables.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spsStaffScheduleDefinitionDayAndTime");
            sp.AddParamItem("@StaffID", aStaffID);
            return GetSqlDataSet(sp);
        }
        
        /// <summary>
        /// Get StaffScheduleClass
        /// </summary>
        public static DataTable GetStaffScheduleClass(int aFileYear, int aFileSemester, int aStaffID,bool? aTimetabledClassesFlag)
        {
            // Lists a staff member's classes for a term. The nullable aTimetabledClassesFlag is
            // forwarded as given, so null is distinct from false. @StaffClassesFlag is fixed at 1
            // and @StudentClassesFlag at 0 on every call.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spsStaffScheduleClasses");
            sp.AddParamItem("@FileYear", aFileYear);
            sp.AddParamItem("@FileSemester", aFileSemester);
            sp.AddParamItem("@StaffID", aStaffID);
            sp.AddParamItem("@TimetabledClassesFlag",aTimetabledClassesFlag);
            sp.AddParamItem("@StaffClassesFlag", 1);
            sp.AddParamItem("@StudentClassesFlag", 0);
            return GetSqlDataTable(sp);
        }
        
        /// <summary>
        /// Get StaffScheduleClassStudent
        /// </summary>
        public static DataTable GetStaffScheduleClassStudent(string aFileType, int aFileYear, int aFileSemester, int aID, string aClassCampus, string aClassCode, DateTime aProcessDate)
        {
            // The file type, term, aID, campus and class code select the class, and aProcessDate
            // is passed through. @StaffMemberFlag is fixed at 0 and @ClassFlag at 1.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spsStaffScheduleStudents");
            sp.AddParamItem("@FileType", aFileType);
            sp.AddParamItem("@FileYear", aFileYear);
            sp.AddParamItem("@FileSemester", aFileSemester);
            sp.AddParamItem("@ID", aID);
            sp.AddParamItem("@ClassCampus", aClassCampus);
            sp.AddParamItem("@ClassCode", aClassCode);
            sp.AddParamItem("@StaffMemberFlag", 0);
            sp.AddParamItem("@ClassFlag", 1);
            sp.AddParamItem("@ProcessDate", aProcessDate);
            return GetSqlDataTable(sp);
        }
        
        /// <summary>
        /// Get GetStaffScheduleDataTable
        /// </summary>
        public static DataTable GetStaffScheduleDataTable(int aStaffID)
        {
            // Returns the schedules for one staff member, keyed only by aStaffID.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spsStaffSchedule");
            sp.AddParamItem("@StaffID", aStaffID);
            return GetSqlDataTable(sp);
        }
        
        /// <summary>
        /// Get GetStaffScheduleDescriptionDataTable
        /// </summary>
        public static DataTable GetStaffScheduleDescriptionDataTable(int aStaffScheduleSeq)
        {
            // Returns the descriptive row or rows for one schedule key.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spsStaffScheduleDescription");
            sp.AddParamItem("@StaffScheduleSeq", aStaffScheduleSeq);
            return GetSqlDataTable(sp);
        }

        /// <summary>
        /// Update StaffScheduleAttendanceRecord
        /// </summary>
        public static void UpdateStaffScheduleAttendanceRecord(int aStaffScheduleSeq, int aID, bool aAttendedFlag,
                                               string aPayCode)
        {
            // Marks one student's attendance on a schedule, together with a pay code. For many
            // students, UpdateBulkStaffScheduleAttendanceRecord sends all marks as one table in a
            // single call instead of one call per student.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spuStaffScheduleStudentClassesAttendedFlag");
            sp.AddParamItem("@StaffScheduleSeq", aStaffScheduleSeq);
            sp.AddParamItem("@ID", aID);
            sp.AddParamItem("@AttendedFlag", aAttendedFlag);
            sp.AddParamItem("@PayCode", aPayCode);
            ExecuteSQL(sp);
        }

        /// <summary>
        /// Update BulkStaffScheduleAttendanceRecord
        /// </summary>
        public static void UpdateBulkStaffScheduleAttendanceRecord(int aStaffScheduleSeq, DataTable dtAttendanceMarking,
                                               string aPayCode)
        {
            // The pay code and schedule key apply to every row in dtAttendanceMarking, since each
            // is sent once for the whole table.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spuBulkStaffScheduleStudentClassesAttendedFlag");
            sp.AddParamItem("@PayCode", aPayCode);
            sp.AddParamItem("@StaffScheduleSeq", aStaffScheduleSeq);
            // The callback turns this into a table-valued parameter by setting TableFlag and the
            // SQL Server table type name. SQL Server maps such tables by column position, so
            // dtAttendanceMarking's columns must match
            // TSpuStaffScheduleStudentClassesAttendedTable in order and compatible types.
            sp.AddParamItem("@SpuStaffScheduleStudentClassesAttendedTable", dtAttendanceMarking, p =>
                            {
                                p.TableFlag = true;
                                p.TableTypeName = "TSpuStaffScheduleStudentClassesAttendedTable";
                            });
            ExecuteSQL(sp);
        }

        #region Class Schedule
        /// <summary>
        /// Gets schedule for a class.
        /// </summary>
        public static DataTable GetStaffScheduleForClassDataTable(int aSubjectClassesSeq, DateTime? aStartDate, DateTime? aEndDate)
        {
            // Builds a class schedule query in which both date bounds are optional.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spsSubjectClassSchedule");
            
            sp.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);
            
            // A null date and DateTime.MinValue both mean "no bound", and in either case the
            // parameter is left out entirely rather than sent. The procedure then applies whatever
            // default it declares. Example: a null start with a set end sends only @DateTo.
            if (aStartDate.HasValue && aStartDate.Value != DateTime.MinValue)
            {
                sp.AddParamItem("@DateFrom", aStartDate);
            }
            
            if (aEndDate.HasValue && aEndDate.Value != DateTime.MinValue)
            {
                sp.AddParamItem("@DateTo", aEndDate);
            }
            
            // Ascending order is always requested, and callers cannot change it.
            sp.AddParamItem("@SortAscendingFlag",true);
            return GetSqlDataTable(sp);
        }
        #endregion
        #endregion
        
        #region Course Charges
        
        /// <summary>
        /// Get CourseCharges (All)
        /// </summary>
        public static DataTable GetCourseChargesAll()
        {
            // The only call in this part built with GetRenvivikSqlParamsFinance. It targets the
            // finance schema and takes no parameters.
            RenvivikSqlParameters sp = GetRenvivikSqlParamsFinance("finance.LookupDebtorFees");
            return GetSqlDataTable(sp);
        }
        
        /// <summary>
        /// Get CourseCharges
        /// </summary>
        public static DataTable GetCourseCharges(int aCoursesSeq)
        {
            // Returns the charges attached to one course, keyed by aCoursesSeq.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spsCourseCharges");
            sp.AddParamItem("@CoursesSeq", aCoursesSeq);
            return GetSqlDataTable(sp);
        }
        
        /// <summary>
        /// Add CourseCharge
        /// </summary>
        public static void AddCourseCharge(
            int aCoursesSeq, 
            string aFeeCode, 
            string aDescription, 
            decimal aAmount, 
            int aSortOrder,
            DateTime? aAllowChargeDate,
            out string aMessage)
        {
            // Adds a charge to a course and reports the procedure's message through aMessage.
            // aAllowChargeDate is nullable and forwarded as given.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spiCourseChargesWeb");
            sp.AddParamItem("@CoursesSeq", aCoursesSeq);
            sp.AddParamItem("@SortOrder", aSortOrder);
            sp.AddParamItem("@FeeCode", aFeeCode);
            sp.AddParamItem("@Description", aDescription);
            sp.AddParamItem("@Amount", aAmount);
            sp.AddParamItem("@AllowChargeDate", aAllowChargeDate);
            sp.AddParamItem("@SortOrder", aSortOrder);
            sp.AddParamItem("@Message", null, ParameterDirection.Output);
            ExecuteSQL(sp);
            // As C#'s out rule requires, aMessage is assigned before a normal return. DBNull
            // becomes string.Empty here, matching GetAttendanceClashMessage, so callers test for
            // an empty string rather than null.
            aMessage = sp.OutputParamValue("@Message") == DBNull.Value ? string.Empty : Convert.ToString(sp.OutputParamValue("@Message"));
        }
        
        /// <summary>
        /// Delete CourseCharge
        /// </summary>
        public static void DeleteCourseCharge(int aCourseChargesSeq, bool? aVerifyOnlyFlag, out string aMessage)
        {
            // aVerifyOnlyFlag is nullable and forwarded as given, so true, false and null each
            // reach the procedure as separate values.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spdCourseCharges");
            sp.AddParamItem("@CourseChargesSeq", aCourseChargesSeq);
            sp.AddParamItem("@VerifyOnlyFlag", aVerifyOnlyFlag);
            sp.AddParamItem("@Message", null, ParameterDirection.Output);
            ExecuteSQL(sp);
            // No exception is raised for a returned message, so callers must check aMessage
            // themselves to find out whether the procedure reported anything.
            aMessage = sp.OutputParamValue("@Message") == DBNull.Value ? string.Empty : Convert.ToString(sp.OutputParamValue("@Message"));
        }
        
        /// <summary>
        /// Reorder CourseChargesMove
        /// </summary>
        public static void ReorderCourseCharge(int aCoursesSeq, int aCourseChargesSeq, int aOldSeq, int aNewSeq)
        {
            // Moves one charge from position aOldSeq to aNewSeq within a course. No range or
            // equality check is made on either position here.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spgCourseChargesMove");
            sp.AddParamItem("@CoursesSeq", aCoursesSeq);
            sp.AddParamItem("@CourseChargesSeq", aCourseChargesSeq);
            sp.AddParamItem("@OldSeq", aOldSeq);
            sp.AddParamItem("@NewSeq", aNewSeq);
            ExecuteSQL(sp);
        }
        
        /// <summary>
        /// Update CourseCharge
        /// </summary>
        public static void UpdateCourseCharge(int aCourseChargesSeq, string aFeeCode, string aDescription, decimal aAmount, DateTime? aAllowChargeDate)
        {
            // Updates a charge's code, description, amount and allowed charge date by its key.
            // Sort order and course are not sent, so this call leaves position and course
            // unchanged.
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spuCourseCharges");
            sp.AddParamItem("@CourseChargesSeq", aCourseChargesSeq);
            sp.AddParamItem("@FeeCode", aFeeCode);
            sp.AddParamItem("@Description", aDescription);
            sp.AddParamItem("@Amount", aAmount);
            sp.AddParamItem("@AllowChargeDate", aAllowChargeDate);
            ExecuteSQL(sp);
        }

        public static void MoveCourseCharge(int aCourseSeqTo, int aCoursesSeqFrom, out string aMessage)
        {
            RenvivikSqlParameters sp = GetRenvivikSqlParams("dbo.spiCourseCharges");
            sp.AddParamItem("@CoursesSeqTo", aCourseSeqTo);
            sp.AddParamItem("@CoursesSeqFrom", aCoursesSeqFrom);
            sp.AddParamItem("@Message", null, ParameterDirection.Output);
            ExecuteSQL(sp);
            // Uses the same message handling as AddCourseCharge: DBNull gives an empty string, and
            // no exception is raised for a message.
            aMessage = sp.OutputParamValue("@Message") == DBNull.Value ? string.Empty : Convert.ToString(sp.OutputParamValue("@Message"));
        }
        #endregion
        
        #region Community Correspondence & Add Community Correspondence

        /// <summary>
        /// Get Correspondence by model rather than 10 params
        /// </summary>
        public static DataTable GetCorrespondences(Renvivik.Model.CorrespondenceModel m)
        {
            // Unpacks a CorrespondenceModel into the named-argument overload below. Type goes
            // through IToString with an empty default and then IReplace of a space with
            // string.Empty. Because aType is always supplied explicitly on this path, the
            // overload's default list of types is never used here, even when the model's Type is
            // empty.
            return GetCorrespondences(
                aId: m.CommunityID, 
                aType: m.Type.IToString("").IReplace(" ", string.Empty), 
                aDateFrom: m.DateFrom, 
                aDateTo: m.DateTo, 
                aSubject: m.Subject, 
                aContent: m.Content, 
                aModule: m.Module,
                aSenderID: m.SenderID, 
                aClassificationCode: m.ClassificationCode, 
                aIncludeLivesWithFlag: m.IncludeLivesWithFlag);
        }
        
        /// <summary>
        /// Get Correspondences params.
        /// </summary>
        public static DataTable GetCorrespondences(int aId, 
            string aType = "DROPPEDEMAIL,DOCMAN,COMM,SYSMAIL,EMAIL,FAX,RALBETO", 
            DateTime? aDateFrom = default, 
            DateTime? aDateTo = default, 
            string aSubject = "", 
            string aContent = "", 
            string aModule = "", 
            int aSenderID = 0, 
            string aClassificationCode = "", 
            bool aIncludeLivesWithFlag = false)
        {
            // Uses the media-schema parameter helper. Every argument is sent, including defaults,
            // so unset filters reach the procedure as empty strings, 0, false or null dates rather
            // than being left out, unlike GetStaffScheduleForClassDataTable.
            RenvivikSqlParameters sp = GetRenvivikSqlParamsMedia("media.spsCommunityCorrespondence");
            sp.AddParamItem("@ID", aId);
            // The default type filter is a single comma-joined string of codes, passed whole in
            // @Type.
            sp.AddParamItem("@Type", aType);
            sp.AddParamItem("@DateFrom", aDateFrom);
            sp.AddParamItem("@DateTo", aDateTo);
            sp.AddParamItem("@Subject", aSubject);
            sp.AddParamItem("@Content", aContent);
            sp.AddParamItem("@Module", aModule);
            sp.AddParamItem("@SenderID", aSenderID);
            sp.AddParamItem("@ClassificationCode", aClassificationCode);
            sp.AddParamItem("@IncludeLivesWithFlag", aIncludeLivesWithFlag);
            return GetSqlDataTable(sp);
        }
        
        /// <summary>
        /// Copies a CommunityCorrespondenceModel field by field onto the named-argument
        /// AddCommunityCorrespondence overload and returns that overload's int result unchanged.
        /// </summary>
        public static int AddCommunityCorrespondence(Renvivik.Model.EmailAndCorrespondence.CommunityCorrespondenceModel m)
        {
            return AddCommunityCorrespondence(
                type: m.Type, 
                module: m.Module,
                subject: m.Subject,
                content: m.Content,
                senderID: m.SenderID,
                senderEmail: m.SenderEmail,
                cc: m.Cc,
                bcc: m.Bcc,
                recipients: m.Recipients,
                classificationCode: m.ClassificationCode);
        }

        #endregion
    }
}
