/*
 * Supplies the TBILLYIELD formula to FunctionTBillBase and does no range check of its own here.
 */
#region #Using Directives
using static DevExpress.XtraSpreadsheet.Model.ConditionalFormatting;
#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionTBillYield
	public class FunctionTBillYield : FunctionTBillBase {
		public override string Name { get { return "TBILLYIELD"; } }
		public override int Code { get { return 440; } }
		protected override VariantValue GetResult(double daysPassed, double price) {
			// Example: price 98 over 90 days gives 2 * 360 / 8820 ≈ 0.0816.
			return (VariantValue) ( ( 100d - price ) * 360d / ( price * daysPassed ) );
		}
	}
	#endregion
}
