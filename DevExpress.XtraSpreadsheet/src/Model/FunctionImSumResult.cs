/*
 * Running accumulator for IMSUM. Each complex argument is added to Result through SetResultValue,
 * and an empty value returns Break instead of being treated as zero.
 */
using System.Numerics;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionImSumResult : FunctionMultiArgImResult {
		public FunctionImSumResult(WorkbookDataContext context)
			: base(context) {
		}

		protected override bool PerformAction(SpreadsheetComplex argument) {
			SetResultValue(Complex.Add(Result.Value, argument.Value));
			return true;
		}

		protected override TriStateFlowControlValue EmptyValueAction() {
			return TriStateFlowControlValue.Break;
		}
	}
}
