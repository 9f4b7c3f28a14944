/*
 * Implements DEVSQ, the sum of squared deviations from the mean. FunctionDevsq takes a first and
 * further reference, value or array operands and passes their values to a FunctionDevsqResult it
 * creates. That result extends FunctionAverageResult, so the base tracks Count and Average, and it
 * also keeps every value in a list. On completion it sums the square of each value's distance from
 * Average.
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
	#region FunctionDevsq
	public class FunctionDevsq : WorksheetGenericFunctionBase {
		/// <summary>
		/// Created once per type and returned by Parameters for every instance.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get {
				return "DEVSQ";
			}
		}
		public override int Code {
			get {
				return 318;
			}
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			// The second parameter carries the NonRequiredUnlimited option, which sets the
			// trailing data operands apart from the required first one.
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return parameters;
		}
		public override FunctionParameterCollection Parameters {
			get {
				return functionParameters;
			}
		}
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Supplies the accumulator; returning FunctionDevsqResult is what gives DEVSQ its own
		/// final value.
		/// </summary>
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionDevsqResult(context);
		}
	}
	#endregion
	#region FunctionDevsqResult
	public class FunctionDevsqResult : FunctionAverageResult {
		/// <summary>
		/// Holds every processed value, because the deviations can only be taken once the final
		/// Average is known.
		/// </summary>
		List<double> values = new List<double>();
		public FunctionDevsqResult(WorkbookDataContext context)
			: base(context) {
		}
		public override bool ProcessConvertedValue(VariantValue value) {
			// The base call updates Count and Average; its return value is ignored, and this
			// method always returns true.
			base.ProcessConvertedValue(value);
			values.Add(value.NumericValue);
			return true;
		}
		public override VariantValue GetFinalValue() {
			double devsq = 0.0;
			// When no value was processed the result is #NUM! rather than zero.
			if (Count == 0)
				return VariantValue.ErrorNumber;
			// The loop runs to Count, so the base must count exactly the values appended to the
			// list. Example: 2, 4 and 6 have Average 4 and give 4 + 0 + 4 = 8.
			for (int i = 0; i < Count; i++)
				devsq += (values[i] - Average) * (values[i] - Average);
			return (VariantValue)devsq;
		}
	}
	#endregion
}
