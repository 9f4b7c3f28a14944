/*
 * Static front for attendance work over DataAccessManager. Most methods pass their arguments
 * straight through, and a few add lookup, caching or session bookkeeping. The absence type helpers
 * search the absence lookup table by meaning. The attendance mode is worked out from a config
 * flag, a permission check, a default flag and a cached choice for each user, and setting it also
 * writes a selection history value. In bulk attendance, PopulateWorkTable records the submitting
 * staff ID in the session model, the working rows are then edited, and TransferWorkTable resets
 * the staff IDs held in the session model to 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Manager;
using Renvivik.Model;
using Renvivik.Utilities;

namespace Renvivik.Manager
{
    public static class AttendanceManager
    {
        #region Enums.........................................................
        /// <summary>
        /// TeacherMode is the fallback everywhere: the getter returns it whenever the user is not
        /// an officer or no valid cached choice exists.
        /// </summary>
        public enum AttendanceOfficerTimeTableMode
        {
            TeacherMode,
            AttendanceOfficerMode
        }

        #endregion Enums

        /// <summary>
        /// Gets the absence type code whose meaning is Present.
        /// </summary>
        public static string GetPresentAbsentTypeCode()
        {
            // Stays empty when no lookup row has this meaning, so callers get "" rather than null.
            string returnValue = "";

            // The == is an ordinal, case-sensitive match, so a row whose meaning is "present" is
            // not found; rows with a null meaning simply fail the test.
            EnumerableRowCollection<DataRow> results = DataTableExtensions.AsEnumerable(LookupTableManager.GetDataTable("dbo.LookupAbsenceType"))
                .Where(dr => dr.Field<string>("SynergyMeaning") == "Present");

            // Count() runs the filter once and First() runs it again. If several rows share the
            // meaning, the first in table order wins.
            if (results.Count() > 0)
            {
                returnValue = results.First().Field<string>("Code");
            }
            return returnValue;
        }
        /// <summary>
        /// Gets the absence type code whose meaning is Late.
        /// </summary>
        public static string GetLateAbsentTypeCode()
        {
            // Same search as the Present helper, with the meaning "Late"; "" is returned when
            // nothing matches.
            string returnValue = "";

            EnumerableRowCollection<DataRow> results = DataTableExtensions.AsEnumerable(LookupTableManager.GetDataTable("dbo.LookupAbsenceType"))
                .Where(dr => dr.Field<string>("SynergyMeaning") == "Late");

            if (results.Count() > 0)
            {
                returnValue = results.First().Field<string>("Code");
            }
            return returnValue;
        }


        #region Properties
        /// <summary>
        /// Both parts must be true. Because &amp;&amp; short-circuits, the permission check on the
        /// "SEC_ATTEND_MAINT" value plus "||AttendanceOfficer" runs only when the config flag is
        /// on.
        /// </summary>
        public static bool UserIsAttendanceOfficer()
        {
            return ConfigManager.GetConfigValue<bool>("Students|Attendances|EnableAttendanceOfficerModeFlag")
                && SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_ATTEND_MAINT") + "||AttendanceOfficer") ;
        }

        /// <summary>
        /// get the timetable mode, if the user is NOT attendanceOfficer then force teacher mode
        /// </summary>
        public static AttendanceOfficerTimeTableMode AttendanceMode
        {
            // The order matters: non-officers always get TeacherMode, then the default flag forces
            // officer mode, and only then is the user's cached choice consulted.
            get
            {
                if (UserIsAttendanceOfficer() == false)
                    return AttendanceOfficerTimeTableMode.TeacherMode;
                else
                {
                    if (ConfigManager.GetDefaultAttendanceOfficerFlag())
                        return AttendanceOfficerTimeTableMode.AttendanceOfficerMode;

                    // The key's last argument is the user ID, for example "42", so each user's
                    // choice sits under its own key even though GenerateApplicationKey adds no
                    // user or session part.
                    object obj = CacheManager.Get(CacheManager.GenerateApplicationKey("AttendanceManager", "TimeTableMode", LoginManager.GetUserID().ToString()));
                    // The type test guards the unboxing cast below. A missing entry, or one
                    // holding a value of another type such as a string, yields TeacherMode instead
                    // of an exception.
                    if (obj == null || string.IsNullOrEmpty(obj.ToString()) || (obj is AttendanceOfficerTimeTableMode) == false)
                        return AttendanceOfficerTimeTableMode.TeacherMode;
                    else
                        return (AttendanceOfficerTimeTableMode)obj;
                }
            }
            // Setting the mode for a non-officer removes any cached choice and stores nothing, so
            // the getter keeps returning TeacherMode for them.
            set
            {
                // The key is built before the permission test so that the removal branch can use
                // it.
                string key = CacheManager.GenerateApplicationKey("AttendanceManager", "TimeTableMode", LoginManager.GetUserID().ToString());
                if (UserIsAttendanceOfficer() == false)
                {
                    CacheManager.Remove(key);
                    return;
                }
                // The Session scope gives a 10-minute sliding expiry in CacheManager. Once the
                // entry lapses, the getter falls back to TeacherMode unless the default flag is
                // set.
                CacheManager.Add(key, value, CacheScope.Session);
                // The chosen mode is also written as "True" or "False" to the selection history.
                // An integer cast to the enum outside its two members is cached but writes no
                // history.
                switch (value)
                {
                    case AttendanceOfficerTimeTableMode.TeacherMode:
                        ConfigManager.SetSelectionHistoryAttendancesAttendanceOfficerChecked("False");
                        break;
                    case AttendanceOfficerTimeTableMode.AttendanceOfficerMode:
                        ConfigManager.SetSelectionHistoryAttendancesAttendanceOfficerChecked("True");
                        break;
                }
            }
        }
        #endregion

        #region Bulk Attendance ........................................................

        /// <summary>
        /// GetWkAttendanceMasterDataTable
        /// </summary>
        public static DataTable GetWkAttendanceMasterDataTable(int aWkAttendanceMasterSeq)
        {
            return DataAccessManager.GetWkAttendanceMasterDataTable(aWkAttendanceMasterSeq);
        }

        /// <summary>
        /// GetWkAttendancesDataTable
        /// </summary>
        public static DataTable GetWkAttendancesDataTable(int aWkAttendanceMasterSeq, bool aCheckPossibleNonAttendFlag)
        {
            return DataAccessManager.GetWkAttendancesDataTable(aWkAttendanceMasterSeq, aCheckPossibleNonAttendFlag);
        }

        /// <summary>
        /// UpdateAttendance
        /// </summary>
        public static void UpdateAttendance(string aIDCSV, int awkAttendanceMasterSeq)
        {
            DataAccessManager.UpdateAttendance(aIDCSV, awkAttendanceMasterSeq);
        }

        /// <summary>
        /// GetWkAttendances
        /// </summary>
        public static DataTable GetWkAttendances(int aWkAttendanceMasterSeq, bool aCalculateTodaysAttendanceStringFlag, bool refreshCacheFlag)
        {
            // Results are cached per master seq and flag. For seq 12 and flag true the last key
            // argument is "12True".
            DataTable returnValueTable = null;

            // GenerateApplicationKey builds a "ForAllUsers" key with no user or session part, so
            // every caller asking for the same seq and flag reads the same entry.
            string key = CacheManager.GenerateApplicationKey(
                                                        MethodBase.GetCurrentMethod().DeclaringType.Name,
                                                        MethodBase.GetCurrentMethod().Name,
                                                        aWkAttendanceMasterSeq.ToString() + aCalculateTodaysAttendanceStringFlag.ToString());

            // A refresh drops the entry and skips the read, so the null check below always
            // rebuilds the table.
            if (refreshCacheFlag == true)
            {
                CacheManager.Remove(key);
            }
            else
            {
                // A cache miss gives null here, which sends control into the reload branch.
                returnValueTable = (DataTable)CacheManager.Get(key);
            }

            if (returnValueTable == null)
            {
                // Calls the longer data-layer overload, passing true and four false values in the
                // middle positions, with the today's-string flag last.
                returnValueTable = DataAccessManager.GetWkAttendancesDataTable(aWkAttendanceMasterSeq, true, false, false, false, false, aCalculateTodaysAttendanceStringFlag);
                // CacheManager.Add ignores null values, so a null result is not cached and the
                // next call queries again.
                CacheManager.Add(key, returnValueTable, CacheScope.Session);
            }

            return returnValueTable;
        }

        /// <summary>
        /// GetWkAttendancesThatHaveChangedDataTable
        /// </summary>
        public static DataTable GetWkAttendancesThatHaveChangedDataTable(int aWkAttendanceMasterSeq)
        {
            return DataAccessManager.GetWkAttendancesThatHaveChangedDataTable(aWkAttendanceMasterSeq);
        }

        /// <summary>
        /// GetAttendanceEditAllowedMessage
        /// </summary>
        public static string GetAttendanceEditAllowedMessage(int? aWkAttendanceMasterSeq, DateTime? aTimeTableDate)
        {
            return DataAccessManager.GetAttendanceEditAllowedMessage(aWkAttendanceMasterSeq, aTimeTableDate);
        }

        /// <summary>
        /// PopulateWorkTable - generate bulk attendance data and populate working tables
        /// </summary>
        public static int PopulateWorkTable(string aFileType, int aFileYear, int aFileSemester, int? aID, int aStaffID, DateTime aAttendanceDate, int aAttendancePeriod, bool? aAttendedFlag, string aTimetableClassCode, string aTimetableClassCampus,
            int? aMastSeq, int? aDayNumber, string aTTGroup, int aTTExists, bool aAttendanceOfficerModeFlag, bool? aPelnoVioFlag, bool? aDataSetFlag, Action<string> aLog, Action<DataTable> aOnReturnDataSet)
        {
            // The submitting staff ID is kept in the session model from here until
            // TransferWorkTable resets it to 0.
            SessionManager.Model.AttendanceSubmitStaffID = aStaffID;
            return DataAccessManager.PopulateWorkTable(aFileType, aFileYear, aFileSemester, aID, aStaffID, aAttendanceDate, aAttendancePeriod, aAttendedFlag, aTimetableClassCode, aTimetableClassCampus,
                aMastSeq, aDayNumber, aTTGroup, aTTExists, aAttendanceOfficerModeFlag, aPelnoVioFlag, aDataSetFlag, aLog, aOnReturnDataSet);
        }
    
        /// <summary>
        /// DeleteWkAttendance
        /// </summary>
        public static void DeleteWkAttendance(int aSeq)
        {
            DataAccessManager.DeleteWkAttendance(aSeq);
        }

        /// <summary>
        /// DeleteWkAttendanceBulk
        /// </summary>
        public static void DeleteWkAttendanceBulk(int awkAttendanceMasterSeq)
        {
            DataAccessManager.DeleteWkAttendanceBulk(awkAttendanceMasterSeq);
        }

        /// <summary>
        /// AddWorkTable
        /// </summary>
        public static void AddWorkTable(int aID, int awkAttendanceMasterSeq, bool aDelFlag)
        {
            DataAccessManager.AddWorkTable(aID, awkAttendanceMasterSeq, aDelFlag);
        }

        /// <summary>
        /// UpdateWkAttendanceMaster
        /// </summary>
        public static void UpdateWkAttendanceMaster(int aWkAttendancesMasterSeq, int aStaffID)
        {
            DataAccessManager.UpdateWkAttendanceMaster(aWkAttendancesMasterSeq, aStaffID);
        }

        /// <summary>
        /// UpdateWkAttendances
        /// </summary>
        public static void UpdateWkAttendances(int aWkAttendancesSeq, bool? aAttendedFlag, string aPossibleAbsenceCode, string aPossibleReasonCode, string aPossibleDescription, bool aLateArrivalFlag, DateTime? aLateArrivalTime, bool aEarlyDepartureFlag, DateTime? aEarlyDepartureTime, bool aUserFlag1, bool aUserFlag2, bool aUserFlag3, bool aUserFlag4, bool aUserFlag5)
        {
            DataAccessManager.UpdateWkAttendances(aWkAttendancesSeq, aAttendedFlag, aPossibleAbsenceCode, aPossibleReasonCode, aPossibleDescription, aLateArrivalFlag, aLateArrivalTime, aEarlyDepartureFlag, aEarlyDepartureTime, aUserFlag1, aUserFlag2, aUserFlag3, aUserFlag4, aUserFlag5);
        }

        /// <summary>
        /// UpdateWKAttendancesAll
        /// </summary>
        public static void UpdateWKAttendancesAll(List<AttendancesAllModel> attendancesList, bool HoldFlag, int wkAttendanceMasterSeq)
        {
            DataAccessManager.UpdateWKAttendancesAll(attendancesList, HoldFlag, wkAttendanceMasterSeq);
        }

        /// <summary>
        /// TransferWorkTable
        /// </summary>
        public static void TransferWorkTable(int aWkAttendanceMasterSeq, bool multiPeriodFlag)
        {
            // The transfer runs first. If it throws, the two session staff IDs below are not
            // reset.
            DataAccessManager.TransferWorkTable(aWkAttendanceMasterSeq, multiPeriodFlag);
            SessionManager.Model.AttendanceSubmitAsAnotherStaffID = 0;
            SessionManager.Model.AttendanceSubmitStaffID = 0;
        }
        #endregion Bulk Attendance

        #region Attendance analysis

        /// <summary>
        /// GetAbsenceEventsDataTable
        /// </summary>
        public static DataTable GetAbsenceEventsDataTable(int aStuID, int aFileYear)
        {
            return DataAccessManager.GetAbsenceEventsDataTable(aStuID, aFileYear);
        }

        /// <summary>
        /// GetStudentAttendancesDataTable
        /// </summary>
        public static DataTable GetStudentAttendancesDataTable(int aStuID, int aFileYear, int aFileSemester, string aClassCode, int aShowMode, DateTime? aDate)
        {
            return DataAccessManager.GetStudentAttendancesDataTable(aStuID, aFileYear, aFileSemester, aClassCode, aShowMode, aDate);
        }

        #endregion Attendance analysis

        #region UpdateAttendances ..........................................

        /// <summary>
        /// GetStaffSubstitutionAllowed
        /// </summary>
        public static string GetStaffSubstitutionAllowed(string aFileType, int aFileYear, int aFileSemester, string aClassCampus,
            string aClassCode, DateTime aDate, int aPeriodNumber)
        {
            return DataAccessManager.GetStaffSubstitutionAllowed(aFileType, aFileYear, aFileSemester, aClassCampus,
                aClassCode, aDate, aPeriodNumber);
        }

        /// <summary>
        /// UpdateClassCancellationState
        /// </summary>
        public static void UpdateClassCancellationState(string aFileType, int aFileYear, int aFileSemester,
            string aClassCampus, string aClassCode, DateTime aAttendanceDate,
            int aAttendancePeriod, int? aAttendanceDayNumber, int aStaffID, bool? aAttendedFlag, int? aID,
            bool aExitIfAttendancesExistFlag,
            out bool aNewDataInsertedFlag,
            int? aAttendanceMasterSeq, int? aAttendanceSeq, string aTimetableGroup, out bool aIsOnHoldFlag, bool aAttendanceOfficerModeFlag,
            bool aCancelState, out string aMessage)
        {
            // The three out values are set by the data layer and flow back to the caller
            // unchanged.
            DataAccessManager.UpdateClassCancellationState(aFileType, aFileYear, aFileSemester,
            aClassCampus, aClassCode, aAttendanceDate,
            aAttendancePeriod, aAttendanceDayNumber, aStaffID, aAttendedFlag, aID,
            aExitIfAttendancesExistFlag,
            out aNewDataInsertedFlag,
            aAttendanceMasterSeq, aAttendanceSeq, aTimetableGroup, out aIsOnHoldFlag, aAttendanceOfficerModeFlag,
            aCancelState, out aMessage);
        }

        #endregion UpdateAttendances

        #region Attendance page data  ........................


        /// <summary>
        /// InsertAbsenceEventsAttendancesHistory
        /// </summary>
        public static void InsertAbsenceEventsAttendancesHistory(object aAbsenceEventsSeq, object aAttendanceSeq, object aAbsenceTypeCodeOld, object aAbsenceTypeCodeNew, object aLastModifiedReason, object aAttendedFlag)
        {
            // Keys must match the stored procedure's parameter names, and values go in exactly as
            // the caller passed them.
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"@AbsenceEventsSeq" , aAbsenceEventsSeq },
                {"@AttendanceSeq" , aAttendanceSeq },
                {"@AbsenceTypeCodeOld" , aAbsenceTypeCodeOld },
                {"@AbsenceTypeCodeNew" , aAbsenceTypeCodeNew },
                {"@LastModifiedReason" , aLastModifiedReason },
                {"@AttendedFlag" , aAttendedFlag }
            };
            DataAccessManager.RunStoredProc("spiAbsenceEventsAttendancesHistory", parameters);
        }

        /// <summary>
        /// gets AttendanceMaster record with or without accompanying Attendances records
        /// </summary>
        public static DataSet GetAttendanceMaster(int aAttendanceMasterSeq, bool aIncludeAttendanceTableFlag, bool aIncludeClashMessageFlag)
        {
            // Student ID 0 is passed for the student filter.
            return GetAttendanceMaster(aAttendanceMasterSeq, 0, aIncludeAttendanceTableFlag, aIncludeClashMessageFlag);
        }

        /// <summary>
        /// gets AttendanceMaster record with or without accompanying Attendances records
        /// </summary>
        public static DataSet GetAttendanceMaster(int aAttendanceMasterSeq, int aStudentID, bool aIncludeAttendanceTableFlag, bool aIncludeClashMessageFlag)
        {
            // Fixed blanks ("", 0, 0, "", "", null) fill the other selectors, so only the master
            // seq, student ID and the two include flags vary.
            return DataAccessManager.GetAttendanceMaster(
                    aAttendanceMasterSeq,
                    "",
                    0,
                    0,
                    "",
                    "",
                    null,
                    aStudentID,
                    aIncludeAttendanceTableFlag,
                    aIncludeClashMessageFlag);
        }

        #region Attendance master ........................................

        /// <summary>
        /// AddAttendanceMaster
        /// </summary>
        public static int AddAttendanceMaster(string aFileType, int aFileYear, int aFileSemester, string aClassCode, string aTimeTableGroup, DateTime aAttendanceDate,
            int aAttendancePeriod, int aAttendanceDayNumber, int aStaffID, DateTime attendanceDateTimeFrom, DateTime attendanceDateTimeTo, bool aStudyPeriodFlag, string aRoom)
        {
            return DataAccessManager.AddAttendanceMaster(aFileType, aFileYear, aFileSemester, aClassCode, aTimeTableGroup, aAttendanceDate,
             aAttendancePeriod, aAttendanceDayNumber, aStaffID, attendanceDateTimeFrom, attendanceDateTimeTo, aStudyPeriodFlag, aRoom);
        }
        #endregion Attendance master

        #region Attendance clashes table

        /// <summary>
        /// gets the message for records that clash when adding a new record with a given date/time range
        /// </summary>
        public static string GetAttendanceClashMessage(DateTime aDateTimeFrom, DateTime aDateTimeTo, string aFileType, int aFileYear, int aFileSemester, int aStudentID, bool aStudentMessageFlag)
        {
            return DataAccessManager.GetAttendanceClashMessage(
                aDateTimeFrom,
                aDateTimeTo,
                aFileType,
                aFileYear,
                aFileSemester,
                aStudentID,
                true); // Always return default messages.
        }

        #endregion Attendance clashes table

        #region Attendance table  .................................................

        /// <summary>
        /// GetAttendance
        /// </summary>
        public static DataTable GetAttendance(int aAttendanceMasterSeq, int aStudentID)
        {
            return DataAccessManager.GetAttendance(aAttendanceMasterSeq, aStudentID);
        }

        /// <summary>
        /// AddAttendance
        /// </summary>
        public static int AddAttendance(int aAttendanceMasterSeq, int aID, DateTime aArrivalTime)
        {
            return DataAccessManager.AddAttendance(aAttendanceMasterSeq, aID, aArrivalTime);
        }

        /// <summary>
        /// DeleteAttendance
        /// </summary>
        public static void DeleteAttendance(int aAttendancesSeq)
        {
            DataAccessManager.DeleteAttendance(aAttendancesSeq);
        }

        #endregion Attendance table

        #region Staff Attendances
 
        /// <summary>
        /// GetStaffScheduledAttendancesDataTable
        /// </summary>
        public static DataTable GetStaffScheduledAttendancesDataTable(int aStaffScheduleSeq)
        {
            return DataAccessManager.GetStaffScheduledAttendancesDataTable(aStaffScheduleSeq);
        }

        #endregion Staff Attendances
        #endregion Attendance page
    }
}
