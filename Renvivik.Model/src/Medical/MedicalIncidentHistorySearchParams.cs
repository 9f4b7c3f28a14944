/*
 * Carries only a communityId string, with no other criteria or logic.
 */
namespace Renvivik.Model.Medical
{
    public class MedicalIncidentHistorySearchParams
    {
        public string communityId { get; set; }
    }
}
