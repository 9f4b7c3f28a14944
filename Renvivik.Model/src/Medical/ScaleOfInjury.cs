/*
 * Injury scale lookup; only id is derived and returns code.
 */
using System;

namespace Renvivik.Model.Medical
{
    public class ScaleOfInjury
    {
        public string id { get { return this.code; } }
        public string code { get; set; }
        public string description { get; set; }
        public int sortOrder { get; set; }
        public Boolean active { get; set; }
        /// <summary>
        /// Unlike MedicalLocation, value and title are settable, so they can differ from code and
        /// description.
        /// </summary>
        public string value { get; set; }
        public string title { get; set; }
        public int totalRecordCount { get; set; }
    }
}
