using System.Collections.Generic;

namespace Renvivik.Model
{
    /// <summary>
    /// Class that can be used to pass a SP name and parameters from one API to another
    /// </summary>
    public class TStoredProcRequest
    {
        /// <summary>
        /// Can be an abbreviated SP name without the sp_custom_ prefix
        /// </summary>
        public string StoredProcName { get; set; }

        /// <summary>
        /// Dictionary of key value pairs that represent the stored proc parameters
        /// </summary>
        public Dictionary<string, object> StoredProcParams { get; set; }
    }
}
