namespace Renvivik.Model
{
    /// <summary>
    /// Data type for saving ICommunityEventAttendee items
    /// </summary>
    public class CommunityEventAttendeeSaveBaseModel : EventCommunityAttendeeBaseModel
    {
        /// <summary>
        /// Other Requirements data for the Person
        /// </summary>
        public CommunityOtherRequirements PrimaryOtherRequirements { get; set; }
        /// <summary>
        /// Other Requirements data for the Person as second parent/guardian
        /// </summary>
        public CommunityOtherRequirements SpouseOtherRequirements { get; set; }
        /// <summary>
        /// Attributes for this attendee
        /// </summary>
        public EventCommunityAttributeBaseModel[] EventAttributes { get; set; }

    }
}
