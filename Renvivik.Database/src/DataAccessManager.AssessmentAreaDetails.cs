/*
 * Wraps SQL Server stored procedures for student results, assessment areas, learning areas and
 * timetables in static calls that return a DataTable or nothing. Each method follows the same
 * sequence: get a parameter set for one procedure name, add named input values, optionally add
 * output slots, run it through the shared GetSqlDataTable or ExecuteSQL helpers, and only then
 * read any output values back. The methods share no state beyond those helpers. Outputs reach
 * callers through out parameters or a model property.
 */
using System;
using System.Data;
using Renvivik.Database.Connect;
using Renvivik.Extensions;
using Renvivik.Model;

namespace Renvivik.Database
{
    public static partial class DataAccessManager
    {

        #region StuResultsBulkSetModel

        /// <summary>
        /// Applies one set of result values to many student results in a single procedure call. All
        /// inputs come from the model, and the outcome text is written back onto that same model
        /// object.
        /// </summary>
        public static void BulkSetResults(StuResultsBulkSetModel aBulkSetRec)
        {

            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spuStudentResultsMaintBulk");

            // Value parameters are paired with Update and Overwrite flag parameters, so the
            // procedure receives both the value and the caller's choice about whether to apply it.
            sqlparams.AddParamItem("@SubjectClassesSeq", aBulkSetRec.SubjectClassesSeq);
            sqlparams.AddParamItem("@SubjectAssessmentAreaGuid", aBulkSetRec.SubjectAssessmentAreaGUID);
            sqlparams.AddParamItem("@StaffAssessmentMarkbookSeq", aBulkSetRec.StaffAssessmentMarkbookSeq);
            sqlparams.AddParamItem("@ResultValue", aBulkSetRec.ResultValue);
            sqlparams.AddParamItem("@UpdateResultValueFlag", aBulkSetRec.UpdateResultValueFlag);
            sqlparams.AddParamItem("@OverwritePreviouslyEnteredResultValueFlag", aBulkSetRec.OverwritePreviouslyEnteredResultValueFlag);
            sqlparams.AddParamItem("@ResultDate", aBulkSetRec.ResultDate);
            sqlparams.AddParamItem("@UpdateResultDateFlag", aBulkSetRec.UpdateResultDateFlag);
            sqlparams.AddParamItem("@OverwritePreviouslyEnteredResultDateFlag", aBulkSetRec.OverwritePreviouslyEnteredResultDateFlag);
            sqlparams.AddParamItem("@ResultClassification", aBulkSetRec.ResultClassification);
            sqlparams.AddParamItem("@UpdateResultClassificationFlag", aBulkSetRec.UpdateResultClassifFlag);
            sqlparams.AddParamItem("@PrintFlag", aBulkSetRec.PrintFlag);
            sqlparams.AddParamItem("@UpdatePrintFlag", aBulkSetRec.UpdatePrintFlag);
            sqlparams.AddParamItem("@SubjectAssessmentsSeq", aBulkSetRec.SubjectAssessmentsSeq);
            // The output slot has to be registered before the call runs, or there would be nothing
            // to read back after execution.
            sqlparams.AddParamItem("@Message", null, ParameterDirection.Output);

            RenvivikSqlServerConnect.ExecuteSql(sqlparams);

            // Callers read the procedure's message from the record they passed in, because the
            // method has no return value. This line relies on the output slot added above.
            aBulkSetRec.Message = sqlparams.OutputParamValue("@Message").ToString();
        }
        #endregion

        #region AssessmentResults Setup

        /// <summary>
        /// Returns the assessment-results grouping for one file type, year, semester, campus and
        /// assessment code, passing the five values straight through as inputs.
        /// </summary>
        public static DataTable GetAssessmentResultsGroup(string aFileType, int aFileYear, int aFileSemester, string aCampus, string aAssessmentCode)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spsAssessmentResultsGroup");

