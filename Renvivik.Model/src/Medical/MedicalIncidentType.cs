/*
 * Incident type lookup whose read-only id always returns code.
 */
namespace Renvivik.Model.Medical
{
    public class MedicalIncidentType
    {
        public string id { get { return this.code; } }
        public string description { get; set; }
        public string code { get; set; }
    }

}
