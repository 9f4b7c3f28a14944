namespace Renvivik.Common.Students
{
    /// <summary>
    /// Student kinds a portal check can ask for. Zero is no member, so a default (0) argument
    /// means "any kind of student".
    /// </summary>
    public static class StudentEnums
    {
        public enum StudentTypes
        {
            CURRENT = 1,
            FUTURE = 2,
            PAST = 3,
        }
    }
}
