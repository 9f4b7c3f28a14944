/*
 * Fetches calendar appointments for an id over the window from midnight today to 23:59:59 on 31
 * December of the current year.
 */
using System;
using System.Data;
using Renvivik.Database;
using Renvivik.Extensions;

namespace Renvivik.CalnoNor.Manager
{
    public class CalendarManager
    {
        public static DataTable GetCalendarAppointment(int id)
        {
            // The time part is dropped, giving midnight today.
            DateTime dCurrentDate = DateTime.Now.Date;
            // The end bound stops at whole seconds, so the last fraction of the year's final
            // second falls outside.
            DateTime dNextDateTime = new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);
            return SynComPortDataAccessManager.GetCalendarAppointment(id, dCurrentDate, dNextDateTime);
        }
    }
}
