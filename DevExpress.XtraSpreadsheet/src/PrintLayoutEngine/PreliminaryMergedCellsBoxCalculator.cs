/*
 * Builds text boxes for merged cell ranges on one page. For each range, it finds the range's cell
 * and builds its display format from the cell format plus the sheet's conditional formats at that
 * position. It then places the box on the page grid. Each new box is added to the page content, to
 * the shared collection and to the returned list. A range is skipped when it has no visible cell
 * or does not map onto the page grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Drawing;
using DevExpress.Export.Xl;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public static class PreliminaryMergedCellsBoxCalculator {
		public static List<MergedCellsTextBox> CreateMergedCellsLayout(Worksheet sheet, ComplexBoxCollection<MergedCellsTextBox> boxes, DocumentLayoutCache cache, 
			Page page, List<CellRange> mergedCells, DisplayFormatBuilder formatBuilder) {
			// Only boxes created in this call are returned, while the shared collection also keeps
			// boxes from earlier pages.
			List<MergedCellsTextBox> createdBoxes = new List<MergedCellsTextBox>();
			int count = mergedCells.Count;
			PageContent content = page.Content;
			PageGrid gridColumns = page.GridColumns;
			PageGrid gridRows = page.GridRows;
			for (int i = 0; i < count; i++) {
				MergedCellsTextBox box = TryCreateMergedCellBox(sheet, gridColumns, gridRows, mergedCells[i], formatBuilder, cache);
				if (box != null) {
					content.MergedCellsTextBoxes.Add(box);
					// Keyed by the first clipped grid row, so a box spanning several rows is found
					// from the row where it starts on this page.
					boxes.AddBox(box.ClipFirstRowIndex, box);
					createdBoxes.Add(box);
				}
			}
			return createdBoxes;
		}
		static MergedCellsTextBox TryCreateMergedCellBox(Worksheet sheet, PageGrid gridColumns, PageGrid gridRows, 
			CellRange mergedCellRange, DisplayFormatBuilder formatBuilder, DocumentLayoutCache cache) {
			ICell cell = sheet.MergedCells.TryGetCell(mergedCellRange);
			// A range whose cell is absent or hidden gets no box.
			if (cell == null || !cell.IsVisible())
				return null;
			CellPosition position = cell.Position;
			FormatProvider formatProvider = CreateMergedFormatProvider(sheet.ConditionalFormattings, cell);
			DisplayFormat displayFormat = formatBuilder.CreateDisplayFormat(sheet, position, formatProvider);
			CellTextBoxGridInfo gridInfo = CellTextBoxGridInfo.TryCreate(mergedCellRange, gridColumns, gridRows);
			// A null result means the range cannot be mapped onto this page's grid, so the range
			// gets no box.
			if (gridInfo == null)
				return null;
			Rectangle bounds = gridInfo.CreateBounds(gridColumns, gridRows);
			ClipGridIndexes clipIndextes = gridInfo.CreateClipGridIndexes();
			bool hasPivotIndent = formatProvider.GetHasPivotIndent(sheet.PivotTables, position);
			// Maps the built display format to an index in the layout cache, which is what the box
			// stores.
			int cachedFormatIndex = CachedDisplayFormatBuilder.GetCachedFormatIndex(displayFormat, cache);
			return new MergedCellsTextBox(position, cachedFormatIndex, bounds, clipIndextes, hasPivotIndent);
		}
		static FormatProvider CreateMergedFormatProvider(ConditionalFormattingCollection conditionalFormattings, ICell cell) {
			FormatProvider formatProvider = new FormatProvider();
			formatProvider.UpdateCellFormatIndex(cell.FormatIndex, true);
			// Gets the conditional formats that apply at the cell's column and row. Each one's
			// position in the sheet-wide collection is then recorded on the provider.
			IList<ConditionalFormatting> cellConditionalFormats = conditionalFormattings.GetConditionalFormattings(cell.ColumnIndex, cell.RowIndex);
			int count = cellConditionalFormats.Count;
			for (int i = 0; i < count; i++) {
				int formatIndex = conditionalFormattings.IndexOf(cellConditionalFormats[i]);
				formatProvider.UpdateConditionalFormattingIndexes(formatIndex);
			}
			return formatProvider;
		}
	}
}
