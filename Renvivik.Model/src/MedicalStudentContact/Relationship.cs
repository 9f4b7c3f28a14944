/*
 * An id, description and code triple with no logic.
 */
namespace Renvivik.Model.MedicalStudentContact
{
    public class Relationship
    {
        public string id { get; set; }
        public string description { get; set; }
        public string code { get; set; }
    }
}
