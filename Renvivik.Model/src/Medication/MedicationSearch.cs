/*
 * Carries a single communityId string and nothing else.
 */
using Newtonsoft.Json;

namespace Renvivik.Model.Medication
{
    public class MedicationSearch
    {
        public string communityId { get; set; }
    }
}
