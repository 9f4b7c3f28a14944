/*
 * Wraps a set of stored procedures for student and embedded reports, report configuration and
 * favourites, user-form resources, subject classes and learning areas. Every method follows the
 * same path: it gets a parameter set tied to one procedure name, adds input values and any output
 * slots, then runs it. GetSqlDataTable is used when rows come back, and ExecuteSQL or
 * RenvivikSqlServerConnect.ExecuteSql when only output values or side effects matter. Output
 * values are read only after the run, because they are filled in by the procedure. The methods
 * share no fields; each call builds and uses its own parameter set.
 */
using Renvivik.Common;
using Renvivik.Model;
using System;
using System.Collections.Generic;
using System.Data;
using Renvivik.Database.Connect;
using Renvivik.Utilities;
using Renvivik.Common.PelnoVio;
using Renvivik.Extensions;

namespace Renvivik.Database
{
public static partial class DataAccessManager
{
    /// <summary>
    /// Runs the student report search and returns its rows, with the criteria text the procedure
    /// reports through aCriteria. Nullable flags and sequence numbers are passed as they are, so a
    /// null argument reaches the procedure as a null input rather than being dropped.
    /// </summary>
    public static DataTable GetStudentReports(string aFileType, string aFileYear, string aFileSemester, string aSurname, string aPreferred, string aGiven1, string aStudentCampus, string aYearLevel, string aHouse, string aID, string aStatus, string aForm, string aTutor, string aClassCampus, string aClassCode, string aOrderBy, out string aCriteria, string aContactSurname, string aContactPreferred, string aYearLevelTo, string aGiven2, bool? aGiven1SearchPrefFlag, string aGender, string aSchoolStaffCode, int? aDuplicateContactReportsFlag, bool? aTagListFlag, string aCourseCampus, string aCourseCode, int? aLinkedCoursesSeq, string aCourseStatus, bool? aDebugPrintFlag)
    {
        // The returned parameter set is bound to this procedure; every parameter below must match
        // a name the procedure declares.
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spsStudentReportsSet");

        // Collecting the inputs in a dictionary lets them all be added in one AddParams call with
        // the same Input direction. A name listed twice here would throw when the initializer
        // runs, before any database call.
        Dictionary<string, object> paramDic = new Dictionary<string, object>()
        {
            {"@FileType", aFileType},
            {"@FileYear", aFileYear},
            {"@FileSemester", aFileSemester},
            {"@Surname", aSurname},
            {"@Preferred", aPreferred},
            {"@Given1", aGiven1},
            {"@StudentCampus", aStudentCampus},
            {"@YearLevel", aYearLevel},
            {"@House", aHouse},
            {"@ID", aID},
            {"@Status", aStatus},
            {"@Form", aForm},
            {"@Tutor", aTutor},
            {"@ClassCampus", aClassCampus},
            {"@ClassCode", aClassCode},
            {"@OrderBy", aOrderBy},
            {"@ContactSurname", aContactSurname},
            {"@ContactPreferred", aContactPreferred},
            { "@YearLevelTo", aYearLevelTo},
            {"@Given2", aGiven2},
            {"@Given1SearchPrefFlag", aGiven1SearchPrefFlag},
            {"@Gender", aGender},
            {"@SchoolStaffCode", aSchoolStaffCode},
            { "@DuplicateContactReportsFlag", aDuplicateContactReportsFlag},
            {"@TagListFlag", aTagListFlag},
            {"@CourseCampus", aCourseCampus},
            {"@CourseCode", aCourseCode},
            {"@LinkedCoursesSeq", aLinkedCoursesSeq},
            {"@CourseStatus", aCourseStatus},
            {"@DebugPrintFlag", aDebugPrintFlag}
        };
        // The criteria slot is registered as an output with no starting value; the procedure
        // writes it during the run.
        sp.AddParamItem("@Criteria", null, ParameterDirection.Output);
        sp.AddParams(paramDic, ParameterDirection.Input);

        // The table is fetched first, because the @Criteria output only holds the procedure's
        // value once execution has finished.
        DataTable dt = GetSqlDataTable(sp);
        // Convert.ToString turns a null output into an empty string, so aCriteria is not null when
        // nothing comes back.
        aCriteria = Convert.ToString(sp.OutputParamValue("@Criteria"));
        return dt;
    }

