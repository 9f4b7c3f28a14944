/*
 * Two shapes of a person record tied to a medical centre visit. MedicalIncientCommunityData
 * extends MedicalCentre, so it carries every MedicalCentre field plus contact details, medical
 * alert text and a photo as raw bytes. MedicalIncientCommunityData_Response is a separate wide
 * flat record of visit timing, names, addresses, school placement and medical alert. Many of its
 * members are typed object, so they accept a value of any type, including null, with no
 * compile-time type checking.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Renvivik.Model.Medical
{
    /// <summary>
    /// Inherits all MedicalCentre members, so a base-typed reference to it still exposes only the
    /// MedicalCentre fields.
    /// </summary>
    public class MedicalIncientCommunityData:MedicalCentre
    {
        public string MobilePhone { get; set; }
        public string Email { get; set; }
        public string HomeAddressFull { get; set; }
        public string MedicalAlert { get; set; }
        /// <summary>
        /// Here the alert flag is a string; the response class below holds medicalAlertFlag as a
        /// bool.
        /// </summary>
        public string MedicalAlertFlag { get; set; }
        public string Initials { get; set; }
        /// <summary>
        /// Raw image bytes, null unless assigned; the response class holds communityPhoto as a
        /// string instead.
        /// </summary>
        public byte[] Photo { get; set; }
    }

    /// <summary>
    /// Not derived from MedicalCentre; none of its members are shared with
    /// MedicalIncientCommunityData through inheritance.
    /// </summary>
    public class MedicalIncientCommunityData_Response
    {
        public string id { get; set; }
        public string communityId { get; set; }
        public string timeIn { get; set; }
        public string incidentDate { get; set; }
        /// <summary>
        /// Typed object, so it can hold a date, a string or null; callers must check the runtime
        /// type before using it.
        /// </summary>
        public object signOutDate { get; set; }
        public object timeOut { get; set; }
        public string givenName { get; set; }
        public string preferredName { get; set; }
        public object otherGivenName { get; set; }
        public string surname { get; set; }
        public string location { get; set; }
        public object releasedTo { get; set; }
        public object releasedToId { get; set; }
        public string entityType { get; set; }
        /// <summary>
        /// This list and entityTypes further down differ only in letter case and are two separate
        /// properties, so callers must read and write the same one consistently.
        /// </summary>
        public List<string> entitytypes { get; set; }
        public object nameSuffix { get; set; }
        public string schoolId { get; set; }
        public string recordType { get; set; }
        public object companyName { get; set; }
        public string displayName { get; set; }
        public string displayNameList { get; set; }
        public object spouseCommunityId { get; set; }
        public string initials { get; set; }
        public string communityPhoto { get; set; }
        public string email { get; set; }
        public string mobile { get; set; }
        public string phone { get; set; }
        public string studentType { get; set; }
        public string studentTypeCode { get; set; }
        public string gender { get; set; }
        public string genderCode { get; set; }
        public TitleObj titleObj { get; set; }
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
        /// Kept as a string here, while MedicalCentre.BirthDate is DateTime?, so moving a value
        /// between the two needs parsing.
        /// </summary>
        public string birthDate { get; set; }
        public string constituenciesCsv { get; set; }
        public List<string> entityTypes { get; set; }
        public string photoId { get; set; }
        /// <summary>
        /// An int with default 0, so an unset count cannot be told apart from a real zero.
        /// </summary>
        public int totalRecordCount { get; set; }
        public string campus { get; set; }
        public string yearLevel { get; set; }
        public string houseGroup { get; set; }
        public object formGroup { get; set; }
        public object rollGroup { get; set; }
        public object tutorGroup { get; set; }
        public object homeGroup { get; set; }
        /// <summary>
        /// Non-nullable, so when unset it reads as DateTime.MinValue rather than null, unlike
        /// leavingDate, which is object.
        /// </summary>
        public DateTime startDate { get; set; }
        public object leavingDate { get; set; }
        public object prevSchool { get; set; }
        public string governmentStudentNumber { get; set; }
        public string boardingStatus { get; set; }
        public string yearLevelCode { get; set; }
        public string houseGroupCode { get; set; }
        public string campusCode { get; set; }
        public object formGroupCode { get; set; }
        public object rollGroupCode { get; set; }
        public object tutorGroupCode { get; set; }
        public object homeGroupCode { get; set; }
        public object formGroupTeacher { get; set; }
        public object rollGroupTeacher { get; set; }
        public object tutorGroupTeacher { get; set; }
        public object homeGroupTeacher { get; set; }
        public string headOfCampus { get; set; }
        public string yearLevelCoOrdinator { get; set; }
        public object headOfHouse { get; set; }
        /// <summary>
        /// An int, so a fractional value cannot be held without rounding.
        /// </summary>
        public int studentFTE { get; set; }
        public object learningPathwayCode { get; set; }
        public object learningPathwayDescription { get; set; }
        public string subSchoolCode { get; set; }
        public string subSchoolDescription { get; set; }
        public string academicPeriodCode { get; set; }
        public string academicPeriodDescription { get; set; }
        /// <summary>
        /// A bool that defaults to false when unset, alongside the free-text medicalAlert.
        /// </summary>
        public bool medicalAlertFlag { get; set; }
        public string medicalAlert { get; set; }
    }
}
