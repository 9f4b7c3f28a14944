/*
 * Allergy entry for a student, with the allergy key, the student ID and codes; the only behaviour
 * is ActiveFlag starting as true.
 */
using System.ComponentModel.DataAnnotations;

namespace Renvivik.Model.APIClient
{
    public class spuStudentAllergy_Request
    {
        public int MedicalAllergySeq { get; set; }

        public int ID { get; set; }


        public string MedicalAllergyTypeCode { get; set; }

        public string SeverityCode { get; set; }

        public string AllergyDescription { get; set; }

        public string AllergyTreatment { get; set; }

        /// <summary>
        /// Starts true, so a request that never sets it marks the allergy active; both int keys
        /// above instead default to 0.
        /// </summary>
        public bool ActiveFlag { get; set; } = true;
    }
}
