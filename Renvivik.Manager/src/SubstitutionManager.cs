/*
 * Reads and changes timetable substitution records for the substitution screens. The lookups
 * written here build SQL text, pass each string value through EscapeSqlString to double its single
 * quotes, and write each date as day, abbreviated month name (current culture) and four-digit
 * year. The remaining methods forward their arguments unchanged to DataAccessManager. A slot is
 * identified by file year, semester, class code, campus, period number and date, and the same
 * six-part filter finds, reads and deletes that slot's rows. Two lookups catch failures and return
 * a sentinel (0 or -1); the others let exceptions reach the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using Renvivik.Common;
using Renvivik.Database;
using Renvivik.Model;

namespace Renvivik.Manager
{
    public class SubstitutionManager
    {
        /// <summary>
        /// Doubles each single quote so the value stays inside one quoted SQL literal, e.g. it's
        /// becomes it''s; null passes through as null and is then concatenated as an empty string.
        /// </summary>
        private static string EscapeSqlString(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Class description for a class code in one year and semester; unlike GetLearningAreaCode
        /// it does not filter on file type or campus, so if several rows match, the result is
        /// whichever single field ReturnSingleField yields.
        /// </summary>
        public static string GetClassNameByCode(string ClassCode, int FileYear, int FileSemester)
        {
            return DataAccessManager.ReturnSingleField("SELECT " + "Description" + " FROM " +
                                                       "dbo.SubjectClasses" + " where " + "ClassCode" + " = '" +
                                                       EscapeSqlString(ClassCode) + "'" + " AND " + "FileYear" + " = " + FileYear +
                                                       " AND " + "FileSemester" + " = " + FileSemester).ToString();
        }

        /// <summary>
        /// Sequence number of the substitution stored for this slot. Any exception from the query
        /// or the conversion is caught and returned as 0, the same value a null result converts to,
        /// so callers cannot tell an absent row from a failed query.
        /// </summary>
        public static int GetCoveringSeq(int AFileYear, int AFileSemester, string AClassCode, string AClassCampus,
            int PeriodNumber, DateTime ATimetableDate)
        {
            try
            {
                return Convert.ToInt32(DataAccessManager.ReturnSingleField("SELECT " + "TimetableSubstitutesSeq" +
                                                                           " FROM " + "dbo.TimetableSubstitutes" +
                                                                           " WHERE " + "FileYear" + " = " + AFileYear +
                                                                           " AND " + "FileSemester" + " = " +
                                                                           AFileSemester + " AND " + "ClassCode" +
                                                                           " = '" + EscapeSqlString(AClassCode) + "'" + " AND " +
                                                                           "ClassCampus" + " = '" + EscapeSqlString(AClassCampus) + "'" +
                                                                           " AND " + "PeriodNumber" + " = " +
                                                                           PeriodNumber + " AND " + "TimetableDate" +
                                                                           " = '" + ATimetableDate.ToString("dd MMM yyyy") +
                                                                           "'"));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Deletes every substitution row that matches the slot filter used by GetCoveringSeq;
        /// unlike the overload taking a sequence number, this removes all rows for the slot at
        /// once.
        /// </summary>
        public static void DeletePriorSubst(int AFileYear, int AFileSemester, string AClassCode, string AClassCampus,
            int PeriodNumber, DateTime ATimetableDate, SqlConnection SqlConnection)
        {
            DataAccessManager.RunGeneralNonQuery("DELETE" + " FROM " + "dbo.TimetableSubstitutes" + " WHERE " +
                                                 "FileYear" + " = " + AFileYear + " AND " + "FileSemester" + " = " +
                                                 AFileSemester + " AND " + "ClassCode" + " = '" + EscapeSqlString(AClassCode) + "'" +
                                                 " AND " + "ClassCampus" + " = '" + EscapeSqlString(AClassCampus) + "'" + " AND " +
                                                 "PeriodNumber" + " = " + PeriodNumber + " AND " + "TimetableDate" +
                                                 " = '" + ATimetableDate.ToString("dd MMM yyyy") + "'");
        }

        /// <summary>
        /// Returns all columns of every row for the slot, so more than one row comes back if the
        /// slot holds duplicates.
        /// </summary>
        public static DataTable GetPriorSubst(int AFileYear, int AFileSemester, string AClassCode, string AClassCampus,
            int PeriodNumber, DateTime ATimetableDate)
        {
            return
                DataAccessManager.RunGeneralQuery("SELECT " + "*" + " FROM " + "dbo.TimetableSubstitutes" + " WHERE " +
                                                  "FileYear" + " = " + AFileYear + " AND " + "FileSemester" + " = " +
                                                  AFileSemester + " AND " + "ClassCode" + " = '" + EscapeSqlString(AClassCode) + "'" +
                                                  " AND " + "ClassCampus" + " = '" + EscapeSqlString(AClassCampus) + "'" + " AND " +
                                                  "PeriodNumber" + " = " + PeriodNumber + " AND " + "TimetableDate" +
                                                  " = '" + ATimetableDate.ToString("dd MMM yyyy") + "'");
        }

        /// <summary>
        /// Staff ID of the substitute for the slot; a caught failure returns -1 rather than the 0
        /// used by GetCoveringSeq, while a null result still converts to 0.
        /// </summary>
        public static int GetPriorSubstStaffID(int AFileYear, int AFileSemester, string AClassCode,
            string AClassCampus, int PeriodNumber, DateTime ATimetableDate)
        {
            try
            {
                return Convert.ToInt32(DataAccessManager.ReturnSingleField("SELECT " + "StaffID" + " FROM " +
                                                                           "dbo.TimetableSubstitutes" + " WHERE " +
                                                                           "FileYear" + " = " + AFileYear + " AND " +
                                                                           "FileSemester" + " = " + AFileSemester +
                                                                           " AND " + "ClassCode" + " = '" + EscapeSqlString(AClassCode) +
                                                                           "'" + " AND " + "ClassCampus" + " = '" +
                                                                           EscapeSqlString(AClassCampus) + "'" + " AND " +
                                                                           "PeriodNumber" + " = " + PeriodNumber +
                                                                           " AND " + "TimetableDate" + " = '" +
                                                                           ATimetableDate.ToString("dd MMM yyyy") + "'"));
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// aSubstitutionsCountHeading is passed by reference, so the data layer can overwrite the
        /// caller's heading text while also returning the table.
        /// </summary>
        public static DataTable GetSubstitutionsAvailableStaffDataTable(int aFileYear, int aFileSemester,
            int aDayNumber,
            int aPeriodNumber, DateTime aTimetableDate, string aClassCampus, string aFileType, string aLearningAreaCode,
            string aTimetableGroup, string aMode, ref string aSubstitutionsCountHeading)
        {
            return
                DataAccessManager.GetSubstitutionsAvailableStaffDataTable(aFileYear, aFileSemester, aDayNumber,
                    aPeriodNumber,
                    aTimetableDate, aClassCampus, aFileType, aLearningAreaCode, aTimetableGroup, aMode,
                    ref aSubstitutionsCountHeading);
        }

        /// <summary>
        /// Forwards every argument unchanged to the data layer's room query; the date and the From
        /// and To date-times all travel separately.
        /// </summary>
        public static DataTable GetSubstitutionsAvailableRoomsDataTable(string aClassCampus, string aFileType,
            int aFileYear,
            int aFileSemester, int aDayNumber, int aPeriodNumber, DateTime aTimetableDate, DateTime aTimetableDateTimeFrom,
            DateTime aTimetableDateTimeTo)
        {
            return
                DataAccessManager.GetSubstitutionsAvailableRoomsDataTable(aClassCampus, aFileType, aFileYear,
                    aFileSemester,
                    aDayNumber, aPeriodNumber, aTimetableDate, aTimetableDateTimeFrom, aTimetableDateTimeTo);
        }

        /// <summary>
        /// Passes all sixteen values straight to the data layer; the row keeps both the substitute
        /// and the original staff ID and room.
        /// </summary>
        public static void InsertSubstitutions(int Aseq, int AFileYear, int AFileSemester, string AFileType, int ADayNum,
            int APerNum, DateTime ADate, string AClassCode, string AClassCampus, string ASubsRoom, string AOrigRoom,
            int AStaffID, int AOrigStaffID, string AWorkTasks, string AComment, string TTGroup)
        {
            DataAccessManager.InsertSubstitutions(Aseq, AFileYear, AFileSemester, AFileType, ADayNum, APerNum, ADate,
                AClassCode, AClassCampus, ASubsRoom, AOrigRoom, AStaffID, AOrigStaffID, AWorkTasks, AComment, TTGroup);
        }

        /// <summary>
        /// Deletes a single substitution by its sequence number, such as the value GetCoveringSeq
        /// returns.
        /// </summary>
        public static void DeletePriorSubst(int aTimetableSubstitutesSeq)
        {
            DataAccessManager.DeletePriorSubst(aTimetableSubstitutesSeq);
        }

        /// <summary>
        /// aCurDay is an out value set by the data layer alongside the staff timetable table.
        /// </summary>
        public static DataTable GetStaffTimetableDataTable(string aFileType, int aFileYear, int aFileSemester, int aID,
            DateTime aDate, out int aCurDay)
        {
            return
                DataAccessManager.GetSubstitutionsStaffTimetableDataTable(aFileType, aFileYear, aFileSemester, aID,
                    aDate, out aCurDay);
        }

        /// <summary>
        /// Maximum load for a timetable group code. There is no catch here, so a failed query or a
        /// value that cannot convert to int throws to the caller; a null result converts to 0.
        /// </summary>
        public static int GetMaxLoadForTTG(string TTGCode)
        {
            return
                Convert.ToInt32(DataAccessManager.ReturnSingleField("SELECT " + "MaxLoad" + " FROM " +
                                                                    "dbo.luTimetableGroup" + " WHERE " + "Code" + " = '" +
                                                                    EscapeSqlString(TTGCode) + "'"));
        }

        /// <summary>
        /// Filters on file type and campus as well as class code, year and semester, then converts
        /// the single field to text.
        /// </summary>
        public static string GetLearningAreaCode(string AFileType, int AFileYear, int AFileSemester, string AClassCampus,
            string AClassCode)
        {
            return
                DataAccessManager.ReturnSingleField("SELECT " + "LearningAreaCode" + " FROM " +
                                                    "dbo.SubjectClasses" + " WHERE " + "FileType" + " = '" + EscapeSqlString(AFileType) +
                                                    "'" + " AND " + "FileYear" + " = " + AFileYear + " AND " +
                                                    "FileSemester" + " = " + AFileSemester + " AND " + "ClassCampus" +
                                                    " = '" + EscapeSqlString(AClassCampus) + "'" + " AND " + "ClassCode" + " = '" +
                                                    EscapeSqlString(AClassCode) + "'")
                    .ToString();
        }

        /// <summary>
        /// Forwards to the class student query with the data layer's final flag fixed to false.
        /// </summary>
        public static DataTable GetStudentsList(string aFileType, int aFileYear, int aFileSemester, string aClassCampus,
            string aClassCode)
        {
            return DataAccessManager.GetSubjectClassStudentsDataTable(aFileType, aFileYear, aFileSemester, aClassCampus,
                aClassCode, false);
        }

        public static DataTable GetTimetableSubstitutesDataTable(int aTimetableSubstitutesSeq)
        {
            return DataAccessManager.GetTimetableSubstitutesDataTable(aTimetableSubstitutesSeq);
        }

        public static DataTable GetStaffSubstitutesRequested(int aID, DateTime aDate, DateTime tDate)
        {
            return DataAccessManager.GetStaffSubstitutesRequested(aID, aDate, tDate);
        }
    }
}
