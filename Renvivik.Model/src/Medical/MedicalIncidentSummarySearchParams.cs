/*
 * Carries a single medicalIncidentId string and nothing else.
 */
namespace Renvivik.Model.Medical
{
    public class MedicalIncidentSummarySearchParams
    {
        public string medicalIncidentId { get; set; }
    }
}
