/* DataAccessManager.cs */
#region Directives
using log4net;
using Renvivik.Common;
using Renvivik.Common.PelnoVio;
using Renvivik.Database.Connect;
using Renvivik.Extensions;
using Renvivik.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Xml;
#endregion Directives

namespace Renvivik.Database
{
    public static partial class DataAccessManager
    {
        #region Methods

        #region public

        /// <summary>
        /// This is the "where is" timetable lookup. It uses the same spsTimetable procedure as the
        /// other timetable reads, with the PelnoVio and WhereIs flags set and no file type or
        /// timetable group.
        /// </summary>
        public static DataTable GetWhereIsTimeTableDataTable(int aFileYear, int aFileSemester, int aID, DateTime aDate,
            out int aCurrentDay, out string aWhereIsComment)
        {
            RenvivikSqlParametersPelnoVio lRenvivikSqlParameters =
                GetRenvivikSqlParams("dbo.spsTimetable");

            // The file type and the timetable group are sent as empty strings, because this lookup
            // is keyed only on year, semester, ID and date. The flags are sent as the integer 1
            // rather than as bool values.
            lRenvivikSqlParameters.AddParamItem("@FileType", "");
            lRenvivikSqlParameters.AddParamItem("@FileYear", aFileYear);
            lRenvivikSqlParameters.AddParamItem("@FileSemester", aFileSemester);
            lRenvivikSqlParameters.AddParamItem("@ID", aID);
            lRenvivikSqlParameters.AddParamItem("@Date", aDate);
            lRenvivikSqlParameters.AddParamItem("@TimetableGroup", "");
            lRenvivikSqlParameters.AddParamItem("@PelnoVioFlag", 1);
            lRenvivikSqlParameters.AddParamItem("@WhereIsFlag", 1);
            // Both output parameters start as null and are filled by the procedure during
            // execution, so they can only be read after GetSqlDataTable below has run.
            lRenvivikSqlParameters.AddParamItem("@CurrentDay",
                null, ParameterDirection.Output);
            lRenvivikSqlParameters.AddParamItem("@WhereIsComment",
                null, ParameterDirection.Output);

            // The ordering matters: the rows are fetched first and the two out values are read
            // afterwards from the same parameter set, which must be the object that was executed.
            DataTable lTable = GetSqlDataTable(lRenvivikSqlParameters);
            // The output value is converted with Convert.ToInt32, so the caller gets whatever day
            // number spsTimetable assigned to @CurrentDay.
            aCurrentDay = Convert.ToInt32(lRenvivikSqlParameters.OutputParamValue("@CurrentDay"));
            aWhereIsComment = lRenvivikSqlParameters.OutputParamValue("@WhereIsComment").ToString();

            return lTable;
        }

        public static DataTable GetTrustedComputerDetails(string aComputerName, out string aMessage)
        {
            RenvivikSqlParametersPelnoVio lRenvivikSqlParameters = GetRenvivikSqlParams("dbo.spsTrustedComputerDetails");
            lRenvivikSqlParameters.AddParamItem("@ComputerName", aComputerName);
            lRenvivikSqlParameters.AddParamItem("@Message", null, ParameterDirection.Output);

            DataTable lTable = DataAccessManager.GetSqlDataTable(lRenvivikSqlParameters);
            // @Message is read only after the table has been fetched, because its value is set by
            // the executed procedure.
            aMessage = lRenvivikSqlParameters.OutputParamValue("@Message").ToString();

            return lTable;
        }

        public static DataTable GetStudyPeriodTimeTableDataTable(int aFileYear, int aFileSemester,
                   int aID, DateTime aDate, string aRoomCode)
        {
            RenvivikSqlParametersPelnoVio lRenvivikSqlParameters =
                GetRenvivikSqlParams("dbo.spsTimetable");

            lRenvivikSqlParameters.AddParamItem("@FileType", string.Empty);
            lRenvivikSqlParameters.AddParamItem("@FileYear", aFileYear);
            lRenvivikSqlParameters.AddParamItem("@FileSemester", aFileSemester);
            lRenvivikSqlParameters.AddParamItem("@ID", aID);
            lRenvivikSqlParameters.AddParamItem("@Date", aDate);
            lRenvivikSqlParameters.AddParamItem("@CheckAttendancesExistFlag", 1);
            lRenvivikSqlParameters.AddParamItem("@StaffTimetableFlag", 1);
            lRenvivikSqlParameters.AddParamItem("@StudyPeriodFlag", 1);
            lRenvivikSqlParameters.AddParamItem("@StudyPeriodRoomCode", aRoomCode);
            // This flag is sent only by this method. The general GetTimeTableDataTable call omits
            // it, so the two methods differ in exactly this parameter beyond their fixed flags.
            lRenvivikSqlParameters.AddParamItem("@SelectOnlyStudyPeriodClassFlag", 1);

            return DataAccessManager.GetSqlDataTable(lRenvivikSqlParameters);
        }

