/*
 * Evaluates the worksheet SQRT function: the base passes GetNumericResult one double, which is
 * checked for sign before Math.Sqrt runs.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionSqrt
	/// <summary>
	/// SQRT: negative inputs give #NUM! rather than NaN.
	/// </summary>
	public class FunctionSqrt : WorksheetFunctionSingleDoubleArgumentBase {
		/// <summary>
		/// Static, so PrepareParameters runs once for the type and every instance returns the same
		/// collection.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "SQRT"; } }
		public override int Code { get { return 20; } }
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
			// Only strictly negative values are rejected, so 0 gives 0.
			if (argument < 0)
				return VariantValue.ErrorNumber;
			// For example, 16 gives 4 and 2 gives 1.4142135623730951.
			return Math.Sqrt(argument);
		}
	}
	#endregion
}
