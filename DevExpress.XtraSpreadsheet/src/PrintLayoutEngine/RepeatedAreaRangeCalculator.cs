/*
 * Stores and reads a worksheet's print titles as the sheet-scoped defined name _xlnm.Print_Titles.
 * AddPrintTitleRangeDefinedName builds a reference expression from a range and registers it;
 * TryGetRange resolves it back. GetColumnAndRowRanges splits the stored range into a two-slot
 * array, columns at slot 0 and rows at slot 1. TryCreateRange joins two such slots back into one
 * range.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public static class RepeatedAreaRangeCalculator {
		public const string RepeatedAreaDefinedName = @"_xlnm.Print_Titles";
		/// <summary>
		/// Slot indices into the array returned by GetColumnAndRowRanges.
		/// </summary>
		public const int RowIndex = 1;
		public const int ColumnIndex = 0;
		public static void AddPrintTitleRangeDefinedName(CellRangeBase range) {
			Worksheet sheet = range.Worksheet as Worksheet;
			ParsedExpression expression = CreateExpression(range);
			// The name is scoped to the sheet through its SheetId, so each worksheet keeps its own
			// print titles.
			DefinedName definedName = new DefinedName(sheet.Workbook, RepeatedAreaDefinedName, expression, sheet.SheetId);
			sheet.DefinedNames.Add(definedName);
		}
		public static void ClearRange(Worksheet sheet) {
			sheet.DefinedNames.Remove(RepeatedAreaDefinedName);
		}
		public static CellRangeBase TryGetRange(Worksheet sheet) {
			DefinedNameBase definedName;
			if (sheet.DefinedNames.TryGetItemByName(RepeatedAreaDefinedName, out definedName))
				return definedName.GetReferencedRange();
			return null;
		}
		public static CellIntervalRange[] GetColumnAndRowRanges(Worksheet sheet) {
			CellRangeBase curRange = TryGetRange(sheet);
			CellIntervalRange[] result = new CellIntervalRange[2];
			if (curRange == null)
				return result;
			// A union is read by order alone: its first two inner ranges go to slots 0 and 1
			// without checking which is a column interval.
			if (curRange.RangeType == CellRangeType.UnionRange) {
				CellUnion union = (CellUnion)curRange;
				result[0] = (CellIntervalRange)union.InnerCellRanges[0];
				result[1] = (CellIntervalRange)union.InnerCellRanges[1];
			}
			else {
				CellIntervalRange interval = curRange as CellIntervalRange;
				// A single range that is not an interval leaves both slots null.
				if (interval == null)
					return result;
				// A whole-column interval goes to slot 0, and any other interval to slot 1.
				int i = interval.IsColumnInterval ? RepeatedAreaRangeCalculator.ColumnIndex : RepeatedAreaRangeCalculator.RowIndex;
				result[i] = interval;
			}
			return result;
		}
		public static CellRangeBase TryCreateRange(CellIntervalRange firstRange, CellIntervalRange secondRange) {
			// Both present gives a union taking the second range's worksheet. Only one present
			// gives that range. Neither gives null, because secondRange is returned.
			bool hasSecondRange = secondRange != null;
			if (firstRange != null && hasSecondRange) {
				return new CellUnion(
						new List<CellRangeBase>() { firstRange, secondRange }) {
							Worksheet = secondRange.Worksheet
						};
			}
			else if (!hasSecondRange)
				return firstRange;
			return secondRange;
		}
		private static ParsedExpression CreateExpression(CellRangeBase range) {
            ParsedExpression expression = new ParsedExpression();
			WorkbookDataContext dataContext = range.Worksheet.Workbook.DataContext;
			// The current cell is pushed as (0,0) while the expression is built. The finally block
			// pops it even if creation throws, so the data context's cell stack stays balanced.
			dataContext.PushCurrentCell(0, 0);
			try {
				// Builds a constant reference expression and ignores whether the references are
				// absolute.
				BasicExpressionCreatorParameter parameter = BasicExpressionCreatorParameter.IgnoreAbsoluteReference | BasicExpressionCreatorParameter.CreateConstantExpression;
                BasicExpressionCreator.CreateCellRangeExpression(expression, range, parameter, OperandDataType.Reference, dataContext);
			}
			finally {
				dataContext.PopCurrentCell();
			}
            return expression;
		}
	}
}
