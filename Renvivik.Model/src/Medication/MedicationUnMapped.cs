/*
 * Flat Pascal-case medication row, with most lookups held as a code or value next to a description
 * string, such as MedicationTypeCode and MedicationTypeDescription. MedicationSeq and ID are
 * strings here.
 */
using System;

namespace Renvivik.Model.Medication
{
    public class MedicationUnMapped
    {
        public string MedicationSeq { get; set; }
        public string ID { get; set; }
        public string Medication { get; set; }
        public string MedicationDescription { get; set; }
        public Boolean ActiveFlag { get; set; }
        public string MedicationTypeCode { get; set; }
        public string MedicationTypeDescription { get; set; }
        public string MedicationFrequencyCode { get; set; }
        public string MedicationFrequencyDescription { get; set; }
        public string MedicationAdministrationCode { get; set; }
        public string MedicationAdministrationDescription { get; set; }
        public string MedicationStatus { get; set; }
        public string MedicationStatusDescription { get; set; }
        /// <summary>
        /// StoredIn and MedicalLocationDescription form another such pair of separate strings.
        /// </summary>
        public string StoredIn { get; set; }
        public string MedicalLocationDescription { get; set; }
        public string MedicationDetails { get; set; }
        public string MedicationDosageDetails { get; set; }
        public string PermissionToDispense { get; set; }
        /// <summary>
        /// Nullable, so a missing expiry stays null.
        /// </summary>
        public DateTime?  MedicationExpiryDate { get; set; }
        public string BatchNumber { get; set; }
    }
}