            sqlparams.AddParamItem("@FileType", aFileType);
            sqlparams.AddParamItem("@FileYear", aFileYear);
            sqlparams.AddParamItem("@FileSemester", aFileSemester);
            sqlparams.AddParamItem("@Campus", aCampus);
            sqlparams.AddParamItem("@AssessmentCode", aAssessmentCode);

            return GetSqlDataTable(sqlparams);
        }

        #endregion

        #region SubjectLearningAreas

        /// <summary>
        /// Searches learning areas using the criteria model's four fields, which are passed through
        /// unchanged. Filtering on empty or missing criteria is left to the procedure.
        /// </summary>
        public static DataTable GetLearningAreasDataTable(LearningAreaSearchCriteriaModel searchCriteria)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spsLearningAreas");

            sqlparams.AddParamItem("@FileType", searchCriteria.FileType);
            sqlparams.AddParamItem("@LearningAreaCode", searchCriteria.LearningAreaCode);
            sqlparams.AddParamItem("@Description", searchCriteria.Description);
            sqlparams.AddParamItem("@ActiveFlag", searchCriteria.ActiveFlag);
            // IncludeBlankFlag is always sent as null here, so callers of this method cannot ask
            // for it.
            sqlparams.AddParamItem("@IncludeBlankFlag", null);

