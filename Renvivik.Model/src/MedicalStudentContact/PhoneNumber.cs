/*
 * One phone entry: a value string, a nested Lookup, confidential, preferred and defaultRALBETO
 * flags, an extension and a sortOrder. The flags default to false and lookup defaults to null.
 */
namespace Renvivik.Model.MedicalStudentContact
{
    public class PhoneNumber
    {
        public string communityPhoneId { get; set; }
        public Lookup lookup { get; set; }
        public string value { get; set; }
        public bool confidential { get; set; }
        public bool preferred { get; set; }
        public bool defaultRALBETO { get; set; }
        public string extension { get; set; }
        public int sortOrder { get; set; }
    }

}
