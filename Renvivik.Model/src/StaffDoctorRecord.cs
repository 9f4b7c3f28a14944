using Renvivik.Common;
using Renvivik.Extensions;
using System.Data;

namespace Renvivik.Model
{
    /// <summary>
    /// This class removes any dependancy of a DataRow and establishes strongly typed 'properties' to data values
    /// Any loaded data not included here but within the tStaffDoctorDisplay sp_Select_... will be 'lost'
    /// </summary>
    public class StaffDoctorRecord
    {
        /// <summary>
        /// Plain holder with no DataRow logic; any column not mapped to a property here is dropped
        /// when loaded.
        /// </summary>
        public string Name { get; set; }
        public string Address { get; set; }        
        public string Phone { get; set; }
        public string PhoneAlt { get; set; }
        public string Specialisation { get; set; }
    }
}
