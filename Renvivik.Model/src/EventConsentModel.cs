/*
 * Holds one consent entry attached to an event through EventsSeq.
 */
namespace Renvivik.Model
{
    public class EventConsentModel
    {
        public string EventConsentTypeCode { get; set; }

        public bool RequiredFlag { get; set; }

        public string EventConsentDescription { get; set; }

        public int EventConsentSeq { get; set; }

        public int EventsSeq { get; set; }
    }

}
