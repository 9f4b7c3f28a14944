/*
 * Implements LN, the natural logarithm of one argument. An incoming error is passed straight
 * through, then the argument is converted with the inherited GetNumericValue. A conversion error
 * is passed through as well, and only then is the domain checked.
 */
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionLn
	public class FunctionLn : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "LN"; } }
		public override int Code { get { return 22; } }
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
			VariantValue argument = arguments[0];
			if (argument.IsError)
				return argument;
			VariantValue number = GetNumericValue(argument, context);
			if (number.IsError)
				return number;
			double numericValue = number.NumericValue;
			// The logarithm is undefined at zero and below, so LN(0) and LN(-1) give #NUM!, while
			// LN(1) gives 0.
			if (numericValue <= 0d) {
				return VariantValue.ErrorNumber;
			}
			else
				return Math.Log(numericValue);
		}
		#endregion
	}
	#endregion
}
