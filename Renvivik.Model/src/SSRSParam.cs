namespace Renvivik.Model
{
    /// <summary>
    /// A single SSRS report parameter
    /// </summary>
    public class SSRSParam
    {
        /// <summary>
        /// Id, Value and Name are all text, as posted.
        /// </summary>
        public string Id { get; set; }
        public string Value { get; set; }
        public string Name { get; set; }
    }
}
