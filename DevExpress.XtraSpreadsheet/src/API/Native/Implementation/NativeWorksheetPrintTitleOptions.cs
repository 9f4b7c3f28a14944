/*
 * Reads and sets a worksheet's print titles, the rows and columns repeated on printed pages.
 * RepeatedAreaRangeCalculator returns the current pair as an array, with columns at index 0 and
 * rows at index 1. Each setter reads that pair so the other half goes unchanged to
 * PageSetupSetRepeatedAreaCommand, which takes columns first and rows second. Every public member
 * checks the wrapped sheet first, and the getters wrap the model interval in a NativeRange bound
 * to that sheet.
 */
using System;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.PrintLayoutEngine;
using DevExpress.XtraSpreadsheet.Utils;
using Worksheet = DevExpress.XtraSpreadsheet.Model.Worksheet;
using Range = DevExpress.Spreadsheet.Range;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	internal class NativeWorksheetPrintTitleOptions : WorksheetPrintTitleOptions {
		NativeWorksheet sheet;
		public NativeWorksheetPrintTitleOptions(NativeWorksheet sheet) {
			Guard.ArgumentNotNull(sheet, "sheet");
			this.sheet = sheet;
		}
		public Range Rows {
			get {
				sheet.CheckValid();
				return GetRange(1);
			}
			set {
				sheet.CheckValid();
				Worksheet ws = sheet.ModelWorksheet;
				ApiErrorHandler errorHandler = ApiErrorHandler.Instance;
				CellIntervalRange convertedRepeatedRows;
				// A null value passes no rows to the command, alongside the current repeated
				// columns.
				if (value == null)
					convertedRepeatedRows = null;
				else {
					// The range must belong to this worksheet; a range that is not an interval, or
					// a column interval such as A:B, raises an argument exception.
					CellRangeBase repeatedRows = sheet.GetModelRangeCheckThisWorksheet(value);
					CellIntervalRange repeatedRowsInterval = repeatedRows as CellIntervalRange;
					if (repeatedRowsInterval == null || repeatedRowsInterval.IsColumnInterval)
						SpreadsheetExceptions.ThrowArgumentException(XtraSpreadsheetStringId.Msg_ErrorRowIntervalRangeExpected);
					// References become absolute in both directions, so for example 1:2 is stored
					// as $1:$2.
					convertedRepeatedRows = repeatedRowsInterval.GetWithModifiedPositionType(PositionType.Absolute, PositionType.Absolute) as CellIntervalRange;
				}
				// Index 0 holds the current repeated columns, which are passed on as they are.
				CellIntervalRange[] repeatedAreaArray = RepeatedAreaRangeCalculator.GetColumnAndRowRanges(ws);
				CellIntervalRange repeatedArea = repeatedAreaArray[0];
				PageSetupSetRepeatedAreaCommand command = new PageSetupSetRepeatedAreaCommand(ws, errorHandler, repeatedArea, convertedRepeatedRows);
				command.Execute();
			}
		}
		public Range Columns {
			get {
				sheet.CheckValid();
				return GetRange(0);
			}
			set {
				sheet.CheckValid();
				Worksheet ws = sheet.ModelWorksheet;
				ApiErrorHandler errorHandler = ApiErrorHandler.Instance;
				CellIntervalRange convertedRepeatedColumns;
				if (value == null)
					convertedRepeatedColumns = null;
				else {
					CellRangeBase repeatedColumns = sheet.GetModelRangeCheckThisWorksheet(value);
					CellIntervalRange repeatedColumnsInterval = repeatedColumns as CellIntervalRange;
					// Here a row interval or a non-interval range is rejected, because only column
					// intervals may repeat as columns.
					if (repeatedColumnsInterval == null || repeatedColumnsInterval.IsRowInterval)
						SpreadsheetExceptions.ThrowArgumentException(XtraSpreadsheetStringId.Msg_ErrorRowIntervalRangeExpected);
					convertedRepeatedColumns = repeatedColumnsInterval.GetWithModifiedPositionType(PositionType.Absolute, PositionType.Absolute) as CellIntervalRange;
				}
				CellIntervalRange[] repeatedAreaArray = RepeatedAreaRangeCalculator.GetColumnAndRowRanges(ws);
				// Index 1 holds the current repeated rows, which are kept.
				CellIntervalRange repeatedArea = repeatedAreaArray[1];
				PageSetupSetRepeatedAreaCommand command = new PageSetupSetRepeatedAreaCommand(ws, errorHandler, convertedRepeatedColumns, repeatedArea);
				command.Execute();
			}
		}
		public void SetColumns(int startIndex, int endIndex) {
			sheet.CheckValid();
			Worksheet ws = sheet.ModelWorksheet;
			ApiErrorHandler errorHandler = ApiErrorHandler.Instance;
			// Builds an absolute column interval from the two indexes and keeps the current
			// repeated rows.
			CellIntervalRange repeatedColumns = CellIntervalRange.CreateColumnInterval(sheet.ModelWorksheet, startIndex, PositionType.Absolute, endIndex, PositionType.Absolute);
			CellIntervalRange[] repeatedAreaArray = RepeatedAreaRangeCalculator.GetColumnAndRowRanges(ws);
			CellIntervalRange repeatedArea = repeatedAreaArray[1];
			PageSetupSetRepeatedAreaCommand command = new PageSetupSetRepeatedAreaCommand(ws, errorHandler, repeatedColumns, repeatedArea);
			command.Execute();
		}
		public void SetRows(int startIndex, int endIndex) {
			sheet.CheckValid();
			Worksheet ws = sheet.ModelWorksheet;
			ApiErrorHandler errorHandler = ApiErrorHandler.Instance;
			// Builds an absolute row interval from the two indexes and keeps the current repeated
			// columns.
			CellIntervalRange repeatedRows = CellIntervalRange.CreateRowInterval(sheet.ModelWorksheet, startIndex, PositionType.Absolute, endIndex, PositionType.Absolute);
			CellIntervalRange[] repeatedAreaArray = RepeatedAreaRangeCalculator.GetColumnAndRowRanges(ws);
			CellIntervalRange repeatedArea = repeatedAreaArray[0];
			PageSetupSetRepeatedAreaCommand command = new PageSetupSetRepeatedAreaCommand(ws, errorHandler, repeatedArea, repeatedRows);
			command.Execute();
		}
		public void Clear() {
			sheet.CheckValid();
			// Clears through the calculator directly, not through a page setup command.
			RepeatedAreaRangeCalculator.ClearRange(sheet.ModelWorksheet);
		}
		Range GetRange(int index) {
			CellIntervalRange[] repeatedRanges = RepeatedAreaRangeCalculator.GetColumnAndRowRanges(sheet.ModelWorksheet);
			// Returns null when the calculator does not give exactly two slots or when the
			// requested slot is empty.
			if (repeatedRanges.Length != 2 || repeatedRanges[index] == null)
				return null;
			NativeRange range = new NativeRange(repeatedRanges[index], sheet);
			return range;
		}
	}
}
