/*
 * Medical plan record in camel case, with an int sequence, string ids and nullable dates. No
 * member checks that startDate comes before expiryDate.
 */
using Newtonsoft.Json;
using Renvivik.Attributes;
using System;
using System.ComponentModel.DataAnnotations;

namespace Renvivik.Model.Medical
{
    public class MedicalPlan
    {
        /// <summary>
        /// An int, so an unset sequence reads as 0.
        /// </summary>
        public int medicalPlanSeq { get; set; }
        public string communityId { get; set; }
        public Boolean active { get; set; }
        public string medicalPlanType { get; set; }
        public string issuingAuthority { get; set; }
        public DateTime? startDate { get; set; }
        public DateTime? expiryDate { get; set; }            
        public string medicalPlanLocation { get; set; }
        /// <summary>
        /// A string here, while MedicalPlanUnmapped holds the document id as int?.
        /// </summary>
        public string medicalPlanDocumentId { get; set; }
        public string modifiedBy { get; set; }
        public DateTime? modifiedDate { get; set; }            
    }
}
