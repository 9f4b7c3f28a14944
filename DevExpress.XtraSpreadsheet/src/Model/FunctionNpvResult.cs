/*
 * Sums values discounted by (1 + rate) raised to each value's 1-based position, so Rate must be
 * set before values arrive. Example: rate 0.1 with values 110 and then 121 gives 100 + 100 = 200.
 */
using System;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionNpvResult
	public class FunctionNpvResult : FunctionSumResultBase {
		#region Fields
		double rate;
		double count;
		double result;
		#endregion
		public FunctionNpvResult(WorkbookDataContext context) : base(context) { }
		#region Properties
		internal double Rate { set { this.rate = value; } }
		#endregion
		public override bool ProcessConvertedValue(VariantValue value) {
			// With rate -1 the divisor would be zero, so values are skipped and count does not
			// advance.
			if (rate != -1)
				result += (double)value.NumericValue / Math.Pow(1 + rate, ++count);
			return true;
		}
		public override VariantValue GetFinalValue() {
			return (VariantValue)result;
		}
	}
	#endregion
}
