/*
 * Holds, for one ID, the name, phone numbers and address of two doctors and a dentist.
 */
namespace Renvivik.Model
{
    public class StudentDoctorAndDentistModel
    {
        public int ID { get; set; }

        public string DoctorName { get; set; }

        public string DoctorPhone { get; set; }

        public string DoctorPhoneAlt { get; set; }

        public string DoctorAddress { get; set; }

        /// <summary>
        /// Both doctors carry a specialisation, but the dentist has none.
        /// </summary>
        public string DoctorSpecialisation { get; set; }

        public string Doctor2Name { get; set; }

        public string Doctor2Phone { get; set; }

        public string Doctor2PhoneAlt { get; set; }

        public string Doctor2Address { get; set; }

        public string Doctor2Specialisation { get; set; }

        public string DentistName { get; set; }

        public string DentistPhone { get; set; }

        public string DentistPhoneAlt { get; set; }

        public string DentistAddress { get; set; }
    }
}
