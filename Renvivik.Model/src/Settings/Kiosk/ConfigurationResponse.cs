/*
 * The kiosk configuration tree, with time zone, branding, late-arrival and early-departure reasons
 * and visitor policy. Images and policies travel as a URL plus raw bytes.
 */
using System.Collections.Generic;

namespace Renvivik.Model.Settings.Kiosk
{
    public class ConfigurationBinary
    {
        public string url { get; set; }
        public byte[] binary { get; set; }
    }

    public class SchoolBranding
    {
        public string schoolName { get; set; }
        public ConfigurationBinary schoolLogo { get; set; }
    }

    public class SupportedReason
    {
        public string identifier { get; set; }
        public string reason { get; set; }
    }

    public class AbsenceEventReasons
    {
        /// <summary>
        /// Has no setter and returns true on every instance.
        /// </summary>
        public bool freeTextReasonSupported { get { return true; } }

        /// <summary>
        /// A public field rather than a property, and null until assigned.
        /// </summary>
        public List<SupportedReason> supportedReasons;
    }

    public class Visitor
    {
        public ConfigurationBinary visitorPolicy { get; set; }
    }

    public class ConfigurationResponse
    {
        public string timeZone { get; set; }
        public SchoolBranding branding { get; set; }
        public AbsenceEventReasons lateArrival { get; set; }
        public AbsenceEventReasons earlyDeparture { get; set; }
        public Visitor visitor { get; set; }
    }
}