        /// <summary>
        /// The general spsTimetable read. Unlike the study-period variant, the staff-timetable and
        /// study-period flags come from the caller as bool values, and the timetable group is
        /// passed through. Only the attendance-check flag is fixed.
        /// </summary>
        public static DataTable GetTimeTableDataTable(string aFileType, int aFileYear, int aFileSemester, int aID,
                        DateTime aDate, string aTimetableGroup, bool aStaffTimetableFlag, bool aStudyPeriodFlag, string aRoomCode)
        {
            RenvivikSqlParametersPelnoVio lRenvivikSqlParameters =
                GetRenvivikSqlParams("dbo.spsTimetable");

            lRenvivikSqlParameters.AddParamItem("@FileType", aFileType);
            lRenvivikSqlParameters.AddParamItem("@FileYear", aFileYear);
            lRenvivikSqlParameters.AddParamItem("@FileSemester", aFileSemester);
            lRenvivikSqlParameters.AddParamItem("@ID", aID);
            lRenvivikSqlParameters.AddParamItem("@Date", aDate);
            lRenvivikSqlParameters.AddParamItem("@TimetableGroup", aTimetableGroup);
            // The attendance check is always requested here, whatever the other flags are. This
            // matches GetStudyPeriodTimeTableDataTable, while the where-is lookup does not send
            // it.
            lRenvivikSqlParameters.AddParamItem("@CheckAttendancesExistFlag", 1);
            lRenvivikSqlParameters.AddParamItem("@StaffTimetableFlag", aStaffTimetableFlag);
            lRenvivikSqlParameters.AddParamItem("@StudyPeriodFlag", aStudyPeriodFlag);
            lRenvivikSqlParameters.AddParamItem("@StudyPeriodRoomCode", aRoomCode);

            return GetSqlDataTable(lRenvivikSqlParameters);
        }

        /// <summary>
        /// Reads the timetable of one subject class, identified by campus and class code within a
        /// file type, year and semester, through spsSubjectClassTimetable.
        /// </summary>
        public static DataTable GetSubjectClassTimetable(string aFileType, int aFileYear, int aFileSemester,
                       string aClassCampus, string aClassCode)
        {
            RenvivikSqlParametersPelnoVio lRenvivikSqlParameters =
                GetRenvivikSqlParams("dbo.spsSubjectClassTimetable");

            lRenvivikSqlParameters.AddParamItem("@FileType", aFileType);
            lRenvivikSqlParameters.AddParamItem("@FileYear", aFileYear);
            lRenvivikSqlParameters.AddParamItem("@FileSemester", aFileSemester);
            lRenvivikSqlParameters.AddParamItem("@ClassCampus", aClassCampus);
            lRenvivikSqlParameters.AddParamItem("@ClassCode", aClassCode);

            return GetSqlDataTable(lRenvivikSqlParameters);
        }

        /// <summary>
        /// Queries spsCancelledClasses for one class, staff member, date and period.
        /// classCancelledFlag is passed straight through as a bool, so the procedure decides how
        /// the flag filters the rows.
        /// </summary>
        public static DataTable GetTimetabledClassesCancelled(string fileType, int fileYear, int fileSemester,
            string classCampus, string classCode, int staffID, DateTime attendanceDate,int attendancePeriod, bool classCancelledFlag)
        {
            RenvivikSqlParametersPelnoVio lRenvivikSqlParameters =
                GetRenvivikSqlParams("dbo.spsCancelledClasses");

            lRenvivikSqlParameters.AddParamItem("@FileType", fileType);
            lRenvivikSqlParameters.AddParamItem("@FileYear", fileYear);
            lRenvivikSqlParameters.AddParamItem("@FileSemester", fileSemester);
            lRenvivikSqlParameters.AddParamItem("@ClassCampus", classCampus);
            lRenvivikSqlParameters.AddParamItem("@ClassCode", classCode);
            lRenvivikSqlParameters.AddParamItem("@StaffID", staffID);
            lRenvivikSqlParameters.AddParamItem("@AttendanceDate", attendanceDate);
            lRenvivikSqlParameters.AddParamItem("@AttendancePeriod", attendancePeriod);
            lRenvivikSqlParameters.AddParamItem("@ClassCancelledFlag", classCancelledFlag);

            return GetSqlDataTable(lRenvivikSqlParameters);
        }

