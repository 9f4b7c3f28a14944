/*
 * Update-shaped immunisation record keyed by MedicalImmunisationSeq; otherwise the same fields and
 * types as spiMedicalImmunisation, with no logic.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Renvivik.Model.APIClient
{
    public class spuMedicalImmunisation
    {
        /// <summary>
        /// Non-nullable, so an unset sequence reads 0.
        /// </summary>
        public int MedicalImmunisationSeq { get; set; }

        // Type code
        public string ImmunisationCode { get; set; }

        /// <summary>
        /// bool?, so null is kept apart from an explicit false.
        /// </summary>
        public bool? ActiveFlag { get; set; }

        // Vaccine brand code
        public string VaccineBrandCode { get; set; }

        // Batch number
        public string BatchNo { get; set; }

        public string AdministeredBy { get; set; }

        public DateTime? AdministeredDate { get; set; }

        public DateTime? ImmunityEndDate { get; set; }

        public string ImmunisationDescription { get; set; }
    }
}
