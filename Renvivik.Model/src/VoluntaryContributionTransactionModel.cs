/*
 * Voluntary contribution within a debtor payment, written either as a donation or as a
 * general-ledger entry. Setting FundCode recomputes IsDonationFlag, and
 * CreateSubNodeVoluntaryContribution picks the node type from that flag.
 */
using Renvivik.Extensions;
using Renvivik.Interface;

namespace Renvivik.Model;

public class VoluntaryContributionTransactionModel : GLTransactionModel, IDonationTransactionProperties
{
	private string? _fundCode;

	public int ContributionNumber { get; set; }

	public bool IsDonationFlag { get; set; }
	public string? FundCode
	{
		get { return _fundCode; }
		set
		{
			_fundCode = value;
			// True when the fund code, with null read as empty and underscores removed, passes the
			// check. IsDonationFlag has its own public setter, so a later direct assignment
			// overrides this result.
			IsDonationFlag = StringX.IIsNullOrEmpty((_fundCode ?? "").Replace("_", ""), true) == false;
		}
	}

	public string? AppealCode { get; set; }

	public static System.Xml.Linq.XElement? CreateSubNodeVoluntaryContribution(VoluntaryContributionTransactionModel voluntaryContribution)
	{
		if (voluntaryContribution.IsDonationFlag)
		{
			// A temporary donation copies Receipt, Amount, FundCode and AppealCode so the standard
			// DonationPayment node can be built.
			return DonationTransactionModel.CreateSubNodeDonation(new DonationTransactionModel { Receipt = voluntaryContribution.Receipt, Amount = voluntaryContribution.Amount, FundCode = voluntaryContribution.FundCode, AppealCode = voluntaryContribution.AppealCode });
		}

		return GLTransactionModel.CreateSubNodeGeneralLedger(voluntaryContribution);
	}
}
