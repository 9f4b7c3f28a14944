/*
 * Deletes old files from a web application directory; the uploads folder is the fixed case and is
 * cleared of files more than 12 hours old.
 */
using System;
using System.Web;
using System.IO;
using Renvivik.Extensions;

namespace Renvivik.Manager
{
    public static class FileSystemManager
    {
        public static void CleanUploadDiectory()
        {
            CleanDirectory("~/Uploads/", -12);
        }
        /// <summary>
        /// The hour offset is added to the current time to form a cutoff, so it must be zero or
        /// negative; -12 gives a cutoff twelve hours ago, and 0 makes every file created before now
        /// eligible.
        /// </summary>
        public static void CleanDirectory(string directory, int OlderThaninHours)
        {
            if (OlderThaninHours > 0)
            {
                throw new Exception("CleanDirectory method param value for OlderThaninHours should be a negative number.");
            }
            // MapPath on HttpContext.Current means this only works while an HTTP request is being
            // handled.
            DirectoryInfo dirInfo = new DirectoryInfo(HttpContext.Current.Server.MapPath(directory));
            if (dirInfo.Exists == false)
            {
                return;
            }
            // GetFiles lists only the directory's top level, so files in subfolders are left
            // alone.
            var files = dirInfo.GetFiles();
            if (files.Length == 0)
            {
                return;
            }
            DateTime prevHours = DateTime.Now.AddHours(OlderThaninHours);
            foreach (var file in files)
            {
                if (file.CreationTime < prevHours)
                {
                    // A failed delete is logged with the file path and the cutoff date, and the
                    // loop moves on to the next file.
                    try
                    {
                        file.Delete();
                    }
                    catch (Exception ex)
                    {
                        string logMessage = StringX.IFormat("Renvivik.FileSystemManger.CleanDirectory: Could not delete file older than {1}, ({0}).", new object[] { file.FullName, prevHours.ToShortDateString() });
                        ExceptionManager.AddExceptionLog(HttpContext.Current.Request.Path, logMessage, ex.StackTrace, SessionManager.Model.UserID, HttpContext.Current.Request.UserAgent, false);
                    }
                }
            }
        }
    }
}
