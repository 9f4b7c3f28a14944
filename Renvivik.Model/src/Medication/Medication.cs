/*
 * Medication record in camel case. Medication nests small id and description objects for the
 * medication itself, when it is given, frequency, administration type, status and location, so
 * each of these may be null and needs a check before use. The remaining fields are plain strings,
 * flags and a nullable expiry date. All six nested classes share the same id and description shape
 * but are separate types, so one cannot be assigned to another.
 */
using System;

namespace Renvivik.Model.Medication
{
    public class Medication
    {
        public string medicationId { get; set; }
        public string communityId { get; set; }
        public MedicationMedication medication { get; set; }
        public MedicationWhen medicationWhen { get; set; }
        public bool active { get; set; }
        public MedicationFrequency medicationFrequency { get; set; }
        public MedicationAdministrationType medicationAdministrationType { get; set; }
        public MedicationStatus medicationStatus { get; set; }
        public MedicationLocation medicationLocation { get; set; }
        public string medicationDetails { get; set; }
        public string dosageDetails { get; set; }
        /// <summary>
        /// A string rather than a bool, so no fixed yes or no value is enforced.
        /// </summary>
        public string permissionToDispense { get; set; }
        /// <summary>
        /// Nullable, so a missing expiry stays null.
        /// </summary>
        public DateTime? expiryDate { get; set; }
        public string batchNumber { get; set; }
        public string displayName { get; set; }
        public string medicationFrom { get; set; }
        /// <summary>
        /// Defaults to false when unset.
        /// </summary>
        public bool isMedicationStoredAtSchool { get; set; }
    }
    public class MedicationMedication
    {
        public string id { get; set; }
        public string description { get; set; }
    }
    public class MedicationWhen
    {
        public string id { get; set; }
        public string description { get; set; }
    }
    public class MedicationFrequency
    {
        public string id { get; set; }
        public string description { get; set; }
    }
    public class MedicationAdministrationType
    {
        public string id { get; set; }
        public string description { get; set; }
    }
    public class MedicationStatus
    {
        public string id { get; set; }
        public string description { get; set; }
    }
    public class MedicationLocation
    {
        public string id { get; set; }
        public string description { get; set; }
    }
}
