using System;

namespace Renvivik.Model
{
    /// <summary>
    /// A vehicle of a community member, as the community vehicle procedures insert and update it.
    /// CurrentRegistration holds the registration the record had before an update.
    /// </summary>
    public class CommunityVehicleRecord
    {
        public string Registration { get; set; }

        public string CurrentRegistration { get; set; }

        public string Colour { get; set; }

        public string Make { get; set; }

        public string Model { get; set; }

        public short Year { get; set; }

        public bool SchoolUsedFlag { get; set; }

        public bool CurrentFlag { get; set; }

        public DateTime? RegistrationExpiryDate { get; set; }

        public string RegistrationClass { get; set; }

        public string ParkingSpace { get; set; }
    }
}
