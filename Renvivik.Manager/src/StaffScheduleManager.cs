/*
 * Works on the timetable of one staff member, chosen by GetStaffID: a staff ID stored in the
 * session model for schedule work, or otherwise the logged-in user. Add, update and delete calls
 * and the lookups pass through to DataAccessManager. The add methods fill in that staff ID, and
 * several getters fill in both the staff ID and the default file year and semester from
 * LoginManager. Two lookups keep their results in session-scope CacheManager entries whose keys
 * include the staff ID, so selecting another staff member reads a separate entry.
 * GetStaffScheduleClassStudent can drop and reload its entry, and it marks the returned table's ID
 * column as the primary key.
 */
using System;
using System.Data;
using System.Runtime.Caching;
using Renvivik.Common;
using Renvivik.Database;
using Renvivik.Model;
using Renvivik.Common.PelnoVio;
using Renvivik.Interface;

namespace Renvivik.Manager
{
    public static class StaffScheduleManager
    {
        /// <summary>
        /// Uses StaffScheduleStaffID when it has a value, otherwise the session user ID. Every
        /// method here that calls this one therefore acts on whichever staff member is selected for
        /// schedule work.
        /// </summary>
        public static int GetStaffID()
        {
            if (SessionManager.Model.StaffScheduleStaffID.HasValue)
                return (int)SessionManager.Model.StaffScheduleStaffID;
            else
                return SessionManager.Model.UserID;
        }
        /// <summary>
        /// For already scheduled lessons to create or update records into the database
        /// called by subjects and programs maintenance
        /// </summary>
        public static void AddStaffSchedule(DateTime aDateTimeFrom, DateTime aDateTimeTo, string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode,
            string aStudentIDCsv, bool aFastCreateFlag, string aRoom, string aTeamCode, string aComment, bool aRecurringAppointmentFlag, string aClassType)
        {
            // The caller never supplies the staff member; GetStaffID decides it.
            DataAccessManager.AddStaffSchedule(0, GetStaffID(), aDateTimeFrom, aDateTimeTo, aFileType, aFileYear, aFileSemester, aClassCampus, aClassCode, aStudentIDCsv, aFastCreateFlag, aRoom, aTeamCode, aComment, aRecurringAppointmentFlag, aClassType);
        }

        /// <summary>
        /// Same arguments as AddStaffSchedule, but returns the StaffScheduleSeq that the data layer
        /// reports for the new schedule.
        /// </summary>
        public static int AddStaffSchedule_ReturnStaffScheduleSeq(DateTime aDateTimeFrom, DateTime aDateTimeTo, string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode,
            string aStudentIDCsv, bool aFastCreateFlag, string aRoom, string aTeamCode, string aComment, bool aRecurringAppointmentFlag, string aClassType)
        {
            return DataAccessManager.AddStaffSchedule_ReturnStaffScheduleSeq(0, GetStaffID(), aDateTimeFrom, aDateTimeTo, aFileType, aFileYear, aFileSemester, aClassCampus, aClassCode, aStudentIDCsv, aFastCreateFlag, aRoom, aTeamCode, aComment, aRecurringAppointmentFlag, aClassType);
        }

        /// <summary>
        /// Identifies the schedule by sequence alone, so GetStaffID is not consulted.
        /// </summary>
        public static void UpdateStaffSchedule(int aStaffScheduleSeq, DateTime aStartDateTime, DateTime aEndDateTime,
            string aRoom, string aTeam, string aComment, bool aRecurringAppointmentFlag, string aClassType)
        {
            DataAccessManager.UpdateStaffSchedule(aStaffScheduleSeq, aStartDateTime, aEndDateTime, aRoom, aTeam, aComment, aRecurringAppointmentFlag, aClassType);
        }

        /// <summary>
        /// Deletes from StaffSchedule and possible Student classes table
        /// </summary>
        public static void DeleteStaffSchedule(int aStaffScheduleSeq, bool aRecurringAppointmentFlag)
        {
            DataAccessManager.DeleteStaffSchedule(aStaffScheduleSeq, aRecurringAppointmentFlag);
        }

        /// <summary>
        /// Deletes from StaffScheduleStudentClasses table IF no more entries corresponding to
        /// StaffSchedule exists in the table.
        /// </summary>
        public static void DeleteStaffScheduleStudentClasses(int aStaffScheduleSeq, string aStudentIDCsv, bool aRecurringAppointmentFlag)
        {
            DataAccessManager.DeleteStaffScheduleStudentClasses(aStaffScheduleSeq, aStudentIDCsv, aRecurringAppointmentFlag);
        }

        /// <summary>
        /// Add to student attendance table of scheduled student classes
        /// </summary>
        public static void AddStaffScheduleStudentClass(int aStaffScheduleSeq, string aStudentIDCsv,
            int aFileYear, int aFileSemester, bool aRecurringAppointmentFlag)
        {
            // The student IDs arrive as one comma-separated string and are passed on as they are.
            DataAccessManager.AddStaffScheduleStudentClass(aStaffScheduleSeq, aStudentIDCsv, aFileYear, aFileSemester, aRecurringAppointmentFlag);
        }

        /// <summary>
        /// Return Staff Schedule with Person View on General Basic Find ViewRowChange event.
        /// </summary>
        public static DataTable GetStaffTimetable(DateTime aStartDate,
            DateTime aEndDate)
        {
            // The year and semester always come from the login defaults, so only the date range
            // and the selected staff vary between calls.
            return DataAccessManager.GetStaffTimetable(
                LoginManager.GetDefaultFileYear(), LoginManager.GetDefaultFileSemester(), GetStaffID(),
                aStartDate, aEndDate);
        }

