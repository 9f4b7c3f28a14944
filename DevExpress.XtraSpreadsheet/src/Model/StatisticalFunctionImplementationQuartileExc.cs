/*
 * Implements QUARTILE.EXC by reusing the exclusive percentile code. FunctionQuartileExc registers
 * the name, code and two operands and creates a FunctionQuartileExcResult. That result turns the
 * quartile number into a percentile, and FunctionPercentileExcResult then sorts, pads and
 * range-checks the data.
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
	#region FunctionQuartileExc
	public class FunctionQuartileExc : FunctionQuartile {
		/// <summary>
		/// Created once per type and shared by all instances through Parameters.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get {
				return "QUARTILE.EXC";
			}
		}
		public override int Code {
			get {
				return 16459;
			}
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
		public override FunctionParameterCollection Parameters {
			get {
				return functionParameters;
			}
		}
		/// <summary>
		/// Returning the quartile-specific result is what routes the second operand through
		/// SetPercentile below.
		/// </summary>
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionQuartileExcResult(context);
		}
	}
	#endregion
	#region FunctionQuartileExcResult
	public class FunctionQuartileExcResult : FunctionPercentileExcResult {
		public FunctionQuartileExcResult(WorkbookDataContext context) : base(context) { }
		protected internal override VariantValue SetPercentile(double value) {
			// The quartile number is floored, so 2.7 selects quartile 2 and 4.5 selects 4.
			// Anything that floors below 0 or above 4 gives #NUM!.
			double n = Math.Floor(value);
			if (n < 0 || n > 4)
				return VariantValue.ErrorNumber;
			// Quartile n becomes percentile n / 4, so 1 maps to 0.25. Quartiles 0 and 4 map to 0
			// and 1, which the exclusive range check in GetFinalValue rejects for any data size.
			Percentile = n / 4;
			// Empty marks success; the only other result is #NUM! for an out-of-range quartile.
			return VariantValue.Empty;
		}
	}
	#endregion
}
