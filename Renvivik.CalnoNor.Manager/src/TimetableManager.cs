/*
 * Exposes a student's timetable group and weekly timetable as static calls that hand their
 * arguments unchanged to SynComPortDataAccessManager and return its results; no state is kept
 * between calls.
 */
using System.Data;

using Renvivik.Database;
using Renvivik.Extensions;


namespace Renvivik.CalnoNor.Manager
{
    public class TimetableManager
    {

        #region Get Student Timetable Group
        /// <summary>
        /// Results come back only through the ref parameters, so callers must initialise them
        /// before the call; whatever the data access call assigns replaces those values.
        /// </summary>
        public static void GetStudentTimetableGroup(int aStudentID, int aFileYear
                                                      , ref string aTimetableGroup
                                                      , ref string aDescription
                                                      , ref int aCycleDays
                                                      , ref int aActualDaysInWeek
                                                      , ref int aPeriods)
        {
            SynComPortDataAccessManager.GetStudentTimetableGroup(aStudentID, aFileYear
                                                      ,ref aTimetableGroup
                                                      ,ref aDescription
                                                      ,ref aCycleDays
                                                      ,ref aActualDaysInWeek
                                                      ,ref aPeriods);
        }
        #endregion

        /// <summary>
        /// The DataTable is returned exactly as the data access layer builds it, with no added
        /// filtering or shaping.
        /// </summary>
        public static DataTable GetTimetableWeeklyDataTable(int studentID, int fileYear, int fileSemester, string fileType)
        {
            return SynComPortDataAccessManager.GetTimetableWeeklyDataTable(studentID, fileYear, fileSemester, fileType);
        }


    }
}
