/*
 * Medical location lookup whose id and value both return code and whose title returns description;
 * active always returns true. For example, code "X" with description "Room" gives id "X", value
 * "X" and title "Room".
 */
using System;

namespace Renvivik.Model.Medical
{
    public class MedicalLocation
    {
        public string id { get { return this.code; } }
        public string code { get; set; }
        public string description { get; set; }
        public int sortOrder { get; set; }
        /// <summary>
        /// Has no setter, so no MedicalLocation can be marked inactive.
        /// </summary>
        public Boolean active { get { return true; } }
        public string value { get { return code; } }
        public string title { get { return description; } }
        /// <summary>
        /// A settable int, independent of the other members and 0 by default.
        /// </summary>
        public int totalRecordCount { get; set; }
    }
}
