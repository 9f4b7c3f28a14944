/*
 * Defines the INTERCEPT worksheet function, which takes two array parameters and returns a single
 * value. All computation is delegated to CorrelationMath.GetIntercept, so this class only supplies
 * the name, code and parameter shape. The parameter collection is created once by a static
 * initializer and shared by all instances.
 */
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionIntercept
	public class FunctionIntercept : WorksheetFunctionBase {
		#region Static Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parametrs = new FunctionParameterCollection();
			// Both parameters are arrays, and their order matters because EvaluateCore passes them
			// to GetIntercept in the same positions.
			parametrs.Add(new FunctionParameter(OperandDataType.Array));
			parametrs.Add(new FunctionParameter(OperandDataType.Array));
			return parametrs;
		}
		#region Properties
		public override string Name { get { return "INTERCEPT"; } }
		public override int Code { get { return 311; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		/// <summary>
		/// Both arguments go to GetIntercept unchanged and in their given order; no conversion or
		/// error check happens here.
		/// </summary>
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			return CorrelationMath.GetIntercept(arguments[0], arguments[1]);
		}
	}
	#endregion
}