        /// <summary>
        /// Method to Insert into TimetableTable
        /// </summary>
        /// <param name="aFileType">File Type Code</param>
        /// <param name="aClassCampus">File Campus</param>
        /// <param name="aRowsAffected">Returns the count of rows affected</param>
		public static int? InsertSubjectClassTimetable(string aFileType, int aFileYear, int aFileSemester, int? aDayNumber,
			int? aPeriodNumber, string aClassCampus, string aClassCode, int aStaffID, string aRoom, string aTimetableGroup, out int? aRowsAffected)
        {
			// Day and period numbers are nullable and are sent as given, so a null reaches the
			// procedure as a parameter with no value. Staff ID is required.
			RenvivikSqlParametersPelnoVio lRenvivikSqlParameters =
				GetRenvivikSqlParams("dbo.spiSubjectClassTimetable");

			lRenvivikSqlParameters.AddParamItem("@FileType", aFileType);
			lRenvivikSqlParameters.AddParamItem("@FileYear", aFileYear);
			lRenvivikSqlParameters.AddParamItem("@FileSemester", aFileSemester);
			lRenvivikSqlParameters.AddParamItem("@DayNumber", aDayNumber);
			lRenvivikSqlParameters.AddParamItem("@PeriodNumber", aPeriodNumber);
			lRenvivikSqlParameters.AddParamItem("@ClassCampus", aClassCampus);
			lRenvivikSqlParameters.AddParamItem("@ClassCode", aClassCode);
			lRenvivikSqlParameters.AddParamItem("@StaffID", aStaffID);
			lRenvivikSqlParameters.AddParamItem("@Room", aRoom);
			lRenvivikSqlParameters.AddParamItem("@TimetableGroup", aTimetableGroup);
			// @RowsAffected is the only output. Its value is the method's return value and is also
			// copied into the out parameter, so both always hold the same number.
			lRenvivikSqlParameters.AddParamItem("@RowsAffected", null,
				ParameterDirection.Output);

			// Runs the insert as a non-query. The output parameter is read only after this call,
			// since the procedure sets it during execution.
			DataAccessManager.ExecuteSQL(lRenvivikSqlParameters);
			object lValue = lRenvivikSqlParameters.OutputParamValue("@RowsAffected");
			// ObjectX.IToInt is given default(int?), which is null, as its second argument, so the
			// converted result is kept as a nullable int rather than being forced to a number.
			int? lRowsAffected = Renvivik.Extensions.ObjectX.IToInt(lValue, default(int?));
			aRowsAffected = lRowsAffected;
			return lRowsAffected;
		}

        /// <summary>
        /// Method to update TimetableTable
        /// </summary>
        public static void UpdateSubjectClassTimetable(int aTimetableSeq, int? aDayNumber, int? aPeriodNumber,
            int? aStaffID, string aRoom, string aTimetableGroup)
        {
            // Updates the row identified by aTimetableSeq. The day, period, staff, room and group
            // values are all sent as given, including nulls for the nullable ones; what a null
            // means is left to spuSubjectClassTimetable.
            RenvivikSqlParametersPelnoVio lRenvivikSqlParameters =
                GetRenvivikSqlParams("dbo.spuSubjectClassTimetable");

            lRenvivikSqlParameters.AddParamItem("@TimetableSeq", aTimetableSeq);
            lRenvivikSqlParameters.AddParamItem("@DayNumber", aDayNumber);
            lRenvivikSqlParameters.AddParamItem("@PeriodNumber", aPeriodNumber);
            lRenvivikSqlParameters.AddParamItem("@StaffID", aStaffID);
            lRenvivikSqlParameters.AddParamItem("@Room", aRoom);
            lRenvivikSqlParameters.AddParamItem("@TimetableGroup", aTimetableGroup);

            ExecuteSQL(lRenvivikSqlParameters);
        }

