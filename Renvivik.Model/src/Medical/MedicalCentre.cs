/*
 * Flat row of incident, venue and person details, and the base class of
 * MedicalIncientCommunityData. IncidentDate and BirthDate are nullable, so an absent date stays
 * null. Times stay plain strings with no format rule.
 */
using System;
using Newtonsoft.Json;

namespace Renvivik.Model.Medical
{
    public class MedicalCentre
    {
        public string Name { get; set; }

        public string IncidentSeq { get; set; }

        public string CommunityID { get; set; }

        public string ID { get; set; }

        public DateTime? IncidentDate { get; set; }

        public string TimeIn { get; set; }

        public string TimeOut { get; set; }

        public string VenueDesc { get; set; }

        public string ConstitCode { get; set; }

        public DateTime? BirthDate { get; set; }

        public string Gender { get; set; }

        public string YearLevelDesc { get; set; }

        public string NameInternal { get; set; }
    }
}
