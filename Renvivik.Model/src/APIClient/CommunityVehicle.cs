/*
 * Describes one vehicle linked to a community member: registration and class, colour, make, model,
 * year, school-use and current flags, parking space and an optional registration expiry date.
 */
using System;
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunityVehicle
    {
        public string Registration { get; set; }

        public string VehicleColour { get; set; }

        public string VehicleMake { get; set; }

        public string VehicleModel { get; set; }

        public short VehicleYear { get; set; }

        public bool SchoolUsedFlag { get; set; }

        public bool CurrentFlag { get; set; }

        public string RegistrationClass { get; set; }

        public DateTime? RegistrationExpiryDate { get; set; }

        public string ParkingSpace { get; set; }

    }
}
