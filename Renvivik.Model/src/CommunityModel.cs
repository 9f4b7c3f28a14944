/*
 * Holds one community member's personal details, occupation, home and postal addresses and phones
 * as plain auto-properties, with no checks or logic of their own. Because it is [Serializable] and
 * holds only strings, bools, an int and a nullable date, it can be serialized whole. Unset strings
 * stay null, bools stay false and ID stays zero.
 */
using System;

namespace Renvivik.Model
{
    /// <summary>
    /// A community member with home and postal address and phones, as spiCommunityAddress inserts
    /// them in one call.
    /// </summary>
    [Serializable]
    public class CommunityModel
    {
        /// <summary>
        /// Stays 0 until a caller sets it; nothing in this class assigns or checks it.
        /// </summary>
        public int ID { get; set; }
        public string Type { get; set; }
        public string Surname { get; set; }
        public string Title { get; set; }
        public string Preferred { get; set; }
        public string Given1 { get; set; }
        public string Given2 { get; set; }
        public string Gender { get; set; }
        public string Email { get; set; }
        public string MobilePhone { get; set; }
        public string OccupPhone { get; set; }
        public string OccupFax { get; set; }
        public string OccupEmail { get; set; }
        public string OccupCode { get; set; }
        public string OccupDesc { get; set; }
        public string OccupCompany { get; set; }
        public string OccupCompanyAttn { get; set; }
        public string OccupIndustry { get; set; }
        public string OccupPosition { get; set; }
        /// <summary>
        /// Nullable, so a member with no known birth date keeps null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? BirthDate { get; set; }
        public string Education { get; set; }
        public string Qualifications { get; set; }
        public string HighestSecondaryYearLevel { get; set; }
        public string LastYearOfStudy { get; set; }
        public string Relationship { get; set; }
        public string HomeAddress1 { get; set; }
        public string HomeAddress2 { get; set; }
        public string HomeAddress3 { get; set; }
        public string HomeSuburb { get; set; }
        public string HomeState { get; set; }
        public string HomePostcode { get; set; }
        public string HomeCountry { get; set; }
        /// <summary>
        /// A plain bool that defaults to false; whatever its value, the class copies nothing
        /// between the home and postal fields.
        /// </summary>
        public bool HomeAddressSameFlag { get; set; }
        public string PostalAddress1 { get; set; }
        public string PostalAddress2 { get; set; }
        public string PostalAddress3 { get; set; }
        public string PostalSuburb { get; set; }
        public string PostalState { get; set; }
        public string PostalPostcode { get; set; }
        public string PostalCountry { get; set; }
        public string Phone { get; set; }
        public string PhoneAlt { get; set; }
        public bool SilentPhoneFlag { get; set; }
        public string Fax { get; set; }
    }
}