        /// <summary>
        /// method to delete TimetableTable
        /// </summary>
        public static void DeleteSubjectClassTimetable(int aTimetableSeq)
        {
            // Deletion goes through dbo.spdTimetable, not a subject-class-named procedure, keyed
            // only on the sequence number.
            RenvivikSqlParametersPelnoVio lRenvivikSqlParameters =
                GetRenvivikSqlParams("dbo.spdTimetable");

            lRenvivikSqlParameters.AddParamItem("@TimetableSeq", aTimetableSeq);

            ExecuteSQL(lRenvivikSqlParameters);
        }

        /// <summary>
        /// Fetches substitution rows for one TimetableSubstitutesSeq key through
        /// spsTimetableSubstitutes.
        /// </summary>
        public static DataTable GetTimetableSubstitutesDataTable(int aTimetableSubstitutesSeq)
        {
            RenvivikSqlParametersPelnoVio lRenvivikSqlParameters =
                GetRenvivikSqlParams("dbo.spsTimetableSubstitutes");

            lRenvivikSqlParameters.AddParamItem("@TimetableSubstitutesSeq", aTimetableSubstitutesSeq);

            return GetSqlDataTable(lRenvivikSqlParameters);
        }

        public static DataTable GetSubstitutionsAvailableStaffDataTable(int aFileYear, int aFileSemester,
                                                                 int aDayNumber,
                                                                 int aPeriodNumber,
                                                                 DateTime aTimetableDate,
                                             string aClassCampus, string aFileType,
             string aLearningAreaCode, string aTimetableGroup,
            string aMode, ref string aSubstitutionsCountHeading)
        {
            // changes mode to empty string to stop view from attempting ValueTable Processing
            if (aMode == "M")
            {
                // Only the exact value "M" is rewritten. Any other mode, including null, is
                // forwarded unchanged as @StaffSelectType.
                aMode = "";
            }
            RenvivikSqlParametersPelnoVio lRenvivikSqlParameters =
                GetRenvivikSqlParams("dbo.spsTimetableSubstitutesStaff");
            lRenvivikSqlParameters.AddParamItem("@FileYear", aFileYear);
            lRenvivikSqlParameters.AddParamItem("@FileSemester", aFileSemester);
            lRenvivikSqlParameters.AddParamItem("@PeriodNumber", aPeriodNumber);
            lRenvivikSqlParameters.AddParamItem("@DayNumber", aDayNumber);
            lRenvivikSqlParameters.AddParamItem("@TimetableDate", aTimetableDate);
            lRenvivikSqlParameters.AddParamItem("@ClassCampus", aClassCampus);
            lRenvivikSqlParameters.AddParamItem("@FileType", aFileType);
            lRenvivikSqlParameters.AddParamItem("@LearningAreaCode", aLearningAreaCode);
            lRenvivikSqlParameters.AddParamItem("@TimetableGroup", aTimetableGroup);
            lRenvivikSqlParameters.AddParamItem("@StaffSelectType", aMode);
            // The heading is declared as an output parameter but seeded with the caller's current
            // value. Because it is passed by ref, the caller's string is then replaced by whatever
            // the procedure returns.
            lRenvivikSqlParameters.AddParamItem("@SubstitutionsCountHeading", aSubstitutionsCountHeading, ParameterDirection.Output);

            // The table is fetched through RenvivikSqlServerConnect directly, and the heading is
            // read from the same parameter object afterwards.
            DataTable lTable = RenvivikSqlServerConnect.GetSqlDataTable(lRenvivikSqlParameters);
            aSubstitutionsCountHeading = lRenvivikSqlParameters.OutputParamValue("@SubstitutionsCountHeading").ToString();
            return lTable;
        }

