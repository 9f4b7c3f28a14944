/*
 * Search criteria for students, held as plain settable properties with no logic. Most filters are
 * strings, even year level and several flags, while IDs, year and semester are ints. A few values
 * are nullable or carried as comma-separated text.
 */
namespace Renvivik.Model {

    public class StudentSearchCriteriaModel {

        /// <summary>
        /// This is the only property with an explicit backing field; it behaves the same as the
        /// auto-properties around it.
        /// </summary>
        private bool _activeStudentClassesOnlyFlag;
        #region Get Set
        public string FileType { get; set; }
        public int FileYear { get; set; }
        public int FileSemester { get; set; }
        /// <summary>
        /// ActiveStudentFlag is a string rather than a bool, so it can carry more than two states.
        /// </summary>
        public string ActiveStudentFlag { get; set; }
        public int ID { get; set; }
        public string StudiesCode { get; set; }
        public string Surname { get; set; }
        public string Preferred { get; set; }
        public string GovStudentNo { get; set; }
        public string Campus { get; set; }
        /// <summary>
        /// Year level is a string here, although StudentRecord stores it as an int, so converting
        /// between them is up to the caller.
        /// </summary>
        public string YearLevel { get; set; }
        public string SubSchool { get; set; }
        public string Form { get; set; }
        public string TutorGroup { get; set; }
        public string House { get; set; }
        public string Gender { get; set; }
        public string Status { get; set; }
        public string FullFeeFlag { get; set; }
        public string BoarderType { get; set; }
        public string Boarder { get; set; }
        public string BoardingHouse { get; set; }
        public string ClassOrCourseCampus { get; set; }
        public string ClassCode { get; set; }
        public string StaffCode { get; set; }
        public string CourseCode { get; set; }
        public string LinkedCourseCode { get; set; }
        /// <summary>
        /// LinkedCourseCodeSeq is nullable, so null stays distinct from zero.
        /// </summary>
        public int? LinkedCourseCodeSeq { get; set; }
        public string CourseStatus { get; set; }
        public string ExternalStudentFlag { get; set; }
        public string LearningPathway { get; set; }
        public string ContactSurname { get; set; }
        public string ContactPreferred { get; set; }
        /// <summary>
        /// Several class sequence numbers go in one comma-separated string.
        /// </summary>
        public string SubjectClassesSeqCsv { get; set; }
        public bool TagListFlag { get; set; }
        public bool activeStudentClassesOnlyFlag { get => _activeStudentClassesOnlyFlag; set => _activeStudentClassesOnlyFlag = value; }
        public string activity { get; set; }
        public string activityStatus { get; set; }
        public int activityID { get; set; }
        public bool activityFollowUpFlag { get; set; }
        public int activityFollowUpID { get; set; }
        /// <summary>
        /// The follow-up date is kept as text, so nothing here checks that it is a valid date.
        /// </summary>
        public string activityFollowUpDate { get; set; }
        public string postcode { get; set; }
        public string suburb { get; set; }
        /// <summary>
        /// IsSet is an ordinary settable flag that nothing here updates when other criteria change.
        /// </summary>
        public bool IsSet { get; set; }
        public string StudentClasses { get; set; }
        #endregion
    }
}
