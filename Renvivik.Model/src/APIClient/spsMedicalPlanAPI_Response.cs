/*
 * Medical plan record in which every value field is nullable. Plan type and location each come as
 * a code with a description, and ModifiedBy is a string alongside the nullable ModifiedDate.
 */
using System;

namespace Renvivik.Model.APIClient
{
    public class spsMedicalPlanAPI_Response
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
