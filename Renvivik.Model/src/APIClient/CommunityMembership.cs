/*
 * Links a member to a MembershipType with view, update, insert and delete flags, a display flag,
 * an optional background colour and an appointment-insert flag.
 */
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunityMembership
    {
        public int ID { get; set; }
        public MembershipType MembershipType { get; set; }
        public bool SecurityViewFlag { get; set; }
        public bool SecurityUpdateFlag { get; set; }
        public bool SecurityInsertFlag { get; set; }
        public bool SecurityDeleteFlag { get; set; }
        public bool DisplayFlag { get; set; }
        public int? BackgroundColor { get; set; }
        public bool InsertAppointmentFlag { get; set; }
    }
}
