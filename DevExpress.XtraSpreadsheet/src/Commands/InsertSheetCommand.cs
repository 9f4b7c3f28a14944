/*
 * Inserts one new sheet in front of the active sheet for each selected sheet, then activates the
 * first inserted sheet, all inside one UI update. The command is enabled only when no in-place
 * editor is open and the selected sheets form a contiguous run; behavior options and LockStructure
 * protection also apply. The choice subclass may show a form instead. For a chart sheet it visits
 * the active sheet to derive a source range, then builds a clustered column chart from that range,
 * or an empty chart when there is no range.
 */
using System.Collections.Generic;
using DevExpress.Export.Xl;
using DevExpress.Office.History;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region InsertSheetCommand
	public class InsertSheetCommand : SpreadsheetMenuItemSimpleCommand {
		public InsertSheetCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertSheet; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertSheet; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertSheetDescription; } }
		public override string ImageName { get { return "InsertSheet"; } }
		protected internal override void ExecuteCore() {
			InsertSheet();
		}
		protected internal virtual void InsertSheet() {
			InsertSheetCore(SheetType.RegularWorksheet);
		}
		/// <summary>
		/// Each new sheet goes in at activeSheetIndex + i, which pushes the active sheet right. For
		/// example, with the active sheet at 2 and three sheets selected, new sheets land at 2, 3
		/// and 4, and the old sheet moves to 5.
		/// </summary>
		protected internal void InsertSheetCore(SheetType sheetType) {
			DocumentModel.BeginUpdateFromUI();
			try {
				InternalSheetBase activeSheet = DocumentModel.GetActiveSheetCore();
				int activeSheetIndex = DocumentModel.SheetOrderCollection.IndexOf(activeSheet);
				List<InternalSheetBase> selectedSheets = DocumentModel.GetSelectedSheets();
				int count = selectedSheets.Count;
				for (int i = 0; i < count; i++)
					DocumentModel.SheetOrderCollection.Insert(activeSheetIndex + i, CreateNewSheet(sheetType));
				// The active index is first corrected to the old sheet's new position without
				// events. The setter then moves activity to the first inserted sheet at the
				// original index.
				int newActiveSheetIndex = DocumentModel.SheetOrderCollection.IndexOf(activeSheet);
				DocumentModel.SetActiveSheetIndexWithoutEvents(newActiveSheetIndex);
				DocumentModel.RaiseInnerActiveSheetChanged(DocumentModel.GetActiveSheetCore().Name, activeSheet.Name);
				DocumentModel.ActiveSheetIndex = activeSheetIndex;
			}
			finally {
				DocumentModel.EndUpdateFromUI();
			}
		}
		protected virtual InternalSheetBase CreateNewSheet(SheetType sheetType) {
			return DocumentModel.CreateWorksheet();
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			ApplyCommandRestrictionOnEditableControl(state, Options.InnerBehavior.Worksheet.Insert, CanInsertSheets());
			ApplyWorkbookProtection(state, WorkbookProtection.LockStructure);
		}
		/// <summary>
		/// Returns false for an empty selection. Otherwise each selected sheet must sit exactly one
		/// position after the previous one in sheet order, so indices 1, 2, 3 pass while 1, 3 fail.
		/// </summary>
		protected internal bool CanInsertSheets() {
			if (InnerControl.IsInplaceEditorActive)
				return false;
			List<InternalSheetBase> selectedSheets = DocumentModel.GetSelectedSheets();
			int count = selectedSheets.Count;
			if (count <= 0)
				return false;
			SheetOrderCollection collection = DocumentModel.SheetOrderCollection;
			int lastIndex = collection.IndexOf(selectedSheets[0]);
			for (int i = 1; i < count; i++) {
				if (collection.IndexOf(selectedSheets[i]) != lastIndex + 1)
					return false;
				lastIndex++;
			}
			return true;
		}
	}
	#endregion
	#region InsertSheetWithChoiceCommand
	public class InsertSheetWithChoiceCommand : InsertSheetCommand, ISheetVisitor {
		CellRange range;
		public InsertSheetWithChoiceCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertSheetWithChoice; } }
		protected internal CellRange Range { get { return range; } }
		protected internal override void InsertSheet() {
			// Without forms or chart support, a regular worksheet is inserted directly, so this
			// path never creates a chart sheet.
			if (Control.InnerControl.AllowShowingForms && DocumentModel.DocumentCapabilities.ChartsAllowed) {
				InsertSheetViewModel model = new InsertSheetViewModel(Control);
				Control.ShowInsertSheetForm(model);
			}
			else
				InsertSheetCore(SheetType.RegularWorksheet);
		}
		protected override InternalSheetBase CreateNewSheet(SheetType sheetType) {
			if (sheetType == SheetType.ChartSheet)
				return CreateChartsheet();
			return DocumentModel.CreateWorksheet();
		}
		InternalSheetBase CreateChartsheet() {
			// A SpreadsheetEmptyHistory replaces the document history while the chart sheet is
			// built. The finally block restores the previous history after EndUpdate, even if
			// construction throws.
			DocumentHistory prevHistory = DocumentModel.ReplaceHistory(new SpreadsheetEmptyHistory(DocumentModel));
			DocumentModel.BeginUpdate();
			try {
				CalculateRange();
				Chartsheet result = DocumentModel.CreateChartsheet();
				CreateEmptyChartCommand command = CreateChartCommand(result);
				command.Execute();
				result.SetInnerDrawingObject(command.Chart);
				result.Properties.ChartsheetView.ZoomToFit = true;
				result.SelectInnerDrawingObject();
				return result;
			}
			finally {
				DocumentModel.EndUpdate();
				DocumentModel.ReplaceHistory(prevHistory);
			}
		}
		protected internal void CalculateRange() {
			DocumentModel.GetActiveSheetCore().Visit(this);
		}
		CreateEmptyChartCommand CreateChartCommand(Chartsheet chartsheet) {
			if (range == null)
				return new CreateEmptyChartCommand(chartsheet, ErrorHandler, ChartType.ColumnClustered);
			return new CreateChartCommand(chartsheet, ErrorHandler, ChartType.ColumnClustered, range);
		}
		/// <summary>
		/// Yields null when there is no chart, no data range, or data outside a Worksheet.
		/// Otherwise the range is made absolute, and the as-cast gives null if the result is not a
		/// CellRange.
		/// </summary>
		CellRange GetCellRangeFromChart(Chart chart) {
			if (chart == null)
				return null;
			ChartReferencedRanges referencedRanges = chart.GetReferencedRanges();
			CellRangeBase dataRange = referencedRanges.GetDataRangeCore(false);
			if (dataRange == null || !(dataRange.Worksheet is Worksheet))
				return null;
			return dataRange.GetWithModifiedPositionType(PositionType.Absolute) as CellRange;
		}
		#region ISheetVisitor Members
		/// <summary>
		/// A selected chart supplies its own data range and returns before the pivot check.
		/// Multiple drawings, comments, other drawings and the whole-sheet range all give null.
		/// </summary>
		void ISheetVisitor.Visit(Worksheet worksheet) {
			SheetViewSelection selection = worksheet.Selection;
			if (selection.IsDrawingMultiSelection) {
				range = null;
				return;
			}
			if (selection.IsChartSelected) {
				range = GetCellRangeFromChart(selection.SelectedChart);
				return;
			}
			if (selection.IsCommentSelected || selection.IsDrawingSelected) {
				range = null;
				return;
			}
			CellRange activeRange = selection.ActiveRange;
			if (activeRange.IsWholeWorksheetRange()) {
				range = null;
			}
			else if (activeRange.IsColumnRangeInterval()) {
				// Whole columns are clipped to the used rows, so columns B:C with used range
				// A5:F20 become B5:C20. Whole rows are clipped to the used columns in the same
				// way, so rows 3:4 become A3:F4.
				CellRange usedRange = worksheet.GetUsedRange();
				range = new CellRange(worksheet, new CellPosition(activeRange.TopLeft.Column, usedRange.TopLeft.Row), new CellPosition(activeRange.BottomRight.Column, usedRange.BottomRight.Row));
			}
			else if (activeRange.IsRowRangeInterval()) {
				CellRange usedRange = worksheet.GetUsedRange();
				range = new CellRange(worksheet, new CellPosition(usedRange.TopLeft.Column, activeRange.TopLeft.Row), new CellPosition(usedRange.BottomRight.Column, activeRange.BottomRight.Row));
			}
			else
				range = activeRange;
			// A range containing pivot table items is dropped, which leads to an empty chart.
			if (range != null && worksheet.PivotTables.ContainsItemsInRange(range, true))
				range = null;
		}
		void ISheetVisitor.Visit(Chartsheet chartsheet) {
			range = GetCellRangeFromChart(chartsheet.InnerChart);
		}
		#endregion
	}
	#endregion
}
