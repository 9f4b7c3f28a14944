/*
 * Holds one key, value and description row for a report.
 */
namespace Renvivik.Model.reports
{
    public class HotReprotDataModel
    {
        public string Key4 { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }

    }
}
