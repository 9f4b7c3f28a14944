/*
 * Holds one saved online payment method for a debtor. Besides the integer IDs DebtorID,
 * DebtorStudentID and PaymentMethodSeq, every member is nullable, so an unset card, EFT or
 * auto-payment value stays null rather than taking a default. Card fields and EFT bank fields sit
 * side by side, and the class itself does not check which group is filled.
 */
namespace Renvivik.Model;

public class DebtorPaymentMethodsOnlineModel
{
	public int DebtorID { get; set; }

	public int DebtorStudentID { get; set; }

	public int PaymentMethodSeq { get; set; }

	public string? CRN { get; set; }

	public string? PaymentType { get; set; }

	public string? Drawer { get; set; }

	public bool? AllowAutoPaymentFlag { get; set; }

	public decimal? AutoPaymentSplitPercent { get; set; }

	public decimal? AutoPaymentSplitAmount { get; set; }

	public string? Comment { get; set; }

	public int? ModifiedByPortalID { get; set; }

	public string? Status { get; set; }

	public DateTime? ProcessedDate { get; set; }

	public int? DebtorActiveSeq { get; set; }

	public int? CreatedByID { get; set; }

	public int? OwnerID { get; set; }

	public string? CreditCardType { get; set; }

	public string? CreditCardReference { get; set; }

	public int? CreditCardExpiryMonth { get; set; }

	public int? CreditCardExpiryYear { get; set; }

	public string? CreditCardIssuingBank { get; set; }

	public int? OnlinePaymentMerchantsSeq { get; set; }

	public string? EFTAccountBSB { get; set; }

	public string? EFTAccountNumber { get; set; }

	public string? EFTBranchName { get; set; }

	public string? EFTBankName { get; set; }
}
