/*
 * Implements MINA as a subclass of FunctionMin that replaces the operand list and the result
 * object. It takes one required operand and any number of optional ones, each a reference, value
 * or array. FunctionMinAResult inherits the all-values conversion of FunctionMaxMinAResult, where
 * text inside an array or range counts as 0.
 */
#region Using Directives

using System;
#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionMinA
	public class FunctionMinA : FunctionMin {
		#region Static Members
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection pc = new FunctionParameterCollection();
			pc.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			pc.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return pc;
		}
		#endregion
		#region Properties
		public override string Name { get { return "MINA"; } }
		public override int Code { get { return 363; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionMinAResult(context);
		}
	}
	#endregion
	#region FunctionMinAResult
	public class FunctionMinAResult : FunctionMaxMinAResult {
		public FunctionMinAResult(WorkbookDataContext context)
			: base(context, -1) { }
	}
	#endregion
}
