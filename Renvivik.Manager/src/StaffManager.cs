/*
 * Gives the rest of the program one static entry point for staff data, and most of its methods
 * pass their arguments unchanged to DataAccessManager and return the result. A few build SQL
 * themselves: either concatenated text, with string values escaped through EscapeSql, or named
 * parameters in the SubjectClassesSeq overload of TeachesThisClass. GetStaffByID,
 * GetStaffTimetableGroup and that TeachesThisClass overload keep their results in CacheManager.
 * GetStaffCodeByID and GetStaffCampusByID read the first row of the GetStaffByID table, so they
 * share its application-scope cache entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Caching;
using Renvivik.Common;
using Renvivik.Database;
using Renvivik.Model;
using Renvivik.Common.PelnoVio;
using Renvivik.Interface;
using Renvivik.Extensions;
using Renvivik.Manager;

namespace Renvivik.Manager
{
    public class StaffManager
    {
        /// <summary>
        /// The prefix is made of a leading segment followed by the module and resource values
        /// defined below, each ending with a pipe.
        /// </summary>
        public const string __GroupSecurityStingPreFix = "SZ|REP|StaffMaint|";
        public const string __StaffMaintModule = "REP";
        public const string __StaffMaintResource1 = "StaffMaint";

        /// <summary>
        /// Doubles single quotes so a string value stays inside its quoted literal in the
        /// concatenated SQL. A null input returns null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        public static DataTable GetHouseForStaff(int? aID, bool? aPastoralCareSuperFlag, string campus, int? subjectClassesSeq, string tutorCode, string formCode, int? yearLevelCode, string yearLevelCampus)
        {
            return DataAccessManager.GetHouseForStaff(aID, aPastoralCareSuperFlag, campus, subjectClassesSeq, tutorCode, formCode, yearLevelCode, yearLevelCampus);
        }
        public static DataTable GetPastoralCareRoleForStaff(int? staffID)
        {
            return DataAccessManager.GetPastoralCareRoleForStaff(staffID);
        }
        public static DataTable GetYearLevelForStaff(int? aID, bool? aPastoralCareSuperFlag, string subSchool, string campus, int? subjectClassesSeq, string tutorCode, string formCode, string houseCode, string houseCampus)
        {
            return DataAccessManager.GetYearLevelForStaff(aID, aPastoralCareSuperFlag, subSchool, campus, subjectClassesSeq, tutorCode, formCode, houseCode, houseCampus);
        }
        public static DataTable GetFormForStaff(int? aID, bool? aPastoralCareSuperFlag, int? subjectClassesSeq, string tutorCode, string houseCode, string houseCampus, int? yearLevelCode, string yearLevelCampus)
        {
            return DataAccessManager.GetFormForStaff(aID, aPastoralCareSuperFlag, subjectClassesSeq, tutorCode, houseCode, houseCampus, yearLevelCode, yearLevelCampus);
        }
        public static DataTable GetClassesForStaff(int? aStaffID, int aFileYear, int aFileSemester, bool? aOnlyWithStudentsFlag, bool? aPastoralCareSuperFlag, string tutorCode, string formCode, string houseCode, string houseCampus, int? yearLevelCode, string yearLevelCampus)
        {
            return DataAccessManager.GetClassesForStaff(aStaffID, aFileYear, aFileSemester, aOnlyWithStudentsFlag, aPastoralCareSuperFlag, tutorCode, formCode, houseCode, houseCampus, yearLevelCode, yearLevelCampus);
        }
        public static DataTable GetStaffClassesDataTable(int aFileYear, int aFileSemester, int aID, string aFileType)
        {
            return DataAccessManager.GetStaffClassesDataTable(aFileYear, aFileSemester, aID, aFileType);
        }
        public static DataTable GetStaffStudentsDataTable(int aFileYear, int aFileSemester, int aID, string aFileType)
        {
            return DataAccessManager.GetStaffStudentsDataTable(aFileYear, aFileSemester, aID, aFileType);
        }
        /// <summary>
        /// Resolves the logged-in user's ID through LoginManager and returns CommunityManager's
        /// external name for that ID.
        /// </summary>
        public static string GetLoggedInStaffNameExternal()
        {
            return CommunityManager.GetNameExternal(LoginManager.GetUserID());
        }
        public static DataTable GetStaffCourse(int aStaffId)
        {
            return DataAccessManager.GetStaffCourse(aStaffId);
        }
        /// <summary>
        /// Every filter arrives as a string, including ID and the flags, and all of them are
        /// forwarded in the same order.
        /// </summary>
        public static DataTable GetStaffDataTable(string StaffCampus, string Surname, string Preferred,
            string SchoolStaffCode, string ID, string Department, string Form, string Criteria, 
            string Category, string ActiveStaffFlag, string VehicleRegistration, 
            string House, string PTISessionSeqToExclude, string TeacherFlag, string TagListFlag, string StaffRegNo)
        {
            return DataAccessManager.GetStaffDataTable(StaffCampus, Surname, Preferred, SchoolStaffCode,
                ID, Department, Form, Criteria, Category, ActiveStaffFlag, VehicleRegistration, 
                House, PTISessionSeqToExclude, TeacherFlag, TagListFlag, StaffRegNo);
        }
        public static DataTable GetStaffDataTable(int aID)
        {
            return DataAccessManager.GetStaffDataTable(aID);
        }
        public static DataTable GetStaffDataTable(bool aShowBlankStaffCode)
        {
            return DataAccessManager.GetStaffDataTable(aShowBlankStaffCode);
        }
        /// <summary>
        /// Looks up only active staff (ActiveFlag = 1) by their school staff code. Any exception
        /// from the query or from converting its result returns -1.
        /// </summary>
        public static int GetStaffIDByCode(string aStaffCode)
        {
            try
            {
                return Convert.ToInt32(DataAccessManager.ReturnSingleField("SELECT c.ID FROM dbo.community c INNER JOIN dbo.staff s ON (s.ID = c.ID) WHERE s.ActiveFlag = 1 AND s.SchoolStaffCode = '" + EscapeSql(aStaffCode) + "'", false));
            }
            catch
            {
                return -1;
            }
        }
        public static DataTable GetSubjectClassStaffDataTable(int aSubjectClassesSeq)
        {
            // The class sequence is an int, so it goes straight into the text. Staff come back in
            // StaffSeq order.
            string sql = string.Format("SELECT StaffID \r\n                                 FROM dbo.SubjectClassStaff \r\n                                 WHERE SubjectClassesSeq={0} \r\n                                 ORDER BY StaffSeq",
                aSubjectClassesSeq);
            return Database.DataAccessManager.RunGeneralQuery(sql);
        }
        public static bool TeachesThisClass(int ID, string FileType, int FileYear, int FileSemester, string ClassCampus, string ClassCode)
        {
            // The numbers are formatted into the text, and the three string values are escaped.
            string sql = string.Format("SELECT StaffID FROM dbo.SubjectClassStaff WHERE FileType='{0}' AND FileYear = {1} AND FileSemester= {2}  AND ClassCampus='{3}' AND ClassCode='{4}' AND StaffID={5}"
                , EscapeSql(FileType), FileYear.ToString(),FileSemester.ToString(), EscapeSql(ClassCampus), EscapeSql(ClassCode), ID.ToString());
            // True when at least one SubjectClassStaff row links this staff member to the class.
            // The result is not cached, unlike the other overload.
            return Database.DataAccessManager.RunGeneralQuery(sql).Rows.Count > 0;
        }
        /// <summary>
        /// Answers the same question by class sequence, using named parameters. The optional
        /// connection is passed to both the query and CacheManager.
        /// </summary>
        public static bool TeachesThisClass(int aID, int aSubjectClassesSeq, IConnectionPropertiesReadOnly conn = null)
        {
            string sql = "SELECT StaffID FROM dbo.SubjectClassStaff WHERE SubjectClassesSeq = @SubjectClassesSeq AND StaffID = @StaffID";
            // The cache key is built from the class name, the method name, the staff ID and the
            // class sequence. The query runs only through the factory lambda passed to
            // GetOrAddExisting, and the result is kept with session scope.
            return CacheManager.GetOrAddExisting(() => CacheManager.GenerateApplicationKey("StaffManager", "TeachesThisClass", new string[] { aID.ToString(), aSubjectClassesSeq.ToString() }),
                                () => DataAccessManager.RunGeneralQuery(sql, new Dictionary<string, object>()
                                                  {   {"@StaffID", aID},
                                                      {"@SubjectClassesSeq", aSubjectClassesSeq}}, conn).IAny(), CacheScope.Session, conn);
        }
        /// <summary>
        /// Uses the cached staff table from GetStaffByID and returns an empty string when that
        /// table has no rows.
        /// </summary>
        public static string GetStaffCodeByID(int aStaffID)
        {
            DataTable dt = GetStaffByID(aStaffID);
            string staffCode = string.Empty;
            if (dt.Rows.Count > 0)
            {
                staffCode = dt.Rows[0]["SchoolStaffCode"].ToString();
            }
            return staffCode;
        }
        public static string GetStaffNameByCode(string AStaffCode)
        {
            // A null code returns an empty string before any query runs. Only active staff with
            // the code are matched.
            if (AStaffCode == null) return "";
            return DataAccessManager.ReturnSingleField("SELECT c.MailNamePrimary FROM dbo.community c INNER JOIN dbo.staff s ON (s.ID = c.ID) WHERE s.ActiveFlag = 1 AND s.SchoolStaffCode = '" + EscapeSql(AStaffCode) + "'", false).ToString();
        }
        public static DataTable GetStaffScheduleDataTable(int aStaffID)
        {
            return DataAccessManager.GetStaffScheduleDataTable(aStaffID);
        }
        /// <summary>
        /// Caches the timetable group per staff ID with session scope. Because a null from the
        /// cache is what triggers a fetch, a group that comes back null is fetched again on every
        /// call.
        /// </summary>
        public static string GetStaffTimetableGroup(int aStaffID)
        {
            // The staff ID is joined to the method name to form a single key part here, whereas
            // the other cached methods pass their values as separate parts.
            string key = CacheManager.GenerateApplicationKey("StaffManager", "GetStaffTimetableGroup" + aStaffID.ToString());
            object obj = CacheManager.Get(key, true);
            if (obj == null)
            {
                obj = DataAccessManager.GetStaffTimetableGroup(aStaffID);
                CacheManager.Add(key, obj, CacheScope.Session);
            }

            return (string)obj;
        }
        public static DataTable GetStaffByName(string aStaffName, string aStaffCode, bool aActiveFlag)
        {
            return DataAccessManager.GetStaffByName(aStaffName, aStaffCode, aActiveFlag);
        }
        /// <summary>
        /// Caches the staff table with application scope, so the entry for an ID is reused by later
        /// calls within that scope. GetStaffCodeByID and GetStaffCampusByID both read it.
        /// </summary>
        public static DataTable GetStaffByID(int aStaffID)
        {
            string key = CacheManager.GenerateApplicationKey("StaffManager", "GetstaffByID" + aStaffID.ToString());
            DataTable staffDataTable = (DataTable)CacheManager.Get(key, true);
            if (staffDataTable == null)
            {
                staffDataTable = DataAccessManager.GetStaffByID(aStaffID);
                CacheManager.Add(key, staffDataTable, CacheScope.Application);
            }
            return staffDataTable;
        }
        /// <summary>
        /// Returns the campus from the first row of the cached staff table, or an empty string when
        /// no row exists.
        /// </summary>
        public static string GetStaffCampusByID(int aStaffID)
        {
            DataTable dt = GetStaffByID(aStaffID);
            string staffCampus = string.Empty;
            if (dt.Rows.Count > 0)
            {
                staffCampus = dt.Rows[0]["Staffcampus"].ToString();
            }
            return staffCampus;
        }
        public static DataTable GetEmergencyContacts(int staffID)
        {
            return DataAccessManager.GetStaffEmergencyContacts(staffID);
        }
        /// <summary>
        /// Both contact records go to the data layer in a single call, and the same pattern is used
        /// for the two doctor records below.
        /// </summary>
        public static void UpdateEmergencyContacts(int staffID, StaffEmergencyContactRecord emergencyContact1, StaffEmergencyContactRecord emergencyContact2)
        {
            DataAccessManager.UpdateStaffEmergencyContacts(staffID, emergencyContact1, emergencyContact2);
        }
        public static DataTable GetDoctors(int staffID)
        {
            return DataAccessManager.GetStaffDoctors(staffID);
        }
        public static void UpdateDoctors(int staffID, StaffDoctorRecord doctor1, StaffDoctorRecord doctor2)
        {
            DataAccessManager.UpdateStaffDoctors(staffID, doctor1, doctor2);
        }
        /// <summary>
        /// isSuperUserFlag and the house, form and year-level values are forwarded unchanged as
        /// filters.
        /// </summary>
        public static DataTable GetTutor(int staffID, int? subjectClassesSeq, bool isSuperUserFlag, string formCode, string houseCode, string houseCampus, int? yearLevelCode, string yearLevelCampus)
        {
            return DataAccessManager.GetStaffTutor(staffID, subjectClassesSeq, isSuperUserFlag, formCode, houseCode, houseCampus, yearLevelCode, yearLevelCampus);
        }
        /// <summary>
        /// Takes the search criteria as an XML document and passes it on unchanged. SelectStaff
        /// below does the same.
        /// </summary>
        public static DataTable SearchStaff(System.Xml.XmlDocument xmlDocument)
        {
            return DataAccessManager.SearchStaff(xmlDocument);
        }
        public static DataTable SelectStaff(System.Xml.XmlDocument xmlDocument)
        {
            return DataAccessManager.SelectStaff(xmlDocument);
        }
        public static DataTable GetLearningAreas(int staffID)
        {
            return DataAccessManager.GetStaffLearningAreas(staffID);
        }
        /// <summary>
        /// Most filter values come paired with a nullable Flag argument. All are forwarded
        /// unchanged and in order.
        /// </summary>
        public static DataTable GetLeaveTransactions(
                int aID,
                bool? aIDFlag,
                bool? aEntitlementsFlag,
                bool? aLeaveTakenFlag,
                bool? aAdjustmentsFlag,
                bool? aSetBalanceAtDateFlag,
                DateTime? aFromDate,
                bool? aFromDateFlag,
                DateTime? aToDate,
                bool? aToDateFlag,
                string aLeaveCode,
                bool? aLeaveCodeFlag,
                int? aPostingNumber,
                bool? aPostingNumberFlag,
                bool? aRunningTotalFlag,
                bool? aIsSortDescendingFlag)
        {

            return DataAccessManager.GetLeaveTransactions(aID, aIDFlag, aEntitlementsFlag,
                aLeaveTakenFlag, aAdjustmentsFlag, aSetBalanceAtDateFlag,
                aFromDate, aFromDateFlag, aToDate, aToDateFlag, aLeaveCode,
                aLeaveCodeFlag, aPostingNumber, aPostingNumberFlag,
                aRunningTotalFlag, aIsSortDescendingFlag);
        }
        /// <summary>
        /// All entitlement options are nullable apart from the staff ID and the leave code, and
        /// they are forwarded unchanged.
        /// </summary>
        public static DataTable GetLeaveEntitlements(int aID, DateTime? aDate, int? aPayrollYear, bool? aCommitFlag, int? aDataSetNo,
            string aLeaveCode, bool? aDebugPrintFlag, int? aPostingNumber, bool? aIncludeFutureAccruals, 
            bool? aIncludeFuturePrerecordedTxns, bool? aVerifyBalanceFlag, bool? aCheckShowOnPayslipFlag, bool? aIncludeIfNoAccrualRules)
        {
            return DataAccessManager.GetLeaveEntitlements(aID, aDate, aPayrollYear, aCommitFlag, aDataSetNo, aLeaveCode, aDebugPrintFlag,
                        aPostingNumber, aIncludeFutureAccruals, aIncludeFuturePrerecordedTxns, aVerifyBalanceFlag, aCheckShowOnPayslipFlag, aIncludeIfNoAccrualRules);
        }
        /// <summary>
        /// Looks up leave award definitions by award code and leave code.
        /// </summary>
        public static DataTable GetLeaveAwardDefinitions(string aAwardCode, string aLeaveCode)
        {
            return DataAccessManager.GetLeaveAwardDefinitions(aAwardCode, aLeaveCode);
        }

    }
}
