/*
 * Lays out the cell text of one printed page row by row. Cells of the layout's extended print
 * range are walked in order, and each cell with a value, a formula or a visible fill becomes a
 * single-cell text box. That box is added both to a per-row list and to the page content, and
 * neighbouring non-empty cells limit how far its text may spill. When the row index changes, the
 * finished row is closed: long text boxes spilling over its cells are trimmed or dropped, long
 * text boxes and vertical border breaks are computed, and a row info is recorded. The merged-cell
 * variant first lays out merged ranges, skips their cells and stops adjacent boxes' clip at their
 * edges.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.Utils.Text;
using DevExpress.Office.Services;
using DevExpress.Office.Model;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Internal;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region PreliminaryCellsContentGenerator
	public class PreliminaryCellsContentGenerator {
		readonly PreliminaryDocumentLayout layout;
		readonly DisplayFormatBuilder displayFormatBuilder;
		readonly DocumentLayoutCache cache;
		readonly Page page;
		/// <summary>
		/// Boxes created for the current row only, in enumeration order; Init clears and reuses the
		/// list for each row.
		/// </summary>
		List<SingleCellTextBox> singleBoxes;
		/// <summary>
		/// Count of page content single boxes when the current row started, so box i of this row
		/// sits at page content index initialSingleBoxCount + i.
		/// </summary>
		int initialSingleBoxCount;
		int modelRowIndex;
		int gridRowIndex;
		protected PreliminaryDocumentLayout Layout { get { return layout; } }
		protected Page Page { get { return page; } }
		protected List<SingleCellTextBox> SingleBoxes { get { return singleBoxes; } }
		protected int InitialSingleBoxCount { get { return initialSingleBoxCount; } }
		protected int ModelRowIndex { get { return modelRowIndex; } }
		protected int GridRowIndex { get { return gridRowIndex; } }
		protected DisplayFormatBuilder DisplayFormatBuilder { get { return displayFormatBuilder; } }
		protected Model.Worksheet Sheet { get { return this.Layout.Sheet; } }
		protected DocumentLayoutCache Cache { get { return cache; } }
		/// <summary>
		/// Most recent box in the current row whose cell value is not empty; it ends the previous
		/// text's spill at the next filled cell and is reset for every row.
		/// </summary>
		SingleCellTextBox lastNonEmptyCell;
		public PreliminaryCellsContentGenerator(Page page, PreliminaryDocumentLayout layout, DocumentLayoutCache cache) {
			Guard.ArgumentNotNull(page, "page");
			Guard.ArgumentNotNull(layout, "layout");
			Guard.ArgumentNotNull(cache, "cache");
			this.page = page;
			this.layout = layout;
			this.cache = cache;
			this.displayFormatBuilder = new DisplayFormatBuilder();
			// Model row -1 matches no real row, so the first enumerated cell always starts a new
			// row.
			Init(-1, 0);
		}
		public void GenerateContent() {
			GenerateCellsContentCore();
			// The core loop closes a row only when the next one begins, so the final row is closed
			// here.
			FinishRow();
		}
		/// <summary>
		/// Cuts long text boxes already in the layout that overflow into a cell of this row. A long
		/// box whose clip range covers the cell's column ends one column earlier; when the cell is
		/// on the page's first actual column, the box is removed from both the page and the row
		/// collection. Example: a long box clipped to columns 2..8 and a new box at column 5 leaves
		/// 2..4.
		/// </summary>
		protected void FinishRow() {
			int singleBoxesCount = singleBoxes.Count;
			ComplexBoxCollection<LongTextCellBox> longTextBoxes = layout.LongTextCellBoxes;
			PageContent pageContent = page.Content;
			for (int i = singleBoxesCount - 1; i >= 0; i--) {
				SingleCellTextBox currentBox = singleBoxes[i];
				ChunkedList<LongTextCellBox> rowBoxes = null;
				if (longTextBoxes.TryGetValue(currentBox.GridRowIndex, out rowBoxes)) {
					// Counting down keeps the remaining indices valid after Remove.
					for (int k = rowBoxes.Count - 1; k >= 0; k--) {
						LongTextCellBox longTextBox = rowBoxes[k];
						if (longTextBox.ClipLastColumnIndex >= currentBox.GridColumnIndex && longTextBox.ClipFirstColumnIndex <= currentBox.GridColumnIndex) {
							if (currentBox.GridColumnIndex != page.GridColumns.ActualFirstIndex)
								longTextBox.ClipLastColumnIndex = (short)(currentBox.GridColumnIndex - 1);
							else {
								pageContent.LongTextCellBoxes.Remove(longTextBox);
								rowBoxes.Remove(longTextBox);
							}
						}
					}
				}
			}
			CalculateBorderBreaks(cache);
		}
		/// <summary>
		/// For each box of the row, removes vertical breaks continuing through its column and lets
		/// PreliminaryLongTextBoxCalculator turn it into a long text box that replaces it in the
		/// page content. New breaks are gathered into one shared collection stored for the model
		/// row.
		/// </summary>
		void CalculateBorderBreaks(DocumentLayoutCache cache) {
			PageContent pageContent = page.Content;
			RowVerticalBorderBreaks verticalBorderBreaks = layout.VerticalBorderBreaks;
			ComplexBoxCollection<LongTextCellBox> longTextBoxes = layout.LongTextCellBoxes;
			IBorderBreaks borderBreaks = null;
			int singleBoxesCount = singleBoxes.Count;
			// Walking backwards means RemoveAt never shifts the page content index of a box not
			// yet visited, since all of those come earlier.
			for (int i = singleBoxesCount - 1; i >= 0; i--) {
				int singleBoxIndex = initialSingleBoxCount + i;
				SingleCellTextBox singleBox = singleBoxes[i];
				if (verticalBorderBreaks.ContainsKey(modelRowIndex))
					verticalBorderBreaks.RemoveContinuousBreaks(modelRowIndex, singleBox.GridColumnIndex);
				if (borderBreaks == null)
					borderBreaks = new BorderBreaks();
				LongTextCellBox longTextBox = PreliminaryLongTextBoxCalculator.TryCreate(cache, page, layout, gridRowIndex, singleBox, borderBreaks, singleBoxIndex);
				if (longTextBox != null) {
					pageContent.SingleBoxes.RemoveAt(singleBoxIndex);
					pageContent.LongTextCellBoxes.Add(longTextBox);
					longTextBoxes.AddBox(gridRowIndex, longTextBox);
				}
			}
			// Breaks are stored sorted, and only when at least one was found.
			if (borderBreaks != null && !borderBreaks.IsEmpty) {
				borderBreaks.Sort();
				verticalBorderBreaks.Add(modelRowIndex, borderBreaks);
			}
			PreliminaryPageRowInfo rowInfo = new PreliminaryPageRowInfo();
			rowInfo.GridRowIndex = gridRowIndex;
			// Records where this row's boxes end in the page content, after any replacement by
			// long text boxes.
			rowInfo.LastCellIndex = pageContent.SingleBoxes.Count - 1;
			// A negative grid row, which the merged-cell variant can produce, is not recorded.
			if (rowInfo.GridRowIndex >= 0) 
				layout.SingleBoxRowInfos.Add(rowInfo);
		}
		protected void Init(int modelRowIndex, int gridRowIndex) {
			this.modelRowIndex = modelRowIndex;
			this.gridRowIndex = gridRowIndex;
			if (singleBoxes == null)
				singleBoxes = new List<SingleCellTextBox>();
			else
				singleBoxes.Clear();
			lastNonEmptyCell = null;
			initialSingleBoxCount = page.Content.SingleBoxes.Count;
		}
		/// <summary>
		/// Builds a box whose clip range first reaches to the page's last grid column, then narrows
		/// it for non-empty values. Showing formulas or an icon set confines the text to its own
		/// column. Otherwise a preceding non-empty, unrotated cell ends its spill at the column
		/// before this one (unless it shows an icon set), and this box's spill starts after it.
		/// Example: non-empty cells at grid columns 2 and 6 give the first box clip last 5 and the
		/// second clip first 3.
		/// </summary>
		protected SingleCellTextBox CreateSingleBox(DocumentLayoutCache cache, short gridColumnIndex, CellPosition position, FormatProvider formatProvider, DisplayFormat displayFormat) {
			bool hasPivotIndent = formatProvider.GetHasPivotIndent(Sheet.PivotTables, position);
			int formatIndex = CachedDisplayFormatBuilder.GetCachedFormatIndex(displayFormat, cache);
			SingleCellTextBox box = new SingleCellTextBox(formatIndex, formatProvider.HasCell, hasPivotIndent);
			box.GridColumnIndex = gridColumnIndex;
			box.GridRowIndex = gridRowIndex;
			box.ClipLastColumnIndex = (short)(page.GridColumns.Count - 1);
			if (!formatProvider.GetCellValue(Sheet, position).IsEmpty) {
				if (Sheet.ActiveView.ShowFormulas || box.GetFormat(cache).PaintedCFInfo.HasIconSet) {
					box.ClipFirstColumnIndex = gridColumnIndex;
					box.ClipLastColumnIndex = gridColumnIndex;
				}
				else if (lastNonEmptyCell != null) {
					CachedDisplayFormat prevFormat = lastNonEmptyCell.GetFormat(cache);
					int rotationDegree = Sheet.Workbook.UnitConverter.ModelUnitsToDegree(prevFormat.Alignment.TextRotation);
					bool isRotated = RotatedTextUtils.IsRotated(rotationDegree);
					if (!isRotated) {
						bool hasIconSet = prevFormat.PaintedCFInfo.HasIconSet;
						if (!hasIconSet)
							lastNonEmptyCell.ClipLastColumnIndex = (short)(gridColumnIndex - 1);
						box.ClipFirstColumnIndex = (short)(lastNonEmptyCell.GridColumnIndex + 1);
					}
				}
				// Boxes with empty values, such as fill-only cells, never become lastNonEmptyCell,
				// so text can spill across them.
				lastNonEmptyCell = box;
			}
			return box;
		}
		protected virtual void GenerateCellsContentCore() {
			LogGenerateCellsContentCoreBefore();
			RangeFormatsEnumerator layoutIterator = new RangeFormatsEnumerator(layout.ExtendedPrintRange);
			PageGrid pageColumns = page.GridColumns;
			PageGrid pageRows = page.GridRows;
			PageContent pageContent = page.Content;
			while (layoutIterator.MoveNext()) {
				int newModelRowIndex = layoutIterator.RowIndex;
				// A row change closes the previous row before the state for the new one is set.
				if (newModelRowIndex != ModelRowIndex) {
					FinishRow();
					// Cancellation is checked only when the model row index is a multiple of 1024.
					if (newModelRowIndex % 1024 == 0)
						layout.Sheet.Workbook.EnsureOperationIsNotCancelled();
					Init(newModelRowIndex, pageRows.CalculateExactOrNearItem(newModelRowIndex));
					// Runs after Init, so it receives the new model and grid row.
					PreliminaryLongTextBoxCalculator.RemoveLongTextBoxes(pageColumns, pageContent, layout, ModelRowIndex, GridRowIndex);
				}
				int modelColumnIndex = layoutIterator.ColumnIndex;
				short newGridColumnIndex = (short)pageColumns.TryCalculateIndex(modelColumnIndex);
				// A negative index means the column is not on this page's grid, and the cell is
				// skipped.
				if (newGridColumnIndex >= 0) 
					AppendSingleCellTextBox(modelColumnIndex, newModelRowIndex, newGridColumnIndex, layoutIterator.Current);
			}
		}
		void LogGenerateCellsContentCoreBefore() {
			LogServiceHelper.LogMessage(layout.Sheet.Workbook, Office.Services.LogCategory.Debug, "{\"name\": \"PreliminaryCellsContentGenerator.GenerateCellsContentCore\" }");
		}
		protected void AppendSingleCellTextBox(int column, int row, short gridColumnIndex, FormatProvider provider) {
			CellPosition position = new CellPosition(column, row);
			DisplayFormat displayFormat = displayFormatBuilder.CreateDisplayFormat(Sheet, position, provider);
			DisplayFormatOptions options = displayFormatBuilder.Options;
			// A cell counts as having content when it exists and holds a formula or a non-empty
			// value; a visible fill alone also yields a box.
			bool hasContent = provider.HasCell && (options.HasFormula || options.CellValueType != VariantValueType.Empty);
			if (hasContent || displayFormat.Fill.IsVisible) {
				SingleCellTextBox box = CreateSingleBox(cache, gridColumnIndex, position, provider, displayFormat);
				// The box goes into the row list, for the row's closing work, and into the page
				// content.
				singleBoxes.Add(box);
				page.Content.SingleBoxes.Add(box);
			}
		}
	}
	#endregion
	#region PreliminaryCellsContentGeneratorWithMergedCells
	/// <summary>
	/// Adds merged-cell handling: merged ranges get their own boxes up front, cells inside them
	/// produce no single box, and single boxes beside a merged box have their clip cut at its
	/// edges.
	/// </summary>
	public class PreliminaryCellsContentGeneratorWithMergedCells : PreliminaryCellsContentGenerator {
		List<CellRange> mergedCells;
		CellRangesCachedRTree mergedCellTree;
		public PreliminaryCellsContentGeneratorWithMergedCells(Page page, PreliminaryDocumentLayout layout, DocumentLayoutCache cache, List<CellRange> mergedCells) :
			base(page, layout, cache) {
			Guard.ArgumentNotNull(mergedCells, "mergedCells");
			this.mergedCells = mergedCells;
		}
		/// <summary>
		/// Built on first use from the merged ranges and reused for every cell lookup.
		/// </summary>
		public CellRangesCachedRTree MergedCellTree {
			get {
				if (mergedCellTree != null)
					return mergedCellTree;
				mergedCellTree = new CellRangesCachedRTree();
				if (mergedCells == null)
					return mergedCellTree;
				mergedCellTree.InsertRange(mergedCells);
				return mergedCellTree;
			}
		}
		protected override void GenerateCellsContentCore() {
			// Merged boxes are laid out once, before the cell walk.
			List<MergedCellsTextBox> mergedCellsTextBoxes = PreliminaryMergedCellsBoxCalculator.CreateMergedCellsLayout(
				Sheet, this.Layout.MergedCellsTextBoxes, Cache, this.Page, mergedCells, this.DisplayFormatBuilder);
			RangeFormatsEnumerator layoutIterator = new RangeFormatsEnumerator(this.Layout.ExtendedPrintRange);
			while (layoutIterator.MoveNext()) {
				int newModelRowIndex = layoutIterator.RowIndex;
				if (newModelRowIndex != ModelRowIndex) {
					// The clip from merged boxes is applied to the finished row before FinishRow,
					// so FinishRow works with the already narrowed clip ranges.
					ApplyComplexCellsClip(mergedCellsTextBoxes);
					FinishRow();
					// Unlike the base loop, TryCalculateIndex is used here and yields a negative
					// value for a row not in the page grid.
					Init(newModelRowIndex, this.Page.GridRows.TryCalculateIndex(newModelRowIndex));
					if (GridRowIndex < 0)
						continue;
				}
				int columnIndex = layoutIterator.ColumnIndex;
				// A cell inside a merged range is covered by its merged box and gets no single
				// box.
				CellRange mergedCell = MergedCellTree.Search(columnIndex, newModelRowIndex);
				if (mergedCell == null) {
					short newGridColumnIndex = (short)this.Page.GridColumns.TryCalculateIndex(columnIndex);
					if (newGridColumnIndex >= 0)
						AppendSingleCellTextBox(columnIndex, newModelRowIndex, newGridColumnIndex, layoutIterator.Current);
				}
			}
			// The last row still needs its clip here; GenerateContent then closes it with
			// FinishRow.
			ApplyComplexCellsClip(mergedCellsTextBoxes);
		}
		/// <summary>
		/// Only merged boxes whose clip row range contains the current grid row affect it; nothing
		/// happens when either the row or the merged list is empty.
		/// </summary>
		protected void ApplyComplexCellsClip(List<MergedCellsTextBox> boxes) {
			if (SingleBoxes.Count <= 0)
				return;
			int boxesCount = boxes.Count;
			if (boxesCount <= 0)
				return;
			for (int i = 0; i < boxesCount; i++) {
				MergedCellsTextBox box = boxes[i];
				if (box.ClipFirstRowIndex <= GridRowIndex && GridRowIndex <= box.ClipLastRowIndex)
					ApplyComplexCellClip(box);
			}
		}
		void ApplyComplexCellClip(MergedCellsTextBox box) {
			ApplyLeftComplexCellBound(box);
			ApplyRightComplexCellBound(box);
		}
		/// <summary>
		/// Uses the complement of the binary search result as an insertion point among the row's
		/// boxes, which the search needs ordered by grid column. The box just before that point,
		/// the nearest on the left, gets its clip end pulled to the column before the merged box,
		/// keeping any tighter end. Example: merged clip columns 3..5 limit a box at column 1 to
		/// clip last 2.
		/// </summary>
		void ApplyLeftComplexCellBound(MergedCellsTextBox mergedBox) {
			int index = Algorithms.BinarySearchReverseOrder<SingleCellTextBox>(SingleBoxes, new BoxGridColumnComparable(mergedBox.ClipFirstColumnIndex));
			index = ~index;
			if (index > SingleBoxes.Count)
				return;
			if (index > 0) {
				SingleCellTextBox prevBox = SingleBoxes[index - 1];
				prevBox.ClipLastColumnIndex = Math.Min(prevBox.ClipLastColumnIndex, (short)(mergedBox.ClipFirstColumnIndex - 1));
			}
		}
		/// <summary>
		/// Same search on the merged box's last column; the box at the insertion point, the nearest
		/// on the right, has its clip start raised to the column after the merged box. Example:
		/// merged clip columns 3..5 move a box at column 7 to clip first at least 6.
		/// </summary>
		void ApplyRightComplexCellBound(ComplexCellTextBox mergedBox) {
			int index = Algorithms.BinarySearchReverseOrder<SingleCellTextBox>(SingleBoxes, new BoxGridColumnComparable(mergedBox.ClipLastColumnIndex));
			index = ~index;
			if (index >= SingleBoxes.Count)
				return;
			SingleCellTextBox nextBox = SingleBoxes[index];
			nextBox.ClipFirstColumnIndex = Math.Max(nextBox.ClipFirstColumnIndex, (short)(mergedBox.ClipLastColumnIndex + 1));
		}
	}
	#endregion
}
