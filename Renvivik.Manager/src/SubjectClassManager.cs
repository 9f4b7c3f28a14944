/*
 * Acts as a static facade over DataAccessManager for subject classes and the things attached to
 * them: students, staff, result groups, print flags, timetables, courses and assessment areas.
 * Most methods pass their arguments straight through. A few build SQL text here and run it through
 * RunGeneralQuery, RunGeneralNonQuery or ReturnSingleField; the class-maintenance saves turn the
 * first row of a DataSet's "Classes" table into one UPDATE statement. A class is identified either
 * by its SubjectClassesSeq or by the five-part key of file type, year, semester, campus and class
 * code, and many operations come in both forms. The class has no fields; the only state shared
 * between calls is the CacheManager entries that some lookups write, so repeated calls with the
 * same arguments skip the database while an entry remains.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

using Newtonsoft.Json;

using Renvivik.Common;
using Renvivik.Common.PelnoVio;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.Utilities;

namespace Renvivik.Manager
{
  /// <summary>
  /// Contains only static methods and holds no data of its own, so the order of calls matters only
  /// where a cached lookup is read after the rows behind it have changed.
  /// </summary>
  public class SubjectClassManager
  {
    /// <summary>
    /// Forwards both arguments unchanged; the flag decides in the data layer whether students who
    /// have left the class are included.
    /// </summary>
    public static DataTable GetStudents(int aSubjectClassesSeq, bool aIncludeStudentsLeftFlag)
    {
      return DataAccessManager.GetSubjectClassStudentsDataTable(aSubjectClassesSeq, aIncludeStudentsLeftFlag);
    }

    /// <summary>
    /// Takes the same arguments as GetStudents but forwards them to a different data-layer method,
    /// so the two can return different column sets for the same class.
    /// </summary>
    public static DataTable GetClassStudentDataTable(int aSubjectClassesSeq, bool aIncludeStudentsLeftFlag)
    {
      return DataAccessManager.GetClassStudentDataTable(aSubjectClassesSeq, aIncludeStudentsLeftFlag);
    }

    public static DataTable GetStudentFileYears(int aID)
    {
      // aID is an int, so it enters the query text as a plain numeric literal. DISTINCT with ORDER
      // BY returns each year once in ascending order; stored years 2023, 2022, 2023 come back as
      // 2022, 2023.
      string currentSql = string.Format("SELECT DISTINCT FileYear FROM dbo.StudentAssessmentResults WHERE ID = {0} ORDER BY FileYear", aID);
      return DataAccessManager.RunGeneralQuery(currentSql);
    }

    public static DataTable GetStudentFileSemesters(int aID)
    {
      // Semesters are collapsed across all years, so semester 1 of two different years appears as
      // a single row; use GetStudentYearSemesters when the year matters.
      string currentSql = string.Format("SELECT DISTINCT FileSemester FROM dbo.StudentAssessmentResults WHERE ID = {0} ORDER BY FileSemester", aID);
      return DataAccessManager.RunGeneralQuery(currentSql);
    }

    public static DataTable GetYearSemester()
    {
      // Produces one "All" row per year, with FileSemester set to 99999, followed by one row per
      // year and semester, all sorted newest first. Given FileSemesters rows (2024,1) and
      // (2024,2), the result is "2024- All"/2024/99999, "2024-2"/2024/2, "2024-1"/2024/1. The
      // all-year row sorts ahead of that year's real semesters only because 99999 is larger than
      // any of them under the descending sort.
      string sql = "SELECT\r\n  YearSemester = CONVERT (VARCHAR(MAX), ys2.FileYear) + '- All',\r\n  ys2.FileYear,\r\n  FileSemester = 99999\r\nFROM\r\n  (SELECT DISTINCT FileYear FROM dbo.FileSemesters) ys2\r\nUNION ALL\r\nSELECT\r\n  YearSemester = CONVERT (VARCHAR(MAX), ys1.FileYear) + '-' + CONVERT (VARCHAR(MAX), ys1.FileSemester),\r\n  ys1.Fileyear,\r\n  ys1.FileSemester\r\nFROM\r\n  (SELECT DISTINCT FileYear, FileSemester FROM dbo.FileSemesters) ys1\r\nORDER BY FileYear DESC, FileSemester DESC";
      return DataAccessManager.RunGeneralQuery(sql);
    }

    public static DataTable GetStudentYearSemesters(int aID)
    {
      // Same shape and ordering as GetYearSemester, but limited to the years and semesters in
      // which this student has assessment results. Both {0} placeholders receive aID, so a student
      // with no results gets an empty table.
      string sql = string.Format("SELECT\r\n  YearSemester = CONVERT (VARCHAR(MAX), ys2.FileYear) + '- All'\r\n  , ys2.FileYear\r\n  , FileSemester = 99999\r\nFROM\r\n  (SELECT DISTINCT FileYear FROM dbo.StudentAssessmentResults WHERE ID = {0}) ys2\r\nUNION ALL\r\nSELECT\r\n  YearSemester = CONVERT (VARCHAR(MAX), ys1.FileYear) + '-' + CONVERT (VARCHAR(MAX), ys1.FileSemester)\r\n  , ys1.FileYear\r\n  , ys1.FileSemester\r\nFROM\r\n  (SELECT DISTINCT FileYear, FileSemester FROM dbo.StudentAssessmentResults WHERE ID = {0}) ys1\r\nORDER BY FileYear DESC, FileSemester DESC", aID);
      return DataAccessManager.RunGeneralQuery(sql);
    }
        
    public static DataTable GetStudentClasses(int aStudentID)
    {
      // A zero or negative ID yields an empty filter, so classes are listed for every student; a
      // positive ID appends an AND clause that limits the rows to that student's enrolments.
      string studentFilter = aStudentID <= 0 ? "" : string.Format("AND stuc.ID = {0}", aStudentID);
      string schemaName = "dbo";

      // The batch first calls spgSecurityRight to set @AllClassesSelectFlag. When that flag is
      // nonzero, every class with enrolled students is eligible. Otherwise a class is kept only if
      // SubjectClassStaff links it to the user returned by fnGetConfigUserID, whose schema is
      // filled in from schemaName. A fixed row with an empty ClassCode and " Not Selected" is
      // added through UNION ALL. DISTINCT applies only to the second SELECT, so a class shared by
      // many students appears once.
      string sql = string.Format("\r\nDECLARE @AllClassesSelectFlag BIT\r\nSET @AllClassesSelectFlag = 0\r\nEXEC dbo.spgSecurityRight\r\n    @Module = 'REP',\r\n    @FullResource = 'StudentResultsMaint||AllClasses',\r\n    @AnyPermissionFlag = @AllClassesSelectFlag OUTPUT\r\n\r\nSELECT\r\n  ClassCode = ''\r\n  , Description = ' Not Selected'\r\nUNION ALL  \r\nSELECT DISTINCT\r\n  subc.ClassCode\r\n  , subc.Description\r\nFROM\r\n  dbo.StudentClasses stuc  \r\nINNER JOIN dbo.SubjectClasses subc ON\r\n  subc.SubjectClassesSeq = stuc.SubjectClassesSeq\r\nWHERE (@AllClassesSelectFlag != 0 OR EXISTS (SELECT * FROM dbo.SubjectClassStaff scs WHERE scs.SubjectClassesSeq = subc.SubjectClassesSeq AND scs.StaffID = {0}.fnGetConfigUserID('')))\r\n  {1}", schemaName, studentFilter);

      return DataAccessManager.RunGeneralQuery(sql);
    }

    //
    // Check if Uno exists in SubjectClassesimport
    //
    public static bool GetSubjectClassesUno(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode)
    {
      // Reduces the lookup to a yes/no answer: true as soon as the data layer returns at least one
      // row for the five-part key.
      return DataAccessManager.GetSubjectClassesUno(aFileType, aFileYear, aFileSemester, aClassCampus, aClassCode).Rows.Count > 0;
    }

    //
    // SubjectClassesimport
    //
    public static DataTable GetSubjectClassesDataTable(int aSubjectClassesSeq)
    {
      // The key combines this class name, the label "GetSubjectClasses" and the sequence number,
      // so each class gets its own cache entry. A null from CacheManager.Get is treated as a miss.
      string cacheKey = CacheManager.GenerateApplicationKey("SubjectClassManager", "GetSubjectClasses", aSubjectClassesSeq.ToString());
      DataTable result = (DataTable)CacheManager.Get(cacheKey);

      if (result == null)
      {
        result = DataAccessManager.GetSubjectClassesDataTable(aSubjectClassesSeq);
        // Only the freshly loaded table is stored. Later calls for the same sequence return the
        // cached entry and do not query the database again while it remains.
        CacheManager.Add(cacheKey, result);
      }

      return result;
    }
    
    public static DataTable GetSubjectClassesSimple(int subjectClassesSeq)
    {
      // Uses the label "GetSubjectClassesSimple" with a single key part, which keeps these entries
      // apart from the "GetSubjectClasses" entries above even when the sequence number is the
      // same.
      string cacheKey = CacheManager.GenerateApplicationKey("SubjectClassManager", "GetSubjectClassesSimple", subjectClassesSeq.ToString());
      DataTable result = (DataTable)CacheManager.Get(cacheKey);

      if (result == null)
      {
        result = DataAccessManager.GetSubjectClassesSimple(subjectClassesSeq);
        CacheManager.Add(cacheKey, result);
      }

      return result;
    }

    public static DataTable GetSubjectClassesSimple(string fileType, int fileYear, int fileSemester, string classCampus, string classCode)
    {
      // The five key fields are passed as an array, with the year and semester turned into text,
      // so each distinct class key such as ("A", "2024", "1", "N", "MA10") gets its own entry.
      string cacheKey = CacheManager.GenerateApplicationKey("SubjectClassManager", "GetSubjectClassesSimple", new[] { fileType, fileYear.ToString(), fileSemester.ToString(), classCampus, classCode });
      DataTable result = (DataTable)CacheManager.Get(cacheKey);

      if (result == null)
      {
        result = DataAccessManager.GetSubjectClassesSimple(fileType, fileYear, fileSemester, classCampus, classCode);
        CacheManager.Add(cacheKey, result);
      }

      return result;
    }

    public static DataTable GetSubjectClassesDataTable(ClassSearchCriteriaModel classSearchCriteriaModel)
    {
      // Unlike the sequence-number overload with the same name, this search by criteria model is
      // not cached and goes to the data layer on every call.
      return DataAccessManager.GetSubjectClassesDataTable(classSearchCriteriaModel);
    }

    public static DataSet GetSubjectClasses(ClassSearchCriteriaModel criteriaModel)
    {
      // Maps the criteria model onto the positional parameters of GetSubjectClassesWithStudents.
      // The year and semester are passed as text, and string.Empty fills the positions this model
      // does not supply. The argument order must match the data-layer signature exactly, because
      // several neighbouring parameters are strings.
      return DataAccessManager.GetSubjectClassesWithStudents(criteriaModel.FileType, criteriaModel.FileYear.ToString(), criteriaModel.FileSemester.ToString(), criteriaModel.Campus, criteriaModel.ClassCode, criteriaModel.YearLevel, criteriaModel.Description, criteriaModel.LearningArea, string.Empty, criteriaModel.BoardStudiesCode, string.Empty, string.Empty, criteriaModel.StaffCode, string.Empty, criteriaModel.StudentIDCsv, criteriaModel.IncludeStudentsLeftFlag);
    }

    //
    // SubjectClassStaffimport
    //
    public static DataTable GetSubjectClassStaffDataTable(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode)
    {
      return DataAccessManager.GetSubjectClassStaffDataTable(aFileType, aFileYear, aFileSemester, aClassCampus, aClassCode);      
    }

    //
    // SubjectClassResultGroups
    //
    public static DataTable GetSubjectClassResultGroups(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode)
    {
      return DataAccessManager.GetSubjectClassResultGroups(aFileType, aFileYear, aFileSemester, aClassCampus, aClassCode);
    }

    /// <summary>
    /// The data layer writes the new group's number into the out parameter, and the method returns
    /// that same value, so callers can use either one.
    /// </summary>
    public static int? InsertSubjectClassResultGroup(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode, string aResultGroup, string aGroupClass, string aOverrideType, int? aOverrideMean, int? aOverrideStandardDeviation, int? aOverrideMax, int? aOverrideMin, out int? aSubjectClassResultGroupsNumber)
    {
      DataAccessManager.InsertSubjectClassResultGroup(aFileType, aFileYear, aFileSemester, aClassCampus, aClassCode, aResultGroup, aGroupClass, aOverrideType, aOverrideMean, aOverrideStandardDeviation, aOverrideMax, aOverrideMin, out aSubjectClassResultGroupsNumber);      
      // Returns the out value rather than a separate result, so a null here means the data layer
      // did not set a number.
      return aSubjectClassResultGroupsNumber;
    }

    public static void UpdateSubjectClassResultGroup(int aSubjectClassResultGroupsNumber, string aResultGroup, string aGroupClass, string aOverrideType, double? aOverrideMean, double? aOverrideStandardDeviation, double? aOverrideMax, double? aOverrideMin)
    {
      DataAccessManager.UpdateSubjectClassResultGroup(aSubjectClassResultGroupsNumber, aResultGroup, aGroupClass, aOverrideType, aOverrideMean, aOverrideStandardDeviation, aOverrideMax, aOverrideMin);      
    }

    public static void DeleteSubjectClassResultGroups(int aSubjectClassResultGroupsNumber)
    {
      DataAccessManager.DeleteSubjectClassResultGroups(aSubjectClassResultGroupsNumber);      
    }

    /// <summary>
    /// Passes the whole list in one data-layer call instead of looping over the single-number
    /// overload.
    /// </summary>
    public static void DeleteSubjectClassResultGroups(List<int> aSeqList)
    {
      DataAccessManager.DeleteSubjectClassResultGroups(aSeqList);
    }
    
    //
    // SubjectClassPrintFlags
    //
    public static DataTable GetSubjectClassPrintFlags(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode, bool? aShowAllFlag)
    {
      // The nullable show-all flag is passed through as is, so null, false and true remain three
      // distinct inputs to the data layer.
      return DataAccessManager.GetSubjectClassPrintFlags(aFileType, aFileYear, aFileSemester, aClassCampus, aClassCode, aShowAllFlag);       
    }

    public static void UpdateSubjectClassPrintFlag(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode, int aAreaSeq, bool aPrintSelectedFlag)
    {
      // Sets the print flag of one assessment area, chosen by aAreaSeq, within the class named by
      // the five-part key.
      DataAccessManager.UpdateSubjectClassPrintFlag(aFileType, aFileYear, aFileSemester, aClassCampus, aClassCode, aAreaSeq, aPrintSelectedFlag);
    }
    
    //
    // SubjectClassStudentsimport
    //
    public static DataTable GetSubjectClassStudentsDataTable(int aSubjectClassesSeq, string aStudentIDCsv)
    {
      // The student IDs arrive as one comma-separated string, as in AddStudentClass and
      // DeleteStudentClassBulk.
      return DataAccessManager.GetSubjectClassStudentsDataTable(aSubjectClassesSeq, aStudentIDCsv);      
    }

    //
    // Add a student to a class
    //
    public static int AddStudentClass(int subjectClassesSeq, string studentIDCsv)
    {
      // Enrols every student listed in the comma-separated string in a single call and returns the
      // data layer's integer result.
      return DataAccessManager.AddStudentClass(subjectClassesSeq, studentIDCsv);
    }

    //
    // Remove a student or students from a class
    //
    public static string DeleteStudentClass(int aStudentClassSeq, bool aVerifyOnlyFlag, ref int aReturnValue)
    {
      // With aVerifyOnlyFlag set, the call is passed through with the verify option; the data
      // layer reports back both through the returned message text and through aReturnValue.
      return DataAccessManager.DeleteStudentClass(aStudentClassSeq, aVerifyOnlyFlag, ref aReturnValue);
    }

    public static string DeleteStudentClassBulk(int aSubjectClassesSeq, string aStudentIDCsv, bool aVerifyOnlyFlag, ref int aReturnValue)
    {
      // Bulk form of DeleteStudentClass that addresses the class by sequence number and the
      // students by a comma-separated ID list, with the same verify flag and ref result.
      return DataAccessManager.DeleteStudentClassBulk(aSubjectClassesSeq, aStudentIDCsv, aVerifyOnlyFlag, ref aReturnValue);
    }

    public static DataTable GetSubjectClassStudentsDataTable(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode)
    {
      return DataAccessManager.GetSubjectClassStudentsDataTable(aFileType, aFileYear, aFileSemester, aClassCampus, aClassCode);      
    }

    
    //
    // SubjectClassElectiveGroupRules
    //
    public static DataTable GetClassElectiveGroupDataTable(int aSubjectClassesSeq)
    {
      return DataAccessManager.GetClassElectiveGroupDataTable(aSubjectClassesSeq);
    }
    
    
    //
    // SubjectClassCourses
    //
    public static DataTable GetClassCoursesDataTable(int aSubjectClassesSeq)
    {
      return DataAccessManager.GetClassCoursesDataTable(aSubjectClassesSeq);
    }


    //
    // Classcoursemaint
    //
    public static DataTable GetClassCoursesDataTable(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode)
    {
      return DataAccessManager.GetClassCoursesDataTable(aFileType, aFileYear, aFileSemester, aClassCampus, aClassCode);
    }

    //
    // SubjectClassTimetable
    //
    public static DataTable GetSubjectClassTimetable(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode)
    {
      return DataAccessManager.GetSubjectClassTimetable(aFileType, aFileYear, aFileSemester, aClassCampus, aClassCode);      
    }

    public static int? InsertSubjectClassTimetable(string aFileType, int aFileYear, int aFileSemester, int? aDayNumber, int? aPeriodNumber, string aClassCampus, string aClassCode, int aStaffID, string aRoom, string aTimetableGroup, out int? aRowsAffected)
    {
      // Returns the data layer's result and also passes back its row count through aRowsAffected.
      // The day and period numbers may be null.
      return DataAccessManager.InsertSubjectClassTimetable(aFileType, aFileYear, aFileSemester, aDayNumber, aPeriodNumber, aClassCampus, aClassCode, aStaffID, aRoom, aTimetableGroup, out aRowsAffected);
    }

    public static void UpdateSubjectClassTimetable(int aTimetableSeq, int? aDayNumber, int? aPeriodNumber, int? aStaffID, string aRoom, string aTimetableGroup)
    {
      // Staff ID, day and period are nullable here, while the insert requires a staff ID.
      DataAccessManager.UpdateSubjectClassTimetable(aTimetableSeq, aDayNumber, aPeriodNumber, aStaffID, aRoom, aTimetableGroup);      
    }

    public static void DeleteSubjectClassTimetable(int aTimetableSeq)
    {
      DataAccessManager.DeleteSubjectClassTimetable(aTimetableSeq);      
    }

    //
    // Classmaint
    //
    public static void SaveClassesGeneral(int AID, DataSet MainDataSet)
    {
      // Builds one UPDATE from row 0 of the "Classes" table, so that table must exist and hold at
      // least one row; any further rows are ignored. Text columns have each single quote doubled,
      // so O'Brien is written as O''Brien, and a DBNull text value becomes an empty string.
      // Numeric columns go through SqlNumber, so they can be NULL. Flag columns go through
      // Convert.ToBoolean, which throws on DBNull, so every flag column needs a value. Only the
      // row whose SubjectClassesSeq equals AID is updated.
      DataAccessManager.RunGeneralNonQuery("UPDATE SubjectClasses SET Description = '" + MainDataSet.Tables["Classes"].Rows[0]["Description"].ToString().Replace("'", "''") + 
                                            "', CopyToSem2ClassCode = '" + MainDataSet.Tables["Classes"].Rows[0]["CopyToSem2ClassCode"].ToString().Replace("'", "''") +
                                            "', ClassID = '" + MainDataSet.Tables["Classes"].Rows[0]["ClassID"].ToString().Replace("'", "''") + 
                                            "', AdjustmentMean = " + SqlNumber(MainDataSet.Tables["Classes"].Rows[0]["AdjustmentMean"]) + 
                                            ", ReportingPeriodHours = " + SqlNumber(MainDataSet.Tables["Classes"].Rows[0]["ReportingPeriodHours"]) + 
                                            ", AdjustmentStandardDeviation = " + SqlNumber(MainDataSet.Tables["Classes"].Rows[0]["AdjustmentStandardDeviation"]) + 
                                            ", Comment = '" + MainDataSet.Tables["Classes"].Rows[0]["Comment"].ToString().Replace("'", "''") + 
                                            "', LanguageCode = '" + MainDataSet.Tables["Classes"].Rows[0]["LanguageCode"].ToString().Replace("'", "''") + 
                                            "', NormalYearLevel = '" + MainDataSet.Tables["Classes"].Rows[0]["NormalYearLevel"].ToString().Replace("'", "''") + 
                                            "', NormalYearLevel2 = '" + MainDataSet.Tables["Classes"].Rows[0]["NormalYearLevel2"].ToString().Replace("'", "''") + 
                                            "', LearningAreaCode = '" + MainDataSet.Tables["Classes"].Rows[0]["LearningAreaCode"].ToString().Replace("'", "''") +
                                            "', Room = '" + MainDataSet.Tables["Classes"].Rows[0]["Room"].ToString().Replace("'", "''") +
                                            "', ClassType = '" + MainDataSet.Tables["Classes"].Rows[0]["ClassType"].ToString().Replace("'", "''") + 
                                            "', BoardStudiesCode = '" + MainDataSet.Tables["Classes"].Rows[0]["BoardStudiesCode"].ToString().Replace("'", "''") + 
                                            "', BoardStudiesType = '" + MainDataSet.Tables["Classes"].Rows[0]["BoardStudiesType"].ToString().Replace("'", "''") + 
                                            "', LocationCode = '" + MainDataSet.Tables["Classes"].Rows[0]["LocationCode"].ToString().Replace("'", "''") +
                                            "', AssessmentCode = '" + MainDataSet.Tables["Classes"].Rows[0]["AssessmentCode"].ToString().Replace("'", "''") +
                                            "', TimetableImportKeepAssessFlag = " + RenvivikStringUtils.BooleanToBitStr(Convert.ToBoolean(MainDataSet.Tables["Classes"].Rows[0]["TimetableImportKeepAssessFlag"])) +
                                            ", AuthorBlockedFlag = " + RenvivikStringUtils.BooleanToBitStr(Convert.ToBoolean(MainDataSet.Tables["Classes"].Rows[0]["AuthorBlockedFlag"])) +
                                            ", CourseAutoSelectFlag = " + RenvivikStringUtils.BooleanToBitStr(Convert.ToBoolean(MainDataSet.Tables["Classes"].Rows[0]["CourseAutoSelectFlag"])) +
                                            ", CoreSubjectFlag = " + RenvivikStringUtils.BooleanToBitStr(Convert.ToBoolean(MainDataSet.Tables["Classes"].Rows[0]["CoreSubjectFlag"])) + 
                                            ", TimetableImportNeverClearFlag = " + RenvivikStringUtils.BooleanToBitStr(Convert.ToBoolean(MainDataSet.Tables["Classes"].Rows[0]["TimetableImportNeverClearFlag"]))+ 
                                            ", ResultsLockedFlag = " + RenvivikStringUtils.BooleanToBitStr(Convert.ToBoolean(MainDataSet.Tables["Classes"].Rows[0]["ResultsLockedFlag"])) + 
                                            " WHERE SubjectClassesSeq = " + AID);      
    }

    //
    // Classmaint
    //
    public static void SaveClassesCharges(int ID, DataSet MainDataSet)
    {
      // Same pattern as SaveClassesGeneral, applied to the three charge columns: FeeDefaultUnits
      // goes through SqlNumber, and the two codes have their quotes doubled.
      DataAccessManager.RunGeneralNonQuery("UPDATE SubjectClasses SET FeeDefaultUnits = " + SqlNumber(MainDataSet.Tables["Classes"].Rows[0]["FeeDefaultUnits"]) + ", EventPayCode = '" + MainDataSet.Tables["Classes"].Rows[0]["EventPayCode"].ToString().Replace("'", "''") + "', FeeCode = '" + MainDataSet.Tables["Classes"].Rows[0]["FeeCode"].ToString().Replace("'", "''") + "'WHERE SubjectClassesSeq = " + ID);      
    }

    /// <summary>
    /// Formats a DataRow value as a numeric SQL literal, independent of the current culture.
    /// </summary>
    private static string SqlNumber(object value)
    {
      // A database null becomes the literal NULL, so the column is cleared rather than set to
      // zero.
      if (value is DBNull)
      {
        return "NULL";
      }
      // The invariant culture is used both when converting and when formatting, so 12.5 is written
      // as "12.5" even under a culture that uses a decimal comma. A C# null (not DBNull) converts
      // to 0 and is written as "0", and a string that does not parse as a number throws.
      return Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
    }

    public static int GetClassID(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode)
    {
      // Stays 0 when the class code is null or empty, since no query runs in that case.
      int result = 0;

      if (!string.IsNullOrEmpty(aClassCode))
      {
        // The text of the single returned field is parsed. If it is not an integer, TryParse
        // leaves result at 0, so callers get 0 both for a blank code and for an unparsable value.
        int.TryParse(DataAccessManager.ReturnSingleField(string.Format("SELECT SubjectClassesSeq FROM dbo.SubjectClasses WHERE FileType = {0} AND FileYear = {1} AND FileSemester = {2} AND ClassCampus = {3} AND ClassCode = {4}", aFileType.SQLSurroundSingleQuotes(), aFileYear, aFileSemester, aClassCampus.SQLSurroundSingleQuotes(), aClassCode.SQLSurroundSingleQuotes())).ToString(), out result);
      }

      return result;
    }

    public static string GetClassCode(int aSubjectClassesSeq)
    {
      // The campus prefix is added only when ClassCampus is non-blank: campus "N" with code "MA10"
      // gives "N/MA10", while an empty or NULL campus gives "MA10".
      return DataAccessManager.ReturnSingleField(string.Format("SELECT CASE WHEN ISNULL(ClassCampus, '') = '' THEN '' ELSE ClassCampus + '/' END + ClassCode FROM dbo.SubjectClasses  WHERE SubjectClassesSeq = {0}", aSubjectClassesSeq)).ToString();
    }

    //
    // Get the Description for a particular class
    //
    public static string GetClassDescription(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode, SqlConnection aSqlConnection)
    {
      // Looks up the description by the five-part class key, with the three text fields passed
      // through SQLSurroundSingleQuotes; the year and semester are inserted as numbers.
      string sql = string.Format("SELECT Description FROM dbo.SubjectClasses  WHERE FileType = {0} AND FileYear = {1} AND FileSemester = {2}  AND ClassCampus = {3} AND ClassCode = {4}", aFileType.SQLSurroundSingleQuotes(), aFileYear, aFileSemester, aClassCampus.SQLSurroundSingleQuotes(), aClassCode.SQLSurroundSingleQuotes());
      return DataAccessManager.ReturnSingleField(sql).ToString();      
    }


    public static string GetClassDescription(int aSubjectClassesSeq)
    {
      // Looks up the same Description column by sequence number instead of the five-part key.
      return DataAccessManager.ReturnSingleField(string.Format("SELECT Description FROM dbo.SubjectClasses  WHERE SubjectClassesSeq = {0}", aSubjectClassesSeq)).ToString();      
    }

    public static DataTable GetSubjectAssessmentAreasUnoDataTable(int aSubjectAssessmentAreaGUID)
    {
      // Short form that passes an empty class code to the two-argument overload's data-layer call.
      return DataAccessManager.GetSubjectAssessmentAreasUnoDataTable(aSubjectAssessmentAreaGUID, string.Empty);
    }
    public static DataTable GetSubjectAssessmentAreasUnoDataTable(int aSubjectAssessmentAreaGUID, string classCode)
    {
      return DataAccessManager.GetSubjectAssessmentAreasUnoDataTable(aSubjectAssessmentAreaGUID, classCode);      
    }

    //
    // StaffAssessmentMarkbooksimport
    //
    public static DataTable GetStaffAssessmentMarkbookDataTable(int aStaffAssessmentMarkbookSeq)
    {
      return DataAccessManager.GetStaffAssessmentMarkbookDataTable(aStaffAssessmentMarkbookSeq);      
    }

    public static DataTable GetStaffAssessmentMarkbookAreas(int staffAssessmentMarkBookSeq, bool sourceOnlyFlag, bool excludeSourceFlag)
    {
      // Both flags are passed unchanged, so it is up to the data layer how sourceOnlyFlag and
      // excludeSourceFlag combine when both are true.
      return DataAccessManager.GetStaffAssessmentMarkbookAreas(staffAssessmentMarkBookSeq, sourceOnlyFlag, excludeSourceFlag);
    }

    public static DataTable GetLookupRefAssessmentCalculationFunctions(bool markbookFlag)
    {
      // Reads the lookup table through LookupTableManager with @MarkbookFlag as its only parameter
      // and application cache scope, so the markbook and non-markbook lists are requested
      // separately.
      return LookupTableManager.GetDataTable("dbo.LookupRefAssessmentCalculationFunctions", new Dictionary<string, object>() { { "@MarkbookFlag", markbookFlag } }, false, CacheScope.Application);
    }

    //
    // SubjectAssessmentAreasimport
    // 
    public static DataTable GetSubjectAssessmentAreasManyDataTable(int aSubjectAssessmentsSeq)
    {
      return DataAccessManager.GetSubjectAssessmentAreasManyDataTable(aSubjectAssessmentsSeq);     
    }
    public static DataTable GetSubjectAssessmentAreasManyDataTable(int aSubjectAssessmentsSeq, bool rankableFieldsOnlyFlag)
    {
      return DataAccessManager.GetSubjectAssessmentAreasManyDataTable(aSubjectAssessmentsSeq, rankableFieldsOnlyFlag);     
    }

    public static DataTable GetSubjectAssessmentAreasManyDataTable(int aSubjectAssessmentsSeq, string filterResultGroup)
    {
      return DataAccessManager.GetSubjectAssessmentAreasManyDataTable(aSubjectAssessmentsSeq, filterResultGroup);     
    }
    /// <summary>
    /// The four overloads differ only in which optional filters reach the data layer, a
    /// result-group name and a rankable-fields flag, and none of them is cached.
    /// </summary>
    public static DataTable GetSubjectAssessmentAreasManyDataTable(int aSubjectAssessmentsSeq, string filterResultGroup, bool rankableFieldsOnlyFlag)
    {
      return DataAccessManager.GetSubjectAssessmentAreasManyDataTable(aSubjectAssessmentsSeq, filterResultGroup, rankableFieldsOnlyFlag);     
    }

    public static DataSet GetSubjectAssessmentAreasManyDataSet(int aSubjectAssessmentsSeq, bool aIncludeBlankFlag, bool aIncludeSourceFlag)
    {
      // The sequence number and both flags are joined as text, so seq 12 with true and false gives
      // the part "12TrueFalse". Each combination of flags is therefore cached separately.
      string cacheKey = CacheManager.GenerateApplicationKey("SubjectClassManager", "GetSubjectAssessmentAreasManyDataSet", aSubjectAssessmentsSeq + aIncludeBlankFlag.ToString() + aIncludeSourceFlag.ToString());
      DataSet result = (DataSet)CacheManager.Get(cacheKey);

      if (result == null)
      {
        result = DataAccessManager.GetSubjectAssessmentAreasManyDataSet(aSubjectAssessmentsSeq, aIncludeBlankFlag, aIncludeSourceFlag);
        // Only the first table of the returned set gets a key. Rows.Find on the cached set depends
        // on this step having run before CacheManager.Add.
        DataTable dt = result.Tables[0];
        // Setting the primary key throws if SubjectAssessmentAreaGUID holds duplicate or null
        // values; the throw happens before CacheManager.Add, so nothing is cached for that call.
        dt.PrimaryKey = new DataColumn[] { dt.Columns["SubjectAssessmentAreaGUID"] };
        CacheManager.Add(cacheKey, result);
      }

      return result;
    }

    public static DataTable GetSubjectAssessmentAreasAllDataTable(int aSubjectAssessmentAreaGUID, bool includeBlankFlag, bool includeSourceFlag, int staffAssessmentMarkbookSeq)
    {
      return DataAccessManager.GetSubjectAssessmentAreasAllDataTable(aSubjectAssessmentAreaGUID, includeBlankFlag, includeSourceFlag, staffAssessmentMarkbookSeq);
    }
    
    //
    // SubjectAssessmentFiltersimport
    //
    public static DataTable GetSubjectAssessmentFilters(int aSubjectClassesSeq)
    {
      return DataAccessManager.GetSubjectAssessmentFilters(aSubjectClassesSeq);     
    }

    //
    // SubjectClassStaff
    //
    public static void MoveSubjectClassStaff(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode, int aSeqA, int aSeqB)
    {
      // Calls MoveSubjectClassStaff with the two staff sequence numbers aSeqA and aSeqB for the
      // class named by the five-part key; the next overload does the same by class sequence
      // number.
      DataAccessManager.MoveSubjectClassStaff(aFileType, aFileYear, aFileSemester, aClassCampus, aClassCode, aSeqA, aSeqB);
    }

    public static void MoveSubjectClassStaff(int aSubjectClassesSeq, int aSeqA, int aSeqB)
    {      
      DataAccessManager.MoveSubjectClassStaff(aSubjectClassesSeq, aSeqA, aSeqB);      
    }

    public static void InsertSubjectClassStaff(string aFileType, int aFileYear, int aFileSemester, int aId, string aClassCampus, string aClassCode, int aSeq)
    {
      DataAccessManager.InsertSubjectClassStaff(aFileType, aFileYear, aFileSemester, aId, aClassCampus, aClassCode, aSeq);      
    }

    //
    // MassUpdateStaffAssessmentMarkbooks
    //
    public static int InsertSubjectClasses(string aFileType, int? aFileYear, int? aFileSemester, string aClassCampus, string aClassCode, string aDescription, string aAssessmentCode, string aLearningAreaCode, string aBoardStudiesCode, int? aNormalYearLevel, int? aStaffID, out int aSubjectClassesSeqOut)
    {
      // Returns the data layer's integer result and passes the new class's sequence number back
      // through the out parameter. Most of the class fields are nullable and are passed as given.
      return DataAccessManager.InsertSubjectClasses(aFileType, aFileYear, aFileSemester, aClassCampus, aClassCode, aDescription, aAssessmentCode, aLearningAreaCode, aBoardStudiesCode, aNormalYearLevel, aStaffID, out aSubjectClassesSeqOut);      
    }

    //
    // StaffAssessmentLearningAreaMassUpdate
    //
    public static void UpdateSubjectClasses(int aSubjectClassesSeq, string aLearningAreaCode)
    {
      // Single-class form: it passes the sequence number and a null list to the shared data-layer
      // method.
      DataAccessManager.UpdateSubjectClasses(aSubjectClassesSeq, aLearningAreaCode, null);     
    }
    public static void UpdateSubjectClasses(List<int> aSubjectClassesSeqList, string aLearningAreaCode)
    {
      // List form: it passes a null single sequence with the list, so the data-layer method
      // receives exactly one of the two selectors from each overload.
      DataAccessManager.UpdateSubjectClasses(null, aLearningAreaCode, aSubjectClassesSeqList);
    }

    //
    // StaffAssessmentMarkbook
    //
    public static void UpdateSubjectAssessmentResultToDefault(int aSubjectClassesSeq, int aID, string aResultGroup)
    {
      // This wrapper and the classification wrapper below call the same data-layer method and
      // differ only in the pair of flags: true, false here and false, true there.
      DataAccessManager.UpdateSubjectAssessmentResultToDefault(aSubjectClassesSeq, aID, aResultGroup, true, false);
    }

    public static void UpdateSubjectAssessmentResultClassificationToDefault(int aSubjectClassesSeq, int aID, string aResultGroup)
    {
      DataAccessManager.UpdateSubjectAssessmentResultToDefault(aSubjectClassesSeq, aID, aResultGroup, false, true);
    }
    
    public static void UpdateSubjectAssessmentResultPrintFlagToDefault(int aSubjectClassesSeq, int aID, string aResultGroup)
    {      
      DataAccessManager.UpdateSubjectAssessmentResultPrintFlagToDefault(aSubjectClassesSeq, aID, aResultGroup);
    }
    
    //
    // SearchAssessmentResults
    //
    public static int UpdateStudentClass(int aSubjectClassesSeq, DateTime? aStartDate, DateTime? aStopDate, string aStatus, int? aAssessableFlag, 
      string aFocusArea, int? aAdjustment, bool? aOverwriteExistingFlag, int? aAssessableFilter, int? aStudentsTakingClassFilter, 
      string aStatusFilter, int? aStatusFilterFlag, bool? aStartDateFlag, bool? aStopDateFlag, bool? aStatusFlag, bool? aAssessableCheckFlag, 
      bool? aFocusAreaFlag, bool? aAdjustmentFlag, bool? aPTIRequestStatusFlag, string PTIRequestStatus,
      bool? aModifiedCurriculumCodeFlag, string ModifiedCurriculumCode,
      out int aRowCount)
    {
      // All arguments are forwarded in order, and the count reported by the data layer comes back
      // through aRowCount. Each nullable ...Flag argument is paired with the value or filter of
      // the same name, so the order must match the data-layer signature.
      return DataAccessManager.UpdateStudentClass(aSubjectClassesSeq, aStartDate, aStopDate, aStatus, aAssessableFlag, aFocusArea, aAdjustment, aOverwriteExistingFlag, aAssessableFilter, aStudentsTakingClassFilter, aStatusFilter, aStatusFilterFlag, aStartDateFlag, aStopDateFlag, aStatusFlag, aAssessableCheckFlag, aFocusAreaFlag, aAdjustmentFlag,
        aPTIRequestStatusFlag, PTIRequestStatus, aModifiedCurriculumCodeFlag, ModifiedCurriculumCode,
        out aRowCount);      
    }

    public static void UpdateClassStudent(int aStudentClassesSeq, string aStatus, bool? aAssessableFlag, int? aUnitsAdjustment,
      string aComment, string aFocusArea, DateTime? aStartDate, DateTime? aStopDate,
      bool? aResultsCopiedFlag, int? aStudentCoursesSeq,
      string aPTIRequest = null, string aModifiedCurriculum = null)
    {
      // The PTI request and modified-curriculum values default to null, so callers written against
      // the shorter parameter list still compile and pass null for both.
      DataAccessManager.UpdateClassStudent(aStudentClassesSeq, aStatus, aAssessableFlag, aUnitsAdjustment, aComment, aFocusArea, aStartDate, aStopDate, aResultsCopiedFlag, aStudentCoursesSeq, aPTIRequest, aModifiedCurriculum);
    }

    public static void DeleteSubjectClassStaff(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode, int aSeq)
    {
      DataAccessManager.DeleteSubjectClassStaff(aFileType, aFileYear, aFileSemester, aClassCampus, aClassCode, aSeq);      
    }

    public static void DeleteSubjectClassStaff(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode, IEnumerable<int> aSubjectClassStaffSeqList)
    {
      // Takes any sequence of staff sequence numbers and hands it to the data layer in one call,
      // as the list counterpart of the single-number overload.
      DataAccessManager.DeleteSubjectClassStaff(aFileType, aFileYear, aFileSemester, aClassCampus, aClassCode, aSubjectClassStaffSeqList);
    }

    public static DataTable GetSubjectClassStaff(int subjectClassesSeq, ConnectionProperties conn = null)
    {
      // The single parameter name must match the stored procedure's @SubjectClassesSeq parameter.
      Dictionary<string, object> dict = new Dictionary<string, object> { { "@SubjectClassesSeq", subjectClassesSeq } };
      // A null connection is passed straight to RunStoredProc, so callers without their own
      // ConnectionProperties can omit it.
      return DataAccessManager.RunStoredProc("spsSubjectClassStaff", dict, true, conn);
    }

    public static void UpdateClassStaffDetails(int aSubjectClassStaffSeq, string aStaffClassRoleCode, string aComment)
    {
      DataAccessManager.UpdateClassStaffDetails(aSubjectClassStaffSeq, aStaffClassRoleCode, aComment);
    }

    public static string GetStudentResultClassification(int studentID, int subjectClassesSeq, int areaSeq)
    {
      // Returns the data layer's classification text for one student, class and assessment area.
      return DataAccessManager.GetStudentResultClassification(studentID, subjectClassesSeq, areaSeq);
    }
  }
}
