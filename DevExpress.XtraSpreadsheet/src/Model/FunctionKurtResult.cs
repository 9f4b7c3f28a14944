/*
 * Computes sample excess kurtosis. Each converted value is stored in a list, and the
 * FunctionStdevResult base supplies Mean and Variance. GetFinalValue sums the fourth powers of the
 * standardized deviations and applies the bias-corrected formula.
 */
using System;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Utils;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.Office.History;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionKurtResult
	public class FunctionKurtResult : FunctionStdevResult {
		List<double> collection = new List<double> ();
		public FunctionKurtResult(WorkbookDataContext context) : base(context) { }
		public override bool ProcessConvertedValue(VariantValue value) {
			// The value is kept before the base call because the final sum needs every individual
			// value, not just running totals.
			collection.Add(value.NumericValue);
			return base.ProcessConvertedValue(value);
		}
		public override VariantValue GetFinalValue() {
			double n = collection.Count;
			// s is the square root of Variance over n - 1; every deviation below is divided by it.
			double s = Math.Sqrt(Variance / (n - 1));
			// With fewer than four values one of the divisors n - 1, n - 2 or n - 3 would be zero
			// or the count too small; s of zero would divide each deviation by zero. Both cases
			// give #DIV/0!.
			if (n < 4 || s == 0) //divided by 0
				return VariantValue.ErrorDivisionByZero; 	
			double add = 0;
			for (int i = 0; i < n; i++)
				add += Math.Pow((collection[i] - Mean) / s, 4);
			// For n = 4 the factor on the summed fourth powers is 4/3 * 5 / 2 / 1 = 10/3, and the
			// second member is 3 * 3 / 2 * 3 / 1 = 13.5.
			double firstMember = n / (n - 1) * (n + 1) / (n - 2) * add / (n - 3);
			double secondMember = 3 * (n - 1) / (n - 2) * (n - 1) / (n - 3);
			return (VariantValue)(firstMember - secondMember);
		}
	}
	#endregion
}
