/*
 * Implements FORMULATEXT, which returns the formula of a referenced cell as text. An error
 * argument is passed through, and a non-range argument gives the invalid-value error. A missing
 * cell, a cell without a formula, or a formula body longer than 8192 characters gives the
 * not-available error.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionFormulaText
	public class FunctionFormulaText : WorksheetFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#region Properties
		public override string Name { get { return "FORMULATEXT"; } }
		public override int Code { get { return 16446; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			if (argument.IsError)
				return argument;
			if (!argument.IsCellRange)
				return VariantValue.ErrorInvalidValueInFunction;
			// Only the top-left cell of the first inner range is read, so a reference to A1:B2
			// reports A1.
			CellRange range = argument.CellRangeValue.GetFirstInnerCellRange();
			// The as-cast yields null when the cell is not an ICell, which is then treated like a
			// cell without a formula.
			ICell firstCell = range.TryGetCellRelative(0, 0) as ICell;
			if (firstCell == null || !firstCell.HasFormula)
				return VariantValue.ErrorValueNotAvailable;
			string result = firstCell.FormulaBody;
			if (result.Length > 8192)
				return VariantValue.ErrorValueNotAvailable;
			FormulaType type = firstCell.Formula.Type;
			// Formulas of both the array and array-part types are wrapped in braces, so a body X
			// is returned as {X}.
			if (type == FormulaType.Array || type == FormulaType.ArrayPart)
				result = "{" + result + "}";
			return result;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference));
			return result;
		}
	}
	#endregion
}