            return GetSqlDataTable(sqlparams);
        }

        /// <summary>
        /// Year and semester are nullable here, unlike most lookups in this class, so a caller can
        /// pass null for either instead of a specific period.
        /// </summary>
        public static DataTable GetLearningAreaSubjectClasses(string aFileType, int? aFileYear, int? aFileSemester, string aLearningAreaCode)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spsLearningAreaSubjectClasses");

            sqlparams.AddParamItem("@FileType", aFileType);
            sqlparams.AddParamItem("@FileYear", aFileYear);
            sqlparams.AddParamItem("@FileSemester", aFileSemester);
            sqlparams.AddParamItem("@LearningAreaCode", aLearningAreaCode);

            return GetSqlDataTable(sqlparams);
        }

        #endregion

        #region Subject Assessment Areas - Comments

        /// <summary>
        /// Lists subject assessment comments for one assessment code within a file type, year,
        /// semester and campus. The insert below uses the same five key values.
        /// </summary>
        public static DataTable GetSubjectAssessmentAreaCommentsDataTable(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aAssessmentCode)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spsSubjectAssessmentComments");

            sqlparams.AddParamItem("@FileType", aFileType);
            sqlparams.AddParamItem("@FileYear", aFileYear);
            sqlparams.AddParamItem("@FileSemester", aFileSemester);
            sqlparams.AddParamItem("@ClassCampus", aClassCampus);
            sqlparams.AddParamItem("@AssessmentCode", aAssessmentCode);

            return GetSqlDataTable(sqlparams);
        }

        /// <summary>
        /// Adds a comment under the same five-part key used by the list query. aCommentSeq supplies
        /// its position in the list and aAreaSeq its area.
        /// </summary>
        public static void InsertSubjectAssessmentAreaComments(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aAssessmentCode, int aCommentSeq, string aTopic, string aRating, string aComment,int aAreaSeq)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spiSubjectAssessmentComments");

            sqlparams.AddParamItem("@FileType", aFileType);
            sqlparams.AddParamItem("@FileYear", aFileYear);
            sqlparams.AddParamItem("@FileSemester", aFileSemester);
            sqlparams.AddParamItem("@ClassCampus", aClassCampus);
            sqlparams.AddParamItem("@AssessmentCode", aAssessmentCode);
            sqlparams.AddParamItem("@CommentSeq", aCommentSeq);
            sqlparams.AddParamItem("@Topic", aTopic);
            sqlparams.AddParamItem("@Rating", aRating);
            sqlparams.AddParamItem("@Comment", aComment);
            sqlparams.AddParamItem("@AreaSeq",aAreaSeq);

            ExecuteSQL(sqlparams);
        }

        /// <summary>
        /// Updates an existing comment by its own sequence key, so the five-part key is not
        /// re-sent. Only topic, rating, comment text and area can change through this call.
        /// </summary>
        public static void UpdateSubjectAssessmentAreaComments(int aSubjectAssessmentCommentsSeq, string aTopic, string aRating, string aComment, int aAreaSeq)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spuSubjectAssessmentComments");

            sqlparams.AddParamItem("@SubjectAssessmentCommentsSeq", aSubjectAssessmentCommentsSeq);
            sqlparams.AddParamItem("@Topic", aTopic);
            sqlparams.AddParamItem("@Rating", aRating);
            sqlparams.AddParamItem("@Comment", aComment);
            sqlparams.AddParamItem("@AreaSeq", aAreaSeq);

            ExecuteSQL(sqlparams);
        }

        /// <summary>
        /// Moves a comment from one position to another. The row is identified by its key, and both
        /// the old and the new sequence numbers are sent.
        /// </summary>
        public static void MoveSubjectAssessmentAreaComments(int aSubjectAssessmentCommentsSeq, int aFromCommentSeq, int aToCommentSeq)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spuSubjectAssessCommentsMove");

            sqlparams.AddParamItem("@SubjectAssessmentCommentsSeq", aSubjectAssessmentCommentsSeq);
            sqlparams.AddParamItem("@FromCommentSeq", aFromCommentSeq);
            sqlparams.AddParamItem("@ToCommentSeq", aToCommentSeq);

            ExecuteSQL(sqlparams);
        }

        /// <summary>
        /// Deletes a comment by its key and returns nothing, so the caller gets no result back from
        /// this call.
        /// </summary>
        public static void DeleteSubjectAssessmentAreaComments(int aSubjectAssessmentCommentsSeq)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spdSubjectAssessmentComments");

            sqlparams.AddParamItem("@SubjectAssessmentCommentsSeq", aSubjectAssessmentCommentsSeq);
            // The verify-only flag is fixed at 0 here, whereas the targets delete below lets the
            // caller choose it. The message parameter is sent as an input of empty string, not
            // registered as an output.
            sqlparams.AddParamItem("@VerifyOnlyFlag", 0);
            sqlparams.AddParamItem("@Message", string.Empty);

            ExecuteSQL(sqlparams);
        }
        #endregion

        #region Subject Assessment Area - Classes

        /// <summary>
        /// Takes only the subject assessment sequence key, unlike the surrounding lookups that use
        /// the five-part key.
        /// </summary>
        public static DataTable GetSubjectAssessmentAreaClassesDataTable(int aSubjectAssessmentsSeq)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spSubjectAssessmentClassesSet");

            sqlparams.AddParamItem("@SubjectAssessmentsSeq", aSubjectAssessmentsSeq);

            return GetSqlDataTable(sqlparams);
        }

        #endregion

        #region Subject Assessment Area - Targets

        /// <summary>
        /// Lists the grade targets for one assessment code. It uses the same five-part key as the
        /// comments and users lookups.
        /// </summary>
        public static DataTable GetSubjectAssessmentAreaTargetsDataTable(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aAssessmentCode)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spsSubjectAssessmentTargets");

            sqlparams.AddParamItem("@FileType", aFileType);
            sqlparams.AddParamItem("@FileYear", aFileYear);
            sqlparams.AddParamItem("@FileSemester", aFileSemester);
            sqlparams.AddParamItem("@ClassCampus", aClassCampus);
            sqlparams.AddParamItem("@AssessmentCode", aAssessmentCode);

            return GetSqlDataTable(sqlparams);
        }

        /// <summary>
        /// Loads a target row under the five-part key. aAllowLoadIfNotEmptyFlag is passed to the
        /// procedure along with the target values. ResultMin, AchievementTargetFlag and Percentage
        /// are nullable here, so a row can be loaded without them.
        /// </summary>
        public static void InsertSubjectAssessmentAreaTargets(string aFileType,
                int aFileYear,
                int aFileSemester,
                string aClassCampus,
                string aAssessmentCode,
                bool aAllowLoadIfNotEmptyFlag,
                string aGrade,
                decimal? aResultMin,
                bool? aAchievementTargetFlag,
                decimal? aPercentage)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spiSubjectAssessmentTargets");

            sqlparams.AddParamItem("@FileType", aFileType);
            sqlparams.AddParamItem("@FileYear", aFileYear);
            sqlparams.AddParamItem("@FileSemester", aFileSemester);
            sqlparams.AddParamItem("@ClassCampus", aClassCampus);
            sqlparams.AddParamItem("@AssessmentCode", aAssessmentCode);
            sqlparams.AddParamItem("@AllowLoadIfNotEmptyFlag", aAllowLoadIfNotEmptyFlag);
            sqlparams.AddParamItem("@Grade", aGrade);
            sqlparams.AddParamItem("@ResultMin", aResultMin);
            sqlparams.AddParamItem("@AchievementTargetFlag", aAchievementTargetFlag);
            sqlparams.AddParamItem("@Percentage", aPercentage);

            ExecuteSQL(sqlparams);
        }

        /// <summary>
        /// Updates one target by its key. Unlike the insert, every value is non-nullable, so a
        /// caller must supply all four fields on each update.
        /// </summary>
        public static void UpdateSubjectAssessmentAreaTargets(int aSubjectAssessmentTargetsSeq,
                                                                string aGrade,
                                                                decimal aResultMin,
                                                                bool aAchievementTargetFlag,
                                                                decimal aPercentage)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spuSubjectAssessmentTargets");

            sqlparams.AddParamItem("@SubjectAssessmentTargetsSeq", aSubjectAssessmentTargetsSeq);

            sqlparams.AddParamItem("@Grade", aGrade);
            sqlparams.AddParamItem("@ResultMin", aResultMin);
            sqlparams.AddParamItem("@AchievementTargetFlag", aAchievementTargetFlag);
            sqlparams.AddParamItem("@Percentage", aPercentage);

            ExecuteSQL(sqlparams);
        }

        /// <summary>
        /// Passes the caller's verify-only choice straight to the delete procedure. Whatever the
        /// procedure reports is not read back, because no output parameter is registered.
        /// </summary>
        public static void DeleteSubjectAssessmentAreaTargets(int aSubjectAssessmentTargetsSeq, bool aVerifyOnlyFlag)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spdSubjectAssessmentTargets");

            sqlparams.AddParamItem("@SubjectAssessmentTargetsSeq", aSubjectAssessmentTargetsSeq);
            sqlparams.AddParamItem("@VerifyOnlyFlag", aVerifyOnlyFlag);

            ExecuteSQL(sqlparams);
        }
        #endregion

        #region Subject Assessment Area - Users

        /// <summary>
        /// Lists users for one assessment code under the five-part key. The extra flag is sent with
        /// them to choose which side of that code's user list comes back.
        /// </summary>
        public static DataTable GetSubjectAssessmentUsers(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aAssessmentCode, bool aUsersNotInCodeFlag)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spsSubjectAssessmentUsers");

            sqlparams.AddParamItem("@FileType", aFileType);
            sqlparams.AddParamItem("@FileYear", aFileYear);
            sqlparams.AddParamItem("@FileSemester", aFileSemester);
            sqlparams.AddParamItem("@ClassCampus", aClassCampus);
            sqlparams.AddParamItem("@AssessmentCode", aAssessmentCode);
            // With this flag, the same procedure can fill both the list of users already linked
            // and the list of users available to add.
            sqlparams.AddParamItem("@UsersNotInCodeFlag", aUsersNotInCodeFlag);

            return GetSqlDataTable(sqlparams);
        }

        /// <summary>
        /// Links user aID to the assessment code. It takes the same six values as the delete below,
        /// so a pair of calls can add a user and then remove them again.
        /// </summary>
        public static void InsertSubjectAssessmentUsers(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aAssessmentCode, int aID)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spiSubjectAssessmentUsers");

            sqlparams.AddParamItem("@FileType", aFileType);
            sqlparams.AddParamItem("@FileYear", aFileYear);
            sqlparams.AddParamItem("@FileSemester", aFileSemester);
            sqlparams.AddParamItem("@ClassCampus", aClassCampus);
            sqlparams.AddParamItem("@AssessmentCode", aAssessmentCode);
            sqlparams.AddParamItem("@ID", aID);

            ExecuteSQL(sqlparams);
        }

        /// <summary>
        /// Removes user aID from the assessment code. The caller identifies the user by the same
        /// five-part key plus ID used to add them.
        /// </summary>
        public static void DeleteSubjectAssessmentUsers(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aAssessmentCode, int aID)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spdSubjectAssessmentUsers");

            sqlparams.AddParamItem("@FileType", aFileType);
            sqlparams.AddParamItem("@FileYear", aFileYear);
            sqlparams.AddParamItem("@FileSemester", aFileSemester);
            sqlparams.AddParamItem("@ClassCampus", aClassCampus);
            sqlparams.AddParamItem("@AssessmentCode", aAssessmentCode);
            sqlparams.AddParamItem("@ID", aID);

            ExecuteSQL(sqlparams);
        }

        #endregion

        /// <summary>
        /// Fetches the timetable for an ID and date. It also returns the procedure's current-day
        /// number and calendar date through out parameters, which the method fills in after the
        /// query finishes.
        /// </summary>
        public static DataTable GetTimeTableDataTable(string aFileType, int aFileYear, int aFileSemester, int aID, System.DateTime aDate
                                                                        , string aTimetableGroup
                                                                        , out int aCurrentDay, out DateTime aStartDate
                                                                        , bool aCheckAttendancesExistsFlag
                                                                        , bool aStaffTimetableFlag
                                                                        , bool? aIncludeMedicalIncidentsFlag
            //  #17811 - control of unmarked attendances on time table display when period selected is blank
                                                                        , bool aOnlyClassesWithoutAttendanceRecordsFlag  //#17811
                                                                        , int aOnlyClassesWithoutAttendanceRecordsUpToPeriod //#17811
                                                                        , bool? aIncludeRecessFlag)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spsTimetable");

            sqlparams.AddParamItem("@FileType", aFileType);
            sqlparams.AddParamItem("@FileYear", aFileYear);
            sqlparams.AddParamItem("@FileSemester", aFileSemester);
            sqlparams.AddParamItem("@ID", aID);
            sqlparams.AddParamItem("@Date", aDate);
            // Both the full-data-set flag and the staff-schedule flag are fixed on, so callers
            // cannot switch them off through this method.
            sqlparams.AddParamItem("@AlwaysReturnFullDataSetFlag", 1);
            sqlparams.AddParamItem("@TimetableGroup", aTimetableGroup);
            sqlparams.AddParamItem("@CalendarDate", DBNull.Value);
            sqlparams.AddParamItem("@CalendarDay", DBNull.Value);
            sqlparams.AddParamItem("@CheckAttendancesExistFlag", aCheckAttendancesExistsFlag);
            sqlparams.AddParamItem("@StaffTimetableFlag", aStaffTimetableFlag);
            sqlparams.AddParamItem("@IncludeStaffScheduleFlag", true);
            // When the medical-incidents flag is null, the parameter is left out of the call
            // completely rather than sent as null.
            if (aIncludeMedicalIncidentsFlag.HasValue)
            {
                sqlparams.AddParamItem("@IncludeMedicalIncidentsFlag", aIncludeMedicalIncidentsFlag);
            }

            // Both output slots are added before the call executes, because their values can only
            // be read after it runs.
            sqlparams.AddParamItem("@CurrentDay", null, ParameterDirection.Output);
            sqlparams.AddParamItem("@CalendarDate", null, ParameterDirection.Output);

            //  #17811 - control of unmarked attendances on time table display when period selected is blank
            sqlparams.AddParamItem("@OnlyClassesWithoutAttendanceRecordsFlag", aOnlyClassesWithoutAttendanceRecordsFlag);
            // This flag is always sent as 1 for every call.
            sqlparams.AddParamItem("@PelnoVioFlag", 1);
            // The up-to-period limit is only sent when the flag is set. When the flag is false,
            // the integer passed in is ignored entirely.
            if (aOnlyClassesWithoutAttendanceRecordsFlag)
            {
                sqlparams.AddParamItem("@OnlyClassesWithoutAttendanceRecordsUpToPeriod", aOnlyClassesWithoutAttendanceRecordsUpToPeriod);
            }
            sqlparams.AddParamItem("@IncludeRecessFlag", aIncludeRecessFlag);

            // The query must run before the output values are read, and that is why the out
            // parameters are assigned only after this line.
            DataTable timeTable = GetSqlDataTable(sqlparams);

            // A database null for the current day becomes 0. A returned value such as 3 is
            // converted to the integer 3.
            if (sqlparams.OutputParamValue("@CurrentDay") != DBNull.Value)
            {
                aCurrentDay = Convert.ToInt32(sqlparams.OutputParamValue("@CurrentDay"));
            }
            else
            {
                aCurrentDay = 0;
            }

            // aStartDate defaults to DateTime.MinValue and is replaced only when the procedure
            // returns a calendar date. Callers can therefore compare against MinValue to tell that
            // no date came back.
            aStartDate = DateTime.MinValue;
            if (sqlparams.OutputParamValue("@CalendarDate") != DBNull.Value)
            {
                aStartDate = Convert.ToDateTime(sqlparams.OutputParamValue("@CalendarDate"));
            }

            return timeTable;
        }

        /// <summary>
        /// Returns the dashboard list of unmarked attendance classes for a single staff ID. No
        /// period or date inputs are taken.
        /// </summary>
        public static DataTable GetTimeTableDataTableWithUnmarkedAttendances(int staffID)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spsTimetableDashboardUnmarked");

            sqlparams.AddParamItem("@ID", staffID);

            return GetSqlDataTable(sqlparams);
        }

        /// <summary>
        /// Simpler staff timetable lookup with nullable ID and date. It returns the current day and
        /// a message through out parameters once the query has run.
        /// </summary>
        public static DataTable GetStaffTimeTableDataTable(string aFileType, int aFileYear, int aFileSemester, int? aID, System.DateTime? aDate, string aTimetableGroup,out string aMessage,out int aCurrentDay)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spsTimetableStaffSimple");

            sqlparams.AddParamItem("@FileType", aFileType);
            sqlparams.AddParamItem("@FileYear", aFileYear);
            sqlparams.AddParamItem("@FileSemester", aFileSemester);
            sqlparams.AddParamItem("@ID", aID);
            sqlparams.AddParamItem("@Date", aDate);
            sqlparams.AddParamItem("@TimetableGroup", aTimetableGroup);
            sqlparams.AddParamItem("@CurrentDay", null, ParameterDirection.Output);
            sqlparams.AddParamItem("@Message", null, ParameterDirection.Output);

            DataTable timeTable = GetSqlDataTable(sqlparams);

            // Uses the project's conversion extensions with 0 and an empty string passed as the
            // fallbacks. This replaces the explicit DBNull checks used in the other timetable
            // methods.
            aCurrentDay = sqlparams.OutputParamValue("@CurrentDay").IToInt(0);
            aMessage = sqlparams.OutputParamValue("@Message").IToString("");
            aTimetableGroup = sqlparams.OutputParamValue("@TimetableGroup").IToString("");

            return timeTable;
        }

        /// <summary>
        /// Same sequence as GetTimeTableDataTable, but it covers the span from aDate to tDate for
        /// the substitutes procedure. The output values are handled the same way.
        /// </summary>
        public static DataTable GetSubstitutesTimeTableDataTable(string aFileType, int aFileYear, int aFileSemester, int aID, DateTime aDate,DateTime tDate
                                                                        , string aTimetableGroup
                                                                        , out int aCurrentDay, out DateTime aStartDate
                                                                        , bool aCheckAttendancesExistsFlag
                                                                        , bool aStaffTimetableFlag
                                                                        , bool? aIncludeMedicalIncidentsFlag

            //  #17811 - control of unmarked attendances on time table display when period selected is blank
                                                                        , bool aOnlyClassesWithoutAttendanceRecordsFlag  //#17811
                                                                        , int aOnlyClassesWithoutAttendanceRecordsUpToPeriod //#17811
                                                                        , bool? aIncludeRecessFlag)
        {
            RenvivikSqlParametersPelnoVio sqlparams = GetRenvivikSqlParams("dbo.spsTimetableForSubstitutes");

            sqlparams.AddParamItem("@FileType", aFileType);
            sqlparams.AddParamItem("@FileYear", aFileYear);
            sqlparams.AddParamItem("@FileSemester", aFileSemester);
            sqlparams.AddParamItem("@ID", aID);
            sqlparams.AddParamItem("@Date", aDate);
            // The day count is inclusive. For example, aDate on the 3rd and tDate on the 7th at
            // the same time of day gives 4 + 1 = 5. If the dates are equal the count is 1.
            // TimeSpan.Days drops partial days, so 10:00 on the 3rd to 09:00 on the 4th gives 0 +
            // 1 = 1.
            sqlparams.AddParamItem("@NumDays", (tDate - aDate).Days+1);
            sqlparams.AddParamItem("@AlwaysReturnFullDataSetFlag", 1);
            sqlparams.AddParamItem("@TimetableGroup", aTimetableGroup);
            sqlparams.AddParamItem("@CalendarDate", DBNull.Value);
            sqlparams.AddParamItem("@CalendarDay", DBNull.Value);
            sqlparams.AddParamItem("@CheckAttendancesExistFlag", aCheckAttendancesExistsFlag);
            sqlparams.AddParamItem("@StaffTimetableFlag", aStaffTimetableFlag);
            sqlparams.AddParamItem("@IncludeStaffScheduleFlag", true);
            if (aIncludeMedicalIncidentsFlag.HasValue)
            {
                sqlparams.AddParamItem("@IncludeMedicalIncidentsFlag", aIncludeMedicalIncidentsFlag);
            }

            sqlparams.AddParamItem("@CurrentDay", null, ParameterDirection.Output);
            sqlparams.AddParamItem("@CalendarDate", null, ParameterDirection.Output);

            //  #17811 - control of unmarked attendances on time table display when period selected is blank
            sqlparams.AddParamItem("@OnlyClassesWithoutAttendanceRecordsFlag", aOnlyClassesWithoutAttendanceRecordsFlag);
            sqlparams.AddParamItem("@PelnoVioFlag", 1);
            // As in the other timetable call, the period limit is sent only when the flag is true.
            if (aOnlyClassesWithoutAttendanceRecordsFlag)
            {
                sqlparams.AddParamItem("@OnlyClassesWithoutAttendanceRecordsUpToPeriod", aOnlyClassesWithoutAttendanceRecordsUpToPeriod);
            }
            sqlparams.AddParamItem("@IncludeRecessFlag", aIncludeRecessFlag);

            DataTable timeTable = GetSqlDataTable(sqlparams);

            // A database null becomes 0, the same as in GetTimeTableDataTable.
            if (sqlparams.OutputParamValue("@CurrentDay") != DBNull.Value)
            {
                aCurrentDay = Convert.ToInt32(sqlparams.OutputParamValue("@CurrentDay"));
            }
            else
            {
                aCurrentDay = 0;
            }

            // When no calendar date is returned, this value stays at DateTime.MinValue.
            aStartDate = DateTime.MinValue;
            if (sqlparams.OutputParamValue("@CalendarDate") != DBNull.Value)
            {
                aStartDate = Convert.ToDateTime(sqlparams.OutputParamValue("@CalendarDate"));
            }

            return timeTable;
        }

    }

}
