/*
 * Defines emergency and student contact data in an API shape and a flat PascalCase UnMapped shape.
 * EmergencyContact nests phone arrays and a relationship object, while EmergencyContactUnMapped
 * holds one name, one address, two phone strings and a relationship text. StudentContact nests
 * title and relationship, and StudentContactUnMapped keeps names and flags flat. Nothing here
 * converts between the shapes.
 */
namespace Renvivik.Model.MedicalStudentContact
{
    public class EmergencyContact
    {
        public string name { get; set; }
        public string address { get; set; }
        public string email { get; set; }
        /// <summary>
        /// contactOrder is a plain int in every contact class here, so an entry built without it
        /// reads 0 and cannot be told apart from one given order 0.
        /// </summary>
        public int contactOrder { get; set; }
        public string emergencyContactId { get; set; }
        public string contactCommunityId { get; set; }
        public string photoId { get; set; }
        public string initials { get; set; }
        /// <summary>
        /// The contact keeps two Phone arrays, phones and phoneNumber, and two email strings, email
        /// and emailAddress. Each pair is set separately, so a reader must know which one its
        /// source fills.
        /// </summary>
        public Phone[] phones { get; set; }
        public Relationship relationship { get; set; }
        public string schoolId { get; set; }
        public string communityRelationship { get; set; }
        public string communityDetails { get; set; }
        public string contactCommunityInfo { get; set; }
        public string addresses { get; set; }
        public string emailAddress { get; set; }
        public Phone[] phoneNumber { get; set; }
    }
    public class StudentContact
    {
        /// <summary>
        /// The preference flags are non-nullable bool and read false when unset. Here email is one
        /// of those flags, whereas emailToDisplay is the text field.
        /// </summary>
        public bool ralbeto { get; set; }
        public bool email { get; set; }
        public bool mail { get; set; }
        public bool reports { get; set; }
        public string id { get; set; }
        public bool portalAccess { get; set; }
        public bool livesWithStudent { get; set; }
        public bool parentGuardian { get; set; }
        public string contactCommunityId { get; set; }
        public int contactOrder { get; set; }
        public string schoolId { get; set; }
        public string communityId { get; set; }
        public string contactType { get; set; }
        public string givenName { get; set; }
        public string surname { get; set; }
        public string preferredName { get; set; }
        public string otherGivenName { get; set; }
        public string nameSuffix { get; set; }
        public string phone { get; set; }
        public string emailToDisplay { get; set; }
        public string addressFull { get; set; }
        public Title title { get; set; }
        public string initials { get; set; }
        public string displayName { get; set; }
        public Relationship relationship { get; set; }
    }
    public class EmergencyContactUnMapped
    {
        public int ContactOrder { get; set; }
        public string EmergencyName { get; set; }
        public string EmergencyAddress { get; set; }
        public string EmergencyPhone { get; set; }
        /// <summary>
        /// Phones are two plain strings here, against the Phone arrays of EmergencyContact, so
        /// copying between the shapes means building or flattening those arrays.
        /// </summary>
        public string EmergencyPhoneAlt { get; set; }
        public string EmergencyRelat { get; set; }
    }
    /// <summary>
    /// Database row shape for a student contact. UseRALBETO, UseEmail and PortalApproval are strings
    /// here while the matching API fields are bools, so any mapping between them needs a
    /// conversion.
    /// </summary>
    public class StudentContactUnMapped
    {
        public string ID { get; set; }
        public string ContactID { get; set; }
        public string ContactType { get; set; }
        public int ContactOrder { get; set; }
        public string ContactRelationship { get; set; }
        public string Phone { get; set; }
        public string DefaultEmail { get; set; }
        public string AddressComma { get; set; }
        public string UseRALBETO { get; set; }
        public string UseEmail { get; set; }
        public string PortalApproval { get; set; }
        public bool ParentFlag { get; set; }
        public bool NormalMailFlag { get; set; }
        public bool ReportsFlag { get; set; }
        public bool PrimaryOnlyFlag { get; set; }
        public bool LivesWithFlag { get; set; }
        public string Surname { get; set; }
        public string Given1 { get; set; }
        public string Given2 { get; set; }
        public string Preferred { get; set; }
        public string Suffix { get; set; }
        public string DisplayName { get; set; }
    }
}
