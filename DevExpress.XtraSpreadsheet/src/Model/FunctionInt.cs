/*
 * Implements INT, which rounds one number down to the nearest integer. EvaluateCore converts the
 * argument to a number and returns any error unchanged. It then floors through decimal when the
 * value fits that type's range, and through Math.Floor otherwise.
 */
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionInt
	public class FunctionInt : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "INT"; } }
		public override int Code { get { return 25; } }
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
			double value = argument.NumericValue;
			// The decimal constructor rounds the double to 15 significant digits, so
			// 2.9999999999999996 becomes 3 and floors to 3 rather than 2, and -2.5 floors to -3.
			// Outside decimal's range that constructor throws, which is why the Math.Floor branch
			// exists.
			if (value >= -7.922816251426434e28 && value <= 7.922816251426434e28) { // Decimal.MinValue and Decimal.MaxValue
				decimal decimaValue = new decimal(value);
				return (double)decimal.Floor(decimaValue);
			}
			else
				return Math.Floor(value);
		}
		#endregion
	}
	#endregion
}
