/*
 * Implements ISEVEN and ISODD, which follow the same steps. An error argument is returned
 * unchanged. A boolean, or a range that does not hold exactly one cell, gives the invalid-value
 * error. Any other argument is converted to a number by the base GetNumericValue, truncated, and
 * tested for parity, and an error from that conversion is returned as the result. The two classes
 * differ only in whether the remainder must equal zero.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionIsEven
	public class FunctionIsEven : WorksheetFunctionBase {
		#region Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "ISEVEN"; } }
		public override int Code { get { return 420; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue argument = arguments[0];
			// Checking for an error before conversion returns an incoming error as it is, rather
			// than replacing it with a conversion error.
			if (argument.IsError)
				return argument;
			VariantValue value = GetNumericValue(argument, context);
			if (value.IsError)
				return value;
			// Parity comes from the truncated value: for 4.9, truncation to 4 gives 4 % 2 == 0, so
			// ISEVEN returns true.
			return (VariantValue)((Truncate(value.NumericValue) % 2) == 0);
		}
		protected override VariantValue GetNumericValue(VariantValue value, WorkbookDataContext context) {
			// Booleans are refused outright rather than being converted to 1 or 0, so ISEVEN(TRUE)
			// gives the invalid-value error.
			if (value.IsBoolean)
				return VariantValue.ErrorInvalidValueInFunction;
			// A range is accepted only when it holds exactly one cell; a range of two or more
			// cells is not reduced to a single value.
			if (value.IsCellRange && (value.CellRangeValue.CellCount != 1))
				return VariantValue.ErrorInvalidValueInFunction;
			return base.GetNumericValue(value, context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
	}
	#endregion
	#region FunctionIsOdd
	public class FunctionIsOdd : WorksheetFunctionBase {
		#region Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "ISODD"; } }
		public override int Code { get { return 421; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue argument = arguments[0];
			if (argument.IsError)
				return argument;
			VariantValue value = GetNumericValue(argument, context);
			if (value.IsError)
				return value;
			// The test is != 0 rather than == 1 because C#'s % keeps the sign of the dividend: -3
			// % 2 is -1, which still counts as odd.
			return (VariantValue)((Truncate(value.NumericValue) % 2) != 0);
		}
		protected override VariantValue GetNumericValue(VariantValue value, WorkbookDataContext context) {
			// These guards match FunctionIsEven, so both functions reject the same inputs with the
			// same error.
			if (value.IsBoolean)
				return VariantValue.ErrorInvalidValueInFunction;
			if (value.IsCellRange && (value.CellRangeValue.CellCount != 1))
				return VariantValue.ErrorInvalidValueInFunction;
			return base.GetNumericValue(value, context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
	}
	#endregion
}
