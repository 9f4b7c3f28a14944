/*
 * One flat record per future student, carrying identity, enrolment, status, flags, medical,
 * doctor, dentist and emergency-contact fields with no behaviour. Most yes/no items are plain bool
 * and read false when unset, while the three LegalPhoto flags are bool? and can also be null.
 * Repeated groups are numbered in the names: two supplementary enrolment slots, two doctor blocks
 * and three emergency-contact blocks of six fields each.
 * spsFutureStudentsWithPersonalInfo_Response carries the same fields except the name, birth date
 * and gender ones, which it replaces with one nested property.
 */
using System;

namespace Renvivik.Model.APIClient
{
    public class spsFutureStudentsWithPersonalInfo
    {
        /// <summary>
        /// Non-nullable, so an unset record reports 0.
        /// </summary>
        public int FutureID { get; set; }
        /// <summary>
        /// Several name forms are stored side by side as separate strings; none is derived from
        /// another, so a consumer picks the one it needs.
        /// </summary>
        public string FutureName { get; set; }
        public string FutureNameInternal { get; set; }
        public string FutureNameExternal { get; set; }
        public string FutureLegalFullName { get; set; }
        public string FutureSurname { get; set; }
        public string FutureTitle { get; set; }
        public string FutureInitials { get; set; }
        public string FutureSuffix { get; set; }
        public string FuturePreferred { get; set; }
        public string FuturePreferredFormal { get; set; }
        public string FutureGiven1 { get; set; }
        public string FutureGiven2 { get; set; }
        public string FutureOccupEmail { get; set; }
        /// <summary>
        /// FutureBirthDate and FutureGender are among the fields the _Response class drops from its
        /// flat list.
        /// </summary>
        public DateTime? FutureBirthDate { get; set; }
        public string FutureGender { get; set; }
        public string FutureMobilePhone { get; set; }
        public string FutureDefaultMobilePhone { get; set; }
        public string FutureEmail { get; set; }
        public string ReligionCode { get; set; }
        public string ReligionDescription { get; set; }
        public DateTime? FutureEnquiryDate { get; set; }
        public DateTime? FutureApplicationDate { get; set; }
        public DateTime? FutureEnrolDate { get; set; }
        /// <summary>
        /// Year and month are separate nullable ints with no range check, so a month of 13 or 0 is
        /// accepted as set.
        /// </summary>
        public int? FutureEnrolYear { get; set; } 
        public int? FutureEnrolMonth { get; set; }
        public string FutureCampus { get; set; }
        public string FutureBoarder { get; set; }
        public string FutureBoarderType { get; set; }
        public string FutureBoardingHouse { get; set; }
        /// <summary>
        /// Int16? lets the year level be absent; the two supplementary slots below use the same
        /// type.
        /// </summary>
        public Int16? FutureYearLevel { get; set; }
        /// <summary>
        /// First of two supplementary enrolment slots (date, campus, year level); slot 2 repeats
        /// the pattern, and nothing requires slot 1 to be filled before slot 2.
        /// </summary>
        public DateTime? FutureSuppEnrolDate1 { get; set; }
        public string FutureSuppCampus1 { get; set; }
        public Int16? FutureSuppYearLevel1 { get; set; }
        public DateTime? FutureSuppEnrolDate2 { get; set; }
        public string FutureSuppCampus2 { get; set; }
        public Int16? FutureSuppYearLevel2 { get; set; }
        /// <summary>
        /// Status code with its change date, change description and description carried alongside;
        /// they are set independently.
        /// </summary>
        public string FutureStatus { get; set; }
        public DateTime? FutureStatusChangeDate { get; set; }
        public string FutureStatusChangeDescription { get; set; }
        public string FutureStatusDescription { get; set; }
        public string FutureStatusSynergyMeaning { get; set; }
        public string FuturePriority { get; set; }
        public string FuturePriorityDescription { get; set; }
        public string FutureHouse { get; set; }
        public string FutureHouseDescription { get; set; }
        public string FutureHeadOfHouse { get; set; }
        public string FutureHouseCaptain { get; set; }
        public string FutureForm { get; set; }
        public string FutureTutor { get; set; }
        public string CourseClassificationCode { get; set; }
        public string FutureEnquirySource { get; set; }
        public string FutureEnquirySourceComment { get; set; }
        public string FuturePreviousSchoolCode { get; set; }
        public string FuturePreviousSchoolDescription { get; set; }
        public string FuturePreviousSchoolRSBNumber { get; set; }
        public string FutureStudentParishCode { get; set; }
        public string FutureStudentParishDescript { get; set; }
        public string FutureMedicalAlert { get; set; }
        /// <summary>
        /// From here the flags are non-nullable bool, so "not answered" and "no" both read false.
        /// </summary>
        public bool FutureExternalStudentFlag { get; set; }
        public bool FutureEnglishSecondFlag { get; set; }
        public bool FutureDisabilityFlag { get; set; }
        public bool FutureFullFeeFlag { get; set; }
        public string FutureTuitionVariationType { get; set; }
        public bool FutureTuitionNoSibFlag { get; set; }
        public bool FuturePhotoSubmittedFlag { get; set; }
        public bool FutureBirthCertificateFlag { get; set; }
        public bool FutureNonResidentFlag { get; set; }
        public bool FutureIBFlag { get; set; }
        public bool FutureIntendsTertiaryFlag { get; set; }
        public bool FutureImmunisedFlag { get; set; }
        public bool FutureCrecheFlag { get; set; }
        public bool FutureBeforeSchoolCareFlag { get; set; }
        public bool FutureAfterSchoolCareFlag { get; set; }
        public string FutureVisaType { get; set; }
        public DateTime? FutureVisaExpiryDate { get; set; }
        public string FutureVisaNumber { get; set; }
        public DateTime? FutureVisaIssuedDate { get; set; }
        public string FuturePassportCountryCode { get; set; }
        public DateTime? FuturePassportExpiryDate { get; set; }
        public string FuturePassportNo { get; set; }
        /// <summary>
        /// Free-text comment; FutureCommentWarningFlag is a separate bool and is not derived from
        /// whether the comment is empty.
        /// </summary>
        public string FutureComment { get; set; }
        public bool FutureCommentWarningFlag { get; set; }
        /// <summary>
        /// Four flag-and-date pairs follow (baptism, reconciliation, communion, confirmation); each
        /// date is nullable and nothing ties it to its flag, so a date may be set while the flag is
        /// false.
        /// </summary>
        public bool FutureBaptismFlag { get; set; }
        public DateTime? FutureBaptismDate { get; set; }
        public bool FutureReconciliationFlag { get; set; }
        public DateTime? FutureReconciliationDate { get; set; }
        public bool FutureCommunionFlag { get; set; }
        public DateTime? FutureCommunionDate { get; set; }
        public bool FutureConfirmationFlag { get; set; }
        public DateTime? FutureConfirmationDate { get; set; }
        public bool FutureAllowAutoChargesFlag { get; set; }
        public bool FutureAllowAutoTuitionFlag { get; set; }
        public bool FutureAustudyFlag { get; set; }
        public string FutureBarcode { get; set; }
        public bool FutureIndigenousFlag { get; set; }
        public DateTime? FutureNaturalisationDate { get; set; }
        /// <summary>
        /// bool and non-nullable, unlike the bool? MedicalAlertFlag on Staff; it is kept apart from
        /// the FutureMedicalAlert text.
        /// </summary>
        public bool FutureMedicalAlertFlag { get; set; }
        public string FutureSpecialBillingType { get; set; }
        public bool FutureStudyAtHomeFlag { get; set; }
        public bool FutureTSIFlag { get; set; }
        public bool FutureSpecialNeedsFlag { get; set; }
        public string FutureESLProficiencyLevel { get; set; }
        public string FutureESLListeningLevelCode { get; set; }
        public string FutureESLSpeakingLevelCode { get; set; }
        public string FutureESLReadingLevelCode { get; set; }
        public string FutureESLWritingLevelCode { get; set; }
        /// <summary>
        /// Two doctor blocks, then a dentist block; each is a set of separate strings with no
        /// structure grouping them.
        /// </summary>
        public string FutureDoctorName { get; set; }
        public string FutureDoctorPhone { get; set; }
        public string FutureDoctorPhoneAlt { get; set; }
        public string FutureDoctorAddress { get; set; }
        public string FutureDoctorSpecialisation { get; set; }
        public string FutureDoctor2Name { get; set; }
        public string FutureDoctor2Phone { get; set; }
        public string FutureDoctorPhone2Alt { get; set; }
        public string FutureDoctor2Address { get; set; }
        public string FutureDoctor2Specialisation { get; set; }
        public string FutureDentistName { get; set; }
        public string FutureDentistPhone { get; set; }
        public string FutureDentistPhoneAlt { get; set; }
        public string FutureDentistAddress { get; set; }
        /// <summary>
        /// First of three emergency-contact blocks, each with name, address, phone, alternate
        /// phone, relationship code and relationship description.
        /// </summary>
        public string FutureEmergencyName { get; set; }
        public string FutureEmergencyAddress { get; set; }
        public string FutureEmergencyPhone { get; set; }
        public string FutureEmergencyPhoneAlt { get; set; }
        public string FutureEmergencyRelat { get; set; }
        public string FutureEmergencyRelatDescription { get; set; }
        public string FutureEmergency2Name { get; set; }
        public string FutureEmergency2Address { get; set; }
        public string FutureEmergency2Phone { get; set; }
        public string FutureEmergency2PhoneAlt { get; set; }
        public string FutureEmergency2Relat { get; set; }
        public string FutureEmergency2RelatDescription { get; set; }
        public string FutureEmergency3Name { get; set; }
        public string FutureEmergency3Address { get; set; }
        public string FutureEmergency3Phone { get; set; }
        public string FutureEmergency3PhoneAlt { get; set; }
        public string FutureEmergency3Relat { get; set; }
        public string FutureEmergency3RelatDescription { get; set; }
        /// <summary>
        /// The LegalPhoto flags are bool?, so they hold true, false or null.
        /// </summary>
        public bool? LegalPhotoWebFlag { get; set; }
        public bool? LegalPhotoPromFlag { get; set; }
        public bool? LegalPhotoPublicationFlag { get; set; }
        public DateTime? MCEETYAFormReceivedDate { get; set; }
        public string FutureNationalityCode { get; set; }
        public string FutureNationality2Code { get; set; }
        public string FutureSubSchool { get; set; }
        /// <summary>
        /// Nullable Guid, so a record without one holds null instead of Guid.Empty.
        /// </summary>
        public Guid? IdamGuid { get; set; }
        public string LearningPathway { get; set; }
        public string GenderSynergyMeaning { get; set; }
    }
}
