namespace Renvivik.Model
{
    /// <summary>
    /// Base data type for attributes attached to attendees
    /// </summary>
    public class EventCommunityAttributePastModel : EventCommunityAttributeBaseModel
    { }
}
