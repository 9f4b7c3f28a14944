using System;

namespace Renvivik.Model.APIClient
{
    /// <summary>
    /// A community member's working-with-children check.
    /// </summary>
    public class WorkWithChildren
    {
        public string WWCNumber { get; set; }
        public DateTime? WWCExpiryDate { get; set; }
    }
}
