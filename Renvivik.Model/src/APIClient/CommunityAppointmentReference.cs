/*
 * Pairs an appointment reference string with a display flag and an integer colour value.
 */
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunityAppointmentReference
    {
        public string AppointmentReference { get; set; }

        public bool DisplayFlag { get; set; }

        public int Colour { get; set; }
    }
}
