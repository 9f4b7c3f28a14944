/*
 * Implements STANDARDIZE, which returns (x - mean) / standard deviation from three value
 * arguments. All three are converted to numbers before any check, and errors are reported in
 * argument order so the first failing argument wins. A non-positive deviation gives #NUM! instead
 * of being used as a divisor.
 */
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
	#region FunctionStandardize
	public class FunctionStandardize : WorksheetFunctionBase {
		/// <summary>
		/// Built once per type and shared by every instance through Parameters.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get {
				return "STANDARDIZE";
			}
		}
		public override int Code {
			get {
				return 297;
			}
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			// The three operands in order are x, the mean and the standard deviation, each a
			// single value.
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
		public override FunctionParameterCollection Parameters {
			get {
				return functionParameters;
			}
		}
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			// Converting all three first still reports the earliest error, because the checks
			// below run in argument order.
			VariantValue arg1 = arguments[0].ToNumeric(context);
			VariantValue arg2 = arguments[1].ToNumeric(context);
			VariantValue arg3 = arguments[2].ToNumeric(context);
			if (arg1.IsError)
				return arg1;
			if (arg2.IsError)
				return arg2;
			if (arg3.IsError)
				return arg3;
			// A zero deviation would divide by zero and a negative one is rejected too. With valid
			// input, x = 10, mean = 4, deviation = 2 gives (10 - 4) / 2 = 3.
			if (arg3.NumericValue <= 0)
				return VariantValue.ErrorNumber;
			return (VariantValue)((arg1.NumericValue - arg2.NumericValue) / arg3.NumericValue);
		}
	}
	#endregion
}
