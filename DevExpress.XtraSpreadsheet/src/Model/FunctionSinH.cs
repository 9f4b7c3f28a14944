/*
 * Implements SINH, code 229, by applying Math.Sinh to the single number that the double-argument
 * base class extracts from the argument.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionSinH : WorksheetFunctionSingleDoubleArgumentBase {
		#region Static Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "SINH"; } }
		public override int Code { get { return 229; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue GetNumericResult(double argument) {
			// Math.Sinh overflows to infinity for large inputs; an argument of 711 already gives
			// positive infinity.
			return Math.Sinh(argument);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
}
