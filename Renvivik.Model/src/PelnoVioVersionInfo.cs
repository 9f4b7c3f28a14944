/*
 * Version and deployment details for the application, kept mostly as strings.
 */
using Renvivik.Common;
using System;

namespace Renvivik.Model
{
    public class PelnoVioVersionInfo : IApplicationVersionInfo
    {

        public string Version { get; set; }
        public string VersionMajor { get; set; }
        public string VersionMinor { get; set; }
        public string BuildNumber { get; set; }
        public string Revision { get; set; }

        public string DeploymentDate { get; set; }
        public string DaysSinceDeyployment { get; set; }
        public string BuildDate { get; set; }

        public string DaysSinceBuild { get; set; }
        /// <summary>
        /// Defaults to Current until a caller assigns a staler level.
        /// </summary>
        public RenvivikCommon.VerionStaleLevels StaleLevel { get; set; } = RenvivikCommon.VerionStaleLevels.Current;

    }
}
