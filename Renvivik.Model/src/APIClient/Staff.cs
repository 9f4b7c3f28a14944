/*
 * Plain data carriers for one staff member's record. Staff holds flat personal, address, contact
 * and placement fields, then arrays of JobPosition, Comments, EmploymentHistory, PD,
 * Qualification, Skill and Check items for the related lists. No class here has logic,
 * constructors or validation, and every member is a public auto-property, so values are exactly
 * what the filling code sets. String members and the arrays start as null, so consumers must check
 * for null rather than expect empty text or an empty array. Non-nullable value members read as
 * zero or false when never set, which cannot be told apart from a real zero or false.
 */
using System;

namespace Renvivik.Model.APIClient
{
    /// <summary>
    /// Root record; the nested arrays at the end are independent, and an item carries no reference
    /// back to this Staff or its ID.
    /// </summary>
    public class Staff
    {
        /// <summary>
        /// Non-nullable, so an instance built without setting it reports 0 instead of signalling a
        /// missing key.
        /// </summary>
        public int ID { get; set; }

        public string Surname { get; set; }

        public string Preferred { get; set; }

        public string Given1 { get; set; }

        public string Given2 { get; set; }

        public string Title { get; set; }

        public string Suffix { get; set; }

        /// <summary>
        /// Address1 through PostCode form one block of eight fields, and HomeAddress1 through
        /// HomePostCode repeat the same eight under a Home prefix, so a field added to one block
        /// has no counterpart in the other unless added there too.
        /// </summary>
        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string Address3 { get; set; }

        public string Suburb { get; set; }

        public string State { get; set; }

        public string CountryCode { get; set; }

        public string Country { get; set; }

        public string PostCode { get; set; }

        public string HomeAddress1 { get; set; }

        public string HomeAddress2 { get; set; }

        public string HomeAddress3 { get; set; }

        public string HomeSuburb { get; set; }

        public string HomeState { get; set; }

        public string HomeCountryCode { get; set; }

        public string HomeCountry { get; set; }

        public string HomePostCode { get; set; }

        /// <summary>
        /// Code and description come as separate strings with nothing linking them, so setting
        /// Gender does not fill GenderDescription; StaffCampus, Form, House, Department, Category
        /// and Room follow the same pairing.
        /// </summary>
        public string Gender { get; set; }

        public string GenderDescription { get; set; }

        /// <summary>
        /// Nullable, so an unknown birth date stays null instead of defaulting to
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? BirthDate { get; set; }

        public string Phone { get; set; }

        public string MobilePhone { get; set; }

        public string Email { get; set; }

        public string OccupEmail { get; set; }

        public string OccupPhone { get; set; }

        public string Comment { get; set; }

        public string MedicalAlert { get; set; }

        /// <summary>
        /// Three states (true, false, null) kept apart from the MedicalAlert text; nothing forces
        /// the flag and the text to agree.
        /// </summary>
        public bool? MedicalAlertFlag { get; set; }

        public string DriversLicense { get; set; }

        public string NetworkLogin { get; set; }

        public string Barcode { get; set; }

        public string SchoolStaffCode { get; set; }

        public string StaffCampus { get; set; }

        public string StaffCampusDescription { get; set; }

        /// <summary>
        /// Int16? holds -32768 to 32767 or null; FirstTeachingYear below uses the same type.
        /// </summary>
        public Int16? StaffYearLevel { get; set; }

        public string Form { get; set; }

        public string FormDescription { get; set; }

        public string House { get; set; }

        public string HouseDescription { get; set; }

        public string Department { get; set; }

        public string DepartmentDescription { get; set; }

        public string Category { get; set; }

        public string CategoryDescription { get; set; }

        public string VoiceMail { get; set; }

        public string Extension { get; set; }

        public string Building { get; set; }

        public string Room { get; set; }

        public string RoomDescription { get; set; }

        public Int16? FirstTeachingYear { get; set; }

        public JobPosition[] JobPositions { get; set; }
        /// <summary>
        /// Holds the Comments class declared below, one element per dated entry, and is separate
        /// from the single Comment string above.
        /// </summary>
        public Comments[] Comments { get; set; }
        public EmploymentHistory[] EmploymentHistory { get; set; }
        public PD[] PD { get; set; }
        public Qualification[] Qualifications { get; set; }
        public Skill[] Skills { get; set; }
        /// <summary>
        /// Element type Check is used here as declared, with no class of that name in this file.
        /// </summary>
        public Check[] Checks { get; set; }
    }

    /// <summary>
    /// One position a staff member holds; a person with several positions gets several elements in
    /// Staff.JobPositions.
    /// </summary>
    public class JobPosition
    {
        /// <summary>
        /// Nullable, unlike JobPositionsSeq below, which reads 0 when unset.
        /// </summary>
        public int? StaffJobPositionsSeq { get; set; } 

        public int JobPositionsSeq { get; set; } 

        public string JobPositionCode { get; set; }

