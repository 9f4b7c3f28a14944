/*
 * Implements IMSUB. It subtracts the second complex argument from the first and gives the result a
 * suffix that both arguments agree on.
 */
using System.Numerics;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionImSub : WorksheetFunctionTwoComplexArgumentsBase {
		public override string Name { get { return "IMSUB"; } }
		public override int Code { get { return 396; } }

		protected override VariantValue EvaluateArguments(SpreadsheetComplex argument1, SpreadsheetComplex argument2, WorkbookDataContext context) {
			char suffix = GetConsistentSuffix(argument1, argument2);
			// char.MinValue is the signal from GetConsistentSuffix that no common suffix exists,
			// and the function returns the number error.
			if (suffix == char.MinValue)
				return VariantValue.ErrorNumber;
			// The order matters: argument1 minus argument2.
			Complex result = Complex.Subtract(argument1.Value, argument2.Value);
			SpreadsheetComplex sresult = new SpreadsheetComplex() { Value = result, Suffix = suffix };
			return sresult.ToVariantValue(context);
		}
	}
}
