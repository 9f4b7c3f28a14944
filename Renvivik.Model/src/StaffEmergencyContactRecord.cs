using Renvivik.Common;
using Renvivik.Extensions;
using System.Data;

namespace Renvivik.Model
{
    /// <summary>
    /// This class removes any dependancy of a DataRow and establishes strongly typed 'properties' to data values
    /// Any loaded data not included here but within the tStaffEmergencyContactDisplay sp_Select_... will be 'lost'
    /// </summary>
    public class StaffEmergencyContactRecord
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        /// <summary>
        /// Named PhoneAlternative here, whereas StaffDoctorRecord uses PhoneAlt; callers mapping
        /// both must use each name as it stands.
        /// </summary>
        public string PhoneAlternative { get; set; }
        public string Relationship { get; set; }
    }
}