        public static DataTable GetSubstitutionsAvailableRoomsDataTable(
                                                                string aClassCampus, string aFileType, int aFileYear, int aFileSemester,
                                                                int aDayNumber, int aPeriodNumber, DateTime aTimetableDate, DateTime aTimetableDateTimeFrom,
             DateTime aTimetableDateTimeTo)
        {
            // Declared as RenvivikSqlParameters rather than the PelnoVio-named type, so only
            // members of that type are used on it here.
            RenvivikSqlParameters lRenvivikSqlParameters = GetRenvivikSqlParams("dbo.spsRoomSubstitutesAvailable");
            lRenvivikSqlParameters.AddParamItem("@ClassCampus", aClassCampus);
            lRenvivikSqlParameters.AddParamItem("@FileType", aFileType);
            lRenvivikSqlParameters.AddParamItem("@FileYear", aFileYear);
            lRenvivikSqlParameters.AddParamItem("@FileSemester", aFileSemester);
            lRenvivikSqlParameters.AddParamItem("@PeriodNumber", aPeriodNumber);
            lRenvivikSqlParameters.AddParamItem("@DayNumber", aDayNumber);
            lRenvivikSqlParameters.AddParamItem("@TimetableDate", aTimetableDate);
            // A from/to date-time window is sent alongside the timetable date, day and period. The
            // procedure receives all three forms of the time to match available rooms against.
            lRenvivikSqlParameters.AddParamItem("@TimetableDateTimeFrom", aTimetableDateTimeFrom);
            lRenvivikSqlParameters.AddParamItem("@TimetableDateTimeTo", aTimetableDateTimeTo);

            return RenvivikSqlServerConnect.GetSqlDataTable(lRenvivikSqlParameters);
        }


        /// <param name="Aseq"> this is the table key</param>
        public static void InsertSubstitutions(int Aseq, int AFileYear, int AFileSemester, string AFileType, int ADayNum,
                                      int APerNum, DateTime ADate, string AClassCode, string AClassCampus, string ASubsRoom, string AOrigRoom, int AStaffID,
                                      int AOrigStaffID, string AWorkTasks, string AComment, string TTGroup)
        {
            // Aseq is forwarded as @TimetableSubstitutesSeq. The method itself does not generate
            // or check the key, so uniqueness is left to spiTimetableSubstitutes and the table.
            RenvivikSqlParameters lRenvivikSqlParameters =
                GetRenvivikSqlParams("dbo.spiTimetableSubstitutes");
            lRenvivikSqlParameters.AddParamItem("@TimetableSubstitutesSeq", Aseq);
            lRenvivikSqlParameters.AddParamItem("@FileYear", AFileYear);
            lRenvivikSqlParameters.AddParamItem("@FileSemester", AFileSemester);
            lRenvivikSqlParameters.AddParamItem("@FileType", AFileType);
            lRenvivikSqlParameters.AddParamItem("@PeriodNumber", APerNum);
            lRenvivikSqlParameters.AddParamItem("@DayNumber", ADayNum);
            lRenvivikSqlParameters.AddParamItem("@TimetableDate", ADate);
            lRenvivikSqlParameters.AddParamItem("@ClassCode", AClassCode);
            lRenvivikSqlParameters.AddParamItem("@ClassCampus", AClassCampus);
            // Two rooms are recorded: ASubsRoom is stored as @Room and AOrigRoom as @OriginalRoom.
            lRenvivikSqlParameters.AddParamItem("@Room", ASubsRoom);
            lRenvivikSqlParameters.AddParamItem("@OriginalRoom", AOrigRoom);
            if (AStaffID == -1) // this is in place to handle situations where the the call centre staff can cancel a exitsting substitution.
            {
                // For example, with AStaffID = -1 and AOrigStaffID = 1234, both @StaffID and
                // @OriginalStaffID are sent as 1234, so the row names the original staff member in
                // both columns.
                AStaffID = AOrigStaffID;
            }
            lRenvivikSqlParameters.AddParamItem("@StaffID", AStaffID);
            lRenvivikSqlParameters.AddParamItem("@OriginalStaffID", AOrigStaffID);
            lRenvivikSqlParameters.AddParamItem("@WorkTasks", AWorkTasks);
            lRenvivikSqlParameters.AddParamItem("@Comment", AComment);
            lRenvivikSqlParameters.AddParamItem("@TimetableGroup", TTGroup);

            // Executed as a non-query, with nothing read back, so the caller learns nothing about
            // the outcome beyond an exception.
            RenvivikSqlServerConnect.ExecuteSql(lRenvivikSqlParameters);
        }

