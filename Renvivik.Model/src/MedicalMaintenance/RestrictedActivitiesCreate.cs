/*
 * Plain data carrier for creating a restricted-activities record tied to a medical incident by
 * MedicalIncidentSeq, with review and modification details.
 */
using System;

namespace Renvivik.Model.MedicalMaintenance {
    public class RestrictedActivitiesCreate {

        public int MedicalIncidentSeq { get; set; }

        public bool RestrictedFlag { get; set; }

        public int RestrictedDays { get; set; }

        public DateTime ReviewDate { get; set; }

        public int ReviewBy { get; set; }

        public string Comments { get; set; }

        public int ModifiedBy { get; set; }

        public DateTime ModifiedDate { get; set; }


    }
}
