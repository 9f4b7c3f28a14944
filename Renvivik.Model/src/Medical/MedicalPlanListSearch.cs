/*
 * Carries a single communityId string and nothing else.
 */
using Newtonsoft.Json;

namespace Renvivik.Model.Medical
{
    public class MedicalPlanListSearch
    {
        public string communityId { get; set; }
    }
}
