/*
 * Accumulates a harmonic mean. Each converted value adds its reciprocal to sum and increments
 * count. GetFinalValue returns count divided by sum, or #N/A when nothing was counted.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Utils;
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
	#region FunctionHarMeanResult
	public class FunctionHarMeanResult : FunctionSumResultBase {
		public FunctionHarMeanResult(WorkbookDataContext context) : base(context) { }
		double sum = 0.0;
		int count = 0;
		public override bool ShouldProcessValueCore(VariantValue value) {
			// Inside arrays or ranges only numeric values are processed, while direct arguments
			// always go on to conversion.
			return !ArrayOrRangeProcessing || value.IsNumeric;
		}
		public override bool ProcessConvertedValue(VariantValue value) {
			// Empty, zero or negative values set the #NUM! error on the result. For valid input 1,
			// 2 and 4 the final value is 3 / (1 + 0.5 + 0.25) = 1.714...
			if (value.IsEmpty || value.NumericValue <= 0)
				Error = VariantValue.ErrorNumber;
			sum += 1 / value.NumericValue;
			count++;
			return true;
		}
		public override VariantValue GetFinalValue() {
			if (count == 0)
				return VariantValue.ErrorValueNotAvailable;
			return (VariantValue)(count / sum);
		}
	}
	#endregion
}
