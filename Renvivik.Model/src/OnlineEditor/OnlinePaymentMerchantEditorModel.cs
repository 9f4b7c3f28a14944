/*
 * Pairs an online payment merchant's sequence key with its description.
 */
namespace Renvivik.Model.OnlineEditor
{
	public class OnlinePaymentMerchantEditorModel
	{
		public int OnlinePaymentMerchantsSeq { get; set; }
		public string Description { get; set; }
	}
}
