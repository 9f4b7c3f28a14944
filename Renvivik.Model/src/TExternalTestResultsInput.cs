/*
 * Input row for one external test result value.
 */
namespace Renvivik.Model
{
    public class TExternalTestResultsInput
    {
        public int StudentExternalTestsSeq { get; set; }
        public int ExternalTestAreaSeq { get; set; }
        public string ExternalTestResultValue { get; set; }
        /// <summary>
        /// FetchedTick is a 32-bit int.
        /// </summary>
        public int FetchedTick { get; set; }
        public bool OverwriteFlag { get; set; }
    }
}
