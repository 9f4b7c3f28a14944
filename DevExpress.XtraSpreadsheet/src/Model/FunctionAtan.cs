/*
 * Implements the worksheet ATAN function over one numeric argument supplied by the base class.
 * Math.Atan accepts any double, so there is no range check, and results stay between -pi/2 and
 * pi/2 radians.
 */
using System;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionATan
	public class FunctionAtan : WorksheetFunctionSingleDoubleArgumentBase {
		/// <summary>
		/// Built once per type and shared by every instance; it declares a single Value parameter.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "ATAN"; } }
		public override int Code { get { return 18; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue GetNumericResult(double argument) {
			// For example, 1 yields about 0.785, which is pi/4.
			return Math.Atan(argument);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
	#endregion
}
