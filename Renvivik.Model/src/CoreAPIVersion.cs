/*
 * Carries an application's name, version parts, build and deployment details and a staleness level
 * through its interface, with the dates and day counts kept as strings.
 */
using Renvivik.Common;
using Renvivik.Interface;

namespace Renvivik.Model
{
    public class CoreAPIVersion : IApplicationVersionInfo
    {
        public string Name { get; set; }

        public string Version { get; set; }

        public bool MultiTenantApplicationFlag { get; set; }

        public string VersionMajor { get; set; }

        public string VersionMinor { get; set; }

        public string Revision { get; set; }

        public string BuildNumber { get; set; }

        public string DeploymentDate { get; set; }

        public string DaysSinceDeyployment { get; set; }

        public string BuildDate { get; set; }

        public string DaysSinceBuild { get; set; }

        /// <summary>
        /// Defaults to StaleTooOld, so an instance whose level is never assigned reports
        /// StaleTooOld.
        /// </summary>
        public RenvivikCommon.VerionStaleLevels StaleLevel { get; set; } = RenvivikCommon.VerionStaleLevels.StaleTooOld;
    }
}
