/*
 * Holds an event's location code and contact, plus three bools that each default to false.
 */
namespace Renvivik.Model
{
    public class EventLocationModel
    {
        public int EventsSeq { get; set; }

        public string LocationCode { get; set; }

        public string LocationContact { get; set; }

        public bool IncludeLocationHTMLFlag { get; set; }

        public bool IncludeLocationDescriptionFlag { get; set; }

        public bool IncludeLocationAddressFlag { get; set; }
    }
}
