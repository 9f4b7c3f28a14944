/*
 * Supplies the DISC formula to a base class that passes in price, redemption and year fraction.
 */
#region #Using Directives
using static DevExpress.XtraSpreadsheet.Model.ConditionalFormatting;

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionDisc
	public class FunctionDisc : FunctionsUsingYearFracBase {
		public override string Name { get { return "DISC"; } }
		public override int Code { get { return 435; } }
		protected override VariantValue GetFinalResult(double price, double redemption, double yearFrac) {
			// Example: price 97, redemption 100 and yearFrac 0.5 give 3 / 50 = 0.06.
			return (VariantValue) ((redemption - price) / (redemption * yearFrac));
		}
	}
	#endregion  
}
