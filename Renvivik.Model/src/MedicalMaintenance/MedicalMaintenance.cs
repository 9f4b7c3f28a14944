/*
 * Defines data shapes for immunisations, immunisation form status, medical incidents and student
 * or staff search. Most topics come as a camelCase API class and a PascalCase Syn class, where ids
 * and counters are int? and codes sit flat beside descriptions. SearchStudentStaff and
 * IncidentType rename members for JSON with Newtonsoft's JsonProperty, and
 * StudentStaffSearchResults wraps a Meta paging block together with an array of Datum rows. The
 * classes hold data only.
 */
using Newtonsoft.Json;
using System;

namespace Renvivik.Model.MedicalMaintenance
{
    public class Immunisation
    {
        public string id { get; set; }
        public string communityId { get; set; }
        public DateTime? immunityEndDate { get; set; }
        public DateTime? administeredDate { get; set; }
        public string administeredBy { get; set; }
        public string batchNumber { get; set; }
        /// <summary>
        /// active is bool?, giving three states with null for not supplied, unlike the plain bool
        /// active of MedicalAllergy and MedicalCondition, which reads false when unset.
        /// </summary>
        public bool? active { get; set; }
        /// <summary>
        /// The vaccine and its brand each come as a text value plus a separate id string, while
        /// ImmunisationSyn carries ImmunisationCode, ImmunisationDescription and VaccineBrandCode,
        /// none of which shares a name with these.
        /// </summary>
        public string immunisation { get; set; }
        public string immunisationId { get; set; }
        public string medicalVaccineBrand { get; set; }
        public string medicalVaccineBrandId { get; set; }
        public string immunities { get; set; }
    }
    /// <summary>
    /// Alongside the immunisation form fields, this row repeats the insurance, ambulance, medicare,
    /// healthcare card, blood group and disability fields of MedicalDetailsUnMapped under the same
    /// names, minus its two description fields; here the ids and MedicareLineNo are int? instead of
    /// strings, and every flag is bool?.
    /// </summary>
    public class ImmunisationStatusSyn
    {
        public int? MedicalDetailsSeq { get; set; }
        public int? ID { get; set; }
        public bool? AmbulanceFlag { get; set; }
        public string AmbulanceNo { get; set; }
        public string BloodGroup { get; set; }
        public string DisabilityLevel { get; set; }
        public DateTime? HealthCareCardExpiryDate { get; set; }
        public bool? HealthCareCardFlag { get; set; }
        public string HealthCareCardNo { get; set; }
        public DateTime? ImmunisationFormDate { get; set; }
        public bool? ImmunisationFormFlag { get; set; }
        public string ImmunisationFormStatus { get; set; }
        public string ImmunisationOtherDetails { get; set; }
        public DateTime? MedicareExpiryDate { get; set; }
        public int? MedicareLineNo { get; set; }
        public string MedicareNo { get; set; }
        public DateTime? PrivateHealthFundExpiryDate { get; set; }
        public bool? PrivateInsuranceExtraCoverFlag { get; set; }
        public bool? PrivateInsuranceFlag { get; set; }
        public string PrivateInsuranceFund { get; set; }
        public string PrivateInsuranceNo { get; set; }
        public string PrivateInsuranceTable { get; set; }
        /// <summary>
        /// ModifiedBy is int? here and in ImmunisationSyn but a string in MedicalIncident, so audit
        /// values cannot pass between them without conversion.
        /// </summary>
        public int? ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
    }
    /// <summary>
    /// Holds only a description and a code; Immunisationformstatus adds an id, which this row has
    /// no field to supply.
    /// </summary>
    public class ImmunisationformstatusSyn
    {
        public string Description { get; set; }
        public string Code { get; set; }
    }
    public class ImmunisationStatus
    {
        public string healthRecordId { get; set; }
        public string communityId { get; set; }
        /// <summary>
        /// Nullable, so null, false and true are three distinct values here, and receivedDate may
        /// be null whatever this flag says.
        /// </summary>
        public bool? immunisationFormReceived { get; set; }
        public DateTime? receivedDate { get; set; }
        public string details { get; set; }
        public Immunisationformstatus immunisationFormStatus { get; set; }
    }
    public class Immunisationformstatus
    {
        public string id { get; set; }
        public string description { get; set; }
        public string code { get; set; }
    }
    public class ImmunisationSyn
    {
        public int? MedicalImmunisationSeq { get; set; }
        public int? ComboDrugSeq { get; set; }
        public int? ID { get; set; }
        public string ImmunisationCode { get; set; }
        public bool? ActiveFlag { get; set; }
        public string VaccineBrandCode { get; set; }
        public string BatchNo { get; set; }
        public string AdministeredBy { get; set; }
        public DateTime? AdministeredDate { get; set; }
        public DateTime? ImmunityEndDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public string ImmunisationDescription { get; set; }
    }
    /// <summary>
    /// Besides code and description it carries sortOrder, active and totalRecordCount as
    /// non-nullable values, so an item built without them has sortOrder 0, active false and
    /// totalRecordCount 0; value and title are further free strings.
    /// </summary>
    public class MedicalIncidentType
    {
        public string id { get; set; }
        public string code { get; set; }
        public string description { get; set; }
        public int sortOrder { get; set; }
        public bool active { get; set; }
        public string value { get; set; }
        public string title { get; set; }
        public int totalRecordCount { get; set; }
    }
    public class SearchStudentStaff
    {
        /// <summary>
        /// Newtonsoft reads and writes these members under the attribute names: the JSON
        /// {"simpleSearchValue":"abc","pageNum":2,"pageLimit":20} sets PersonName to "abc",
        /// NavigationPage to 2 and NavigationPageSize to 20.
        /// </summary>
        [JsonProperty("simpleSearchValue")]
        public string PersonName { get; set; }
        [JsonProperty("personID")]
        public int? PersonID { get; set; }
        [JsonProperty("pageNum")]
        public int NavigationPage { get; set; }
        [JsonProperty("pageLimit")]
        public int NavigationPageSize { get; set; }
        /// <summary>
        /// These flags have no JsonProperty, so Newtonsoft matches them by their own names. Both
        /// start true, and a body that omits them keeps them true, because the initialisers run
        /// when the object is constructed, before any JSON values are set.
        /// </summary>
        public bool UseConstitSecurityFlag { get; set; } = true;
        public bool FullCommunitySearch { get; set; } = true;
        [JsonProperty("recordType")]
        public string recordType { get; set; } = "";
    }
    public class StudentStaffSearchResultsSyn
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string ConstitCode { get; set; }
        public string Gender { get; set; }
        public string YearLevelDesc { get; set; }
        public string NameInternal { get; set; }
        public string AddressFull { get; set; }
    }
    public class StudentStaffSearchResults
    {
        /// <summary>
        /// Both properties stay null when the JSON lacks them, and data may be empty, so indexing
        /// data without a null and length check can throw.
        /// </summary>
        public Meta meta { get; set; }
        public Datum[] data { get; set; }
    }
    public class Meta
    {
        public Guid traceContext { get; set; }
        /// <summary>
        /// The paging figures are int?, so missing ones stay null. None is computed here:
        /// pageNumTotal and pageRecordCount carry whatever the source sent, and nothing here checks
        /// them against totalRecordCount or pageLimit.
        /// </summary>
        public int? totalRecordCount { get; set; }
        public int? pageNum { get; set; }
        public int? pageLimit { get; set; }
        public int? pageRecordCount { get; set; }
        public int? pageNumTotal { get; set; }
        public string pageSortBy { get; set; }
        public string pageSortDir { get; set; }
        public Range range { get; set; }
    }
    public class Range
    {
        public int? start { get; set; }
        public int? end { get; set; }
    }
    /// <summary>
    /// One search result row with name parts, contact and address text, school group codes and
    /// descriptions, and staff names. Most fields are strings; only totalRecordCount, the two dates
    /// and studentFTE use nullable value types.
    /// </summary>
    public class Datum
    {
        public string communityId { get; set; }
        public string givenName { get; set; }
        public string preferredName { get; set; }
        public string otherGivenName { get; set; }
        public string surname { get; set; }
        public string nameSuffix { get; set; }
        public string schoolId { get; set; }
        public string recordType { get; set; }
        public string companyName { get; set; }
        public string displayName { get; set; }
        public string displayNameList { get; set; }
        public string spouseCommunityId { get; set; }
        public string initials { get; set; }
        public string email { get; set; }
        public string mobile { get; set; }
        public string phone { get; set; }
        public string studentType { get; set; }
        public string studentTypeCode { get; set; }
        public string gender { get; set; }
        public string genderCode { get; set; }
        public Titleobj titleObj { get; set; }
        public string title { get; set; }
        public string addressId { get; set; }
        public string internalNameFormat { get; set; }
        public string internalName { get; set; }
        public string mailNameFormat { get; set; }
        public string salutationFormat { get; set; }
        public string addressFull { get; set; }
        public string addressComma { get; set; }
        public string postalAddressFull { get; set; }
        public string postalAddressComma { get; set; }
        public string homeAddress1 { get; set; }
        public string homeAddress2 { get; set; }
        public string homeAddress3 { get; set; }
        public string homeSuburb { get; set; }
        public string homePostCode { get; set; }
        public string homeCountry { get; set; }
        public string homeState { get; set; }
        public string postalAddress1 { get; set; }
        public string postalAddress2 { get; set; }
        public string postalAddress3 { get; set; }
        public string postalSuburb { get; set; }
        public string postalPostCode { get; set; }
        public string postalCountry { get; set; }
        public string postalState { get; set; }
        public string defaultRALBETO { get; set; }
        public string preferredPhone { get; set; }
        /// <summary>
        /// birthDate is a string while startDate and leavingDate are DateTime?, so comparing them
        /// means parsing birthDate first.
        /// </summary>
        public string birthDate { get; set; }
        public string constituenciesCsv { get; set; }
        public string[] entityTypes { get; set; }
        public string photoId { get; set; }
        /// <summary>
        /// Each row has its own totalRecordCount besides the one in Meta, and nothing here keeps
        /// the two equal.
        /// </summary>
        public int? totalRecordCount { get; set; }
        public string campus { get; set; }
        public string yearLevel { get; set; }
        public string houseGroup { get; set; }
        public string formGroup { get; set; }
        public string rollGroup { get; set; }
        public string tutorGroup { get; set; }
        public string homeGroup { get; set; }
        public DateTime? startDate { get; set; }
        public DateTime? leavingDate { get; set; }
        public string prevSchool { get; set; }
        public string governmentStudentNumber { get; set; }
        public string boardingStatus { get; set; }
        public string yearLevelCode { get; set; }
        public string houseGroupCode { get; set; }
        public string campusCode { get; set; }
        public string formGroupCode { get; set; }
        public string rollGroupCode { get; set; }
        public string tutorGroupCode { get; set; }
        public string homeGroupCode { get; set; }
        public string formGroupTeacher { get; set; }
        public string rollGroupTeacher { get; set; }
        public string tutorGroupTeacher { get; set; }
        public string homeGroupTeacher { get; set; }
        public string headOfCampus { get; set; }
        public string yearLevelCoOrdinator { get; set; }
        public string headOfHouse { get; set; }
        public int? studentFTE { get; set; }
        public string learningPathwayCode { get; set; }
        public string learningPathwayDescription { get; set; }
        public string subSchoolCode { get; set; }
        public string subSchoolDescription { get; set; }
        public string academicPeriodCode { get; set; }
        public string academicPeriodDescription { get; set; }
    }
    public class Titleobj
    {
        public string id { get; set; }
        public string description { get; set; }
    }
    /// <summary>
    /// It is the only class here whose dates are non-nullable DateTime, so an unset ModifiedDate,
    /// IncidentDate or FollowUpDate reads DateTime.MinValue rather than null, and FollowUpDate
    /// holds a date even when FollowUpFlag is false.
    /// </summary>
    public class MedicalIncident
    {
        /// <summary>
        /// IncidentSeq and ID are plain int, so an incident built without them has 0 in both.
        /// </summary>
        public int IncidentSeq { get; set; }
        public int ID { get; set; }
        public DateTime ModifiedDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime IncidentDate { get; set; }
        public string IncidentType { get; set; }
        public string Diagnosis { get; set; }
        public string Despatch { get; set; }
        public string Comment { get; set; }
        public Boolean FollowUpFlag { get; set; }
        public string FollowUp { get; set; }
        public DateTime FollowUpDate { get; set; }
        /// <summary>
        /// TimeIn and TimeOut are free strings, so no time format and no order between them is
        /// enforced; IncidentSignOut.timeOut is a string too.
        /// </summary>
        public string TimeIn { get; set; }
        public string TimeOut { get; set; }
        public string TreatedByDetails { get; set; }
        public string InjuryDetails { get; set; }
        public string ScaleOfInjuryCode { get; set; }
        public string HowInjurySustained { get; set; }
        public string InjuryActionTakenCode { get; set; }
        public string InjuryMedicationSubscribedDetails { get; set; }
        public string InjuryFollowUpDetails { get; set; }
        public string InjuryReferrelCode { get; set; }
        public string InjuryWitnessesDetails { get; set; }
        /// <summary>
        /// Each notification channel is a bool flag paired with a details string; the flag defaults
        /// to false, and nothing here ties the details text to the flag.
        /// </summary>
        public Boolean NotificationSentWithStudentFlag { get; set; }
        public Boolean ParentPhonedNotificationFlag { get; set; }
        public string ParentPhonedNotificationDetails { get; set; }
        public Boolean ParentMailedNotificationFlag { get; set; }
        public string ParentMailedNotificationDetails { get; set; }
        public Boolean GuardianPhonedNotificationFlag { get; set; }
        public string GuardianPhonedNotificationDetails { get; set; }
        public Boolean GuardianMailedNotificationFlag { get; set; }
        public string GuardianMailedNotificationDetails { get; set; }
        public Boolean HeadOfHousePhonedNotificationFlag { get; set; }
        public string HeadOfHousePhonedNotificationDetails { get; set; }
        public Boolean HeadOfHouseMailedNotificationFlag { get; set; }
        public string HeadOfHouseMailedNotificationDetails { get; set; }
        public Boolean HeadOfHouseEMailedNotificationFlag { get; set; }
        public string HeadOfHouseEMailedNotificationDetails { get; set; }
        public Boolean DirectorOfStudentsNotificationFlag { get; set; }
        public string DirectorOfStudentsNotificationDetails { get; set; }
        public Boolean HeadOfSchoolNotificationFlag { get; set; }
        public string HeadOfSchoolNotificationDetails { get; set; }
        public Boolean HeadmasterNotificationFlag { get; set; }
        public string HeadmasterNotificationDetails { get; set; }
        public Boolean WorkcoverClaimSubmittedFlag { get; set; }
        public string WorkcoverClaimSubmittedDetails { get; set; }
        public string FollowupActionDetails { get; set; }
        public string InjuryMedicationSubscribedDescription { get; set; }
        public string VenueCode { get; set; }
    }
    public class IncidentType
    {
        /// <summary>
        /// Newtonsoft maps the JSON key code to Code, so {"code":"X"} sets Code to X.
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }
    }
}
