/*
 * Implements PEARSON as a function of exactly two required array operands that returns a value.
 * EvaluateCore passes both arguments straight to CorrelationMath.GetPearson, and FunctionCorrel
 * reuses this evaluation under its own name.
 */
#region Using Directives

using System;
using System.Collections.Generic;
#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionPearson
	public class FunctionPearson : WorksheetFunctionBase {
		#region static
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection pc = new FunctionParameterCollection();
			pc.Add(new FunctionParameter(OperandDataType.Array));
			pc.Add(new FunctionParameter(OperandDataType.Array));
			return pc;
		}
		#endregion
		public override string Name { get { return "PEARSON"; } }
		public override int Code { get { return 312; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			// Indexing both arguments relies on the parameter list requiring two operands; no
			// other checks happen before GetPearson.
			return CorrelationMath.GetPearson(arguments[0], arguments[1]);
		}
	}
	#endregion
}
