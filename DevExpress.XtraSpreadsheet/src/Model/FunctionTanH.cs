/*
 * GetNumericResult receives a double and maps it with Math.Tanh, with no range check or error
 * branch. The one-slot parameter list is built once by PrepareParameters and shared through
 * Parameters.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	/// <summary>
	/// TANH passes its argument to Math.Tanh.
	/// </summary>
	public class FunctionTanH : WorksheetFunctionSingleDoubleArgumentBase {
		#region Static Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "TANH"; } }
		public override int Code { get { return 231; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		/// <summary>
		/// Large inputs saturate: Math.Tanh(20) already rounds to exactly 1.0 as a double, and -20
		/// gives -1.0.
		/// </summary>
		protected override VariantValue GetNumericResult(double argument) {
			// Math.Tanh stays within -1..1 for every finite input, so this never overflows.
			return Math.Tanh(argument);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
}
