/*
 * Reports a fixed version string and a build date that is the current time on every read.
 */
using System;

namespace Renvivik.Model
{
    public class version
    {
        public string VersionNumber
        {
            get
            {
                return "0.1 alpha";
            }
        }
        public DateTime BuildDate
        {
            get
            {
                return DateTime.Now;
            }
        }
    }
}
