using Renvivik.Interface;  
namespace Renvivik.Model
{
    /// <summary>
    /// A student results report entry with optional active flag and sort order.
    /// </summary>
    public class PvStudentResultsReports
    {
        public string ReportName { get; set; }
        public string ReportDescription { get; set; }
        public bool? ActiveFlag { get; set; }
        public int? SortOrder { get; set; }
    }
}
