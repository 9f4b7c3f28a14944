/*
 * Enumerates parameter names for kiosk API calls, where each member's name is the identifier and
 * its Description attribute holds readable text that can be retrieved through reflection. The
 * nineteen members take implicit values 0 to 18 in declaration order, so inserting one shifts
 * every later value.
 */
using System.ComponentModel;

namespace Renvivik.Model.Settings.Kiosk
{
    public enum KioskAPIParamDesc
    {
        [Description("Device identifier")]
        deviceIdentifier,
        [Description("Role identifier")]
        roleIdentifier,
        [Description("Kiosk name")]
        kioskName,
        [Description("Query")]
        query,
        [Description("Scope")]
        scope,
        [Description("Type")]
        type,
        [Description("Student identifier")]
        studentIdentifier,
        /// <summary>
        /// The description drops the UTC suffix that the member name carries;
        /// estimatedReturnTimeUTC and departureTimeUTC do the same.
        /// </summary>
        [Description("Arrival time")]
        arrivalTimeUTC,
        [Description("Late arrival reason identifier")]
        lateArrivalReasonIdentifier,
        [Description("Early departure identifier")]
        earlyDepartureIdentifier,
        [Description("Estimated return time")]
        estimatedReturnTimeUTC,
        [Description("Departure time")]
        departureTimeUTC,
        [Description("Image size")]
        imageSize,
        [Description("Reason identifier")]
        reasonIdentifier,
        [Description("First name")]
        firstName,
        [Description("Last name")]
        lastName,
        [Description("host")]
        host,
        [Description("Purpose of visit")]
        purposeOfVisit,
        [Description("Phone number")]
        phoneNumber
    }
}
