/*
 * Person records used around medical visits: TitleObj is an id and description pair, and
 * MedicalStudent is a wide flat record of visit timing, names, contact, addresses, enrolment
 * history, school placement and staff attributes. Most members are plain auto-properties, but
 * entityType and entitytypes are fixed read-only values, so every MedicalStudent reports itself as
 * a student regardless of its other data.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Renvivik.Model.Medical
{
    /// <summary>
    /// Id and description pair held by MedicalStudent.titleObj next to the plain title string.
    /// </summary>
    public class TitleObj
    {
        public string id { get; set; }
        public string description { get; set; }
    }
    /// <summary>
    /// Dates here are nullable DateTime, so an absent value stays null, while incidentDate and
    /// timeIn remain strings.
    /// </summary>
    public class MedicalStudent
    {
        public string id { get; set; }
        public string timeIn { get; set; }
        public string communityId { get; set; }
        public string incidentDate { get; set; }
        /// <summary>
        /// Null until a sign-out value is assigned.
        /// </summary>
        public DateTime? signOutDate { get; set; }
        /// <summary>
        /// Typed object, unlike the string timeIn, so callers must check its runtime type before
        /// use.
        /// </summary>
        public object timeOut { get; set; }
        public string givenName { get; set; }
        public string preferredName { get; set; }
        public string otherGivenName { get; set; }
        public string surname { get; set; }
        /// <summary>
        /// Has no setter and always returns "student"; assigning a different type is not possible
        /// on this class.
        /// </summary>
        public string entityType { get { return "student"; } }
        /// <summary>
        /// Each read builds a new list holding "student" and "community", so adding to or removing
        /// from the returned list never changes the object.
        /// </summary>
        public List<string> entitytypes { get { return new List<string> { "student", "community" }; } }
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
        /// <summary>
        /// Both the titleObj object and the plain title string exist; nothing keeps the two in
        /// step.
        /// </summary>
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
        /// Nullable DateTime here, whereas MedicalIncientCommunityData_Response keeps birthDate as
        /// a string.
        /// </summary>
        public DateTime? birthDate { get; set; }
        public string constituenciesCsv { get; set; }
        public string photoId { get; set; }
        /// <summary>
        /// Defaults to 0 when unset.
        /// </summary>
        public int totalRecordCount { get; set; }
        /// <summary>
        /// Application fields come in description and code pairs, such as applicationStatus and
        /// applicationStatusCode, each set separately.
        /// </summary>
        public string applicationStatus { get; set; }
        public string applicationStatusCode { get; set; }
        public string applicationPriority { get; set; }
        public string applicationPriorityCode { get; set; }
        public string applicationCampus { get; set; }
        public string applicationCampusCode { get; set; }
        public string applicationYearLevel { get; set; }
        public string applicationYearLevelCode { get; set; }
        public DateTime? enrolForDate { get; set; }
        public string enrolmentPeriod { get; set; }
        public string enrolmentPeriodCode { get; set; }
        public string peerYear { get; set; }
        public string yearLeft { get; set; }
        public string lastCampus { get; set; }
        public string lastYearLevel { get; set; }
        public string lastHouse { get; set; }
        public string lastCampusCode { get; set; }
        public string lastYearLevelCode { get; set; }
        public string lastHouseCode { get; set; }
        /// <summary>
        /// Both leftDate and leavingDate exist as separate nullable dates, and nothing links them.
        /// </summary>
        public DateTime? leftDate { get; set; }
        public string governmentStudentNumber { get; set; }
        public DateTime? entryDate { get; set; }
        public string nameAtSchool { get; set; }
        public string campus { get; set; }
        public string yearLevel { get; set; }
        public string houseGroup { get; set; }
        public string formGroup { get; set; }
        public string rollGroup { get; set; }
        public string tutorGroup { get; set; }
        public string homeGroup { get; set; }
        /// <summary>
        /// Nullable here, unlike the non-nullable startDate on
        /// MedicalIncientCommunityData_Response.
        /// </summary>
        public DateTime? startDate { get; set; }
        public DateTime? leavingDate { get; set; }
        public string prevSchool { get; set; }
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
        /// <summary>
        /// An int, so a fractional value cannot be held.
        /// </summary>
        public int studentFTE { get; set; }
        public string learningPathwayCode { get; set; }
        public string learningPathwayDescription { get; set; }
        public string subSchoolCode { get; set; }
        public string subSchoolDescription { get; set; }
        public string academicPeriodCode { get; set; }
        public string academicPeriodDescription { get; set; }
        /// <summary>
        /// Staff attributes sit on the same class as student ones; nothing here restricts which
        /// group is filled in.
        /// </summary>
        public string schoolStaffCode { get; set; }
        public string staffExtension { get; set; }
        public string staffCampusWithCode { get; set; }
        public string staffType { get; set; }
        public string staffTypeCode { get; set; }
        public string staffRoom { get; set; }
        public string staffRoomCode { get; set; }
        /// <summary>
        /// Role flags are Boolean and default to false, so an unset role reads as not held.
        /// </summary>
        public Boolean isTeacher { get; set; }
        public Boolean isHeadOfCampus { get; set; }
        public Boolean isYearLevelCoordinator { get; set; }
        public Boolean isHeadOfHouse { get; set; }
        public Boolean isFormTeacher { get; set; }
        public Boolean isRollGroupTeacher { get; set; }
        public Boolean isTutorGroupTeacher { get; set; }
        public Boolean isHomeRoomTeacher { get; set; }
        public string employmentStatus { get; set; }
        public string campuses { get; set; }
        public string staffCampusesAll { get; set; }
        public string staffCampusCode { get; set; }
        /// <summary>
        /// Plain venue text; no venue code is kept next to it.
        /// </summary>
        public string venueDescription { get; set; }
    }

}