        /// <summary>
        /// delete the substitution row with the given seq value
        /// </summary>
        /// <param name="timetableSubstitutesSeq"></param>
        public static void DeletePriorSubst(int timetableSubstitutesSeq)
        {
            // This is direct SQL rather than a stored procedure. The key is bound as a named
            // parameter instead of being concatenated into the text, and a missing key simply
            // deletes no rows.
            string lCommandText = @"DELETE FROM dbo.TimetableSubstitutes WHERE TimetableSubstitutesSeq = @TimetableSubstitutesSeq";

            // Despite its name, dResults carries the input parameters for the statement, mapping
            // each parameter name to its value.
            Dictionary<string, object> dResults = new Dictionary<string, object> {
                {"@TimetableSubstitutesSeq", timetableSubstitutesSeq}
            };

            DataAccessManager.RunGeneralNonQuery(lCommandText, dResults);
        }

        public static DataTable GetSubstitutionsStaffTimetableDataTable(string aFileType, int aFileYear, int aFileSemester,int aID,
            DateTime aDate, out int aCurDay)
        {
			// Builds a staff timetable for one ID and date through spStaffTimetableSet. It always
			// asks for the full data set and reports the current day through an out value.
			RenvivikSqlParametersPelnoVio lRenvivikSqlParameters =
				GetRenvivikSqlParams("dbo.spStaffTimetableSet");

			lRenvivikSqlParameters.AddParamItem("@FileType", aFileType);
			lRenvivikSqlParameters.AddParamItem("@FileYear", aFileYear);
			lRenvivikSqlParameters.AddParamItem("@FileSemester", aFileSemester);
			lRenvivikSqlParameters.AddParamItem("@ID", aID);
			lRenvivikSqlParameters.AddParamItem("@Date", aDate);
			lRenvivikSqlParameters.AddParamItem("@AlwaysReturnFullDataSetFlag", true);
			lRenvivikSqlParameters.AddParamItem("@CurrentDay", null, ParameterDirection.Output);

			DataTable lTable = Renvivik.Database.Connect.RenvivikSqlServerConnect.GetSqlDataTable(lRenvivikSqlParameters);
            // @CurrentDay is converted only after the table has been fetched, because the
            // procedure fills it during execution.
            aCurDay = Convert.ToInt32(lRenvivikSqlParameters.OutputParamValue("@CurrentDay"));

            return lTable;
        }

        public static DataSet GetStudentIDMapper(DataTable codesToConvert, out string message,
            ConnectionProperties conn = null)
        {
            // conn may be null, in which case GetRenvivikSqlParams is given no explicit connection.
            var lRenvivikSqlParameters = GetRenvivikSqlParams(
                "dbo.spsStudentIDMapper", conn);

            // The DataTable is sent as a table-valued parameter of SQL type TStudentIDMapper. Its
            // columns therefore have to line up with that table type's definition for the call to
            // succeed.
            lRenvivikSqlParameters.AddParamItem("@CodesToConvert", codesToConvert,
                p =>
                {
                    p.TableFlag = true;
                    p.TableTypeName = "TStudentIDMapper";
                });
            // @Message is converted with IToString(""), which takes an explicit fallback argument
            // unlike the plain ToString reads elsewhere in this file.
            lRenvivikSqlParameters.AddParamItem("@Message", null, ParameterDirection.Output);

            // A DataSet is returned rather than a single table, so every result set the procedure
            // produces is passed back to the caller.
            var lStudentIDMapperResultsDataSet = GetSqlDataSet(lRenvivikSqlParameters);

            // Get value of @Message out paramter
            message = lRenvivikSqlParameters.OutputParamValue("@Message").IToString("");

            return lStudentIDMapperResultsDataSet;
        }

        /// <summary>
        /// Gets the students name from the database
        /// </summary>
        /// <param name="id">Students ID</param>
        /// <returns>Student Name</returns>
        public static string GetStudentName(int id)
        {
            // Looks up one ID with spgStudentName and uses only the first row's sqlcStudentName
            // column.
            var lRenvivikSqlParameters = GetRenvivikSqlParams("dbo.spgStudentName");
            lRenvivikSqlParameters.AddParamItem("@ID", id);
            DataTable lStudTable = DataAccessManager.GetSqlDataTable(lRenvivikSqlParameters);

            string lStudName = string.Empty;
            // When no row comes back the result is the empty string rather than null. Any rows
            // after the first are ignored.
            if (lStudTable.Rows.Count > 0)
            {
                lStudName = lStudTable.Rows[0]["sqlcStudentName"].IToString();
            }
            return lStudName;
        }

