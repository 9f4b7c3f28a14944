/*
 * Builds the import XML for a pledge receipt. Because the base class is DonationTransactionModel,
 * the base call runs the donation override first. The root therefore gains a DonationPayment node
 * with Receipt attributes and then a second DonationPayment node with Pledge attributes. The
 * serialized root is stored on Receipt again after both nodes are added.
 */
using System.Xml.Linq;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;

namespace Renvivik.Model;

public class PledgeTransactionModel : DonationTransactionModel
{
	/// <summary>
	/// Create Pledge Txn
	/// </summary>
	public PledgeTransactionModel()
	{
		TransactionType = PortalGlobal.TransactionType.PledgeReceipt;
	}

	#region Create Xml

	protected override XElement? CreateRenvivikImportXML(int communityID, string? drawer)
	{
		var elemRoot = base.CreateRenvivikImportXML(communityID, drawer);

		var pledgeReceiptElem = PledgeTransactionModel.CreateSubNodePledgeReceipt(this);
		elemRoot!.Add(pledgeReceiptElem);

		Receipt.RenvivikImportXML = renvivikXMLRootNode!.IToString();

		return renvivikXMLRootNode;
	}

	public static XElement CreateSubNodePledgeReceipt(PledgeTransactionModel pledge)
	{
		var elemDonationPlayment = new XElement("DonationPayment",
			new XAttribute("PledgeID", pledge.Receipt!.ID),
			new XAttribute("PledgeDate", pledge.Receipt!.Date.ToString("dd/MM/yyyy")),
			new XAttribute("PledgeAmount", pledge.Amount - pledge.SurchargeAmount),
			new XAttribute("PledgeFundCode", pledge.FundCode!.IToString()),
			new XAttribute("PledgeComments", pledge.Receipt!.Comment!.IToString()));

		// PledgeAppealCode is added only when the appeal code, with null read as empty and
		// underscores removed, passes the check. The value written keeps its underscores, so A_1
		// is tested as A1 but written as A_1.
		if ((pledge.AppealCode ?? "").Replace("_", "").IIsNullOrEmpty(true) == false)
		{
			elemDonationPlayment.Add(new XAttribute("PledgeAppealCode", pledge.AppealCode));
		}

		return elemDonationPlayment;
	}

	#endregion Create Xml
}
