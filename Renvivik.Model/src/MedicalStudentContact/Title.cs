/*
 * An id and description pair with no logic.
 */
namespace Renvivik.Model.MedicalStudentContact
{
    public class Title
    {
        public string id { get; set; }
        public string description { get; set; }
    }
}
