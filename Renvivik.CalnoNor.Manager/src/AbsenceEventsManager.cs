/*
 * Fetches absence events for one student and file year as a DataTable from the data access layer.
 */
using System.Data;
using Renvivik.Database;
using Renvivik.Model;
using Renvivik.Extensions;

namespace Renvivik.CalnoNor.Manager
{
    public class AbsenceEventsManager
    {

        public static DataTable GetAbsenceEventsDataTable(int aStudentID, int aFileYear)
        {
            // A zero student ID is replaced by -999 before the query runs; any other ID passes
            // through unchanged.
            if (aStudentID == 0) aStudentID = -999;
            return SynComPortDataAccessManager.GetAbsenceEventsDataTable(aStudentID, aFileYear);
        }

    }
}
