/*
 * Lookup entry whose id, code and description are stored separately; sort_order uses underscore
 * naming, unlike sortOrder elsewhere.
 */
using System.Linq;

namespace Renvivik.Model.MedicalStudentContact
{
    public class Lookup
    {
        public string id { get; set; }
        public string description { get; set; }
        public string code { get; set; }
        public int sort_order { get; set; }
    }
}
