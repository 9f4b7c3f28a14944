/*
 * Implements the AVERAGE and AVERAGEA worksheet functions, each as a function descriptor paired
 * with an accumulator result object. Each descriptor declares its parameters and creates a fresh
 * accumulator for an evaluation. The accumulator filters each value in ShouldProcessValueCore,
 * converts it in ConvertValue and folds it in through ProcessConvertedValue. GetFinalValue then
 * turns the accumulated state into the answer. AVERAGE keeps a running mean, AVERAGEA keeps a
 * total and a count, and both give a division-by-zero error when no value was taken.
 */
using System;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	#region AVERAGE
	public class FunctionAverage : WorksheetGenericFunctionBase {
		public override string Name { get { return "AVERAGE"; } }
		public override int Code { get { return 5; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// A new accumulator starts with count and mean at zero, so nothing carries over from an
		/// earlier evaluation.
		/// </summary>
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionAverageResult(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection functionParameters = new FunctionParameterCollection();
			// The first argument is required. The second is NonRequiredUnlimited, so any number of
			// further arguments may follow, each a reference, a plain value or an array.
			functionParameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			functionParameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return functionParameters;
		}
		/// <summary>
		/// Built once in a static initializer and shared by every instance of this descriptor.
		/// </summary>
		readonly static FunctionParameterCollection functionParameters = PrepareParameters();
	}
	#region FunctionAverageResult
	/// <summary>
	/// Holds a running mean instead of a running sum.
	/// </summary>
	public class FunctionAverageResult : FunctionResult {
		int count;
		double average;
		public FunctionAverageResult(WorkbookDataContext context) : base(context) {
		}
		protected int Count { get { return count; } }
		protected double Average { get { return average; } }
		/// <summary>
		/// Values inside arrays or ranges count only if numeric, so text, booleans and empty cells
		/// there are skipped. Errors there pass only when ProcessErrorValues is false. Directly
		/// supplied arguments are always accepted and left to ConvertValue.
		/// </summary>
		public override bool ShouldProcessValueCore(VariantValue value) {
			if (ArrayOrRangeProcessing) {
				if (value.IsError) return !ProcessErrorValues;
				else return value.IsNumeric;
			}
			return true;
		}
		public override VariantValue ConvertValue(VariantValue value) {
			return value.ToNumeric(Context);
		}
		public override bool ProcessConvertedValue(VariantValue value) {
			// Incremental mean. For 2, 4, 6 the average goes 0+(2-0)/1=2, then 2+(4-2)/2=3, then
			// 3+(6-3)/3=4. The count is incremented before it divides, so it is never zero here.
			this.average = this.average + (value.NumericValue - this.average) / (++this.count);
			return true;
		}
		public override VariantValue GetFinalValue() {
			// No accepted value means count is 0, which AVERAGE reports as a division-by-zero
			// error.
			if (count == 0)
				return VariantValue.ErrorDivisionByZero;
			return (VariantValue)average;
		}
	}
	#endregion
	#region FunctionAverageIfResult
	public class FunctionAverageIfResult : FunctionAverageResult {
		public FunctionAverageIfResult(WorkbookDataContext context) : base(context) {
		}
		public override bool ShouldProcessValueCore(VariantValue value) {
			if (ArrayOrRangeProcessing) {
				// Unlike the base filter, errors inside arrays or ranges are admitted regardless
				// of ProcessErrorValues. Direct arguments are admitted unless empty.
				return value.IsNumeric || value.IsError;
			}
			return !value.IsEmpty;
		}
	}
	#endregion
	#region FunctionAverageIfsResult
	public class FunctionAverageIfsResult : FunctionAverageResult {
		public FunctionAverageIfsResult(WorkbookDataContext context) : base(context) {
		}
		public override bool ShouldProcessValueCore(VariantValue value) {
			if (ArrayOrRangeProcessing) {
				// Same admission rule as FunctionAverageIfResult.
				return value.IsNumeric || value.IsError;
			}
			return !value.IsEmpty;
		}
	}
	#endregion
	#endregion
	#region AVERAGEA
	public class FunctionAverageA : WorksheetGenericFunctionBase {
		public override string Name { get { return "AVERAGEA"; } }
		public override int Code { get { return 361; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionAverageaResult(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection functionParameters = new FunctionParameterCollection();
			functionParameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			functionParameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return functionParameters;
		}
		readonly static FunctionParameterCollection functionParameters = PrepareParameters();
	}
	#region FunctionAverageaResult
	public class FunctionAverageaResult : FunctionResult {
		/// <summary>
		/// Count is a double, so total / count is floating-point division.
		/// </summary>
		double total, count;
		public FunctionAverageaResult(WorkbookDataContext context) : base(context) {
		}
		/// <summary>
		/// Lets derived classes read and overwrite the running total.
		/// </summary>
		protected double Total {
			get { return total; }
			set { total = value; }
		}
		public override bool ShouldProcessValueCore(VariantValue value) {
			// Only empty values are skipped, whether they come from a range or a direct argument.
			return !value.IsEmpty;
		}
		public override VariantValue ConvertValue(VariantValue value) {
			// Text inside an array or range counts as 0 but still raises the count. A range
			// holding 3 and "x" gives (3+0)/2 = 1.5. Direct text goes through ToNumeric instead.
			if (ArrayOrRangeProcessing && value.IsText)
				return (VariantValue)0.0;
			return value.ToNumeric(Context);
		}
		public override bool ProcessConvertedValue(VariantValue value) {
			this.total += value.NumericValue;
			this.count++;
			return true;
		}
		public override VariantValue GetFinalValue() {
			// Count is 0 only when every value was empty.
			if (count == 0)
				return VariantValue.ErrorDivisionByZero;
			return (VariantValue)(total / count);
		}
	}
	#endregion
	#endregion
}
