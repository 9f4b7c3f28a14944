/*
 * Implements PHI as a one-argument worksheet function. The argument is converted to a number, and
 * a conversion error is passed straight through. Otherwise the number is handed to
 * FunctionNormDist.GetResult with the flag false, and its result is returned as the value.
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
	#region FunctionPhi
	public class FunctionPhi : WorksheetFunctionSingleArgumentBase {
		/// <summary>
		/// Built once per type and shared by every instance through Parameters.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get {
				return "PHI";
			}
		}
		public override int Code {
			get {
				return 16424;
			}
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			// A single value operand, the point at which PHI is evaluated.
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
		public override FunctionParameterCollection Parameters {
			get {
				return functionParameters;
			}
		}
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Only conversion errors are checked; any number, including zero and negatives, goes to
		/// FunctionNormDist.GetResult, which computes the result.
		/// </summary>
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			VariantValue value = argument.ToNumeric(context);
			if (value.IsError)
				return value;
			return (VariantValue)FunctionNormDist.GetResult(value.NumericValue, false);
		}
	}
	#endregion
}
