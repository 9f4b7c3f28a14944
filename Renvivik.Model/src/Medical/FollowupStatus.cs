/*
 * Follow-up status lookup; here id is stored on its own rather than derived from code.
 */
namespace Renvivik.Model.Medical
{
    public class FollowupStatus
    {
        public string id { get; set; }
        public string description { get; set; }
        public string code { get; set; }
    }

}
