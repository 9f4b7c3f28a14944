/*
 * Builds the import XML for an event payment by adding an Event node, with its chosen attributes,
 * inside the GL payment node that the base class produces. The constructor sets the transaction
 * type to Event. CreateRenvivikImportXML finds Receipt/GLPayment under the base root, attaches the
 * node from CreateSubNodeEventAttributes and stores the serialized root on Receipt. Ticket,
 * checkbox and textfield selections live in three nullable dictionaries, and TicketQuantity
 * derives the ticket count from the first of them.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;

namespace Renvivik.Model;

public class EventTransactionModel : GLTransactionModel
{
	public int EventsSeq { get; set; }

	public string? EventCode { get; set; }

	public string? EventStatusCodeTable { get; set; }

	public string? EventStatusCodeXML { get; set; }

	public string? InviteeName { get; set; }

	public int InviteeID { get; set; }

	/// <summary>
	/// Sums Quantity over all ticket attributes and returns 0 when the dictionary is null; tickets
	/// of 2 and 3 give 5. The sum is recomputed on each read.
	/// </summary>
	public int TicketQuantity
	{
		get
		{
			var iTicketQuantity = 0;

			if (TicketAttributesList is not null)
			{
				foreach (var ticket in TicketAttributesList.Values)
				{
					iTicketQuantity += ticket.Quantity;
				}
			}

			return iTicketQuantity;
		}
	}

	public int CommunityEventsTicketsSeq { get; set; }

	public Dictionary<int, EventAttributeTicketsModel>? TicketAttributesList { get; set; }

	public Dictionary<int, EventAttributeCheckboxModel>? CheckboxAttributesList { get; set; }

	public Dictionary<int, EventAttributeTextfieldModel>? TextfieldAttributesList { get; set; }

	/// <summary>
	/// Create Event Txn
	/// </summary>
	public EventTransactionModel()
	{
		TransactionType = PortalGlobal.TransactionType.Event;
	}

	#region Create Xml

	protected override XElement? CreateRenvivikImportXML(int id, string? drawer)
	{
		var elemRoot = base.CreateRenvivikImportXML(id, drawer);

		var eventTran = this;

		// The base root must contain a Receipt element with a GLPayment child; if either is
		// missing, the chained Element call throws NullReferenceException.
		elemRoot!.Element("Receipt")!.Element("GLPayment")!.Add(CreateSubNodeEventAttributes(eventTran));

		Receipt.RenvivikImportXML = renvivikXMLRootNode!.IToString();

		return renvivikXMLRootNode;
	}

	/// <summary>
	/// Works only from the passed transaction, not from this instance. Dictionary keys are not
	/// written: each value becomes one Attribute child, tickets first, then checkboxes, then
	/// textfields, and a null dictionary adds nothing. XAttribute throws ArgumentNullException on a
	/// null value, so EventCode, EventStatusCodeXML and each textfield Comment must be set.
	/// </summary>
	public XElement CreateSubNodeEventAttributes(EventTransactionModel eventTranasction)
	{
		var elemEvent = new XElement("Event",
			new XAttribute("EventsSeq", eventTranasction.EventsSeq),
			new XAttribute("EventCode", eventTranasction.EventCode),
			new XAttribute("InviteeID", eventTranasction.InviteeID.IToString()),
			new XAttribute("CommunityCurrEventStatusCode", eventTranasction.EventStatusCodeXML),
			new XAttribute("CommunityEventsTicketsSeq", eventTranasction.CommunityEventsTicketsSeq));

		// Start: Ticket attributes section
		var evtTicketAttr = eventTranasction.TicketAttributesList;

		if (evtTicketAttr is not null)
		{
			foreach (var eventKVP in evtTicketAttr)
			{
				var attribute = eventKVP.Value;
				// Ticket attributes write only Quantity and TotalCost; UnitPrice and the extended
				// costs are left out of the XML.
				var elemAttribute = new XElement("Attribute",
					new XAttribute("EventAttributesSeq", attribute.AttributesSeq),
					new XAttribute("EventAttributesMasterSeq", attribute.AttributesMasterSeq),
					new XAttribute("Description", attribute.Description!.IToString()),
					new XAttribute("Type", attribute.Type!.IToString()),
					new XAttribute("Quantity", attribute.Quantity),
					new XAttribute("TotalCost", attribute.TotalCost));
				elemEvent.Add(elemAttribute);
			}
		}
		// End: Ticket attributes section

		// Start: Checkbox attributes section
		Dictionary<int, EventAttributeCheckboxModel>? evtCheckboxAttr = eventTranasction.CheckboxAttributesList;

		if (evtCheckboxAttr is not null)
		{
			foreach (var eventKVP in evtCheckboxAttr)
			{
				var attribute = eventKVP.Value;
				// XAttribute writes the bool Flag in lowercase, as true or false.
				var elemAttribute = new XElement("Attribute",
					new XAttribute("EventAttributesSeq", attribute.AttributesSeq),
					new XAttribute("EventAttributesMasterSeq", attribute.AttributesMasterSeq),
					new XAttribute("Description", attribute.Description!.IToString()),
					new XAttribute("Type", attribute.Type!.IToString()),
					new XAttribute("Flag", attribute.Flag));
				elemEvent.Add(elemAttribute);
			}
		}
		// End: Checkbox attributes section

		// Start: Textfield attributes section
		Dictionary<int, EventAttributeTextfieldModel>? evtTextfieldAttr = eventTranasction.TextfieldAttributesList;

		if (evtTextfieldAttr is not null)
		{
			foreach (var eventKVP in evtTextfieldAttr)
			{
				var attribute = eventKVP.Value;
				var elemAttribute = new XElement("Attribute",
					new XAttribute("EventAttributesSeq", attribute.AttributesSeq),
					new XAttribute("EventAttributesMasterSeq", attribute.AttributesMasterSeq),
					new XAttribute("Description", attribute.Description!.IToString()),
					new XAttribute("Type", attribute.Type!.IToString()),
					new XAttribute("Comment", attribute.Comment));
				elemEvent.Add(elemAttribute);
			}
		}
		// End: Textfield attributes section

		return elemEvent;
	}

	#endregion Create Xml
}
