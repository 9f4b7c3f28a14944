/*
 * Carries the data for creating a future student with up to two guardians, and the IDs that come
 * back. FutureStudentRequest reuses CommunityDetails for the student and for each guardian, and
 * adds enrolment fields and a single AddressDetails. IncludeGuardian2Flag sits alongside the
 * second guardian's details. The reply is CreateFutureStudentSeqRespModel, whose Result is a
 * CreateFutureStudentSeqModel. That model holds the student and guardian IDs plus the Error and
 * ValidationDetails it inherits from ChangeEnityModel.
 */
using Newtonsoft.Json;
using System;

namespace Renvivik.Model.APIClient
{
    public class CommunityDetails
    {
        /// <summary>
        /// ID is nullable, so a details block can carry no ID at all.
        /// </summary>
        public int? ID { get; set; }
        public string Title { get; set; }
        public string Surname { get; set; }
        public string Given1 { get; set; }
        public string Preferred { get; set; }
        public string Given2 { get; set; }
        public string Gender { get; set; }
        public DateTime? BirthDate { get; set; }
        public int? SpouseID { get; set; }
        public string ReligionCode { get; set; }
        public string ParishCode { get; set; }
        public string Email { get; set; }
        public string MobilePhoneActual { get; set; }
        public string OccupPhone { get; set; }
        public string OccupEmail { get; set; }
        public string OccupCode { get; set; }
        public string OccupDesc { get; set; }
        public string OccupCompany { get; set; }
    }

    public class AddressDetails
    {
        /// <summary>
        /// AddressDetails holds a single AddressLine, unlike the three numbered lines in
        /// CommunityAddress.
        /// </summary>
        public int? AddressID { get; set; }
        public string AddressLine { get; set; }
        public string Suburb { get; set; }
        public string State { get; set; }
        public string PostCode { get; set; }
        public string CountryCode { get; set; }
        public string PhoneActual { get; set; }
    }

    public class FutureStudentRequest
    {
        public CommunityDetails StudentCommunityDetails { get; set; }
        public DateTime? ApplicationDate { get; set; }

        public DateTime? EnrolDate { get; set; }
        public string Campus { get; set; }
        public int? YearLevel { get; set; }
        public string House { get; set; }
        public string Form { get; set; }
        public string Tutor { get; set; }
        public string Status { get; set; }
        public string Priority { get; set; }
        public string PreviousSchool { get; set; }
        public string EnquirySource { get; set; }
        public string EnquirySourceComment { get; set; }
        public string Operator { get; set; }
        public string Boarder { get; set; }
        public DateTime? EnquiryDate { get; set; }
        /// <summary>
        /// Non-nullable bools such as this one, the funding flag and the guardian flag default to
        /// false when not set.
        /// </summary>
        public bool PriorityOverrideFlag { get; set; }
        public DateTime? InitialSchoolingDate { get; set; }
        public int? AgentID { get; set; }
        public string GovernmentStudentNumber { get; set; }
        public bool FundingApplicationFlag { get; set; }
        public string ApplicationCategory { get; set; }

        public CommunityDetails Guardian1CommunityDetails { get; set; }
        public string Guardian1Relationship { get; set; }
        /// <summary>
        /// This is a plain bool held apart from Guardian2CommunityDetails; nothing in this class
        /// ties the flag to whether those details are null.
        /// </summary>
        public bool IncludeGuardian2Flag { get; set; }
        public CommunityDetails Guardian2CommunityDetails { get; set; }
        public string Guardian2Relationship { get; set; }

       
        public AddressDetails Address { get; set; }
        
    }

    public class CreateFutureStudentSeqModel : ChangeEnityModel
    {
        /// <summary>
        /// Each returned ID is left out of the written JSON while it is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? StudentID { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? Guardian1ID { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? Guardian2ID { get; set; }
    }
    public class CreateFutureStudentSeqRespModel : ResponseModel<CreateFutureStudentSeqModel>
    {
        public int RowNum { get; set; }

        public CreateFutureStudentSeqModel Result { get; set; }
    }
}