        /// <summary>
        /// Update a maintenance record
        /// </summary>
        /// <param name="procName">Procedure Name</param>
        /// <param name="id">QS ID</param>
        /// <param name="paramList">Parameters to send through</param>
        public static void UpdateMaintenanceRecord(string procName, int id, Dictionary<string, string> paramList)
        {
            // The procedure name comes from the caller, and @ID is always added first. Each
            // dictionary entry then becomes one parameter, with its key used as the parameter name
            // and its string value as the value.
            var lRenvivikSqlParameters = GetRenvivikSqlParams(procName);
            lRenvivikSqlParameters.AddParamItem("@ID", id);

            foreach (KeyValuePair<string, string> param in paramList)
            {
                // Every value is sent as a string, so the keys must match the called procedure's
                // parameter names exactly. A duplicate name cannot occur because the keys come
                // from a dictionary.
                lRenvivikSqlParameters.AddParamItem(param.Key, param.Value);
            }

            //Update Record
            ExecuteSQL(lRenvivikSqlParameters);
        }

        /// <summary>
        /// Returns a maintenance record
        /// </summary>
        /// <param name="fullResource">Full resource to be used</param>
        /// <param name="id">QS ID</param>
        /// <param name="fileType">File Type</param>
        /// <param name="fileYear">File Year</param>
        /// <param name="fileSemester">File Semester</param>
        /// <param name="unpivotTableFlag">Flag to unpivot the table</param>
        /// <param name="numberOfColumnsToRenderCSV">Returns numberOfColumnsToRenderCSV</param>
        /// <param name="groupHeadersCSV">Returns groupHeadersCSV</param>
        /// <param name="updateProcName">Returns updateProcName</param>
        /// <returns>DataSet</returns>
        public static DataSet GetMaintenanceRecord(string fullResource, int id, string fileType, int fileYear, int fileSemester,
            bool unpivotTableFlag, out string numberOfColumnsToRenderCSV, out string groupHeadersCSV, out string updateProcName)
        {
            // This overload discards the parsed table definition by routing it into a local
            // variable that is never returned.
            DataTable lTableDefinition;
            return GetMaintenanceRecord(fullResource, id, fileType, fileYear, fileSemester, unpivotTableFlag, out numberOfColumnsToRenderCSV, out groupHeadersCSV, out updateProcName, out lTableDefinition);
        }

