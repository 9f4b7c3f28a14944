/*
 * Describes where one cell's text sits on a printed page. Subclasses supply the cell position, the
 * bounds derived from the column and row page grids, and whether a real cell exists. The base
 * class turns that into the cell value, the cell itself, its cached display format and its text
 * bounds. GetTextBounds chains these steps: box bounds, then the cached format from the layout
 * cache, then its font, then TextBoundsCalculator, with the indent kind picked by GetIndentType.
 */
using System.Drawing;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Drawing;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public abstract class CellTextBoxBase {
		/// <summary>
		/// Index into DocumentLayoutCache.FormatCache, read by GetFormat. The cache constructor
		/// seeds that cache with CachedDisplayFormat.Empty as its first item.
		/// </summary>
		readonly int displayFormatIndex;
		readonly bool hasPivotIndent;
		short clipFirstColumnIndex;
		short clipLastColumnIndex;
		int textWidth;
		public abstract bool HasCell { get; }
		public abstract Rectangle GetBounds(PageGrid gridColumns, PageGrid gridRows);
		public abstract Rectangle GetFillBounds(PageGrid gridColumns, PageGrid gridRows);
		public abstract Rectangle GetClipBounds(PageGrid gridColumns, PageGrid gridRows);
		public abstract CellPosition GetCellPosition(PageGrid gridColumns, PageGrid gridRows);
		protected CellTextBoxBase(int displayFormatIndex, bool hasPivotIndent) {
			this.displayFormatIndex = displayFormatIndex;
			this.hasPivotIndent = hasPivotIndent;
		}
		public short ClipFirstColumnIndex { get { return clipFirstColumnIndex; } set { clipFirstColumnIndex = value; } }
		public short ClipLastColumnIndex { get { return clipLastColumnIndex; } set { clipLastColumnIndex = value; } }
		public int TextWidth { get { return textWidth; } set { textWidth = value; } }
		public bool HasPivotIndent { get { return hasPivotIndent; } }
		public int DisplayFormatIndex { get { return displayFormatIndex; } }
		public VariantValue GetCellValue(Worksheet sheet, PageGrid gridColumns, PageGrid gridRows) {
			// The position is computed before the HasCell test. When HasCell is false, Empty is
			// returned and the sheet is never indexed.
			CellPosition position = GetCellPosition(gridColumns, gridRows);
			if (!this.HasCell)
				return VariantValue.Empty;
			return sheet[position].Value;
		}
		public ICell TryGetCell(Worksheet sheet, PageGrid gridColumns, PageGrid gridRows) {
			// Same order as GetCellValue. When there is no cell, the result is null rather than a
			// cell created by indexing the sheet.
			CellPosition position = GetCellPosition(gridColumns, gridRows);
			if (!this.HasCell)
				return null;
			return sheet[position];
		}
		public CachedDisplayFormat GetFormat(DocumentLayoutCache cache) {
			return cache.FormatCache[displayFormatIndex];
		}
		public Rectangle GetTextBounds(DocumentModel documentModel, DocumentLayoutCache cache, PageGrid gridColumns, PageGrid gridRows) {
			Rectangle bounds = GetBounds(gridColumns, gridRows);
			CachedDisplayFormat format = GetFormat(cache);
			CachedDisplayFont displayFont = format.GetCachedFont(cache.FontCache);
			FontInfo fontInfo = displayFont.CreateFontInfo(documentModel);
			return TextBoundsCalculator.CreateTextBounds(documentModel, cache, bounds, format.Alignment, GetIndentType(format), fontInfo, displayFont.Script);
		}
		/// <summary>
		/// The icon-set indent from the painted conditional formatting wins over the pivot indent.
		/// For example, a pivot cell that also shows an icon set gets Icon, not Pivot.
		/// </summary>
		public DisplayTextIndentType GetIndentType(CachedDisplayFormat format) {
			if (format.PaintedCFInfo.HasIconSetIndent)
				return DisplayTextIndentType.Icon;
			if (HasPivotIndent)
				return DisplayTextIndentType.Pivot;
			return DisplayTextIndentType.Normal;
		}
	}
}
