/*
 * Implements MOD with two required arguments. Both are converted to numbers, and the first error
 * met is returned as is. A zero divisor gives #DIV/0!, and any other divisor yields a remainder
 * computed from a floored quotient.
 */
using System.Collections.Generic;
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionMod
	public class FunctionMod : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "MOD"; } }
		public override int Code { get { return 39; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#region PrepareParameters
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
		#endregion
		#region EvaluateCore
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue argument0 = arguments[0].ToNumeric(context);
			if (argument0.IsError)
				return argument0;
			VariantValue argument1 = arguments[1].ToNumeric(context);
			if (argument1.IsError)
				return argument1;
			
			double nom = argument0.NumericValue;
			double den = argument1.NumericValue;
			if (den == 0)
				return VariantValue.ErrorDivisionByZero;
			// Flooring the quotient gives the result the sign of the divisor. MOD(-7,3) is -7 -
			// 3*(-3) = 2 and MOD(7,-3) is 7 - (-3)*(-3) = -2, where C#'s % would give -1 and 1.
			return nom - den * Math.Floor(nom / den);
		}
		#endregion
	}
	#endregion
}
