/*
 * Medication record whose members match spsMedicalPlanAPI_Response in name, type and order,
 * including the MedicalPlan-prefixed ones, so one payload binds to either; the two classes are
 * separate, so a change to one does not reach the other.
 */
using System;

namespace Renvivik.Model.APIClient
{
    public class spsMedicationAPI_Response
    {
        public int? MedicalPlanSeq { get; set; }

        public int? ID { get; set; }

        public bool? ActiveFlag { get; set; }

        public string MedicalPlanType { get; set; }

        public string MedicalPlanTypeDescription { get; set; }

        public string IssuingAuthority { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public string MedicalPlanLocation { get; set; }

        public string MedicalPlanLocationDescription { get; set; }

        public string Instructions { get; set; }

        public int? MedicalPlanDocumentID { get; set; }

        public string ModifiedBy { get; set; }

        public DateTime? ModifiedDate { get; set; }
    }
}
