/*
 * Holds one emergency contact as five strings, each null until set.
 */
namespace Renvivik.Model
{
    public class StudentEmergencyContactRecord
    {
        public string Name { get; set; }

        public string Address { get; set; }

        public string Phone { get; set; }

        public string PhoneAlternative { get; set; }

        public string Relationship { get; set; }
    }
}
