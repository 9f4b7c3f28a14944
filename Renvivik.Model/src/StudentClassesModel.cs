/*
 * A serializable data carrier that extends RenvivikBaseRecord and implements IBulkAddStudent; it
 * has no logic of its own. Its properties group into class identity (file type, year, semester,
 * campus, code), a large set of Match/MatchNot strings, three class-component triples, and fields
 * such as RecordsAffected and Message.
 */
using System;

namespace Renvivik.Model {
    [Serializable()]
    public class StudentClassesModel : RenvivikBaseRecord, IBulkAddStudent {
        #region Get Set
        public string FileType { get; set; }
        public int FileYear { get; set; }
        public int FileSemester { get; set; }
        public string ClassCampus { get; set; }
        public string ClassCode { get; set; }
        public int SubjectClassesSeq { get; set; }
        public int ClassColumn { get; set; }
        public string MatchStudentID { get; set; }
        public string MatchStudentCampus { get; set; }
        /// <summary>
        /// MatchStudentYearLevel is int?, unlike the string Match fields, so null stays distinct
        /// from year level zero.
        /// </summary>
        public int? MatchStudentYearLevel { get; set; }
        public string MatchStudentHouse { get; set; }
        public string MatchStudentForm { get; set; }
        public string MatchStudentBoarder { get; set; }
        public string MatchStudentTutor { get; set; }
        public string MatchClassCampus { get; set; }
        public string MatchClassCode { get; set; }
        public string MatchNotClassCampus { get; set; }
        public string MatchNotClassCode { get; set; }
        /// <summary>
        /// Component, start and length are all strings, so any numeric parsing of Start and Length
        /// falls to the code that reads them.
        /// </summary>
        public string ClassComponent1 { get; set; }
        public string ClassComponent1Start { get; set; }
        public string ClassComponent1Length { get; set; }
        public string ClassComponent2 { get; set; }
        public string ClassComponent2Start { get; set; }
        public string ClassComponent2Length { get; set; }
        public string ClassComponent3 { get; set; }
        public string ClassComponent3Start { get; set; }
        public string ClassComponent3Length { get; set; }
        public int RecordsAffected { get; set; }
        public string Message { get; set; }
        public string StartDate { get; set; }
        public string MatchFileType { get; set; }
        public string MatchNotFileType { get; set; }
        public bool TagListFlag { get; set; }
        /// <summary>
        /// This is a string rather than a bool, so it can hold more than two values.
        /// </summary>
        public string CreateClassesIfNotExist { get; set; }
        public string MatchStudentGender { get; set; }
        public bool RequiredStudentNameFlag { get; set; }
        public string MatchAgeGroup { get; set; }
        public int StudentClassesSeq { get; set; }
        /// <summary>
        /// VerifyOnlyFlag and ID are nullable, so null differs from false and from zero.
        /// </summary>
        public bool? VerifyOnlyFlag { get; set; }
        public int? ID { get; set; }
        /// <summary>
        /// Several student IDs go in one comma-separated string, and splitting it is left to
        /// whatever reads it.
        /// </summary>
        public string StudentIDCsv { get; set; }
        public bool IsCoCurricularFlag { get; set; }
        #endregion
    }

}
