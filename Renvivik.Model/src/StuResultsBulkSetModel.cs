/*
 * Carries the inputs for a bulk result update, plus a Message string. Result value, date,
 * classification and print each have a nullable Update flag beside the value, and value and date
 * also have an Overwrite flag.
 */
using System;

namespace Renvivik.Model {

    public class StuResultsBulkSetModel {
        #region Get Set
        public int SubjectClassesSeq { get; set; }
        public int SubjectAssessmentAreaGUID { get; set; }
        public int StaffAssessmentMarkbookSeq { get; set; }
        public int SubjectAssessmentsSeq { get; set; }
        /// <summary>
        /// These flags are bool?, so each can be true, false or unset (null), and code that reads
        /// them must handle the null case.
        /// </summary>
        public bool? UpdateResultValueFlag { get; set; }
        public string ResultValue { get; set; }
        public bool? OverwritePreviouslyEnteredResultValueFlag { get; set; }
        public bool? UpdateResultDateFlag { get; set; }
        public DateTime? ResultDate { get; set; }
        public bool? OverwritePreviouslyEnteredResultDateFlag { get; set; }
        public bool? UpdateResultClassifFlag { get; set; }
        public string ResultClassification { get; set; }
        public bool? UpdatePrintFlag { get; set; }
        public bool? PrintFlag { get; set; }
        public string Message { get; set; }
        #endregion
    }

}
