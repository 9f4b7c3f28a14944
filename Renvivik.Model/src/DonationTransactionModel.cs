/*
 * Builds the import XML for a donation. The constructor sets the transaction type to Donation.
 * CreateRenvivikImportXML appends one DonationPayment node to the root built by the base class,
 * then stores the serialized root on Receipt. CreateSubNodeDonation is static so other models,
 * such as voluntary contributions flagged as donations, can build the same node from a temporary
 * instance.
 */
using System.Xml.Linq;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;
using Renvivik.Interface;

namespace Renvivik.Model;

public class DonationTransactionModel : TransactionModel, IDonationTransactionProperties
{
	public string? FundCode { get; set; }
	public string? AppealCode { get; set; }


	/// <summary>
	/// Create Donation Txn
	/// </summary>
	public DonationTransactionModel()
	{
		TransactionType = PortalGlobal.TransactionType.Donation;
	}

	#region Create Xml

	protected override XElement? CreateRenvivikImportXML(int id, string? drawer)
	{
		var elemRoot = base.CreateRenvivikImportXML(id, drawer);

		XElement? donation = DonationTransactionModel.CreateSubNodeDonation(this);
		elemRoot!.Add(donation);

		Receipt.RenvivikImportXML = renvivikXMLRootNode!.IToString();

		return renvivikXMLRootNode;
	}

	/// <summary>
	/// Receipt must be set. ReceiptAmount is Amount minus SurchargeAmount, so 50 with a surcharge
	/// of 1 gives 49.
	/// </summary>
	public static XElement CreateSubNodeDonation(DonationTransactionModel donation)
	{
		return new XElement("DonationPayment",
			new XAttribute("ReceiptID", donation.Receipt!.ID),
			new XAttribute("ReceiptDate", donation.Receipt!.Date.ToString("dd/MM/yyyy")),
			new XAttribute("ReceiptAmount", donation.Amount - donation.SurchargeAmount),
			new XAttribute("ReceiptFundCode", donation.FundCode!.IToString()),
			new XAttribute("ReceiptAppealCode", donation.AppealCode!.IToString()),
			new XAttribute("ReceiptComments", donation.Receipt!.Comment!.IToString()));
	}

	#endregion Create Xml
}
