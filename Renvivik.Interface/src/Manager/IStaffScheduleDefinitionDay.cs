using System;

namespace Renvivik.Interface.Manager
{
    /// <summary>
    /// One day of a staff member's schedule definition (timesheet start and end, break).
    /// </summary>
    public interface IStaffScheduleDefinitionDay
    {
        Int32 DayNumber { get; }
        String DayName { get; }
        Boolean IncludeFlag { get; }
        DateTime TimesheetStartTime { get; }
        DateTime TimesheetEndTime { get; }
        Int32 TimesheetBreakMinute { get; }
    }
}
