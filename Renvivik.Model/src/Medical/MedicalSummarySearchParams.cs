/*
 * Carries a single communityId string and nothing else.
 */
namespace Renvivik.Model.Medical
{
    public class MedicalSummarySearchParams
    {
        public string communityId { get; set; }
    }
}
