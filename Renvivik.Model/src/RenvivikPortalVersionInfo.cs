/*
 * Declares a read-only view of application version and build details and a settable class that
 * implements it. Every value except StaleLevel is a string, and no parsing or date arithmetic
 * happens here.
 */
using Renvivik.Common;
using Renvivik.Utilities;
using System;

namespace Renvivik.Model {
    public interface IApplicationVersionInfo
    {
        String Version { get; }
        String VersionMajor { get; }
        String VersionMinor { get; }
        String Revision { get; }
        String BuildNumber { get; }
        String DeploymentDate { get; }
        String DaysSinceDeyployment { get; }
        String BuildDate { get; }
        String DaysSinceBuild { get; }
        RenvivikCommon.VerionStaleLevels StaleLevel { get; }
    }

    public class CommunityPortalVersionInfo : IApplicationVersionInfo
    { 
        public String Version { get; set; }
        public String VersionMajor { get; set; }
        public String VersionMinor { get; set; }
        public String Revision { get; set; }
        public String BuildNumber { get; set; }
        public String DeploymentDate { get; set; }
        public String DaysSinceDeyployment { get; set; }
        public String BuildDate { get; set; }
        public String DaysSinceBuild { get; set; }
        /// <summary>
        /// Until StaleLevel is assigned, an instance reports SuperStale.
        /// </summary>
        public RenvivikCommon.VerionStaleLevels StaleLevel { get; set; } = RenvivikCommon.VerionStaleLevels.SuperStale;
    }

}
