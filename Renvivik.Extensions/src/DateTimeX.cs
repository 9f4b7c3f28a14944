using System;

namespace Renvivik.Extensions
{
    /// <summary>
    /// Fixed text forms of dates and times.
    /// </summary>
    public static class DateTimeX
    {
        /// <summary>
        /// e.g. "2024-01-31 09:30:05", a form SQL Server reads whatever its language.
        /// </summary>
        public static string IToSQLStringDateTime(this DateTime d)
        {
            return d.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>e.g. "31/01/2024"</summary>
        public static string IToDateddMMyyyy(this DateTime d)
        {
            return d.ToString("dd/MM/yyyy");
        }

        /// <summary>e.g. "09:30 AM"</summary>
        public static string IToDatehhmmtt(this DateTime d)
        {
            return d.ToString("hh:mm tt");
        }

        /// <summary>e.g. "09:30:05"</summary>
        public static string IToTimeString(this DateTime d)
        {
            return d.ToString("HH:mm:ss");
        }

        /// <summary>e.g. "31/01/2024 09:30:05"</summary>
        public static string IToDateTimeString(this DateTime d)
        {
            return d.ToString("dd/MM/yyyy HH:mm:ss");
        }

        /// <summary>e.g. "Jan"</summary>
        public static string IToShortMonthName(this DateTime d)
        {
            return d.ToString("MMM");
        }

        /// <summary>e.g. "20240131093005123"</summary>
        public static string IToTimestamp(this DateTime d)
        {
            return d.ToString("yyyyMMddHHmmssfff");
        }

        /// <summary>
        /// How long ago, e.g. "5 minutes" or with addAgo "5 minutes ago"; older than a week gives
        /// the date.
        /// </summary>
        public static string IToTimeSinceString(this DateTime d, bool addAgo = false)
        {
            var span = DateTime.Now - d;
            string text;
            if (span.TotalMinutes < 1)
                return "just now";
            if (span.TotalHours < 1)
                text = Plural((int)span.TotalMinutes, "minute");
            else if (span.TotalDays < 1)
                text = Plural((int)span.TotalHours, "hour");
            else if (span.TotalDays < 7)
                text = Plural((int)span.TotalDays, "day");
            else
                return d.IToDateddMMyyyy();
            return addAgo ? text + " ago" : text;
        }

        private static string Plural(int n, string unit)
        {
            return string.Format("{0} {1}{2}", n, unit, n == 1 ? "" : "s");
        }
    }
}
