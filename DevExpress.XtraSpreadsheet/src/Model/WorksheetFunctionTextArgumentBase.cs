/*
 * Reads one text value from an argument. A single-cell range gives that cell's text, an array
 * gives its top-left element, and any other value is converted directly.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public abstract class WorksheetFunctionTextArgumentBase : WorksheetFunctionBase {
		protected VariantValue GetText(WorkbookDataContext context, VariantValue value) {
			if (value.IsCellRange) {
				CellRangeBase cellRange = value.CellRangeValue;
				// Union ranges and ranges with more than one cell are rejected rather than reduced
				// to one cell.
				if (cellRange.RangeType == CellRangeType.UnionRange || cellRange.CellCount != 1)
					return VariantValue.ErrorInvalidValueInFunction;
				VariantValue cellValue = cellRange.GetFirstCellValue();
				// An error stored in the cell is passed through unchanged instead of being
				// converted to text.
				if (cellValue.IsError)
					return cellValue;
				return cellValue.ToText(context);
			} else if (value.IsArray) {
				// Only element (0,0) is used, and the rest of the array is ignored.
				return value.ArrayValue.GetValue(0, 0).ToText(context);
			}
			return value.ToText(context);
		}
	}
}
