/*
 * Builds the single-cell text boxes for each row of a preliminary spreadsheet page and sets how
 * far each box's text may overflow sideways. The formats of the print range are enumerated cell by
 * cell. When the row index changes, the previous row is finished by calculating vertical border
 * breaks, per-row state is reset through Init, and long text boxes for the new row are removed.
 * Each box is added both to the row's list and to the page's box list. Clip ranges treat the
 * previous non-empty box of the row as the left neighbour.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils;
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.Layout.Engine {
	public class PreliminaryRowCellsController {
		readonly PreliminaryPage page;
		List<SingleCellTextBox> singleBoxes;
		/// <summary>
		/// Page box count taken at Init, before this row's boxes are appended.
		/// </summary>
		int initialSingleBoxCount;
		int modelRowIndex;
		int gridRowIndex;
		/// <summary>
		/// Latest box in the current row whose cell value is not empty; its right clip edge is
		/// pulled in when the next non-empty box is created.
		/// </summary>
		SingleCellTextBox lastNonEmptyCell;
		public PreliminaryRowCellsController(PreliminaryPage page) {
			Guard.ArgumentNotNull(page, "page");
			this.page = page;
			// A model row index of -1 matches no real row, so the first enumerated cell starts a
			// new row.
			Init(-1, 0);
		}
		#region Properties
		public PreliminaryPage Page { get { return page; } }
		public List<SingleCellTextBox> SingleBoxes { get { return singleBoxes; } }
		public int InitialSingleBoxCount { get { return initialSingleBoxCount; } }
		public int ModelRowIndex { get { return modelRowIndex; } }
		public int GridRowIndex { get { return gridRowIndex; } }
		protected SingleCellTextBox LastNonEmptyCell { get { return lastNonEmptyCell; } set { lastNonEmptyCell = value; } }
		protected virtual bool ProcessContinuousRows { get { return false; } }
		Worksheet Sheet { [System.Diagnostics.DebuggerStepThrough]get { return page.Sheet; } }
		#endregion
		public void GenerateCellsContent(DocumentLayoutCalculatorBase layoutCalculator, PreliminaryGridInfo gridInfo) {
			GenerateCellsContentCore(layoutCalculator, gridInfo);
			// The last row has no later row change to finish it, so it is finished here.
			FinishRow(layoutCalculator);
		}
		protected void FinishRow(DocumentLayoutCalculatorBase layoutCalculator) {
			VerticalBorderBreaksCalculator calculator = new VerticalBorderBreaksCalculator();
			calculator.CalculateBreaks(layoutCalculator, this);
		}
		protected void Init(int modelRowIndex, int gridRowIndex) {
			this.modelRowIndex = modelRowIndex;
			this.gridRowIndex = gridRowIndex;
			this.singleBoxes = new List<SingleCellTextBox>();
			this.lastNonEmptyCell = null;
			this.initialSingleBoxCount = page.Boxes.Count;
		}
		protected SingleCellTextBox CreateSingleBox(short gridColumnIndex, CellPosition position, FormatProvider formatProvider, DisplayFormat displayFormat) {
			SingleCellTextBox singleCellBox;
			singleCellBox = new SingleCellTextBox(formatProvider, displayFormat);
			singleCellBox.GridColumnIndex = gridColumnIndex;
			singleCellBox.GridRowIndex = this.gridRowIndex;
			// By default text may overflow to the page's last grid column until a later non-empty
			// cell in the row trims it.
			singleCellBox.ClipLastColumnIndex = (short)(page.GridColumns.Count - 1);
			if (!formatProvider.GetCellValue(Sheet, position).IsEmpty) {
				// Shown formulas and icon sets are clipped to the cell's own column.
				if (Sheet.ActiveView.ShowFormulas || displayFormat.PaintedCFInfo.HasIconSet) {
					singleCellBox.ClipFirstColumnIndex = gridColumnIndex;
					singleCellBox.ClipLastColumnIndex = gridColumnIndex;
				}
				else if (lastNonEmptyCell != null) {
					DisplayAlignment lastCellAlignment = lastNonEmptyCell.DisplayFormat.Alignment;
					int lastCellTextAngleDegrees = Sheet.Workbook.UnitConverter.ModelUnitsToDegree(lastCellAlignment.TextRotation);
					bool lastCellIsRotatedText = RotatedTextUtils.IsRotated(lastCellTextAngleDegrees);
					// Example: previous non-empty box at grid column 2, current at 5: the previous
					// box's clip ends at 4, the current one's starts at 3. A rotated or icon-set
					// previous box keeps its clip end.
					if (!lastCellIsRotatedText && !lastNonEmptyCell.DisplayFormat.PaintedCFInfo.HasIconSet)
						lastNonEmptyCell.ClipLastColumnIndex = (short)(gridColumnIndex - 1);
					int currentTextAngleDegrees = Sheet.Workbook.UnitConverter.ModelUnitsToDegree(singleCellBox.DisplayFormat.Alignment.TextRotation);
					bool currentIsRotated = RotatedTextUtils.IsRotated(currentTextAngleDegrees);
					if (!currentIsRotated)
						singleCellBox.ClipFirstColumnIndex = (short)(lastNonEmptyCell.GridColumnIndex + 1);
				}
				// Empty cells never become the neighbour, so overflow can pass across them.
				lastNonEmptyCell = singleCellBox;
			}
			return singleCellBox;
		}
		protected virtual void GenerateCellsContentCore(DocumentLayoutCalculatorBase layoutCalculator, PreliminaryGridInfo gridInfo) {
			RangeFormatsEnumerator enumerator = new RangeFormatsEnumerator(gridInfo.PrintRange, false);
			while (enumerator.MoveNext()) {
				int rowIndex = enumerator.RowIndex;
				if (rowIndex != ModelRowIndex) {
					FinishRow(layoutCalculator);
					// The grid row is the exact or nearest grid item for the model row.
					Init(rowIndex, this.Page.GridRows.CalculateExactOrNearItem(rowIndex));
					this.Page.RemoveLongTextBoxes(layoutCalculator.VerticalBorderBreaks, ModelRowIndex, GridRowIndex);
				}
				AppendSingleCellTextBox(layoutCalculator, enumerator.ColumnIndex, rowIndex, enumerator.Current);
			}
		}
		protected void AppendSingleCellTextBox(DocumentLayoutCalculatorBase layoutCalculator, int column, int row, FormatProvider provider) {
			short gridColumnIndex = (short)Page.GridColumns.TryCalculateIndex(column);
			// Columns that are not in the page's grid give a negative index and get no box.
			if (gridColumnIndex < 0)
				return;
			CellPosition position = new CellPosition(column, row);
			DisplayFormatBuilder displayFormatBuilder = layoutCalculator.Layout.DisplayFormatBuilder;
			DisplayFormat displayFormat = displayFormatBuilder.CreateDisplayFormat(Page.Sheet, position, provider);
			DisplayFormatOptions displayFormatOptions = displayFormatBuilder.Options;
			// Cells with a formula or a non-text value always get a box. Text values, and
			// positions with no cell, get one only if CheckVisibleFormat accepts their display
			// format.
			bool needCreateSingleBox = provider.HasCell && (displayFormatOptions.HasFormula ||
				displayFormatOptions.CellValueType != VariantValueType.InlineText && displayFormatOptions.CellValueType != VariantValueType.SharedString);
			if (needCreateSingleBox || layoutCalculator.CheckVisibleFormat(displayFormat)) {
				SingleCellTextBox singleCellBox = CreateSingleBox(gridColumnIndex, position, provider, displayFormat);
				singleBoxes.Add(singleCellBox);
				page.Boxes.Add(singleCellBox);
			}
		}
	}
}
