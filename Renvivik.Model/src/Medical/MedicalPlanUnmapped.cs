/*
 * Pascal-case plan record whose id fields are numeric. ID is int here, while MedicalPlan's
 * communityId is a string.
 */
using System;

namespace Renvivik.Model.Medical
{
    public class MedicalPlanUnmapped
    {
        public int MedicalPlanSeq { get; set; }
        public int ID { get; set; }
        public Boolean ActiveFlag { get; set; }
        public string MedicalPlanType { get; set; }
        public string IssuingAuthority { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? ExpiryDate { get; set; }            
        public string MedicalPlanLocation { get; set; }
        /// <summary>
        /// Nullable int, so a missing document stays null rather than 0.
        /// </summary>
        public int? MedicalPlanDocumentID { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
    }
}
