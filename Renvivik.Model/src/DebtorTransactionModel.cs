/*
 * Builds the import XML for a debtor payment that may carry voluntary contributions. The
 * constructor fixes the transaction type to Debtor and stores the debtor and student IDs.
 * CreateRenvivikImportXML extends the root built by the base class with one node per contribution,
 * then a DebtorPayment node, and stores the serialized root on Receipt. Contributions are paid out
 * of the same Amount, so their total is taken off before the debtor node is written.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;

namespace Renvivik.Model;

public class DebtorTransactionModel : TransactionModel
{
	/// <summary>
	/// Saved payment method
	/// </summary>
	public int DebtorPaymentMethodsOnlineSeq { get; set; }

	public int DebtorID { get; set; }

	public int DebtorStudentID { get; set; }


	// Voluntary contributions/donations
	public List<VoluntaryContributionTransactionModel>? VoluntaryContributionList { get; set; }

	public DebtorTransactionModel(int debtorID, int debtorStudentID)
	{
		TransactionType = PortalGlobal.TransactionType.Debtor;

		DebtorID = debtorID;
		DebtorStudentID = debtorStudentID;
	}

	#region Create Xml

	protected override XElement? CreateRenvivikImportXML(int communityID, string? drawer)
	{
		var elemRoot = base.CreateRenvivikImportXML(communityID, drawer);

		XElement? debtorReceipt = null;

		var debtorTran = this;

		List<VoluntaryContributionTransactionModel>? vc = debtorTran.VoluntaryContributionList;
		var vcCount = vc?.Count ?? 0;

		var totalVoluntaryContibution = 0.0M;
		var debtorPaymentAmount = debtorTran.Amount;

		// vcCount is zero when the list is null, so inside this branch vc is non-null.
		if (vcCount > 0)
		{
			var voluntaryContributionXmlNodes = new List<XElement?>();

			for (var ii = 0; ii < vcCount; ii++)
			{
				VoluntaryContributionTransactionModel? vcItem = vc![ii];
				// Each contribution takes the debtor's receipt, so its node is built from the same
				// receipt details.
				vcItem.Receipt = debtorTran.Receipt;
				decimal vctAmount = vcItem.Amount;
				totalVoluntaryContibution += vctAmount;

				XElement? vcitemElement = VoluntaryContributionTransactionModel.CreateSubNodeVoluntaryContribution(vcItem);
				voluntaryContributionXmlNodes.Add(vcitemElement);
			}

			// Example: an Amount of 100 with contributions of 10 and 5 leaves 85 for the debtor
			// node.
			debtorPaymentAmount -= totalVoluntaryContibution;  // remove voluntary amount(s) from debtor amount
			debtorReceipt = DebtorTransactionModel.CreateSubNodeDebtor(debtorTran, debtorPaymentAmount, debtorTran.DebtorID);

			// Contribution nodes are added before the debtor node, so they come before it in the
			// root.
			foreach (XElement item in voluntaryContributionXmlNodes)
			{
				elemRoot!.Add(item);
			}

		}
		else
		{
			debtorReceipt = DebtorTransactionModel.CreateSubNodeDebtor(debtorTran, debtorPaymentAmount, debtorTran.DebtorID);
		}

		elemRoot!.Add(debtorReceipt);

		Receipt.RenvivikImportXML = renvivikXMLRootNode!.IToString();

		return renvivikXMLRootNode;
	}

	/// <summary>
	/// TransactionAmount is the given amount less SurchargeAmount; continuing the example, a
	/// surcharge of 2 writes 83. Receipt must be set, because its Date is read.
	/// </summary>
	public static XElement CreateSubNodeDebtor(DebtorTransactionModel debtorTransaction, decimal amount, int debtorID)
	{
		return new XElement("DebtorPayment",
			new XAttribute("TransactionDate", debtorTransaction.Receipt!.Date.ToString("dd/MM/yyyy")),
			new XAttribute("TransactionAmount", amount - debtorTransaction.SurchargeAmount),
			new XAttribute("TransactionType", string.Empty),
			new XAttribute("DebtorStudentID", debtorTransaction.DebtorStudentID),
			new XAttribute("DebtorID", debtorID));
	}

	#endregion Create Xml
}
