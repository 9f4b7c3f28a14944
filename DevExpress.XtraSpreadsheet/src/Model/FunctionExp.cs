/*
 * Implements the worksheet EXP function. EvaluateCore takes the first argument and returns it
 * unchanged if it is an error. Otherwise it converts the argument with GetNumericValue and returns
 * e raised to that number.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionExp
	public class FunctionExp : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "EXP"; } }
		public override int Code { get { return 21; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue arg = arguments[0];
			// An error argument is returned as is, before conversion is attempted.
			if (arg.IsError)
				return arg;
			// The inherited GetNumericValue conversion can itself produce an error, which is
			// returned instead of a result.
			VariantValue value = GetNumericValue(arg, context);
			if (value.IsError)
				return value;
			// EXP(0) gives 1 and EXP(1) about 2.71828.
			return Math.Exp(value.NumericValue);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			// Only one value parameter is declared, and EvaluateCore reads only arguments[0].
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
	#endregion
}
