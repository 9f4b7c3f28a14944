/*
 * Implements COUNTA. FunctionCountA declares one required operand and any number of optional ones,
 * each a reference, value or array, and hands the work to a FunctionCountAResult it creates. That
 * result object skips empty values, passes every other value through unchanged and adds one to a
 * counter for each. The final value is that counter. Error values go through ProcessErrorValue,
 * where ProcessErrorValues decides whether they count.
 */
#region Using Directives

using System;
#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionCountA
	public class FunctionCountA : WorksheetGenericFunctionBase {
		#region static
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection pc = new FunctionParameterCollection();
			pc.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			// NonRequiredUnlimited on the second entry lets the first operand be followed by any
			// number of further operands of the same kinds.
			pc.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return pc;
		}
		#endregion
		#region Properties
		public override string Name { get { return "COUNTA"; } }
		public override int Code { get { return 169; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionCountAResult(context);
		}
	}
	#endregion
	#region FunctionCountAResult
	public class FunctionCountAResult : FunctionResult {
		#region Fields
		/// <summary>
		/// Running total of accepted values; as a double it can be returned directly by
		/// GetFinalValue.
		/// </summary>
		double count;
		#endregion
		public FunctionCountAResult(WorkbookDataContext context)
			: base(context) {
		}
		protected internal override bool StopOnError { get { return false; } }
		#region Properties
		protected double CountA { get { return count; } set { count = value; } }
		#endregion
		#region Methods
		public override bool ShouldProcessValueCore(VariantValue value) {
			return !value.IsEmpty;
		}
		/// <summary>
		/// An error is counted only when ProcessErrorValues is false, and the method returns true
		/// either way.
		/// </summary>
		public override bool ProcessErrorValue(VariantValue value) {
			if (!ProcessErrorValues)
				count++;
			return true;
		}
		public override VariantValue ConvertValue(VariantValue value) {
			return value;
		}
		public override bool ProcessConvertedValue(VariantValue value) {
			count++;
			return true;
		}
		public override VariantValue GetFinalValue() {
			return count;
		}
		#endregion
	}
	#endregion
}
