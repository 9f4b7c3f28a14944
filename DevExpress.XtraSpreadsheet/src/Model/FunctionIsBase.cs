/*
 * Unwraps the single argument of the IS-style functions before a subclass tests it. A cell range
 * is dereferenced, an array is reduced to its first element, and ErrorGettingData is returned
 * unchanged. Any other value goes to EvaluateArgumentCore.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionIsBase
	public abstract class FunctionIsBase : WorksheetFunctionSingleArgumentBase {
		#region Properties
		protected internal abstract VariantValue EvaluateArgumentCore(VariantValue argument);
		#endregion
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			if (argument.IsCellRange)
				return EvaluateCellRangeValue(argument, context);
			if (argument.IsArray)
				return EvaluateArgument(argument.ArrayValue[0], context);
			if (argument == VariantValue.ErrorGettingData)
				return argument;
			return EvaluateArgumentCore(argument);
		}
		protected virtual VariantValue EvaluateCellRangeValue(VariantValue value, WorkbookDataContext context) {
			// The dereferenced value goes back through EvaluateArgument, so an array result is
			// also cut down to its first element.
			VariantValue result = context.DereferenceValue(value, false);
			return EvaluateArgument(result, context);
		}
	}
	#endregion
}
