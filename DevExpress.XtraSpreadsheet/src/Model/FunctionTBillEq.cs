/*
 * Supplies the TBILLEQ step to FunctionTBillBase, turning days and discount rate into a result by
 * one of two formulas. The formula is chosen by whether daysPassed is at most 182.
 */
#region #Using Directives
using System;
using static DevExpress.XtraSpreadsheet.Model.ConditionalFormatting;
#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionTBillEq
	public class FunctionTBillEq : FunctionTBillBase {
		public override string Name { get { return "TBILLEQ"; } }
		public override int Code { get { return 438; } }
		protected override VariantValue GetResult(double daysPassed, double discountRate) {
			double multiplied = daysPassed * discountRate;
			bool containsSourceDateOrLess182 = daysPassed <= 182d;
			bool product360 = multiplied == 360d;
			// A product of exactly 360 is allowed only at 182 days or fewer, where result becomes
			// 0.
			if ( multiplied > 360d || (product360 && !containsSourceDateOrLess182))
				return VariantValue.ErrorNumber;
			double result = product360 ? 0d : discountRate / ( 360d - multiplied );
			if (containsSourceDateOrLess182)
				return (VariantValue)(result * 365d);
			// Exactly 366 days counts as one full year; any other period over 182 days is divided
			// by 365.
			double yearFrac = daysPassed == 366d ? 1d : daysPassed / 365d;
			double sqrtValue = yearFrac * yearFrac + ( 2d * yearFrac - 1d ) * daysPassed * result;
			return (VariantValue)(( -2d * yearFrac + 2d * Math.Sqrt( sqrtValue ) ) / ( 2d * yearFrac - 1d ));
		}
		
	}
	#endregion
}
