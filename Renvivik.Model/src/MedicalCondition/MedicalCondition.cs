/*
 * Models medical conditions: MedicalCondition nests Condition, Severity and an array of
 * MedicalEquipment, each equipment item wrapping a Lookup, while MedicalConditionUnMapped and
 * MedicalEquipmentUnMapped are flat PascalCase rows kept as two separate types. The equipment row
 * carries its own MedicalConditionSeq, the same name as the condition row's key field, whereas the
 * nested shape holds equipment inside the condition itself. No class has behaviour or shared
 * state.
 */
using System;

namespace Renvivik.Model.MedicalCondition
{
    public class MedicalConditionSearch
    {
        public string communityId { get; set; }
    }
    public class Condition
    {
        public string id { get; set; }
        public string description { get; set; }
        public string code { get; set; }
        public string systemMeaning { get; set; }
    }
    /// <summary>
    /// Has the same members as MedicalAllergy.Severity but is a distinct type, so one cannot be
    /// assigned to the other without copying its fields.
    /// </summary>
    public class Severity
    {
        public string id { get; set; }
        public string description { get; set; }
        public string code { get; set; }
    }
    public class Lookup
    {
        public string id { get; set; }
        public string description { get; set; }
        public string code { get; set; }
    }
    public class MedicalEquipment
    {
        public string equipmentId { get; set; }
        public Lookup lookup { get; set; }
    }
    public class MedicalCondition
    {
        public string conditionId { get; set; }
        public string communityId { get; set; }
        public Condition condition { get; set; }
        public Severity severity { get; set; }
        /// <summary>
        /// An array, so it is null when not set and fixed in length once created; adding equipment
        /// means building a new array.
        /// </summary>
        public MedicalEquipment[] medicalEquipment { get; set; }
        public bool active { get; set; }
        public bool confidential { get; set; }
        public string notifiedBy { get; set; }
        /// <summary>
        /// Both condition dates are nullable, so a condition with no end date leaves
        /// conditionEndDate null rather than holding DateTime.MinValue.
        /// </summary>
        public DateTime? notifiedStartDate { get; set; }
        public DateTime? conditionEndDate { get; set; }
        public string conditionDetails { get; set; }
        public string emergencyTreatmentDetails { get; set; }
        public string otherTreatmentDetails { get; set; }
        public string visibility { get; set; }
        public string givenName { get; set; }
        public string surname { get; set; }
        public string preferredName { get; set; }
        public string otherGivenName { get; set; }
        public string nameSuffix { get; set; }
        public string recordType { get; set; }
        public string displayName { get; set; }
    }
    public class MedicalEquipmentUnMapped
    {
        public string MedicalEquipmentSeq { get; set; }
        public string CommunityID { get; set; }
        public string MedicalEquipmentTypeCode { get; set; }
        public string MedicalEquipmentTypeDescription { get; set; }
        public string MedicalConditionSeq { get; set; }
        public bool MedicalEquipmentFlag { get; set; }
    }
    public class MedicalConditionUnMapped
    {
        public string MedicalConditionSeq { get; set; }
        public string ID { get; set; }
        public string MedicalConditionCode { get; set; }
        public bool ActiveFlag { get; set; }
        public string ConditionDetails { get; set; }
        public string SeverityCode { get; set; }
        public bool ConfidentialFlag { get; set; }
        public string EmergencyTreatmentDetails { get; set; }
        public string OtherTreatmentDetails { get; set; }
        public DateTime? NotifiedStartDate { get; set; }
        public DateTime? ConditionEndDate { get; set; }
        public string NotifiedBy { get; set; }
        public string Visibility { get; set; }
        public string MedicalSeverityDescription { get; set; }
        public string ConditionTypeSynergyMeaning { get; set; }
        public string ConditionTypeDescription { get; set; }
        /// <summary>
        /// The name parts here are Surname, Given1, Given2, Preferred and Suffix, names that differ
        /// from the API fields, so any copy between the two shapes must pair them explicitly.
        /// </summary>
        public string Surname { get; set; }
        public string Given1 { get; set; }
        public string Given2 { get; set; }
        public string Preferred { get; set; }
        public string Suffix { get; set; }
        public string NameInternal { get; set; }
    }
}
