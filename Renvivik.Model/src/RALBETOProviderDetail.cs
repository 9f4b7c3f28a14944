namespace Renvivik.Model
{
    /// <summary>
    /// Type for the RALBETO provider details
    /// </summary>
    public class RALBETOProviderDetail
    {
        /// <summary>
        /// Provider account used to send RALBETO; Password is held as given.
        /// </summary>
        public int RALBETOProviderDetailsSeq { get; set; }
        public string Description { get; set; }
        public string RALBETOProvider { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
    }
}