        public string JobPositionDescription { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        /// <summary>
        /// byte, so the level is limited to 0 to 255 and cannot be null.
        /// </summary>
        public byte JobLevel { get; set; } 

        public DateTime? JobLevelNextIncrementDate { get; set; }

        /// <summary>
        /// decimal keeps fractional loads exactly, e.g. 0.6 stays 0.6 with no binary rounding;
        /// unset it is 0.
        /// </summary>
        public decimal FTE { get; set; } 

        public string CategoryCode { get; set; }

        public string CategoryDescription { get; set; }

        public bool JobPositionActiveFlag { get; set; } 

        public string AwardLevelCode { get; set; }

        public string AwardLevelDescription { get; set; }

        public DateTime? NextReviewDate { get; set; }

        /// <summary>
        /// Null means no override value is given, kept apart from a real sequence number.
        /// </summary>
        public int? OverrideReportsToJobPositionsSeq { get; set; }

        /// <summary>
        /// Int16 and non-nullable, so an unset value is 0, unlike the nullable
        /// JobLevelNextIncrementDate.
        /// </summary>
        public Int16 JobLevelNextIncrementYears { get; set; } 

        public string AppointmentLetter { get; set; }
    }
    /// <summary>
    /// One comment entry; CommentDate and CommentCreatedDate are separate nullable dates, so the
    /// stated date and the creation date can differ or be absent.
    /// </summary>
    public class Comments
    {
        public int CommentSeq { get; set; } 

        public DateTime? CommentDate { get; set; }

        public string CommentBy { get; set; }

        public string CommentCreatedBy { get; set; }

        public DateTime? CommentCreatedDate { get; set; }

        public string Subject { get; set; }

        public string Comment { get; set; }
    }
    public class EmploymentHistory
    {
        public string EmployerName { get; set; }

        /// <summary>
        /// Non-nullable int alongside the free-text EmployerName; an employer known only by name
        /// shows 0 here.
        /// </summary>
        public int EmployerID { get; set; } 

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public decimal FTE { get; set; } 

        public string OccupCode { get; set; }

        public string OccupDescription { get; set; }

        public string OccupPositionCode { get; set; }

        public string OccupPositionDescription { get; set; }

        public string Comment { get; set; }
    }

    /// <summary>
    /// One training or development entry; TrainingSeq, AppraisalSeq and QualificationSeq are plain
    /// ints that each read 0 when not set.
    /// </summary>
    public class PD
    {
        public int TrainingSeq { get; set; }

        public int AppraisalSeq { get; set; }

        public int QualificationSeq { get; set; }

        public string FileType { get; set; }

        public string FileTypeDescription { get; set; }

        public string LearningAreaCode { get; set; }

        public string LearningAreaDescription { get; set; }

        public string CourseTitle { get; set; }

        public string CourseDetails { get; set; }

        public string ProviderCode { get; set; }

        public string ProviderDescription { get; set; }

        public string ProviderContactPerson { get; set; }

        public bool ProviderActiveFlag { get; set; }

        public int ProviderID { get; set; }

        public string Venue { get; set; }

        public string Presenter { get; set; }

        public DateTime? DateStart { get; set; }

        public DateTime? DateFinish { get; set; }

        /// <summary>
        /// Hours and money amounts are decimal and non-nullable, so an unrecorded amount reads as
        /// 0.
        /// </summary>
        public decimal AccreditedHours { get; set; }

        public decimal RegistrationAmount { get; set; }

        public decimal TravelAmount { get; set; }

        public string Outcome { get; set; }

        public string Comment { get; set; }

        public DateTime? StaffTrainingApplicationDate { get; set; }

        public string CourseStatus { get; set; }

        public string CoursesStatusSynergyMeaning { get; set; }

        public string CourseCategory { get; set; }

        public string CourseCategoryDescription { get; set; }

        public string CourseReason { get; set; }

        public string CourseReasonDescription { get; set; }

        public string CourseStandard { get; set; }

        public string CourseStandardDescription { get; set; }
    }
    public class Qualification
    {
        public int QualificationSeq { get; set; }

        public string QualificationCode { get; set; }

        public string QualificationDescription { get; set; }

        public string QualificationLevel { get; set; }

        public string QualificationLevelDescription { get; set; }

        public string RegistrationCode { get; set; }

        public string Comment { get; set; }

        public DateTime? AttainedDate { get; set; }

        public string Major1 { get; set; }

        public string Major2 { get; set; }

        public string Minor1 { get; set; }

        public string Minor2 { get; set; }

        /// <summary>
        /// Int16 and non-nullable, so it reads 0 when unset, while AttainedDate above can be null.
        /// </summary>
        public Int16 ExpectedAttainmentYear { get; set; }

        public string TrainingProvider { get; set; }

        public string TrainingProviderDescription { get; set; }

        public string Description { get; set; }
    }
    public class Skill
    {
        public int SkillSeq { get; set; }

        public string SkillCode { get; set; }

        public string SkillDescription { get; set; }

        public string SkillLevel { get; set; }

        public string SkillLevelDescription { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// AttainedDate and ExpiryDate are independent nullable dates; nothing checks that expiry
        /// follows attainment.
        /// </summary>
        public DateTime? AttainedDate { get; set; }

        public DateTime? ExpiryDate { get; set; }
    }
}
