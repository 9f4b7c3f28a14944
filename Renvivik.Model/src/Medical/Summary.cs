/*
 * Medical condition summaries grouped under one person: MedicalSummary holds a communityId and a
 * list of Summary entries, each with condition, severity, colour, treatment, order and visibility
 * fields. communityId is an int on both classes, whereas most other classes keep it as a string.
 */
using System.Collections.Generic;

namespace Renvivik.Model.Medical
{
    public class Summary
    {
        public int communityId { get; set; }
        public int id { get; set; }
        public string condition { get; set; }
        public string colour { get; set; }
        public string severity { get; set; }
        public string conditionDetails { get; set; }
        public string emergencyTreatment { get; set; }
        public int sortOrder { get; set; }
        public string type { get; set; }
        /// <summary>
        /// Defaults to false; visibility is a separate free-text field.
        /// </summary>
        public bool confidential { get; set; }
        public string visibility { get; set; }
    }

    public class MedicalSummary
    {
        public int communityId { get; set; }
        /// <summary>
        /// Null until assigned, so callers must check it before iterating.
        /// </summary>
        public List<Summary> summaryData { get; set; }
    }
}
