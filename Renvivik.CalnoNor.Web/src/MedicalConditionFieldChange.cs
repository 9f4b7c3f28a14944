/*
 * Groups field changes for a medical-condition save: a flat list of condition changes, plus
 * medication changes grouped under their medication sequence.
 */
namespace Renvivik.CalnoNor.Web { 
	using System;
	using System.Collections.Generic;
	using Renvivik.Common.SynComPort;
    using Renvivik.CalnoNor.Manager;

    /// <summary>
    /// Holds the MedicalCondition FieldChange objects for use when saving Medical Condition changes
    /// </summary>
    [Serializable()]
	public class MedicalConditionFieldChange
	{
        public List<FieldChange> MedicalConditions { get; set; }
        /// <summary>
        /// Starts as null; AddMedication creates it on first use.
        /// </summary>
        public Dictionary<int, List<FieldChange>> Medications { get; set; }     // key = MedicationSeq

        public MedicalConditionFieldChange()
        {
            this.MedicalConditions = new List<FieldChange>();
        }

        /// <summary>
        /// Creates the dictionary and each key's list on first use. Calling this twice with seq 7
        /// gives one key that holds two changes.
        /// </summary>
        public void AddMedication(int medicationSeq, FieldChange field)
        {
            if (this.Medications == null)
            {
                this.Medications = new Dictionary<int, List<FieldChange>>();
            }
            if (this.Medications.ContainsKey(medicationSeq) == false)
            {
                this.Medications.Add(medicationSeq, new List<FieldChange>());
            }
            this.Medications[medicationSeq].Add(field);
        }
	}
}