    /// <summary>
    /// Looks up how an embedded report should be opened for a config key and returns the details
    /// through seven out parameters. These are the report name, the record selection formula, the
    /// window caption and target, whether the formula replaces an existing one, whether it is an
    /// SSRS report, and the SSRS parameters as JSON text.
    /// </summary>
    public static void GetEmbeddedCrystalRecordSelectionFormula(string aUserEmbeddedReportConfigKey, int? aUserID, int? aStudentID, int? aFileYear, string aFileType, int? aFileSemester, string aClassCode, string aClassCampus, out string aReportName, out string aRecordSelectionFormula, out string aWindowCaption, out string aWindowTarget, out bool aOverwriteRecordSelectionFormulaFlag, out bool aReportIsSSRSFlag, out string aSsrsReportParam)
    {
        // The optional arguments below are added only when supplied, so an absent value leaves the
        // parameter out of the call entirely instead of sending null.
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spgPelnoVioGetEmbeddedReportDetails");

        sp.AddParamItem("@UserEmbeddedReportConfigKey", aUserEmbeddedReportConfigKey);
        // Nullable ints are tested for null only, so an explicit 0 is still sent; for example
        // aStudentID = 0 adds @StudentID = 0.
        if (aUserID != null)
        {
            sp.AddParamItem("@UserID", aUserID);
        }
        if (aStudentID != null)
        {
            sp.AddParamItem("@StudentID", aStudentID);
        }
        if (aFileYear != null)
        {
            sp.AddParamItem("@OverrideFileYear", aFileYear);
        }
        // Strings are tested with IsNullOrEmpty, so both null and "" skip the override; for
        // example aFileType = "" leaves @OverrideFileType out.
        if (!string.IsNullOrEmpty(aFileType))
        {
            sp.AddParamItem("@OverrideFileType", aFileType);
        }
        if (aFileSemester != null)
        {
            sp.AddParamItem("@OverrideFileSemester", aFileSemester);
        }
        if (!string.IsNullOrEmpty(aClassCode))
        {
            sp.AddParamItem("@OverrideClassCode", aClassCode);
        }
        if (!string.IsNullOrEmpty(aClassCampus))
        {
            sp.AddParamItem("@OverrideClassCampus", aClassCampus);
        }
        // All seven outputs are registered with no starting value and are read back after the
        // procedure runs.
        sp.AddParamItem("@ReportName", null, ParameterDirection.Output);
        sp.AddParamItem("@RecordSelectionFormula", null, ParameterDirection.Output);
        sp.AddParamItem("@WindowCaption", null, ParameterDirection.Output);
        sp.AddParamItem("@WindowTarget", null, ParameterDirection.Output);
        sp.AddParamItem("@OverwriteRecordSelectionFormulaFlag", null, ParameterDirection.Output);
        sp.AddParamItem("@ReportIsSSRSFlag", null, ParameterDirection.Output);
        sp.AddParamItem("@SSRSParametersJSON", null, ParameterDirection.Output);

        // This method calls the connection class directly rather than the ExecuteSQL helper that
        // the other non-query methods here use.
        RenvivikSqlServerConnect.ExecuteSql(sp);

        aReportName = sp.OutputParamValue("@ReportName").ToString();
        aRecordSelectionFormula = sp.OutputParamValue("@RecordSelectionFormula").ToString();
        aWindowCaption = sp.OutputParamValue("@WindowCaption").ToString();
        aWindowTarget = sp.OutputParamValue("@WindowTarget").ToString();
        // The two flags go through Convert.ToBoolean, so an integer output of 1 becomes true and 0
        // becomes false.
        aOverwriteRecordSelectionFormulaFlag = Convert.ToBoolean(sp.OutputParamValue("@OverwriteRecordSelectionFormulaFlag"));
        aReportIsSSRSFlag = Convert.ToBoolean(sp.OutputParamValue("@ReportIsSSRSFlag"));
        aSsrsReportParam = sp.OutputParamValue("@SSRSParametersJSON").ToString();
    }

