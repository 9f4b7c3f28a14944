using System.Data;

namespace Renvivik.Model
{
    /// <summary>
    /// Class that can be returned from the stored proc api to parent apis
    /// </summary>
    public class TStoredProcResponse
    {
        /// <summary>
        /// The SP data returned in the form of a dataset which may contain multiple tables
        /// </summary>
        public DataSet JsonResult { get; set; }
    }
}
