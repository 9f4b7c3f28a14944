using System;
using System.Drawing;
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Office.Drawing;
using DevExpress.Office.Utils;
using System.Collections.Generic;
using DevExpress.Utils;
#if !DXPORTABLE
using DevExpress.XtraPrinting;
#else
using DevExpress.XtraSpreadsheet.Compatibility.System.Drawing;
#endif
using DevExpress.XtraSpreadsheet.Layout.Engine;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region PreliminaryLongTextBoxCalculator
	public static class PreliminaryLongTextBoxCalculator {
		public static LongTextCellBox TryCreate(DocumentLayoutCache cache, Page page, PreliminaryDocumentLayout preliminaryLayout, int gridRowIndex, SingleCellTextBox singleBox, IBorderBreaks borderBreaks, int currentIndex) {
			Worksheet sheet = preliminaryLayout.Sheet;
			if (singleBox.GridColumnIndex < 0 || singleBox.GridRowIndex < 0 || sheet.ActiveView.ShowFormulas)
				return null;
			PageContent content = page.Content;
			int displayFormatIndex = singleBox.DisplayFormatIndex;
			CachedDisplayFormat displayFormat = cache.FormatCache[displayFormatIndex];
			CachedDisplayAlignment alignment = displayFormat.Alignment;
			PageGrid gridColumns = page.GridColumns;
			PageGrid gridRows = page.GridRows;
			Rectangle cellBounds = singleBox.GetBounds(gridColumns, gridRows);
			CachedDisplayFont cachedFont = displayFormat.GetCachedFont(cache.FontCache);
			DocumentModel documentModel = sheet.Workbook;
			FontInfo fontInfo = cachedFont.CreateFontInfo(documentModel);
			bool isRotatedText = RotatedTextUtils.IsRotated(fontInfo.TextRotation);
			if (!isRotatedText) {
				if (alignment.WrapText || alignment.ShrinkToFit)
					return null;
			}
			DisplayTextIndentType indentType = singleBox.GetIndentType(displayFormat);
			Rectangle textBounds = TextBoundsCalculator.CreateTextBounds(documentModel, cache, cellBounds, alignment, indentType, fontInfo, cachedFont.Script);
			ICell cell = singleBox.TryGetCell(sheet, gridColumns, gridRows);
			if (cell == null || cell.HasNoValue)
				return null;
			preliminaryLayout.FontInfoMeasurer.FontInfo = fontInfo;
			int textWidth = NumberFormatParametersCalculator.CalculateTextWidth(cell, preliminaryLayout.FontInfoMeasurer, textBounds, 1.0f);
			if (isRotatedText && Math.Abs(fontInfo.TextRotation) == 90)
				return null;
			if (isRotatedText) {
				textWidth = RotatedTextUtils.GetBoundRotatedWidth(fontInfo.Font.Height, textBounds.Height, textWidth, fontInfo.TextRotation);
			}
			Rectangle actualTextBounds = GetCorrectedTextBoundsByAlignment(textBounds, textWidth, alignment.Horizontal);
			if (actualTextBounds.X >= cellBounds.X && actualTextBounds.Right <= cellBounds.Right) {
				content.SingleBoxes[currentIndex].TextWidth = textWidth;
				return null;
			}
			Rectangle longTextCellBoxBounds = RemoveTextPaddingsAndOffsets(documentModel, cache, actualTextBounds, alignment, indentType, fontInfo, cachedFont.Script);
			ClipGridIndexes clipGridIndexes = GetClipGridBounds(cache, preliminaryLayout, gridColumns, gridRowIndex, singleBox, actualTextBounds, borderBreaks, cellBounds, longTextCellBoxBounds);
			LongTextCellBox longTextCellBox = new LongTextCellBox(cell.Position, displayFormatIndex, longTextCellBoxBounds, clipGridIndexes, singleBox.HasPivotIndent) { TextWidth = textWidth };
			return longTextCellBox;
		}
		public static void RemoveLongTextBoxes(PageGrid gridColumns, PageContent content, PreliminaryDocumentLayout context, int modelRowIndex, int gridRowIndex) {
			IBorderBreaks borderBreaks;
			if (!context.VerticalBorderBreaks.TryGetValue(modelRowIndex, out borderBreaks))
				return;
			List<LongTextCellBox> removingBoxes = new List<LongTextCellBox>();
			int firstVisibleColumnIndex = gridColumns.ActualFirst.Index;
			ChunkedList<LongTextCellBox> rowLongTextCellBoxes = null;
			ComplexBoxCollection<LongTextCellBox> longTextCellBoxes = context.LongTextCellBoxes;
			if (gridRowIndex > -1 && borderBreaks.ContainsGridIndex(firstVisibleColumnIndex) && longTextCellBoxes.TryGetValue(gridRowIndex, out rowLongTextCellBoxes)) {
				foreach (LongTextCellBox longTextBox in rowLongTextCellBoxes) {
					bool clipLongTextBoxOnOneRow = (longTextBox.ClipFirstRowIndex == longTextBox.ClipLastRowIndex) && (longTextBox.ClipFirstRowIndex == gridRowIndex);
					bool clipLongTextBoxLeft = clipLongTextBoxOnOneRow && longTextBox.ClipFirstColumnIndex < firstVisibleColumnIndex;
					if (clipLongTextBoxLeft)
						removingBoxes.Add(longTextBox);
				}
			}
			foreach (LongTextCellBox removingBox in removingBoxes) {
				content.LongTextCellBoxes.Remove(removingBox);
				longTextCellBoxes.RemoveBox(gridRowIndex, removingBox);
			}
		}
		static Rectangle RemoveTextPaddingsAndOffsets(DocumentModel documentModel, DocumentLayoutCache cache, Rectangle textBounds, CachedDisplayAlignment alignment, 
			DisplayTextIndentType indentType, FontInfo fontInfo, XlScriptType fontScript) {
			Rectangle result = textBounds;
			result.X -= cache.TwoPixelsPadding;
			result.Width += cache.FourPixelsPadding;
			result.Y -= TextBoundsCalculator.CalculateSubscriptOrSuperScriptOffset(documentModel, fontInfo, fontScript, alignment.Vertical);
			return TextBoundsCalculator.ApplyHorizontalAlignment(documentModel, result, alignment.Horizontal, -Math.Max(0, (int)alignment.Indent), indentType);
		}
		static Rectangle GetCorrectedTextBoundsByAlignment(Rectangle textBounds, int textWidth, XlHorizontalAlignment alignment) {
			Rectangle result = textBounds;
			switch (alignment) {
				case XlHorizontalAlignment.Center:
				case XlHorizontalAlignment.CenterContinuous:
					result.X += (textBounds.Width - textWidth) / 2;
					break;
				case XlHorizontalAlignment.Right:
					result.X += textBounds.Width - textWidth;
					break;
				default:
					break;	
			}
			result.Width = textWidth;
			return result;
		}
		static ClipGridIndexes GetClipGridBounds(DocumentLayoutCache cache, PreliminaryDocumentLayout preliminaryLayout, PageGrid gridColumns, int gridRowIndex, SingleCellTextBox singleBox, Rectangle actualTextBounds, IBorderBreaks borderBreaks, Rectangle cellBounds, Rectangle longTextCellBoxBounds) {
			Worksheet sheet = preliminaryLayout.Sheet;
			short newClippingLastColumnIndex = 0;
			short newClippingFirstColumnIndex = 0;
			if (actualTextBounds.Right > cellBounds.Right) {
				if (!preliminaryLayout.HasPrintArea && singleBox.ClipLastColumnIndex >= gridColumns.Count - 1) {
					short actualLastNonzeroColumnIndex = PreliminaryPageGridCalculator.EnsureColumnGridExists(sheet, gridColumns, longTextCellBoxBounds.Right, preliminaryLayout.ColumnService, cache);
					newClippingLastColumnIndex = Math.Max(singleBox.ClipLastColumnIndex, actualLastNonzeroColumnIndex);
				}
				if (newClippingLastColumnIndex != 0)
					singleBox.ClipLastColumnIndex = newClippingLastColumnIndex;
				newClippingLastColumnIndex = ProcessWideBoxRightSide(gridColumns, singleBox, actualTextBounds.Right - cellBounds.Right, borderBreaks, cache);
			}
			else {
				newClippingLastColumnIndex = singleBox.GridColumnIndex;
			}
			if (actualTextBounds.X < cellBounds.X) {
				int remainingWidth = cellBounds.X - actualTextBounds.X + cache.FourPixelsPadding;
				newClippingFirstColumnIndex = ProcessWideBoxLeftSide(gridColumns, singleBox.ClipFirstColumnIndex, singleBox.GridColumnIndex, remainingWidth, borderBreaks);
			}
			else {
				newClippingFirstColumnIndex = singleBox.GridColumnIndex;
			}
			return ClipGridIndexes.FromLTRB(newClippingFirstColumnIndex, gridRowIndex, newClippingLastColumnIndex, gridRowIndex);
		}
		static short ProcessWideBoxLeftSide(PageGrid gridColumns, short clipFirstColumnIndex, int gridColumnIndex, int width, IBorderBreaks borderBreaks) {
			for (int i = gridColumnIndex - 1; i >= clipFirstColumnIndex; i--) {
				borderBreaks.AddByGridIndex(i + 1);
				width -= gridColumns[i].Extent;
				if (width < 0)
					return (short)i;
			}
			return clipFirstColumnIndex;
		}
		static short ProcessWideBoxRightSideExt(PageGrid gridColumns, int firstIndex, int lastIndex, ref int width, IBorderBreaks borderBreaks) {
			int i = firstIndex + 1;
			for (; i <= lastIndex; i++) {
				if (width <= 0)
					return (short)(i - 1);
				width -= gridColumns[i].Extent;
				borderBreaks.AddByGridIndex(i);
			}
			return (short)(i - 1);
		}
		static short ProcessWideBoxRightSide(PageGrid gridColumns, SingleCellTextBox box, int width, IBorderBreaks borderBreaks, DocumentLayoutCache cache) {
			short result = ProcessWideBoxRightSideExt(gridColumns, box.GridColumnIndex, box.ClipLastColumnIndex, ref width, borderBreaks);
			int alignment = cache.FormatCache[box.DisplayFormatIndex].Alignment.TextRotation;
			bool isRotatedText = RotatedTextUtils.IsRotated(alignment);
			if (isRotatedText && width > 0 && box.ClipLastColumnIndex != gridColumns.Count - 1)
				result = ProcessWideBoxRightSideExt(gridColumns, result, gridColumns.Count - 1, ref width, borderBreaks);
			if (width > 0 && box.ClipLastColumnIndex == gridColumns.Count - 1)
				borderBreaks.AddByGridIndex(box.ClipLastColumnIndex + 1);
			return result;
		}
	}
	#endregion
}
