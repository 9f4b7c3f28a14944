using System.Collections.Generic;

namespace Renvivik.Model
{
    /// <summary>
    /// Criteria for running an SSRS report
    /// </summary>
    public class SSRSCriteriaModel
    {
        /// <summary>
        /// Report code, type and parameters for one SSRS run; SSRSParams may be null.
        /// </summary>
        public string ReportCode { get; set; }
        public ReportType ReportType { get; set; }
        public IEnumerable<SSRSParam> SSRSParams { get; set; }
    }
}
