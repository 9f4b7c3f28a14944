/*
 * Computes the worksheet SIN function: the single-double-argument base calls GetNumericResult with
 * one double, and a parameter list with one value parameter describes the call.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionSin
	/// <summary>
	/// SIN: the argument is taken in radians. SIN(PI()) gives 1.2246467991473532E-16, not exactly
	/// 0.
	/// </summary>
	public class FunctionSin : WorksheetFunctionSingleDoubleArgumentBase {
		/// <summary>
		/// Built once per type by PrepareParameters and shared by every instance through the
		/// Parameters property.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "SIN"; } }
		public override int Code { get { return 15; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#region PrepareParameters
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
		#endregion
		protected override VariantValue GetNumericResult(double argument) {
			// For example, Math.Sin(Math.PI / 2) is 1.
			return Math.Sin(argument);
		}
	}
	#endregion
}
