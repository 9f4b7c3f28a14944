/*
 * Builds the list of strings that an editor expression offers. The expression is evaluated on the
 * active sheet, with the active cell as the current cell. A text result is split on the workbook
 * list separator; a range result yields the displayed text of its non-empty cells. Error results
 * give an empty list.
 */
namespace DevExpress.XtraSpreadsheet.Internal {
	using DevExpress.XtraSpreadsheet.Model;
	using System;
	using System.Collections.Generic;
	public static class CustomCellInplaceEditorValueCalculator {
		public static List<string> CalculateValues(ParsedExpression expression, Worksheet activeSheet, bool useOnlyVisibleDataRange) {
			List<string> result = new List<string>();
			WorkbookDataContext dataContext = activeSheet.DataContext;
			CellPosition position = activeSheet.Selection.ActiveCell;
			// Relative references resolve against the top-left cell of the actual range around the
			// active cell; if that position is invalid, a null current cell is pushed instead.
			position = activeSheet.Selection.GetActualCellRange(position).TopLeft;
			if(position.IsValid)
				dataContext.PushCurrentCell(position);
			else
				dataContext.PushCurrentCell((ICell)null);
			dataContext.PushCurrentWorksheet(activeSheet);
			try {
				// This push sits inside the try, so all three pops in the finally block run even
				// on the early return for an error or if evaluation throws.
				dataContext.PushRelativeToCurrentCell(true);
				VariantValue variantValue = expression.Evaluate(dataContext);
				if (variantValue.IsError)
					return result;
				result = CalculateValuesCore(variantValue, dataContext, useOnlyVisibleDataRange);			
			}
			finally {
				dataContext.PopCurrentCell();
				dataContext.PopRelativeToCurrentCell();
				dataContext.PopCurrentWorksheet();
			}
			return result;
		}
		static List<string> CalculateValuesCore(VariantValue variantValue, WorkbookDataContext dataContext, bool useOnlyVisibleDataRange) {
			// Any result that is not text is read as a cell range.
			if (variantValue.IsText)
				return CalculateTextValues(variantValue, dataContext);
			else
				return CalculateRangeValues(variantValue.CellRangeValue, useOnlyVisibleDataRange);
		}
		static List<string> CalculateTextValues(VariantValue variantValue, WorkbookDataContext dataContext) {
			List<string> result = new List<string>();
			string textValue = variantValue.GetTextValue(dataContext.Workbook.SharedStringTable);
			string[] splitted = DataValidationListParser.GetValuesArray(textValue, dataContext.GetListSeparator());
			foreach (string item in splitted) {
				string text = item.Trim();
				// Empty items are skipped, so "a,,b" gives "a" and "b".
				if (!string.IsNullOrEmpty(text))
					result.Add(text);
			}
			return result;
		}
		static List<string> CalculateRangeValues(Model.CellRangeBase cellRange, bool useOnlyVisibleDataRange) {
			List<string> result = new List<string>();
			if (cellRange.Worksheet == null)
				return result;
			IEnumerator<ICellBase> enumerator;
			// With visible-only set, the enumerator walks the cells between the range's top-left
			// and bottom-right corners; otherwise it walks the range's existing cells.
			if (useOnlyVisibleDataRange)
				enumerator = new CellRangeExistingVisibleCellsEnumerator(cellRange.Worksheet, cellRange.TopLeft, cellRange.BottomRight);
			else
				enumerator = cellRange.GetExistingCellsEnumerator(false);
			while (enumerator.MoveNext()) {
				ICell cell = enumerator.Current as ICell;
				// Only cells whose value is not empty contribute, and each adds its displayed
				// text.
				if(cell != null && cell.Value != VariantValue.Empty)
					result.Add(cell.Text);
			}
			return result;
		}
	}
}
