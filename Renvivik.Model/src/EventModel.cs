/*
 * Describes an event as offered for payment: its identifiers, sold-out and quantity-editable
 * flags, ticket limits, and four nullable dictionaries keyed by int that hold payment options and
 * the ticket, checkbox and textfield attributes. The three attribute dictionaries use the same
 * value types as those on EventTransactionModel, whose contents are serialized into the import
 * XML.
 */
namespace Renvivik.Model;

public class EventModel
{
	public int EventsSeq { get; set; }

	public int CommunityID { get; set; }

	public int OnlinePaymentOptionLevelThreeSeq { get; set; }

	public string? EventDescription { get; set; }

	public bool IsQuantityEditableFlag { get; set; }

	public bool IsTicketsSoldOutFlag { get; set; }

	public string? InviteeName { get; set; }

	public Dictionary<int, OnlinePaymentOptionLevelThreeModel>? OptionsLevelThreeModelList { get; set; }

	public Dictionary<int, EventAttributeTicketsModel>? EventTicketsAttributesList { get; set; }

	public Dictionary<int, EventAttributeCheckboxModel>? EventCheckboxesAttributesList { get; set; }

	public Dictionary<int, EventAttributeTextfieldModel>? EventTextfieldsAttributesList { get; set; }

	public int MaximumTicketsPerAttendee { get; set; }

	public int TicketsAvailable { get; set; }

	public int MaxAttendance { get; set; }
}
