/*
 * Wraps stored procedures for subject class result groups, default print flags, blank assessment
 * results, and queries of student results, result areas and student classes. Each method gets a
 * new parameter set from GetRenvivikSqlParams by procedure name and adds named parameters. It then
 * either runs the set with ExecuteSQL or reads a DataTable from it with GetSqlDataTable. Output
 * parameters are read back from the same parameter object once it has run. Several methods add a
 * parameter only under a condition, so in those cases the procedure receives no value for it.
 * GetStudentResultsAllStudentsDataTable first reads a class's keys through
 * GetSubjectClassesDataTable, then calls the same procedure as the markbook overload of
 * GetStudentResultsDataTable.
 */
using Renvivik.Extensions;
using Renvivik.Common;
using Renvivik.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace Renvivik.Database
{
    public static partial class DataAccessManager { 
        #region SubjectClassResultGroups
        /// <summary>
        /// Gets the result groups for the class.
        /// </summary>
        /// <param name="aFileType">Type of File.</param>
        /// <param name="aFileYear">Year.</param>
        /// <param name="aFileSemester">Semester.</param>
        /// <param name="aClassCampus">Campus.</param>
        /// <param name="aClassCode">Class Code.</param>
        /// <returns></returns>
        public static DataTable GetSubjectClassResultGroups(
            string aFileType,
            int aFileYear,
            int aFileSemester,
            string aClassCampus,
            string aClassCode)
        {
            // Each call builds its own parameter set, so nothing carries over between calls. File
            // type, year, semester, campus and code together are the five keys that name one
            // class, and most methods here send them in this order.
            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams(
                "dbo.spsSubjectClassResultGroups");

            sp.AddParamItem("@FileType", aFileType);
            sp.AddParamItem("@FileYear", aFileYear);
            sp.AddParamItem("@FileSemester", aFileSemester);
            sp.AddParamItem("@ClassCampus", aClassCampus);
            sp.AddParamItem("@ClassCode", aClassCode);

            return DataAccessManager.GetSqlDataTable(sp);

        }

        /// <summary>
        /// Inserts the subject class result group.
        /// </summary>
        /// <param name="aFileType">Type of File.</param>
        /// <param name="aFileYear">Year.</param>
        /// <param name="aFileSemester">Semester </param>
        /// <param name="aClassCampus">Campus.</param>
        /// <param name="aClassCode">Class Code.</param>
        /// <param name="aResultGroup">Group.</param>
        /// <param name="aGroupClass">Group Class.</param>
        /// <param name="aOverrideType">Override Type.</param>
        /// <param name="aOverrideMean">Override Mean.</param>
        /// <param name="aOverrideStandardDeviation">Override Standard Deviation.</param>
        /// <param name="aOverrideMax">Override Max.</param>
        /// <param name="aOverrideMin">Override Min.</param>
        /// <param name="aSubjectClassResultGroupsNumber">The new result group number field.</param>
        /// <returns>result group number for the inserted row or 0</returns>
        public static int? InsertSubjectClassResultGroup(
            string aFileType,
            int aFileYear,
            int aFileSemester,
            string aClassCampus,
            string aClassCode,
            string aResultGroup,
            string aGroupClass,
            string aOverrideType,
            int? aOverrideMean,
            int? aOverrideStandardDeviation,
            int? aOverrideMax,
            int? aOverrideMin,
            out  int? aSubjectClassResultGroupsNumber
            )
        {

            // The insert takes the five class keys plus the group fields. It returns the new
            // group's number through both the return value and the out parameter.
            RenvivikSqlParametersPelnoVio sp = DataAccessManager
                                                .GetRenvivikSqlParams(
                "dbo.spiSubjectClassResultGroups"
                                                                       );
            sp.AddParamItem("@FileType", aFileType);
            sp.AddParamItem("@FileYear", aFileYear);
            sp.AddParamItem("@FileSemester", aFileSemester);
            sp.AddParamItem("@ClassCampus", aClassCampus);
            sp.AddParamItem("@ClassCode", aClassCode);

            sp.AddParamItem("@ResultGroup", aResultGroup);
            sp.AddParamItem("@GroupClass", aGroupClass);
            sp.AddParamItem("@OverrideType", aOverrideType);
            sp.AddParamItem("@OverrideMean", aOverrideMean);
            sp.AddParamItem("@OverrideStandardDeviation", aOverrideStandardDeviation);
            sp.AddParamItem("@OverrideMax", aOverrideMax);
            sp.AddParamItem("@OverrideMin", aOverrideMin);
            // The number is registered as an output with no input value, so it can only be read
            // once ExecuteSQL has run.
            sp.AddParamItem("@SubjectClassResultGroupsNumber", null, ParameterDirection.Output);

            DataAccessManager.ExecuteSQL(sp);
            // One assignment sets the out parameter and the return value to the same number. A
            // null or DBNull output gives 0, not null, so despite the int? types a caller gets 0
            // for "no number". Any other value goes through Convert.ToInt32; for example, a
            // returned 42 gives 42 in both places.
            return aSubjectClassResultGroupsNumber =
                (sp.OutputParamValue("@SubjectClassResultGroupsNumber") ==
                                     null) || sp.OutputParamValue("@SubjectClassResultGroupsNumber") == DBNull.Value ?
                                     0 :
                                     Convert.ToInt32(sp.OutputParamValue("@SubjectClassResultGroupsNumber"));
        }

      
        /// <summary>
        /// Updates the subject class result group.
        /// </summary>
        /// <param name="aSubjectClassResultGroupsNumber">Grade Number.</param>
        /// <param name="aResultGroup">Group.</param>
        /// <param name="aGroupClass">Group Class.</param>
        /// <param name="aOverrideType">Override Type.</param>
        /// <param name="aOverrideMean">Override Mean.</param>
        /// <param name="aOverrideStandardDeviation">Override Standard Deviation.</param>
        /// <param name="aOverrideMax">Override Max.</param>
        /// <param name="aOverrideMin">Override Min.</param>
        public static void UpdateSubjectClassResultGroup(int aSubjectClassResultGroupsNumber,
            string aResultGroup,
            string aGroupClass,
            string aOverrideType,
            double? aOverrideMean,
            double? aOverrideStandardDeviation,
            double? aOverrideMax,
            double? aOverrideMin)
        {

            // The row is picked by its number alone, not by the class keys. The overrides are
            // double? here but int? in the insert, so a mean such as 62.5 can be sent by this
            // method but not by InsertSubjectClassResultGroup.
            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams("dbo.spuSubjectClassResultGroups");

            sp.AddParamItem("@SubjectClassResultGroupsNumber", aSubjectClassResultGroupsNumber);
            sp.AddParamItem("@ResultGroup", aResultGroup);
            sp.AddParamItem("@GroupClass", aGroupClass);
            sp.AddParamItem("@OverrideType", aOverrideType);
            sp.AddParamItem("@OverrideMean", aOverrideMean);
            sp.AddParamItem("@OverrideStandardDeviation", aOverrideStandardDeviation);
            sp.AddParamItem("@OverrideMax", aOverrideMax);
            sp.AddParamItem("@OverrideMin", aOverrideMin);

            DataAccessManager.ExecuteSQL(sp);
        }

        /// <summary>
        /// Deletes the subject class result groups.
        /// </summary>
        /// <param name="aSubjectClassResultGroupsNumber">Result Groups Number.</param>
        public static void DeleteSubjectClassResultGroups(int aSubjectClassResultGroupsNumber)
        {
            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams("dbo.spdSubjectClassResultGroups");

            sp.AddParamItem("@SubjectClassResultGroupsNumber", aSubjectClassResultGroupsNumber);
            // VerifyOnlyFlag is sent as 0. The @Message output is registered but never read, so
            // any message the procedure returns is dropped.
            sp.AddParamItem("@VerifyOnlyFlag", 0);
            sp.AddParamItem("@Message", null, ParameterDirection.Output);

            DataAccessManager.ExecuteSQL(sp);
        }
        public static void DeleteSubjectClassResultGroups(List<int> aSeqList)
        {
            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams(
            "dbo.spdSubjectClassResultGroups");

            sp.AddParamItem("@SubjectClassResultGroupsNumber", null);
            sp.AddParamItem("@VerifyOnlyFlag", 0);
            sp.AddParamItem("@Message", null, ParameterDirection.Output);

            // IToCsv turns the whole list into one parameter value, so one procedure call covers
            // every number in aSeqList.
            sp.AddParamItem("@SeqList", aSeqList.IToCsv());

            DataAccessManager.ExecuteSQL(sp);
        }

        #endregion

        /// <summary>
        /// Gets the print flags for any subject classes.
        /// </summary>
        /// <param name="aFileType">Type of the file.</param>
        /// <param name="aFileYear">The file year.</param>
        /// <param name="aFileSemester">The file semester.</param>
        /// <param name="aClassCampus">The class campus.</param>
        /// <param name="aClassCode">The class code.</param>
        /// <param name="aShowAllFlag">show all flag.</param>
        /// <returns>a <see cref="DataTable"/> having the subject class print flags records</returns>
        public static DataTable GetSubjectClassPrintFlags(
            string aFileType,
            int aFileYear,
            int aFileSemester,
            string aClassCampus,
            string aClassCode,
            bool? aShowAllFlag)
        {

            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams(
                "dbo.spsSubjectClassDefaultPrintFlags");

            sp.AddParamItem("@FileType", aFileType);
            sp.AddParamItem("@FileYear", aFileYear);
            sp.AddParamItem("@FileSemester", aFileSemester);
            sp.AddParamItem("@ClassCampus", aClassCampus);
            sp.AddParamItem("@ClassCode", aClassCode);
            // The nullable flag is passed as is, so a null aShowAllFlag reaches the procedure
            // without a true or false value.
            sp.AddParamItem("@ShowAllFlag", aShowAllFlag);

            return DataAccessManager.GetSqlDataTable(sp);
        }

        /// <summary>
        /// Updates the subject class print flag.
        /// </summary>
        /// <param name="aFileType">Type of the file.</param>
        /// <param name="aFileYear">The file year.</param>
        /// <param name="aFileSemester">The file semester.</param>
        /// <param name="aClassCampus">The class campus.</param>
        /// <param name="aClassCode">The class code.</param>
        /// <param name="aAreaSeq">The area seq.</param>
        /// <param name="aPrintSelectedFlag">if set to <c>true</c> [a print selected flag].</param>
        public static void UpdateSubjectClassPrintFlag(
            string aFileType,
            int aFileYear,
            int aFileSemester,
            string aClassCampus,
            string aClassCode,
            int aAreaSeq,
            bool aPrintSelectedFlag)
        {

            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams(
                "dbo.spuSubjectClassDefaultPrintFlag");

            sp.AddParamItem("@FileType", aFileType);
            sp.AddParamItem("@FileYear", aFileYear);
            sp.AddParamItem("@FileSemester", aFileSemester);
            sp.AddParamItem("@ClassCampus", aClassCampus);
            sp.AddParamItem("@ClassCode", aClassCode);
            // Within the class named by the five keys, aAreaSeq picks which area's print flag is
            // set to aPrintSelectedFlag.
            sp.AddParamItem("@AreaSeq", aAreaSeq);
            sp.AddParamItem("@PrintSelectedFlag", aPrintSelectedFlag);

            DataAccessManager.ExecuteSQL(sp);
        }

        /// <summary>
        /// Runs the blank-results insert for the class named by the five keys. It returns nothing
        /// and reads no output.
        /// </summary>
        public static void InsertStudentAssessmentResultsBlank(
            string aFileType,
            int aFileYear,
            int aFileSemester,
            string aClassCampus,
            string aClassCode)
        {

            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams("dbo.spiStudentAssessmentResultsBlank");

            sp.AddParamItem("@FileType", aFileType);
            sp.AddParamItem("@FileYear", aFileYear);
            sp.AddParamItem("@FileSemester", aFileSemester);
            sp.AddParamItem("@ClassCampus", aClassCampus);
            sp.AddParamItem("@ClassCode", aClassCode);

            DataAccessManager.ExecuteSQL(sp);
        }

        public static DataTable GetResultAssessAreasDataTable(
            bool aMarkbookFlag,
            string aFileType,
            int aFileYear,
            int aFileSemester,
            string aClassCampus,
            string aClassCode,
            string aAssCode,
            int aStaffID)
        {

            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams("dbo.spsStudentResultAssessAreas");

            sp.AddParamItem("@FileType", aFileType);
            sp.AddParamItem("@FileYear", aFileYear);
            sp.AddParamItem("@FileSemester", aFileSemester);
            sp.AddParamItem("@ClassCampus", aClassCampus);
            sp.AddParamItem("@ClassCode", aClassCode);

            // @MarkbookFlag is sent only when it is true. When it is false, neither it nor the
            // staff ID is sent.
            if (aMarkbookFlag)
            {
                sp.AddParamItem("@MarkbookFlag", aMarkbookFlag);
                // A staff ID of 0 or less is never sent, even in markbook mode.
                if (aStaffID > 0)
                {
                    sp.AddParamItem("@MarkbookStaffID", aStaffID);
                }
            }
            // Only the empty string leaves the code out. A null aAssCode passes this test and is
            // sent as a null @AssessmentCode.
            if (aAssCode != "")
            {
                sp.AddParamItem("@AssessmentCode", aAssCode);
            }

            return DataAccessManager.GetSqlDataTable(sp);
        }

        public static DataTable GetStudentAlertFlags(int aStudentID)
        {

            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams("dbo.spsStudentAlertFlags");

            sp.AddParamItem("@ID", aStudentID);

            return DataAccessManager.GetSqlDataTable(sp);
        }

        /// <summary>
        /// The show flags are ints here, not bools, and go to the procedure unchanged.
        /// </summary>
        public static DataTable GetStudentClassesDataTable(int aSubjectClassesSeq, int aShowLeftFlag, int aShowNonAssessableFlag)
        {
            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams("dbo.spsStudentClassesTimetable");

            sp.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);
            sp.AddParamItem("@ShowLeftFlag", aShowLeftFlag);
            sp.AddParamItem("@ShowNonAssessableFlag", aShowNonAssessableFlag);

            return DataAccessManager.GetSqlDataTable(sp);
        }

        /// <summary>
        /// Gets the student results table for single student locked to a specific class.
        /// </summary>
        /// <param name="ID">The ID of the student</param>
        /// <param name="subjectClassesSeq">The identity of the class that the student belongs(or may belong) to.</param>
        /// <param name="visibleAssessmentAreas">The visible assessment areas.</param>
        /// <param name="visibleResultGroups">The visible result groups.</param>
        /// <param name="resultType">Type of the result.</param>
        /// <param name="comment">The comment for the student.</param>
        /// <param name="maxCommentLength">Maximum length of the comment that can be saved.</param>
        /// <returns></returns>
        public static DataTable GetStudentResultsDataTable(
            int ID,
            int subjectClassesSeq,
            string visibleAssessmentAreas,
            string visibleResultGroups,
            string resultType,
            out string comment,
            out int maxCommentLength
        )
        {
            // This overload fixes both the student and the class and also returns the student's
            // comment and its length limit through out parameters.
            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams(
                "dbo.spsStudentResultSingleStudent"
                                                                                        );
            sp.AddParamItem("@ID", ID);
            sp.AddParamItem("@SubjectClassesSeq", subjectClassesSeq);
            sp.AddParamItem("@VisibleAssessmentAreas", visibleAssessmentAreas);
            sp.AddParamItem("@VisibleResultGroups", visibleResultGroups);
            sp.AddParamItem("@ResultType", resultType);
            sp.AddParamItem("@Comment", null, ParameterDirection.Output);
            sp.AddParamItem("@MaxCommentLength", null, ParameterDirection.Output);
            DataTable dt = DataAccessManager.GetSqlDataTable(sp);
            // A DBNull comment becomes the empty string; any other value is converted with
            // ToString.
            comment = sp.OutputParamValue("@Comment") == DBNull.Value ? "" : sp.OutputParamValue("@Comment").ToString();
            // The length limit is converted with IToInt, passing 0 as its default argument.
            maxCommentLength = sp.OutputParamValue("@MaxCommentLength").IToInt(0);
            // Setting the primary key to StudentAssessmentResultsSeq lets callers find rows with
            // Rows.Find by that seq. This relies on the result having a column by that name.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["StudentAssessmentResultsSeq"] };
            return dt;
        }

        /// <summary>
        /// This markbook overload selects a class's students by the five keys, with optional
        /// student, assessment code and staff filters.
        /// </summary>
        public static DataTable GetStudentResultsDataTable(
            bool aMarkbookFlag,
            string aFileType,
            int aFileYear,
            int aFileSemester,
            string aClassCampus,
            string aClassCode,
            int aID,
            string aAssCode,
            bool aShowNonAssFlag,
            int aStaffID)
        {

            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams("dbo.spsStudentResultStudents");

            sp.AddParamItem("@FileType", aFileType);
            sp.AddParamItem("@FileYear", aFileYear);
            sp.AddParamItem("@FileSemester", aFileSemester);
            sp.AddParamItem("@ClassCampus", aClassCampus);
            sp.AddParamItem("@ClassCode", aClassCode);
            sp.AddParamItem("@ShowNonAssessable", aShowNonAssFlag);

            // Any ID of -1 or below leaves @ID out; an ID of 0 is still sent.
            if (aID > -1)
            {
                sp.AddParamItem("@ID", aID);
            }

            // The @AssessmentCode parameter is added here for a non-empty code. A null code is
            // still sent as a parameter at the later check.
            if (!string.IsNullOrEmpty(aAssCode))
            {
                sp.AddParamItem("@AssessmentCode", aAssCode);
            }

            // Unlike GetResultAssessAreasDataTable, this overload never sends @MarkbookFlag. The
            // flag only decides whether the staff ID is added.
            if (aMarkbookFlag && aStaffID > 0)
            {
                sp.AddParamItem("@MarkbookStaffID", aStaffID);
            }

            if (aAssCode == null)
            {
                sp.AddParamItem("@AssessmentCode", aAssCode);
            }

            return DataAccessManager.GetSqlDataTable(sp);

        }

        /// <summary>
        /// Looks up a class by its seq, then fetches all its students with fixed flags.
        /// </summary>
        public static System.Data.DataTable GetStudentResultsAllStudentsDataTable(int aSubjectClassesSeq)
        {
            // Only the first row is used. An empty table makes Rows[0] throw
            // IndexOutOfRangeException, and a DBNull year or semester makes Convert.ToInt32 throw
            // InvalidCastException.
            DataTable dt = DataAccessManager.GetSubjectClassesDataTable(aSubjectClassesSeq);
            string fileType = dt.Rows[0]["FileType"].ToString();
            int fileYear = Convert.ToInt32(dt.Rows[0]["FileYear"]);
            int fileSem = Convert.ToInt32(dt.Rows[0]["FileSemester"]);
            string classCamp = dt.Rows[0]["ClassCampus"].ToString();
            string classCode = dt.Rows[0]["ClassCode"].ToString();
            // A DBNull assessment code becomes the empty string through ToString.
            string assCode = dt.Rows[0]["AssessmentCode"].ToString();

            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams("dbo.spsStudentResultStudents");

            sp.AddParamItem("@FileType", fileType);
            sp.AddParamItem("@FileYear", fileYear);
            sp.AddParamItem("@FileSemester", fileSem);
            sp.AddParamItem("@ClassCampus", classCamp);
            sp.AddParamItem("@ClassCode", classCode);
            // Non-assessable students are always included, and the code is always sent, even when
            // empty. The markbook overload leaves an empty code out. No student or staff ID is
            // sent here.
            sp.AddParamItem("@ShowNonAssessable", true);
            sp.AddParamItem("@AssessmentCode", assCode);

            return DataAccessManager.GetSqlDataTable(sp);
        }

        public static DataTable GetStudentClassesForAssessmentsDataTable(
            string aFileType,
            int aFileYear,
            int aFileSemester,
            string aAssCode,
            int aID,
            int aStaffID,
            bool aShowAssOnlyFlag,
            bool aShowNonAcademicFlag)
        {

            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams("dbo.spsStudentClassesViewOther");

            sp.AddParamItem("@FileType", aFileType);
            sp.AddParamItem("@FileYear", aFileYear);
            sp.AddParamItem("@FileSemester", aFileSemester);
            sp.AddParamItem("@ID", aID);
            sp.AddParamItem("@AssessableClassesOnlyFlag", aShowAssOnlyFlag);
            sp.AddParamItem("@NonAcademicFlag", aShowNonAcademicFlag);
            // Only the empty string leaves the code out; a null code is sent as a null parameter.
            if (aAssCode != "")
            {
                sp.AddParamItem("@AssessmentCode", aAssCode);
            }
            // A staff ID of -1 or below leaves @StaffID out; 0 is still sent. The student ID above
            // is always sent.
            if (aStaffID > -1)
            {
                sp.AddParamItem("@StaffID", aStaffID);
            }

            return DataAccessManager.GetSqlDataTable(sp);
        }

        public static DataTable GetPastoralCare(int pastoralCareSeq)
        {

            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams("dbo.spsPastoralCare");

            sp.AddParamItem("@PastoralCareSeq", pastoralCareSeq);

            return DataAccessManager.GetSqlDataTable(sp);
        }

        public static DataTable GetStudentTeacherClasses(
            int studentID, 
            int teacherID, 
            int fileYear, 
            int fileSemester, 
            bool allClassesSelectedFlag)
        {
            // The procedure's parameter is named @AllClassesSelectFlag, and it receives
            // allClassesSelectedFlag.
            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams("dbo.spgStudentTeacherClasses");

            sp.AddParamItem("@StudentID", studentID);
            sp.AddParamItem("@TeacherID", teacherID);
            sp.AddParamItem("@FileYear", fileYear);
            sp.AddParamItem("@FileSemester", fileSemester);
            sp.AddParamItem("@AllClassesSelectFlag", allClassesSelectedFlag);

            return DataAccessManager.GetSqlDataTable(sp);
        }

        /// <summary>
        /// This overload lists one student's classes, filtered by file and by activity,
        /// assessability and academic flags.
        /// </summary>
        public static DataTable GetStudentClassesDataTable(
            int aStuID,
            string aFileType,
            int aFileYear,
            int aFileSemester,
            bool aShowAssOnlyFlag,
            bool aActiveClassesFlag,
            bool aNonAcademicFlag,
            DateTime aActiveDate,
            int aReturnCommentFlag,
            int aExcludeBlankAssessCodeFlag)
        {

            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams("dbo.spsStudentClasses");

            sp.AddParamItem("@ID", aStuID);
            sp.AddParamItem("@FileType", aFileType);
            sp.AddParamItem("@FileYear", aFileYear);
            sp.AddParamItem("@FileSemester", aFileSemester);
            sp.AddParamItem("@NonAcademicFileTypeFlag", aNonAcademicFlag);
            sp.AddParamItem("@ActiveClassesOnlyFlag", aActiveClassesFlag);
            sp.AddParamItem("@AssessableClassesOnlyFlag", aShowAssOnlyFlag);
            // The active date is always sent, even when aActiveClassesFlag is false. The last two
            // flags are ints and go to the procedure unchanged.
            sp.AddParamItem("@ActiveDate", aActiveDate);
            sp.AddParamItem("@ReturnCommentFlag", aReturnCommentFlag);
            sp.AddParamItem("@ExcludeBlankAssessCodeFlag", aExcludeBlankAssessCodeFlag);

            return DataAccessManager.GetSqlDataTable(sp);
        }
    }
}