        /// <summary>
        /// Returns a maintenance record
        /// </summary>
        /// <param name="fullResource">Full resource to be used</param>
        /// <param name="id">QS ID</param>
        /// <param name="fileType">File Type</param>
        /// <param name="fileYear">File Year</param>
        /// <param name="fileSemester">File Semester</param>
        /// <param name="unpivotTableFlag">Flag to unpivot the table</param>
        /// <param name="numberOfColumnsToRenderCSV">Returns numberOfColumnsToRenderCSV</param>
        /// <param name="groupHeadersCSV">Returns groupHeadersCSV</param>
        /// <param name="updateProcName">Returns updateProcName</param>
        /// <param name="aTableDefinition">Returns the table definition</param>
        /// <returns>DataSet</returns>
		public static DataSet GetMaintenanceRecord(string fullResource, int id, string fileType, int fileYear, int fileSemester,
			bool unpivotTableFlag, out string numberOfColumnsToRenderCSV, out string groupHeadersCSV, out string updateProcName, out DataTable aTableDefinition)
        {
			RenvivikSqlParametersPelnoVio lRenvivikSqlParameters =
				GetRenvivikSqlParams("dbo.spsMaintenanceRecord");

			lRenvivikSqlParameters.AddParamItem("@FullResource", fullResource);
			lRenvivikSqlParameters.AddParamItem("@ID", id);
			lRenvivikSqlParameters.AddParamItem("@FileType", fileType);
			lRenvivikSqlParameters.AddParamItem("@FileYear", fileYear);
			lRenvivikSqlParameters.AddParamItem("@FileSemester", fileSemester);
			lRenvivikSqlParameters.AddParamItem("@UnpivotTableFlag", unpivotTableFlag);
			// Four outputs are registered. The three CSV and name strings are handed back
			// directly, while the XML definition is parsed into a table below.
			lRenvivikSqlParameters.AddParamItem("@NumberOfColumnsToRenderCSV", null, ParameterDirection.Output);
			lRenvivikSqlParameters.AddParamItem("@GroupHeadersCSV", null, ParameterDirection.Output);
			lRenvivikSqlParameters.AddParamItem("@UpdateProcName", null, ParameterDirection.Output);
			lRenvivikSqlParameters.AddParamItem("@PelnoVioTableDefinition", null, ParameterDirection.Output);

			DataSet lDs = GetSqlDataSet(lRenvivikSqlParameters);

			numberOfColumnsToRenderCSV = lRenvivikSqlParameters.OutputParamValue("@NumberOfColumnsToRenderCSV").ToString();
			groupHeadersCSV = lRenvivikSqlParameters.OutputParamValue("@GroupHeadersCSV").ToString();
			updateProcName = lRenvivikSqlParameters.OutputParamValue("@UpdateProcName").ToString();
			// aTableDefinition stays null unless XML is returned and parses into at least one
			// table, so callers must allow for null.
			aTableDefinition = null;
			string PelnoVioTableDefinition = lRenvivikSqlParameters.OutputParamValue("@PelnoVioTableDefinition").ToString();
			// Empty output skips XML parsing entirely. The check uses the IIsNullOrEmpty extension
			// with true as its argument.
			if (!PelnoVioTableDefinition.IIsNullOrEmpty(true))
			{
				using (XmlTextReader lxmlTextReader = new XmlTextReader(new StringReader(PelnoVioTableDefinition)))
				{
					// With DtdProcessing.Prohibit, the reader throws an XmlException if the
					// returned XML contains a DTD, instead of processing it.
					lxmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
					using (DataSet lDsTableDefinition = new DataSet())
					{
						// ReadXml infers the tables from the XML itself, so the table definition's
						// columns come from whatever element structure the procedure produced.
						lDsTableDefinition.ReadXml(lxmlTextReader);
						if (lDsTableDefinition.Tables.Count < 1)
						{
							// If the XML yields no tables, the record DataSet is still returned,
							// and the definition remains null.
							return lDs;
						}
						// Copy is needed because lDsTableDefinition is disposed when this using
						// block ends. The copy is a separate table that carries the first table's
						// structure and rows out of the block.
						aTableDefinition = lDsTableDefinition.Tables[0].Copy();
					}
				}
			}
			return lDs;
        }

		/// <summary>
		/// Calls spSubjectClassesSet with an empty file type, year "1900" and semester "0", all
		/// passed as strings. What rows or columns come back depends on the procedure's handling of
		/// those values.
		/// </summary>
		public static DataTable GetEmptySubjectClassesDataTable()
        {
			RenvivikSqlParametersPelnoVio lRenvivikSqlParameters =
				GetRenvivikSqlParams("dbo.spSubjectClassesSet");

			lRenvivikSqlParameters.AddParamItem("@FileType", "");
			lRenvivikSqlParameters.AddParamItem("@FileYear", "1900");
			lRenvivikSqlParameters.AddParamItem("@FileSemester", "0");

			return GetSqlDataTable(lRenvivikSqlParameters);
		}

		public static DataTable GetEmptyStudentsDataTable()
		{
			RenvivikSqlParametersPelnoVio lRenvivikSqlParameters =
				GetRenvivikSqlParams("dbo.spsStudents");

			// Calls spsStudents with ID -1. GetStudentsDataTable below sends the same procedure
			// the caller's ID instead.
			lRenvivikSqlParameters.AddParamItem("@ID", -1);

			return GetSqlDataTable(lRenvivikSqlParameters);
		}

		public static DataTable GetStudentsDataTable(int aID)
		{
			RenvivikSqlParametersPelnoVio lRenvivikSqlParameters =
				GetRenvivikSqlParams("dbo.spsStudents");

			// Same procedure as GetEmptyStudentsDataTable, but the ID comes from the caller. The
			// returned table is passed on without checking how many rows it holds.
			lRenvivikSqlParameters.AddParamItem("@ID", aID);

			return GetSqlDataTable(lRenvivikSqlParameters);
		}

        #endregion public

        #endregion Methods
    }
}
