/*
 * Implements RADIANS. The single argument is converted to a number, an error is returned
 * unchanged, and the degrees are scaled by Pi.Value / 180.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionRadians
	public class FunctionRadians : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "RADIANS"; } }
		public override int Code { get { return 342; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#region PrepareParameters
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
		#endregion
		#region EvaluateCore
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue argument = arguments[0].ToNumeric(context);
			if (argument.IsError)
				return argument;
			// RADIANS(180) gives 180 * Pi.Value / 180, which is Pi.Value, and RADIANS(-90) gives
			// -Pi.Value / 2.
			return argument.NumericValue * Pi.Value / 180;
		}
		#endregion
	}
	#endregion
}
