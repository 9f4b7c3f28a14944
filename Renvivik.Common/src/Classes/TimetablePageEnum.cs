namespace Renvivik.Common.Classes
{
    /// <summary>
    /// The timetable page a timetable is built for: attendance can be entered on the daily and weekly pages.
    /// </summary>
    public enum TimetablePageEnum
    {
        General,
        Daily,
        Weekly
    }
}
