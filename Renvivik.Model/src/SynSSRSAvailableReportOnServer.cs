namespace Renvivik.Model
{
    /// <summary>
    /// A report available on the report server
    /// </summary>
    public class SynSSRSAvailableReportOnServer
    {
        public string Path { get; set; }
        public string Name { get; set; }
        public int SortOrder { get; set; }
        public bool Hidden { get; set; }
    }
}
