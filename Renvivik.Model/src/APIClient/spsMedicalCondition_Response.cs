/*
 * Medical condition record with nullable flags and dates, plus NotifiedByInfo holding the
 * notifying person's name parts.
 */
using System;

namespace Renvivik.Model.APIClient
{
    public class spsMedicalCondition_Response
    {
        public int MedicalConditionSeq { get; set; }

        public int ID { get; set; }

        public string MedicalConditionCode { get; set; }

        public bool? ActiveFlag { get; set; }

        public string ConditionDetails { get; set; }

        public string SeverityCode { get; set; }

        public bool? ConfidentialFlag { get; set; }

        public string EmergencyTreatmentDetails { get; set; }

        public string OtherTreatmentDetails { get; set; }

        public DateTime? NotifiedStartDate { get; set; }

        public DateTime? ConditionEndDate { get; set; }

        /// <summary>
        /// ModifiedBy is an int? here, while spsMedicalPlanAPI_Response and
        /// spsMedicationAPI_Response type ModifiedBy as a string.
        /// </summary>
        public int? ModifiedBy { get; set; }

        public DateTime? ModifiedDate { get; set; }

        /// <summary>
        /// NotifiedBy holds only a number; the names for that person arrive separately in
        /// NotifiedByPersonalInfo.
        /// </summary>
        public int? NotifiedBy { get; set; }

        public NotifiedByInfo NotifiedByPersonalInfo { get; set; }

        public string Visibility { get; set; }

        public int? MedicalConditionDocumentID { get; set; }

        public bool? ActiveAnaphylaxisFlag { get; set; }

        public string MedicalConditionDescription { get; set; }

        /// <summary>
        /// The property name, spelled as it stands, is what serialisers that bind by name match to
        /// the payload key, so renaming it would stop the value binding.
        /// </summary>
        public string MedicalSeverityDescrption { get; set; }

        public string RGB { get; set; }
    }

    public class NotifiedByInfo
    {
        public string FirstName { get; set; }

        public string SecondName { get; set; }

        public string Surname { get; set; }

        public string PreferredName { get; set; }

        public string LegalFullName { get; set; }
    }
}
