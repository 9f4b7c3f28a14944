/*
 * Immunisation record keyed by ID, with nullable dates and a three-state ActiveFlag and no logic;
 * spuMedicalImmunisation mirrors it with MedicalImmunisationSeq as the key.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Renvivik.Model.APIClient
{
    public class spiMedicalImmunisation
    {
        /// <summary>
        /// Non-nullable, so it reads 0 when unset.
        /// </summary>
        public int ID { get; set; }

        // Type code
        public string ImmunisationCode { get; set; }

        /// <summary>
        /// bool?, so null is kept apart from false.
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
