/*
 * Flat medical condition row in Pascal case holding condition, severity, treatment and
 * confidentiality fields. Type is an int here, while Summary.type is a string.
 */
using System;

namespace Renvivik.Model.Medical
{
    public class MedicalSummaryUnmapped
    {
        public int ID { get; set; }
        public int MedicalSeq { get; set; }
        public int Type { get; set; }
        /// <summary>
        /// Defaults to false, so a row that never sets it counts as not confidential.
        /// </summary>
        public bool ConfidentialFlag { get; set; }
        public string MedicalConditionCode { get; set; }
        public string MedicalConditionDescription { get; set; }
        public string SeverityCode { get; set; }
        public string ConditionDetails { get; set; }
        public string EmergencyTreatmentDetails { get; set; }
        public string OtherTreatmentDetails { get; set; }
        public string ConfidentialTextValue { get; set; }
        public int SortOrder { get; set; }
        /// <summary>
        /// Free-text colour value; no format is checked.
        /// </summary>
        public string MedicalConditionSeverityDisplayColour { get; set; }
        public string SeverityDescription { get; set; }
    }
}
