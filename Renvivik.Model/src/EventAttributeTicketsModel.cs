/*
 * Ticket event attribute with price, quantity and cost fields. Only Quantity and TotalCost are
 * written to the Attribute XML, and Quantity also feeds EventTransactionModel.TicketQuantity.
 */
namespace Renvivik.Model;

public class EventAttributeTicketsModel : EventAttributeModel
{
	public decimal UnitPrice { get; set; }

	public int CommunityEventsCurrentContributesSeq { get; set; }

	public int Quantity { get; set; }

	public int QuantityAlreadyPurchased { get; set; }

	public bool? OverrideExtendedCostFlag { get; set; }

	public decimal OverrideExtendedCost { get; set; }

	public decimal ExtendedCost { get; set; }

	public decimal TotalCost { get; set; }
}
