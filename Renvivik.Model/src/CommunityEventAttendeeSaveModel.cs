using Renvivik.Common;
using Renvivik.Interface;


// If we looked through the database, you would find that in the data model for events /
// collection of money etc. The detail/"value" of the transaction is not linked to a
// sequence number, it must be read through as a business line. This makes it very hard to
// link e.g. a collection of money for sanitry items to the items a student registered for.
// To remedy this we are requiring the user to add all the users requirements in one go,
// this will allow easier linking in our database between a transaction and the actual transaction
// detail.
namespace Renvivik.Model
{
	#region - Community -
	/// <summary>
	/// Attendee save payload for a past event. Both the primary and spouse requirements, and every
	/// custom attribute, arrive in one object so they can be linked to a single transaction.
	/// </summary>
	public class CommunityEventAttendeeSavePastModel : EventCommunityAttendeeBaseModel
	{
		#region - Requirement Objects -
		public CommunityOtherRequirements PrimaryOtherRequirements { set; get; }
		public CommunityOtherRequirements SpouseOtherRequirements { set; get; }
		#endregion

		#region - Custimisable items -
		public EventCommunityAttributePastModel[] EventAttributes { set; get; }
		#endregion

	}

	/// <summary>
	/// Same payload for a current event. EventCurrentSeq selects which current event the attendee
	/// is saved against.
	/// </summary>
	public class CommunityEventAttendeeSaveCurrentModel : EventCommunityAttendeeBaseModel
	{
		public int EventCurrentSeq { set; get; }

		#region - Requirement Objects -
		public CommunityOtherRequirements PrimaryOtherRequirements { set; get; }
		public CommunityOtherRequirements SpouseOtherRequirements { set; get; }
		#endregion

		#region - Custimisable items -
		public EventCommunityAttributeCurrentModel[] EventAttributes { set; get; }
		#endregion
	}
	#endregion   
}