        /// <summary>
        /// fill form GetStaffScheduleDefinitionDayAndTime and cache it
        /// </summary>
        public static DataSet GetStaffScheduleDefinitionDayAndTime()
        {
            // The cache key includes the staff ID, so each selected staff member gets a separate
            // session entry, and the first call for a staff ID fills it.
            int iStaffID = GetStaffID();
            string key = CacheManager.GenerateApplicationKey("StaffScheduleManager", "GetStaffScheduleDefinitionDayAndTime", iStaffID.ToString());
            DataSet dsDefaultTimes = (DataSet)CacheManager.Get(key, true);

            if (dsDefaultTimes == null)
            {
                dsDefaultTimes = DataAccessManager.GetStaffScheduleDefinitionDayAndTime(iStaffID);
                CacheManager.Add(key, dsDefaultTimes, CacheScope.Session);
            }
            return dsDefaultTimes;
        }

        /// <summary>
        /// Fill form frmRenvivikTimetableClassLookup /GetStaffScheduleClass on
        /// SelectingStaffScheduleCallback (when making new/updating an appointment
        /// </summary>
        public static DataTable GetStaffScheduleClass(bool aTimetabledClassesFlag)
        {
            // Read fresh on every call and not cached, unlike the class-student lookup below.
            int iFileYear = LoginManager.GetDefaultFileYear();
            int iFileSemester = LoginManager.GetDefaultFileSemester();
            int iStaffID = GetStaffID();
            return DataAccessManager.GetStaffScheduleClass(iFileYear, iFileSemester, iStaffID, aTimetabledClassesFlag);
        }

        /// <summary>
        ///  Fill form frmRenvivikTimetableClassLookup/ GetStaffScheduleClassStudent on ClassStudents tab.
        /// </summary>
        public static DataTable GetStaffScheduleClassStudent(string aFileType, string aClassCampus, string aClassCode, DateTime aProcessDate)
        {
            // Uses the cached result when there is one.
            return GetStaffScheduleClassStudent(aFileType, aClassCampus, aClassCode, aProcessDate, false);
        }
        public static DataTable GetStaffScheduleClassStudent(string aFileType, string aClassCampus, string aClassCode, DateTime aProcessDate, bool forceCacheRefresh)
        {
            int iFileYear = LoginManager.GetDefaultFileYear();
            int iFileSemester = LoginManager.GetDefaultFileSemester();
            int iStaffID = GetStaffID();


            // Every input that affects the query is part of the key, including the default year
            // and semester, the staff ID and the process date as text. A change in any of them
            // reads a different entry.
            string key = CacheManager.GenerateApplicationKey("StaffScheduleManager", "GetStaffScheduleClassStudent",
                aFileType, iFileYear.ToString(), iFileSemester.ToString(), iStaffID.ToString(), aClassCampus,
                aClassCode, aProcessDate.ToString());
            DataTable staffScheduleClassStudent = (DataTable)CacheManager.Get(key, true);

            bool didRefreshCache = false;
            // A forced refresh removes the old entry and always queries again, even when a cached
            // table was found.
            if (forceCacheRefresh)
            {
                //Remove old data
                CacheManager.Remove(key);
                didRefreshCache = true;
            }
            else if (staffScheduleClassStudent == null)
            {
                didRefreshCache = true;
            }

            if (didRefreshCache)
            {
                staffScheduleClassStudent = DataAccessManager.GetStaffScheduleClassStudent(aFileType, iFileYear, iFileSemester, iStaffID, aClassCampus, aClassCode, aProcessDate);
                // Setting the ID column as the primary key allows callers to look up rows by ID,
                // for example with Rows.Find. It also makes the table reject two rows with the
                // same ID.
                staffScheduleClassStudent.PrimaryKey = new DataColumn[] { staffScheduleClassStudent.Columns["ID"] };
                // The reloaded table replaces the removed or missing entry with session scope.
                CacheManager.Add(key, staffScheduleClassStudent, CacheScope.Session);
            }
            return staffScheduleClassStudent;
        }

        /// <summary>
        /// fill form frmRenvivikTimetableScheduledStudent/GetStaffScheduledStudents on
        /// Create/Update event in popup.
        /// </summary>
        public static DataTable GetStaffScheduledStudents(int aStaffScheduleSeq)
        {
            return DataAccessManager.GetStaffScheduledAttendancesDataTable(aStaffScheduleSeq);
        }

        /// <summary>
        /// Reference : StaffScheduleDM/GetStaffSchedules called from frmScheduleStaff class
        /// on staff ddl SelectedIndexChanged
        /// </summary>
        public static StaffScheduleList GetStaffSchedules(int aStaffID)
        {
            // Takes the staff ID as an argument instead of using GetStaffID, and returns a
            // StaffScheduleList object instead of a DataTable.
            return DataAccessManager.GetStaffScheduleList(aStaffID);
        }

        /// <summary>
        /// Gets the staff schedule description using the staff schedule seq. This seq is unique for
        /// 'a specific schedule(uses start datetime, endatetime, timetabled flag to identify the specific one)' and staffid
        /// </summary>
        public static DataTable GetStaffScheduleDescriptionDataTable(int aStaffScheduleSeq)
        {
            return DataAccessManager.GetStaffScheduleDescriptionDataTable(aStaffScheduleSeq);
        }

        /// <summary>
        /// The start and end dates are nullable and are passed to the data layer as they are.
        /// </summary>
        public static DataTable GetStaffScheduleForClassDataTable(int aSubjectClassesSeq, DateTime? aStartDate, DateTime? aEndDate)
        {
            return DataAccessManager.GetStaffScheduleForClassDataTable(aSubjectClassesSeq, aStartDate, aEndDate);
        }
    }
}
