/*
 * A phone string with its phoneOrder position and an id.
 */
namespace Renvivik.Model.MedicalStudentContact
{
    public class Phone
    {
        public string phone { get; set; }
        public int phoneOrder { get; set; }
        public string id { get; set; }
    }
}
