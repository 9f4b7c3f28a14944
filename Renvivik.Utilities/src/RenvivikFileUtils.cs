using System;

namespace Renvivik.Utilities
{
    /// <summary>
    /// File and folder helpers.
    /// </summary>
    public static class RenvivikFileUtils
    {
        /// <summary>
        /// The folder the application runs from: the web application's root under ASP.NET, else
        /// the process's base directory.
        /// </summary>
        public static string GetCurrentDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
