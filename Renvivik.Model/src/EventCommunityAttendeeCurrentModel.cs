/*
 * Adds an EventCurrentSeq key to the base attendee record.
 */
namespace Renvivik.Model
{
    public class EventCommunityAttendeeCurrentModel : EventCommunityAttendeeBaseModel
    {
        public int EventCurrentSeq { get; set; }

        public EventCommunityAttendeeCurrentModel() { }
    }
}
