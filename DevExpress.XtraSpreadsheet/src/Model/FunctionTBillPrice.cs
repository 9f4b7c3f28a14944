/*
 * Computes TBILLPRICE as 100 * (1 - daysPassed * discountRate / 360) and rejects products over 360
 * with ErrorNumber.
 */
#region #Using Directives
using static DevExpress.XtraSpreadsheet.Model.ConditionalFormatting;
#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionTBillPrice
	public class FunctionTBillPrice : FunctionTBillBase {
		public override string Name { get { return "TBILLPRICE"; } }
		public override int Code { get { return 439; } }
		protected override VariantValue GetResult(double daysPassed, double discountRate) {
			double multiplied = daysPassed * discountRate;
			if (multiplied > 360d)
				return VariantValue.ErrorNumber;
			// Example: 90 days at 0.08 gives 7.2 / 360 = 0.02, so the price is 98.
			return (VariantValue) (100d*( 1d - multiplied / 360d ));
		}
	}
	#endregion
}
