/*
 * Builds a clipboard link for a range as NUL-separated parts: "Excel", then the directory followed
 * by "[file]" and the sheet name, then the range in R1C1 notation with the culture's row and
 * column letters, ending in two NULs. For example, file C:\Docs\a.xlsx and sheet Sheet1 give
 * "Excel\0C:\Docs\[a.xlsx]Sheet1\0", then the range text and "\0\0".
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	#region ClipboardLinkBuilder
	public class ClipboardLinkBuilder {
		readonly string rcLetters;
		readonly string currentFileName;
		public ClipboardLinkBuilder(CultureInfo culture, string currentFileName) {
			Guard.ArgumentNotNull(culture, "culture");
			this.currentFileName = currentFileName;
			// The culture's localized R/C letters are upper-cased with invariant rules and reused
			// for every build.
			rcLetters = ClipboardLinkParser.GetLocalizedRCLetters(culture).ToUpperInvariant();
		}
		public string Build(CellRange range, WorkbookDataContext context) {
			Guard.ArgumentNotNull(range, "range");
			StringBuilder builder = new StringBuilder();
			string fileName = this.currentFileName;
			// Without a file name the link uses "Book1" with no directory.
			string shortFileName = "Book1";
			string directory = string.Empty;
			if (!string.IsNullOrEmpty(fileName)) {
				// If any path call throws, the directory is dropped, and shortFileName keeps
				// whatever value it had already reached. A trailing separator is added so that "["
				// follows the directory directly.
				try {
					shortFileName = Path.GetFileName(fileName);
					directory = Path.GetDirectoryName(Path.GetFullPath(fileName));
					string separator = new String(Path.DirectorySeparatorChar, 1);
					if (!string.IsNullOrEmpty(directory) && !directory.EndsWith(separator))
						directory = directory + separator;
				}
				catch {
					directory = string.Empty;
				}
			}
			builder.Append("Excel\0");
			builder.Append(directory);
			builder.Append("[");
			builder.Append(shortFileName);
			builder.Append("]");
			builder.Append(range.Worksheet.Name);
			builder.Append("\0");
			GetRangePart(range, builder, context);
			builder.Append("\0\0");
			return builder.ToString();
		}
		public void GetRangePart(CellRange relativeRange, StringBuilder builder, WorkbookDataContext context) {
			// The range is switched to RelativeN positions and encoded against current cell (0,0).
			// A whole-sheet range that is a column interval is encoded as the matching row
			// interval instead. The values pushed onto the context are popped in reverse order in
			// finally, so the context is restored even if encoding throws.
			CellRange range = (CellRange)relativeRange.GetWithModifiedPositionType(PositionType.RelativeN);
			CellRange rangeForEncode = range;
			if (range.IsWholeWorksheetRange() && range.IsColumnRangeInterval()) {
				CellRange rowInterval = CellIntervalRange.CreateRowInterval(range.Worksheet, range.TopLeft.Row, range.TopLeft.RowType, range.BottomRight.Row, range.BottomRight.RowType);
				rangeForEncode = rowInterval;
			}
			try {
				context.PushUseR1C1(true);
				context.PushCurrentRCLetters(rcLetters);
				context.PushCurrentCell(0, 0);
				string rangeText = rangeForEncode.ToString(context);
				builder.Append(rangeText);
			}
			finally {
				context.PopCurrentCell();
				context.PopCurrentRCLetters();
				context.PopUseR1C1();
			}
		}
	}
	#endregion
}
