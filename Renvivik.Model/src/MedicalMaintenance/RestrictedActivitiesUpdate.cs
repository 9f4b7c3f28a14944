/*
 * Same fields as the create shape, plus RestrictedActivitiesSeq to identify the existing record
 * being updated; the class holds data only and has no behavior.
 */
using System;

namespace Renvivik.Model.MedicalMaintenance  {
	public class RestrictedActivitiesUpdate
	{

        public int RestrictedActivitiesSeq { get; set; }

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
