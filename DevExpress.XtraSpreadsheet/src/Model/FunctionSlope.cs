/*
 * Evaluates SLOPE by handing both arguments, unconverted, to CorrelationMath.GetSlope. Errors and
 * the result come back from that call as is. The class derives from FunctionPearson but replaces
 * its evaluation, name, code and parameters.
 */
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionSlope
	public class FunctionSlope : FunctionPearson {
		#region Static Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parametrs = new FunctionParameterCollection();
			// Both parameters are declared as Array.
			parametrs.Add(new FunctionParameter(OperandDataType.Array));
			parametrs.Add(new FunctionParameter(OperandDataType.Array));
			return parametrs;
		}
		#region Properties
		public override string Name { get { return "SLOPE"; } }
		public override int Code { get { return 315; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			// Argument order is kept: the first argument goes first and the second goes second.
			return CorrelationMath.GetSlope(arguments[0], arguments[1]);
		}
	}
	#endregion
}
