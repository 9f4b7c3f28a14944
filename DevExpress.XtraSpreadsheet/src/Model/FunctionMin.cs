/*
 * Implements MIN on the generic aggregation base. FunctionMin declares its parameters and creates
 * a FunctionMinResult. That result inherits all of its logic from FunctionMaxMinResultBase and
 * differs from the MAX result only in the -1 it passes to that base.
 */
using System;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionMin
	public class FunctionMin : WorksheetGenericFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "MIN"; } }
		public override int Code { get { return 6; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionMinResult(context);
		}
		/// <summary>
		/// One required argument is followed by any number of optional ones. Each accepts a
		/// reference, a plain value or an array.
		/// </summary>
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return result;
		}
	}
	#endregion
	#region FunctionMinResult
	public class FunctionMinResult : FunctionMaxMinResultBase {
		public FunctionMinResult(WorkbookDataContext context) : base(context, -1) { }
	}
	#endregion  
}
