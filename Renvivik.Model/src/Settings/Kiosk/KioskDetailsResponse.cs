/*
 * Wraps one kiosk device and its visitor setting, type and reason lists.
 */
using System.Collections.Generic;

namespace Renvivik.Model.Settings.Kiosk
{
    public class KioskDetailsResponse
    {
        public KioskDevice device { get; set; }
    }

    public class KioskDevice
    {
        public string kioskName { get; set; }

        public string roleIdentifier { get; set; }

        public bool visitorEnabled { get; set; }

        public string type { get; set; }

        /// <summary>
        /// Reuses SupportedReason from the configuration response for both reason lists.
        /// </summary>
        public List<SupportedReason> checkInReasons { get; set; }

        public List<SupportedReason> checkOutReasons { get; set; }
    }

}
