/*
 * Decides which data validations can be written to an XLS file. Each formula must be empty or pass
 * the expression's own XLS check, and the cell range must start within sheet limits.
 * GetDataValidationsRecordCount counts the validations that qualify, capped at 65534.
 */
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	using DevExpress.XtraSpreadsheet.Internal;
	using DevExpress.XtraSpreadsheet.Model;
	using System;
	public static class XlsDataValidationHelper {
		public static int GetDataValidationsRecordCount(DataValidationCollection collection) {
			const Int32 Limit = 65534; // XLBdsh.crfMax in Excel 2010
			Int32 recordCount = 0;
			for (int i = collection.Count, j = 0; j < i; j++) {
				DataValidation item = collection[j];
				if (IsXlsDVFormulaCompliant(item.Expression1) && IsXlsDVFormulaCompliant(item.Expression2) && IsXlsCompatibleRange(item.CellRange)) {
					// Counting stops at the cap, so a collection with 70000 compliant items
					// returns 65534.
					if (++recordCount == Limit)
						break;
				}
			}
			return recordCount;
		}
		public static bool IsXlsCompliant(DataValidation dataValidation) {
			if (dataValidation == null)
				return false;
			return IsXlsDVFormulaCompliant(dataValidation.Expression1) && IsXlsDVFormulaCompliant(dataValidation.Expression2) && IsXlsCompatibleRange(dataValidation.CellRange);
		}
		public static bool IsXlsDVFormulaCompliant(ParsedExpression expression) {
			// A missing or empty formula counts as compliant, so a validation that uses only
			// Expression1 can still pass.
			if (expression == null || expression.Count == 0)
				return true;
			return expression.IsXlsDVFormulaCompliant();
		}
		public static bool IsXlsCompatibleRange(CellRangeBase cellRange) {
			// A union is compatible when at least one inner range has its top-left cell within
			// limits. A union with no inner ranges returns false.
			if (cellRange.RangeType == CellRangeType.UnionRange) {
				CellUnion union = cellRange as CellUnion;
				foreach (CellRangeBase innerRange in union.InnerCellRanges)
					if (!innerRange.TopLeft.OutOfLimits())
						return true;
				return false;
			}
			else
				return !cellRange.TopLeft.OutOfLimits();
		}
	}
}
