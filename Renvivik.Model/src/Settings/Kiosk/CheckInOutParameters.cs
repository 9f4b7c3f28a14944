/*
 * Holds one student check-in or check-out event; isCheckIn selects the direction, and
 * returnLocalTime may be left null.
 */
using System;

namespace Renvivik.Model.Settings.Kiosk
{
    public class CheckInOutParameters
    {
            public string studentIdentifier { get; set; }
            public DateTime absenceEventDateTime { get; set; }
            public DateTime? returnLocalTime { get; set; }
            public string reasonCode { get; set; }
            public string freeText { get; set; }
            public Guid clientId { get; set; }
            public Boolean isCheckIn { get; set; }
    }
}
