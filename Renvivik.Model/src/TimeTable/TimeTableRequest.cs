using System;

namespace Renvivik.Model.TimeTable
{
    /// <summary>
    /// Holds the date for which a timetable is requested.
    /// </summary>
    public class TimeTableRequest
    {
        public DateTime TimeTableDate { get; set; }
    }
}