    /// <summary>
    /// Returns the form configuration rows for one report code.
    /// </summary>
    public static DataTable GetReportForm(string aReportCode)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spsConfigReportForms");
        sp.AddParamItem("@ReportCode", aReportCode);
        return GetSqlDataTable(sp);
    }

    /// <summary>
    /// Returns the report form modules for the given login name.
    /// </summary>
    public static DataTable GetReportFormModules(string aLoginName)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spsConfigReportFormModules");
        sp.AddParamItem("@LoginName", aLoginName);
        return GetSqlDataTable(sp);
    }

    public static DataTable GetReportList(string modCode, string userName, string dbCode, string searchText,
    bool showSSRSFlag)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spConfigReportsAvailableSet");
        sp.AddParamItem("@Module", modCode);
        sp.AddParamItem("@OverrideSystemUser", userName);
        // @WebFlag is fixed to true for every call from this method.
        sp.AddParamItem("@WebFlag", true);
        // A null or empty search skips both search parameters. When text is present,
        // @SearchDescriptionFlag is set to 1 alongside it.
        if (!string.IsNullOrEmpty(searchText))
        {
            sp.AddParamItem("@Search", searchText);
            sp.AddParamItem("@SearchDescriptionFlag", 1);
        }

        // Mode mapping: "" gives "A", "F" gives "F", and any other code gives "M". A null modCode
        // matches neither string case and falls to default, so it gives "M", not "A".
        switch (modCode)
        {
            case "": sp.AddParamItem("@Mode", "A");
                break;
            case "F": sp.AddParamItem("@Mode", "F");
                break;
            default: sp.AddParamItem("@Mode", "M");
                break;
        }

        // A null database code is sent as an empty string, so the procedure never receives null
        // for @SynDatabaseCode.
        sp.AddParamItem("@SynDatabaseCode", (dbCode == null) ? "" : dbCode);
        sp.AddParamItem("@ShowSSRSFlag", showSSRSFlag);

        return GetSqlDataTable(sp);
    }

    /// <summary>
    /// Returns the basic configuration rows for one report. The hot-report flag defaults to false
    /// when the caller omits it.
    /// </summary>
    public static DataTable GetReportBasicInformation(string reportCode, bool isHotReportFlag = false)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spsConfigReports");
        sp.AddParamItem("@ReportCode", reportCode);
        sp.AddParamItem("@IsHotReportsFlag", isHotReportFlag);
        return GetSqlDataTable(sp);
    }

    public static void AddOrDeleteConfigReportFavourites(string module, string reportCode, string operation)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spiConfigReportFavourites");
        sp.AddParamItem("@Module", module);
        sp.AddParamItem("@ReportCode", reportCode);
        sp.AddParamItem("@Operation", operation);
        sp.AddParamItem("@Message", string.Empty, ParameterDirection.Output);
        ExecuteSQL(sp);
    }

    /// <summary>
    /// Runs the pre-check for an attendance entry for one class, date, period and staff member, and
    /// returns the procedure's message text.
    /// </summary>
    public static string GetAttendanceEntryPreVerify(int attendanceMasterSeq, string timetableGroup,
int subjectClassesSeq, string fileType, int fileYear, int fileSemester, string classCampus,
string classCode, DateTime attendanceDate, int attendancePeriod, int staffID)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spgAttendanceEntryPreVerify");

        sp.AddParamItem("@AttendanceMasterSeq", attendanceMasterSeq);
        sp.AddParamItem("@TimetableGroup", timetableGroup);
        sp.AddParamItem("@SubjectClassesSeq", subjectClassesSeq);
        sp.AddParamItem("@FileType", fileType);
        sp.AddParamItem("@FileYear", fileYear);
        sp.AddParamItem("@FileSemester", fileSemester);
        sp.AddParamItem("@ClassCampus", classCampus);
        sp.AddParamItem("@ClassCode", classCode);
        sp.AddParamItem("@AttendanceDate", attendanceDate);
        sp.AddParamItem("@AttendancePeriod", attendancePeriod);
        sp.AddParamItem("@StaffID", staffID);
        // The message output starts as an empty string and is read after ExecuteSQL returns.
        sp.AddParamItem("@Message", string.Empty, ParameterDirection.Output);

        ExecuteSQL(sp);
        return sp.OutputParamValue("@Message").ToString();
    }

    /// <summary>
    /// Records a Crystal login for a workstation. The parameter set comes from the finance helper,
    /// and the procedure sits in the finance schema rather than dbo.
    /// </summary>
    public static void AddCrystalReportLogin(string workstation)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParamsFinance("finance.spiwkCrystalLogins");
        sp.AddParamItem("@Workstation", workstation);
        ExecuteSQL(sp);
    }

    /// <summary>
    /// Uses no module filter ("") and includes the blank row.
    /// </summary>
    public static DataTable GetMasterConfigResourceDataTable()
    {
        return GetMasterConfigResourceDataTable("", true);
    }

    /// <summary>
    /// Uses no module filter and lets the caller choose whether the blank row is included.
    /// </summary>
    public static DataTable GetMasterConfigResourceDataTable(bool includeBlankRow)
    {
        return GetMasterConfigResourceDataTable("", includeBlankRow);
    }


    /// <summary>
    /// Both shorter overloads end here. The filter and blank-row flag are passed straight to the
    /// procedure, which does the filtering.
    /// </summary>
    public static DataTable GetMasterConfigResourceDataTable(string ModuleFilter, bool includeBlankRow)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spsMasterConfigResource");

        sp.AddParamItem("@ModuleFilter", ModuleFilter);
        sp.AddParamItem("@IncludeBlankRow", includeBlankRow);

        return GetSqlDataTable(sp);
    }

    /// <summary>
    /// Returns the web user form resources matching the sequence number and resource names. Null
    /// arguments are still added as parameters.
    /// </summary>
    public static DataTable GetUserFormDataTable(int? aConfigResourcesSeq, string aResource1, string aMasterResource1)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spsConfigResourceWebUserForm");

        sp.AddParamItem("@ConfigResourcesSeq", aConfigResourcesSeq);
        sp.AddParamItem("@Resource1", aResource1);
        sp.AddParamItem("@MasterResource1", aMasterResource1);

        return GetSqlDataTable(sp);
    }

    public static int AddUserForm(string aResource1, string aDescription, string aUserFormSourceCodeInterface, string aUserFormSourceCodeProcess, string aMasterResource1)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spiConfigResource");

        sp.AddParamItem("@Resource1", aResource1);
        sp.AddParamItem("@Description", aDescription);
        sp.AddParamItem("@UserFormSourceCodeInterface", aUserFormSourceCodeInterface);
        sp.AddParamItem("@UserFormSourceCodeProcess", aUserFormSourceCodeProcess);
        sp.AddParamItem("@MasterResource1", aMasterResource1);
        sp.AddParamItem("@ConfigResourceSeq", null, ParameterDirection.Output);
        ExecuteSQL(sp);
        return Convert.ToInt32(sp.OutputParamValue("@ConfigResourceSeq"));
    }

    public static int AddPortalUserForm(string Resource1, string Resource2, string Resource3, string aDescription, string aUserFormSourceCodeInterface, string aUserFormSourceCodeProcess, string aMasterResource1)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spiConfigResource");

        sp.AddParamItem("@Resource1", Resource1);
        sp.AddParamItem("@Resource2", Resource2);
        sp.AddParamItem("@Resource3", Resource3);
        sp.AddParamItem("@Description", aDescription);
        sp.AddParamItem("@UserFormSourceCodeInterface", aUserFormSourceCodeInterface);
        sp.AddParamItem("@UserFormSourceCodeProcess", aUserFormSourceCodeProcess);
        sp.AddParamItem("@MasterResource1", aMasterResource1);
        sp.AddParamItem("@ConfigResourceSeq", null, ParameterDirection.Output);
        ExecuteSQL(sp);
        return Convert.ToInt32(sp.OutputParamValue("@ConfigResourceSeq"));
    }


    public static void RemovePortalUserFormConfigKeyMenuValues(string KeyFiveSeqID)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spdConfigCommunityUserFromsDelete");

        sp.AddParamItem("@key5", KeyFiveSeqID);
        ExecuteSQL(sp);
    }

    public static void UpdatePortalUserForm(int aConfigResourcesSeq, string Resource1, string Resource2, string Resource3, string aDescription, string aUserFormSourceCodeInterface, string aUserFormSourceCodeProcess, string aMasterResource1)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spuConfigResource");

        sp.AddParamItem("@ConfigResourcesSeq", aConfigResourcesSeq);

        sp.AddParamItem("@Resource1", Resource1);
        sp.AddParamItem("@Resource2", Resource2);
        sp.AddParamItem("@Resource3", Resource3);

        sp.AddParamItem("@Description", aDescription);
        sp.AddParamItem("@UserFormSourceCodeInterface", aUserFormSourceCodeInterface);
        sp.AddParamItem("@UserFormSourceCodeProcess", aUserFormSourceCodeProcess);
        sp.AddParamItem("@MasterResource1", aMasterResource1);
        ExecuteSQL(sp);
    }

    public static void UpdateUserForm(int aConfigResourcesSeq, string aResource1, string aDescription, string aUserFormSourceCodeInterface, string aUserFormSourceCodeProcess, string aMasterResource1)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spuConfigResource");

        sp.AddParamItem("@ConfigResourcesSeq", aConfigResourcesSeq);
        sp.AddParamItem("@Resource1", aResource1);
        sp.AddParamItem("@Description", aDescription);
        sp.AddParamItem("@UserFormSourceCodeInterface", aUserFormSourceCodeInterface);
        sp.AddParamItem("@UserFormSourceCodeProcess", aUserFormSourceCodeProcess);
        sp.AddParamItem("@MasterResource1", aMasterResource1);
        ExecuteSQL(sp);
    }

    /// <summary>
    /// Deletes the config resource row with the given sequence number.
    /// </summary>
    public static void DeleteUserForm(int aConfigResourcesSeq)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spdConfigResource");

        sp.AddParamItem("@ConfigResourcesSeq", aConfigResourcesSeq);
        ExecuteSQL(sp);
    }

    /// <summary>
    /// Returns the elective group rows for one subject class.
    /// </summary>
    public static DataTable GetClassElectiveGroupDataTable(int aSubjectClassesSeq)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spsSubjectClassElectiveGroup");

        sp.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);

        return GetSqlDataTable(sp);
    }

    /// <summary>
    /// Selects class courses by subject class sequence number. The overload below uses the same
    /// procedure but identifies the class by file type, year, semester, campus and code.
    /// </summary>
    public static DataTable GetClassCoursesDataTable(int aSubjectClassesSeq)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spSubjectClassCoursesSet");

        sp.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);
        return GetSqlDataTable(sp);
    }

    /// <summary>
    /// Passes none of the sequence parameter, only the five identifying fields of the class.
    /// </summary>
    public static DataTable GetClassCoursesDataTable(string AFileType, int AFileYear, int AFileSemester, string AClassCampus, string AClassCode)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spSubjectClassCoursesSet");

        sp.AddParamItem("@FileType", AFileType);
        sp.AddParamItem("@FileYear", AFileYear);
        sp.AddParamItem("@FileSemester", AFileSemester);
        sp.AddParamItem("@ClassCampus", AClassCampus);
        sp.AddParamItem("@ClassCode", AClassCode);
        return GetSqlDataTable(sp);
    }


    /// <summary>
    /// Returns staff for a learning area in the given file type, year and semester. Null year or
    /// semester values are still sent as parameters.
    /// </summary>
    public static DataTable GetLearningAreaStaff(string aFileType, int? aFileYear, int? aFileSemester, string aLearningAreaCode)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spsLearningAreaStaff");

        sp.AddParamItem("@FileType", aFileType);
        sp.AddParamItem("@FileYear", aFileYear);
        sp.AddParamItem("@FileSemester", aFileSemester);
        sp.AddParamItem("@LearningAreaCode", aLearningAreaCode);
        return GetSqlDataTable(sp);
    }

    /// <summary>
    /// Returns students for a learning area, using the same filter parameters as
    /// GetLearningAreaStaff.
    /// </summary>
    public static DataTable GetLearningAreaStudents(string aFileType, int? aFileYear, int? aFileSemester, string aLearningAreaCode)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spsLearningAreaStudents");

        sp.AddParamItem("@FileType", aFileType);
        sp.AddParamItem("@FileYear", aFileYear);
        sp.AddParamItem("@FileSemester", aFileSemester);
        sp.AddParamItem("@LearningAreaCode", aLearningAreaCode);
        return GetSqlDataTable(sp);
    }

    public static DataTable GetLearningAreaStudentResults(string aFileType, int? aFileYear, int? aFileSemester, string aLearningAreaCode, int aStudentID)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spsLearningAreaStudentResults");

        sp.AddParamItem("@FileType", aFileType);
        sp.AddParamItem("@FileYear", aFileYear);
        sp.AddParamItem("@FileSemester", aFileSemester);
        sp.AddParamItem("@LearningAreaCode", aLearningAreaCode);
        sp.AddParamItem("@ID", aStudentID);
        return GetSqlDataTable(sp);
    }

    /// <summary>
    /// Inserts a learning area with its description and active flag, returning nothing.
    /// </summary>
    public static void InsertLearningArea(string aFileType, string aLearningAreaCode, string aDescription, bool aActiveFlag)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spiLearningAreas");

        sp.AddParamItem("@FileType", aFileType);
        sp.AddParamItem("@LearningAreaCode", aLearningAreaCode);
        sp.AddParamItem("@Description", aDescription);
        sp.AddParamItem("@ActiveFlag", aActiveFlag);

        ExecuteSQL(sp);
    }

    public static int InsertSubjectClasses(string aFileType, int? aFileYear, int? aFileSemester, string aClassCampus, string aClassCode, string aDescription, string aAssessmentCode, string aLearningAreaCode, string aBoardStudiesCode, int? aNormalYearLevel, int? aStaffID, out int aSubjectClassesSeqOut)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spiSubjectClasses");

        sp.AddParamItem("@FileType", aFileType);
        sp.AddParamItem("@FileYear", aFileYear);
        sp.AddParamItem("@FileSemester", aFileSemester);
        sp.AddParamItem("@ClassCampus", aClassCampus);
        sp.AddParamItem("@ClassCode", aClassCode);
        sp.AddParamItem("@Description", aDescription);
        sp.AddParamItem("@AssessmentCode", aAssessmentCode);
        sp.AddParamItem("@LearningAreaCode", aLearningAreaCode);
        sp.AddParamItem("@BoardStudiesCode", aBoardStudiesCode);
        sp.AddParamItem("@NormalYearLevel", aNormalYearLevel);
        sp.AddParamItem("@StaffID", aStaffID);
        sp.AddParamItem("@SubjectClassesSeqOut", null, ParameterDirection.Output);
        ExecuteSQL(sp);
        // Convert.ToInt32 turns a null output into 0, so 0 in both places means no number was
        // returned.
        aSubjectClassesSeqOut = Convert.ToInt32(sp.OutputParamValue("@SubjectClassesSeqOut"));
        return aSubjectClassesSeqOut;
    }

    /// <summary>
    /// Updates subject classes with a learning area code. A single sequence number and an optional
    /// list of sequence numbers can both be given.
    /// </summary>
    public static void UpdateSubjectClasses(int? aSubjectClassesSeq, string aLearningAreaCode, List<int> aSubjectClassesSeqList)
    {
        RenvivikSqlParametersPelnoVio sp = GetRenvivikSqlParams("dbo.spuSubjectClasses");

        sp.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);
        sp.AddParamItem("@LearningAreaCode", aLearningAreaCode);
        // A null list leaves @SubjectClassesSeqList out. Otherwise the list goes through
        // EnumerableX.IToCsv and is sent as one parameter value.
        if (aSubjectClassesSeqList != null)
        {
            sp.AddParamItem("@SubjectClassesSeqList", EnumerableX.IToCsv(aSubjectClassesSeqList));
        }

        ExecuteSQL(sp);
    }

    /// <summary>
    /// Forwards to the longer overload with false inserted before the GUID. The lock sequence
    /// number is passed by ref, so any change the overload makes reaches the caller, and the
    /// message comes back through aMessage.
    /// </summary>
    public static void UpdateSubjectClassResultLock(ref int? aSubjectClassesResultLockSeq, int? aStaffID, int? aSubjectClassesSeq, string aAppName, out string aMessage, string aGUID)
    {
        UpdateSubjectClassResultLock(ref aSubjectClassesResultLockSeq, aStaffID, aSubjectClassesSeq, aAppName, out aMessage, false, aGUID);
    }
}
}
