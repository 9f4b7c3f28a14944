/*
 * Provides accumulators for summing and for a sum of squares, plus the TRUNC worksheet function.
 * The two sum accumulators differ from each other only in StopOnError. TRUNC converts its
 * arguments to numbers and relies on the rounding helpers it inherits.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionSumResult : FunctionSumResultBase {
		public FunctionSumResult(WorkbookDataContext context) : base(context) {
		}
		/// <summary>
		/// Zeros are filtered out because they cannot change a sum. In arrays or ranges only
		/// nonzero numbers pass, with errors passing only when ProcessErrorValues is false. Direct
		/// arguments pass unless they are empty or a numeric zero.
		/// </summary>
		public override bool ShouldProcessValueCore(VariantValue value) {
			if (ArrayOrRangeProcessing) {
				if (value.IsError) return !ProcessErrorValues;
				else return value.IsNumeric && value.NumericValue != 0;
			} 
			if (value.IsEmpty)
				return false;
			else
				return !(value.IsNumeric && value.NumericValue == 0);
		}
	}
	public class FunctionSumIfResult : FunctionSumResultBase {
		public FunctionSumIfResult(WorkbookDataContext context) : base(context) {
		}
		/// <summary>
		/// This override is the only difference from FunctionSumResult, whose filter is identical.
		/// </summary>
		protected internal override bool StopOnError { get { return false; } }
		public override bool ShouldProcessValueCore(VariantValue value) {
			if (ArrayOrRangeProcessing) {
				if (value.IsError) return !ProcessErrorValues;
				else return value.IsNumeric && value.NumericValue != 0;
			} 
			if (value.IsEmpty)
				return false;
			else
				return !(value.IsNumeric && value.NumericValue == 0);
		}
	}
	public class FunctionSumsqResult : FunctionResult {
		double total;
		public FunctionSumsqResult(WorkbookDataContext context) : base(context) {
		}
		public override bool ShouldProcessValueCore(VariantValue value) {
			// Inside arrays or ranges only numbers are squared. Direct arguments always pass and
			// are converted by ToNumeric.
			return !ArrayOrRangeProcessing || value.IsNumeric; 
		}
		public override VariantValue ConvertValue(VariantValue value) {
			return value.ToNumeric(Context);
		}
		public override bool ProcessConvertedValue(VariantValue value) {
			// For 3 and 4 the total becomes 9 + 16 = 25. With no values the result is 0, not an
			// error.
			this.total += Math.Pow(value.NumericValue, 2);
			return true;
		}
		public override VariantValue GetFinalValue() {
			return (VariantValue)total;
		}
	}
	#region TRUNC
	public class FunctionTrunc : FunctionRoundBase {
		public override string Name { get { return "TRUNC"; } }
		public override int Code { get { return 197; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// An error from either conversion is returned at once.
		/// </summary>
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = arguments[0].ToNumeric(context);
			if (value.IsError)
				return value;
			double numValue = value.NumericValue;
			// With one argument, the result comes straight from Truncate through RoundCore.
			if (arguments.Count == 1)
				return RoundCore(numValue);
			VariantValue count = arguments[1].ToNumeric(context);
			if (count.IsError)
				return count;
			// The digit count goes through Truncate before the int cast. The value is then handed
			// to the inherited Round with that count.
			return Round(numValue, (int)Truncate(count.NumericValue));
		}
		protected override double RoundCore(double value) {
			return Truncate(value);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection functionParameters = new FunctionParameterCollection();
			functionParameters.Add(new FunctionParameter(OperandDataType.Value));
			functionParameters.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return functionParameters;
		}
		readonly static FunctionParameterCollection functionParameters = PrepareParameters();
	}
	#endregion
}
