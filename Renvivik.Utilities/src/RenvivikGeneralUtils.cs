using System;

namespace Renvivik.Utilities
{
    /// <summary>
    /// General helpers.
    /// </summary>
    public static class RenvivikGeneralUtils
    {
        /// <summary>
        /// A short id for one error, put both in the log entry and in the message shown to the user
        /// so the two can be matched.
        /// </summary>
        public static string GetErrorId()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        }
    }
}
