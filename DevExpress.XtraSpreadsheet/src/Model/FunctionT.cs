/*
 * Implements T. It reduces a range or array to its top-left item, then returns that item's text if
 * it is text and an empty string otherwise, so numbers and booleans become "".
 */
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionT
	public class FunctionT : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "T"; } }
		public override int Code { get { return 130; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Errors are checked both before and after the reduction, so an error in the first cell of
		/// a range is passed on rather than turned into an empty string.
		/// </summary>
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = arguments[0];
			if (value.IsError)
				return value;
			value = GetValue(context, value);
			if (value.IsError)
				return value;
			return (VariantValue)(value.IsText ? value.GetTextValue(context.StringTable) : String.Empty);
		}
		/// <summary>
		/// Only the first cell or element is read. For A1:B2, for example, the result depends on A1
		/// alone.
		/// </summary>
		VariantValue GetValue(WorkbookDataContext context, VariantValue value) {
			if (value.IsCellRange)
				return value.CellRangeValue.GetFirstCellValue();
			if (value.IsArray)
				return value.ArrayValue.GetValue(0, 0);
			return value;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value, FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			return result;
		}
	}
	#endregion
}
