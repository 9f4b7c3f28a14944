/*
 * Holds the exclusive percentile result and the PERCENTILE.INC registration.
 * FunctionPercentileExcResult sorts ListNumbers and pads it with one value below the minimum and
 * one above the maximum. It rejects percentiles outside 1/(n+1) to n/(n+1) with #NUM! and passes
 * count + 1 to GetFinalValueCore. FunctionPercentileInc supplies only a name, a code and
 * parameters to FunctionPercentile.
 */
using System;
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
	#region FunctionPercentileExcResult
	public class FunctionPercentileExcResult : FunctionPercentileResult {
		public FunctionPercentileExcResult(WorkbookDataContext context) : base(context) { }
		public override VariantValue GetFinalValue() {
			if (ListNumbers.Count == 0)
				return VariantValue.ErrorNumber;
			// The list is sorted in place so that its ends are the minimum and maximum read next.
			ListNumbers.Sort();
			int count = ListNumbers.Count;
			// Appends max + 1 and then inserts min - 1 at the front, so 2, 4, 6 becomes 1, 2, 4,
			// 6, 7. Inserting first would shift the element that index count - 1 reads.
			ListNumbers.Add(ListNumbers[count - 1] + 1);
			ListNumbers.Insert(0, ListNumbers[0] - 1);
			int newCount = count + 1;
			// With three numbers newCount is 4, so only percentiles from 0.25 to 0.75 pass.
			if (Percentile < 1.0 / newCount || Percentile > (double)(newCount - 1) / newCount)
				return VariantValue.ErrorNumber;
			// GetFinalValueCore receives count + 1, one less than the padded list's length of
			// count + 2.
			return GetFinalValueCore(newCount);
		}
	}
	#endregion
	#region FunctionPercentileInc
	public class FunctionPercentileInc : FunctionPercentile {
		/// <summary>
		/// Built once per type and returned by Parameters for every instance.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get {
				return "PERCENTILE.INC";
			}
		}
		public override int Code {
			get {
				return 16458;
			}
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			// The data operand may be a reference, a single value or an array; the second operand
			// is the percentile.
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
		public override FunctionParameterCollection Parameters {
			get {
				return functionParameters;
			}
		}
	}
	#endregion
}
