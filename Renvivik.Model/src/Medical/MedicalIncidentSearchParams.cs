/*
 * Search criteria; both range ends are nullable, so either end can stay open, and timeFrame is
 * free text.
 */
using System;

namespace Renvivik.Model.Medical
{
    public class MedicalIncidentSearchParams
    {
        public string communityId { get; set; }
        public string timeFrame { get; set; }
        public DateTime? dateRangeStart { get; set; }
        public DateTime? dateRangeEnd { get; set; }
        public string lookupMedicalLocationId { get; set; }
        public string incidentSeq { get; set; }
    }
}
