/*
 * Extends EventCommunityAttributeBaseModel with one sequence property and an empty constructor.
 */
using Renvivik.Common;

namespace Renvivik.Model
{
    public class EventCommunityAttributeCurrentModel : EventCommunityAttributeBaseModel
    {
        public int CommunityEventsCurrentAttriubtesSeq { get; set; }

        public EventCommunityAttributeCurrentModel() { }
    }
}
