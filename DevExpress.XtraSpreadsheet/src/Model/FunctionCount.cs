/*
 * Implements COUNT by plugging a counting FunctionResult into the generic aggregation base.
 * FunctionCount only declares its parameters and creates a FunctionCountResult, whose hooks decide
 * which values reach the tally. FunctionCountResultBase filters values by whether they come from
 * an array or range, passes them through unconverted and adds one for each value it accepts.
 * FunctionCountResult also skips empty text and swallows errors, so errors neither stop evaluation
 * nor add to the count.
 */
using System;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionCount
	public class FunctionCount : WorksheetGenericFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "COUNT"; } }
		public override int Code { get { return 0; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionCountResult(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return result;
		}
	}
	#endregion
	#region FunctionCountResultBase
	public abstract class FunctionCountResultBase : FunctionResult {
		double count;
		protected FunctionCountResultBase(WorkbookDataContext context)
			: base(context) {
		}
		protected double Count { get { return count; } set { count = value; } }
		/// <summary>
		/// Inside an array or range only numeric items are counted, so text and booleans there are
		/// skipped. A value passed directly is accepted whenever it is not empty.
		/// </summary>
		public override bool ShouldProcessValueCore(VariantValue value) {
			if (ArrayOrRangeProcessing)
				return value.IsNumeric;
			return !value.IsEmpty;
		}
		public override VariantValue ConvertValue(VariantValue value) {
			return value;
		}
		/// <summary>
		/// Single values take the same path as converted ones, and each adds exactly one.
		/// </summary>
		public override bool ProcessSingleValue(VariantValue value) {
			return ProcessConvertedValue(value);
		}
		public override bool ProcessConvertedValue(VariantValue value) {
			count++;
			return true;
		}
		public override VariantValue GetFinalValue() {
			return (VariantValue)count;
		}
	}
	#endregion
	#region FunctionCountResult
	public class FunctionCountResult : FunctionCountResultBase {	 
		public FunctionCountResult(WorkbookDataContext context) 
			: base(context) {
		}
		protected internal override bool StopOnError { get { return false; } }
		/// <summary>
		/// An empty text value returns true without incrementing, so "" is never counted.
		/// </summary>
		public override bool ProcessConvertedValue(VariantValue value) {
			if (value.IsText && string.IsNullOrEmpty(value.GetTextValue(Context.StringTable)))
				return true;
			return base.ProcessConvertedValue(value);
		}
		public override bool ProcessErrorValue(VariantValue value) {
			return true;
		}
	}
	#endregion
}
