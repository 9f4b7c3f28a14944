/*
 * Guesses a column name and .NET type for each column of a range used as a data source, judging
 * the type from the first cell in that column that holds a formula or a value.
 */
using System;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using Range = DevExpress.Spreadsheet.Range;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation
{
	#region DefaultColumnTypeDetector
	public class DefaultColumnTypeDetector : IDataSourceColumnTypeDetector {
		Type defaultType = typeof(string);
		public string GetColumnName(int index, int offset, Range range) {
			// The name depends only on index, so index 3 yields "Column 3"; offset and range are
			// ignored.
			return "Column " + index;
		}
		public Type GetColumnType(int index, int offset, Range range) {
			NativeRange nativeRange = range as NativeRange;
			if(nativeRange == null)
				return defaultType;
			CellRange cellRange = nativeRange.ModelRange as CellRange;
			ICell cell = FindFirstExistingCell(offset, cellRange);
			if(cell == null)
				return defaultType;
			VariantValue value = cell.Value;
			NumberFormat cellFormat = cell.ActualFormat;
			// Text takes priority: a text value, or any value under a text number format, makes
			// the column a string column.
			if (value.IsText || cellFormat.IsText)
				return typeof(string);
			if (value.IsBoolean)
				return typeof(bool);
			// Numbers are split by their format: a time format gives TimeSpan, another date format
			// gives DateTime, and anything else gives double.
			if (value.IsNumeric) {
				if (cellFormat.IsTime)
					return typeof(TimeSpan);
				if (cellFormat.IsDateTime)
					return typeof(DateTime);
				return typeof(double);
			}
			return defaultType;
		}

		/// <summary>
		/// Looks only at cells that exist in the one-column slice at columnOffset, skipping
		/// existing but empty cells unless they hold a formula; returns null if none qualify.
		/// </summary>
		ICell FindFirstExistingCell(int columnOffset, CellRange range) {
			CellRange subColumnRange = range.GetSubColumnRange(columnOffset, columnOffset);
			foreach(ICell cell in subColumnRange.GetExistingCellsEnumerable()) {
				if (cell.HasFormula || !cell.Value.IsEmpty)
					return cell;
			}
			return null;
		}
	}
	#endregion
}
