/*
 * Describes allergies in an API shape with nested type and severity objects, a flat PascalCase
 * UnMapped shape that holds each code and description side by side, and a search object carrying
 * only a community id.
 */
namespace Renvivik.Model.MedicalAllergy
{
    public class MedicalAllergySearch
    {
        public string communityId { get; set; }
    }
    public class MedicalAllergyType
    {
        public string id { get; set; }
        public string description { get; set; }
        public string code { get; set; }
    }
    /// <summary>
    /// Same members as the Severity in the MedicalCondition namespace but a separate type, so a
    /// file importing both namespaces must qualify the name or the compiler reports it as
    /// ambiguous.
    /// </summary>
    public class Severity
    {
        public string id { get; set; }
        public string description { get; set; }
        public string code { get; set; }
    }
    public class MedicalAllergy
    {
        public string allergyId { get; set; }
        public string communityId { get; set; }
        public MedicalAllergyType medicalAllergyType { get; set; }
        public Severity severity { get; set; }
        public bool active { get; set; }
        public string description { get; set; }
        public string treatment { get; set; }
    }
    public class MedicalAllergyUnMapped
    {
        public string MedicalAllergySeq { get; set; }
        public string ID { get; set; }
        public string MedicalAllergyTypeCode { get; set; }
        public string MedicalAllergyTypeDescription { get; set; }
        public bool ActiveFlag { get; set; }
        public string SeverityCode { get; set; }
        public string SeverityCodeDescription { get; set; }
        public string AllergyDescription { get; set; }
        public string AllergyTreatment { get; set; }
    }
}
