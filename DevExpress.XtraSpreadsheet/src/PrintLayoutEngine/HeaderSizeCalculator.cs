/*
 * Works out the scaled size of the row and column headings printed on a worksheet page. Width
 * comes from the row header width setting or, when that is zero, from the digit count of the last
 * visible row number, and height comes from the default row height. Both are multiplied by
 * scaleFactor.
 */
using System;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.Utils;
using DevExpress.Office.History;
using DevExpress.Office.PInvoke;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office;
using DevExpress.Office.Printing;
using DevExpress.Office.Layout;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public static class HeaderSizeCalculator {
		public static Size GetHeaderSize(Worksheet sheet, int lastVisibleRowModelIndex, float scaleFactor) {
			Size result = Size.Empty;
			// Without printed headings the size stays empty, so no room is reserved.
			if (!sheet.PrintSetup.PrintHeadings)
				return result;
			IColumnWidthCalculationService service = sheet.Workbook.GetService<IColumnWidthCalculationService>();
			result.Width = CalculateHeaderWidth(sheet, lastVisibleRowModelIndex, scaleFactor);
			int height = (int)(service.CalculateDefaultRowHeight(sheet) * scaleFactor);
			result.Height = height;
			return result;
		}
		static int CalculateHeaderWidth(Worksheet sheet, int lastRow, float scaleFactor) {
			DocumentModel workbook = sheet.Workbook;
			int headerWidth = workbook.ViewOptions.RowHeaderWidth;
			DocumentLayoutUnitConverter unitConverter = workbook.LayoutUnitConverter;
			int width = unitConverter.PixelsToLayoutUnits(headerWidth, DocumentModel.DpiY);
			// A negative setting counts as zero and falls back to the digit-based width.
			int defaultWidth = Math.Max(0, width);
			if (defaultWidth == 0) {
				// Example: lastRow 999 gives 1000, four digits, so the width is five digit widths.
				// lastRow 8 gives one digit, raised to the three-digit minimum.
				int digitsCount = (lastRow + 1).ToString().Length;
				defaultWidth = (int)(workbook.MaxDigitWidth * Math.Max(digitsCount + 1, 3));
			}
			// Scaling is applied after the fallback, and the result is truncated to an int.
			return (int)(defaultWidth * scaleFactor);
		}
	}
}
