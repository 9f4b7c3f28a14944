/*
 * Static helpers behind the attendance pages, which fetch semesters, timetable groups, attendance
 * summaries and detail rows through SynComPortDataAccessManager, plus display flags from
 * configuration. The returned DataSets have their tables renamed from position to fixed names, so
 * callers and bindings can refer to them by name. The result tables must come back in the order
 * the renaming expects. Current year and semester come from LoginManager, and the user-flag labels
 * are looked up per student and per logged-in user.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renvivik.Database;
using Renvivik.Model;
using Renvivik.Extensions;

namespace Renvivik.CalnoNor.Manager
{
    public class AttendancesManager
    {
        public static DataTable GetFileSemesters()
        {
            return SynComPortDataAccessManager.GetFileSemesters(LoginManager.GetCurrentFileYear(), LoginManager.GetCurrentFileSemester());
        }

        public static DataSet GetStudentTimeTableGroup(int aID, int aFileYear)
        {
            return SynComPortDataAccessManager.GetStudentTimeTableGroup(aID, aFileYear);
        }

        public static DataSet GetAttendanceSummary(int aID, int? aFileSemester,string aTimetableGroup)
        {
            DataSet dsResult = SynComPortDataAccessManager.GetAttendanceSummary(aID, aFileSemester, aTimetableGroup);
            // Tables are renamed by position: the first must be the summary and the second the
            // absence codes. If fewer than two come back, the indexer throws.
            dsResult.Tables[0].TableName = "Summary";
            dsResult.Tables[1].TableName = "AbsenceCodes";
            return dsResult;
        }

        public static DataSet GetAttendanceSummaryBySubject(int aID, int? aFileSemester, string aTimetableGroup)
        {
            DataSet dsResult = SynComPortDataAccessManager.GetAttendanceSummaryBySubjects(aID, aFileSemester, aTimetableGroup);
            dsResult.Tables[0].TableName = "SummaryBySubject";
            return dsResult;
        }

        public static DataSet GetAttendanceSemesterDays(int aID, int aFileYear,int? aFileSemester)
        {
            DataSet dsResult = SynComPortDataAccessManager.GetAttendanceSemesterDays(aID,aFileYear,aFileSemester);
            dsResult.Tables[0].TableName = "SemesterDays";
            return dsResult;
        }
        public static DataSet GetAttendancesDataSet(string aFileType, int? aFileYear,int? aFileSemester,string aClassCampus,string aClassCode,DateTime? aAttendanceDate,int? aAttendancePeriod,int? aID,bool aShowAttendedFlag,bool aShowNonAttendedFlag)
        {
            DataSet dsResult;
            // The two trailing true arguments are fixed for every caller; only the filter values
            // vary.
            dsResult = SynComPortDataAccessManager.GetStudentAttendanceDataSet(aFileType,aFileYear,aFileSemester,aClassCampus,aClassCode,aAttendanceDate,aAttendancePeriod,aID,aShowAttendedFlag,aShowNonAttendedFlag,true,true);
            dsResult.Tables[0].TableName = "Attendance Details";
            // Making AttendanceSeq the primary key lets callers use Rows.Find by sequence. Setting
            // it fails if that column holds duplicate or null values.
            dsResult.Tables[0].PrimaryKey = new DataColumn[]{dsResult.Tables[0].Columns["AttendanceSeq"]};
           
            // The summary and full-day tables may be absent. Indexing past the end throws, and the
            // empty catch leaves such a missing table unnamed instead of failing the call.
            try
            {
                dsResult.Tables[1].TableName = "Attendance Summary";
            }
            catch{}

            try
            {
                dsResult.Tables[2].TableName = "Full Day Absent Summary";
            }
            catch{}

            return dsResult;
        }


        public static string GetFileTerm()
        {
            // Returns an empty string when the config key has no value.
            return ConfigManager.GetConfigValue<string>("Students|FileSem|Description", "");
        }

        public static DataTable GetLookupStudentClassesDataTable(int aFileYear, int aFileSemester, int aStudentID)
        {
            return SynComPortDataAccessManager.GetLookupStudentClassesDataTable(aFileYear, aFileSemester, aStudentID);
        }

        public static bool GetShowPossibleAbsenceCodeFlag()
        {
            return ConfigManager.GetAttendances_ShowPossibleAbsenceCodeFlag();
        }

        public static bool GetShowPossibleReasonCodeFlag()
        {
            return ConfigManager.GetAttendances_ShowPossibleReasonCodeFlag();
        }

        public static bool GetShowPossibleDescriptionFlag()
        {
            return ConfigManager.GetAttendances_ShowPossibleDescriptionFlag();
        }

        /// <summary>
        /// Always returns four entries in flag order 1 to 4, reading each label with the student
        /// and the logged-in user as context. Unset flags give empty strings, so positions stay
        /// lined up with flag numbers.
        /// </summary>
        public static List<string> GetUserFlagList(int aStudentID)
        {
            List<string> ret = new List<string>();
            for (int i = 1; i <= 4; i++ )
            {
                string aValue = SynComPortDataAccessManager.GetConfigValue("Students|Attendances|UserFlag|" + i.ToString(), "", aStudentID, SynComPortSessionManager.Model.CurrentLoggedInUserID).ToString();
                ret.Add(aValue);
            }
            return ret;
        }
    }
}
