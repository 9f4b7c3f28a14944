/*
 * Plain data classes for a community member record. Community gathers scalar fields, nested info
 * objects and collections of related records. spuCommunityAddress holds two parallel address
 * blocks plus phone and fax details. Neither class has behaviour: every member is an auto-property
 * with no initializer, so all values come from whatever code populates or deserializes them. Unset
 * reference members and collections stay null, while DateTime, bool and Guid members fall back to
 * their type defaults.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Renvivik.Model.APIClient
{
    /// <summary>
    /// Aggregate of one member's details as flat auto-properties. Nested types such as SpouseInfo
    /// and Contacts are referenced here, but their contents are defined elsewhere.
    /// </summary>
    public class Community
    {
        /// <summary>
        /// Integer key of the record. An unset ID reads as 0, and this class alone cannot tell that
        /// apart from a real 0.
        /// </summary>
        public int ID { get; set; }
        public SpouseInfo SpouseInfo { get; set; }
        public PersonalInfo PersonalInfo { get; set; }
        public OccupInfo OccupInfo { get; set; }
        public WorkWithChildren WorkWithChildren { get; set; }
        public Contacts Contacts { get; set; }
        /// <summary>
        /// BirthDate and DeceasedDate are non-nullable, so an absent date reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime BirthDate { get; set; }
        public DateTime DeceasedDate { get; set; }
        /// <summary>
        /// DeceasedFlag is stored separately, and nothing here keeps it consistent with
        /// DeceasedDate.
        /// </summary>
        public bool DeceasedFlag { get; set; }
        public string Gender { get; set; }
        public string ReligionCode { get; set; }
        public string CountryOfBirthCode { get; set; }
        public string HomeLanguageCode { get; set; }
        public string Education { get; set; }
        public string Qualifications { get; set; }
        public string HighestSecondaryYearLevel { get; set; }
        public string LastYearOfStudy { get; set; }
        public string MaritalStatus { get; set; }
        public string Comment { get; set; }
        public string Biography { get; set; }
        public string ParishCode { get; set; }
        public string NationalityCode { get; set; }
        public string Nationality2Code { get; set; }
        public string ParkingSpace { get; set; }
        public string NetworkLogin { get; set; }
        public string Barcode { get; set; }
        /// <summary>
        /// Five generic boolean flags with no meaning assigned in this class; each defaults to
        /// false.
        /// </summary>
        public bool UserFlag1 { get; set; }
        public bool UserFlag2 { get; set; }
        public bool UserFlag3 { get; set; }
        public bool UserFlag4 { get; set; }
        public bool UserFlag5 { get; set; }
        public string EthnicGroup1Code { get; set; }
        public string EthnicGroup2Code { get; set; }
        public string EthnicGroup3Code { get; set; }
        public string IndigenousGroup1Code { get; set; }
        public string IndigenousGroup2Code { get; set; }
        public string IndigenousGroup3Code { get; set; }
        public string IndigenousLanguageLevelCode { get; set; }
        public string CountryCitizenshipCode { get; set; }
        public string EarlyChildhoodParticipationCode { get; set; }
        public string SchoolAttainmentCode { get; set; }
        public string NeighbourIslandLanguageCode { get; set; }
        public string NeighbourIslandLanguageLevelCode { get; set; }
        public string DietaryRequirements { get; set; }
        public string PhysicalRequirements { get; set; }
        public string HighestQualificationLevel { get; set; }
        public bool PublishToAssociatedFlag { get; set; }
        public string HighestNonNationalQualificationCode { get; set; }
        public string ExternalSystemRegistrationNumber { get; set; }
        public string DietaryRequirementCode { get; set; }
        /// <summary>
        /// CommunityGUID and IdamGuid are non-nullable Guid values, so an unset identifier reads as
        /// Guid.Empty.
        /// </summary>
        public Guid CommunityGUID { get; set; }
        public Guid IdamGuid { get; set; }
        public string IdamLogin { get; set; }
        public bool ExternalValidationFlag { get; set; }
        public CommunityAddress CommunityAddress { get; set; }

        /// <summary>
        /// Related-record collections are declared as IEnumerable with no initializer, so each is
        /// null until assigned. Each may also be a lazily evaluated sequence, so materialize it
        /// before enumerating it more than once.
        /// </summary>
        public IEnumerable<CommunityAlert> CommunityAlerts { get; set; }
        public IEnumerable<CommunityAttribute> CommunityAttributes { get; set; }
        public IEnumerable<CommunityAppointmentReference> CommunityAppointmentReferences { get; set; }
        public IEnumerable<CommunityCheck> CommunityChecks { get; set; }
        public IEnumerable<CommunityCitizenship> CommunityCitizenships { get; set; }
        public IEnumerable<CommunityCommunication> CommunityCommunications { get; set; }
        public IEnumerable<CommunityCommunicationCurrent> CommunityCommunicationCurrents { get; set; }
        public IEnumerable<CommunityEvent> CommunityEvents { get; set; }
        public IEnumerable<CommunityEventCurrent> CommunityEventCurrents { get; set; }
        public IEnumerable<CommunityInvolvement> CommunityInvolvements { get; set; }
        public IEnumerable<CommunityInvolvementActivity> CommunityInvolvementActivities { get; set; }
        public IEnumerable<CommunityKey> CommunityKeys { get; set; }
        public IEnumerable<CommunityMembership> CommunityMemberships { get; set; }
        public IEnumerable<CommunityQualification> CommunityQualifications { get; set; }
        public IEnumerable<CommunitySignature> CommunitySignatures { get; set; }
        public IEnumerable<CommunitySkill> CommunitySkills { get; set; }
        public IEnumerable<CommunityVehicle> CommunityVehicles { get; set; }
    }

    /// <summary>
    /// Contact block with two parallel address sets, one Home-prefixed and one unprefixed, followed
    /// by phone and fax fields.
    /// </summary>
    public class spuCommunityAddress
    {
        public string HomeAddress1 { get; set; }
        public string HomeAddress2 { get; set; }
        public string HomeAddress3 { get; set; }
        public string HomeSuburb { get; set; }
        public string HomeState { get; set; }
        public string HomePostCode { get; set; }
        public string HomeCountryCode { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Suburb { get; set; }
        public string State { get; set; }
        public string PostCode { get; set; }
        public string CountryCode { get; set; }
        public string PhoneActual { get; set; }
        public string PhoneAlt { get; set; }
        /// <summary>
        /// SilentPhoneFlag is only stored; this class does not hide or mask the phone values.
        /// </summary>
        public bool SilentPhoneFlag { get; set; }
        public string Fax { get; set; }
        /// <summary>
        /// HomeAddressSameFlag is kept apart from the two address sets. Nothing here copies one set
        /// into the other or checks that they match.
        /// </summary>
        public bool HomeAddressSameFlag { get; set; }

    }
}
