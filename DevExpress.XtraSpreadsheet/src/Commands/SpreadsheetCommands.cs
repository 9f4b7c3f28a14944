/*
 * Provides spreadsheet UI commands for four jobs: moving the selected chart to another sheet or a
 * new chartsheet, opening the data validation editor, showing the encryption form, and inserting
 * or removing rows and columns for tables and sheets. The chart and encryption commands wrap their
 * work in begin/end execution notifications. When forms are allowed they hand a view model to the
 * control, and the chart command falls back to a direct model command otherwise. The interval
 * commands work in three steps: sort the selected ranges, merge them into index/count bounds, then
 * apply the bounds from the highest index down, inside one BeginUpdateFromUI/EndUpdateFromUI pair.
 * Each command's UpdateUIStateCore decides from the document capabilities, sheet protection,
 * in-place editor state and selection whether it is visible and enabled.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Office;
using DevExpress.Office.Commands;
using DevExpress.Office.Localization;
using DevExpress.Office.Model;
using DevExpress.Office.Export;
using DevExpress.Office.Utils;
using DevExpress.Office.History;
using DevExpress.Office.Services;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Menu;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.API.Native.Implementation;
using DevExpress.XtraSpreadsheet.Services.Implementation;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.Utils.Commands;
using DevExpress.Utils;
#endregion

namespace DevExpress.XtraSpreadsheet.Commands {
	#region MoveChartCommand
	/// <summary>
	/// Moves the selected chart either between worksheets or between a worksheet and a chartsheet
	/// of its own, and afterwards selects it on its new sheet.
	/// </summary>
	public class MoveChartCommand : SpreadsheetCommand {
		public MoveChartCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MoveChart; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MoveChart; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MoveChartDescription; } }
		public override string ImageName { get { return "MoveChart"; } }
		/// <summary>
		/// The state must carry an IMoveChartInfo, which CreateDefaultCommandUIState supplies only
		/// when a chart was selected; otherwise nothing happens. With forms allowed the move is
		/// deferred to the form, and the state's value is used only when forms are off.
		/// </summary>
		public override void ForceExecute(ICommandUIState state) {
			IValueBasedCommandUIState<IMoveChartInfo> valueState = state as IValueBasedCommandUIState<IMoveChartInfo>;
			if (valueState == null)
				return;
			CheckExecutedAtUIThread();
			NotifyBeginCommandExecution(state);
			try {
				if (Control.InnerControl.AllowShowingForms) {
					MoveChartViewModel viewModel = new MoveChartViewModel(Control);
					Chart chart = DocumentModel.GetActiveSheetCore().Selection.SelectedChart;
					if (chart == null)
						return;
					viewModel.Chart = chart;
					viewModel.NewChartsheetName = GetNewChartsheetName(chart);
					// A chart already on a chartsheet is proposed for the first worksheet, because
					// staying "in a new sheet" would be a no-op; otherwise the chart's current
					// sheet is preselected.
					viewModel.SelectedSheetName = GetChartPlace(chart) == ChartPlaceType.NewSheet ? viewModel.GetFirstWorksheetName() : chart.DrawingObject.Sheet.Name;
					viewModel.Place = GetChartPlace(chart);
					Control.ShowMoveChartForm(viewModel);
				}
				else {
					MoveChart(valueState.Value.Chart, valueState.Value.SheetName, valueState.Value.Place);
				}
			}
			finally {
				NotifyEndCommandExecution(state);
			}
		}
		/// <summary>
		/// Returns true without doing anything when the resolved target is the sheet the chart is
		/// already on, so confirming the form unchanged makes no model change.
		/// </summary>
		protected internal bool ApplyViewModel(MoveChartViewModel viewModel) {
			string sheetName = viewModel.GetResultSheetName();
			Chart chart = viewModel.Chart;
			if (chart.DrawingObject.Sheet.Name == sheetName)
				return true;
			return MoveChart(chart, sheetName, viewModel.Place);
		}
		/// <summary>
		/// Returns false when no model command could be built, that is, when the named target
		/// worksheet does not exist. On success the undo history is cleared, so neither the move
		/// nor earlier edits can be undone. The document is also flagged as modified.
		/// </summary>
		bool MoveChart(Chart chart, string sheetName, ChartPlaceType place) {
			ErrorHandledWorksheetCommand command = CreateModelCommand(chart, sheetName, place);
			if (command == null)
				return false;
			DocumentModel.BeginUpdateFromUI();
			try {
				bool canExecute = command.Execute();
				if (canExecute) {
					SelectChart(sheetName);
					DocumentModel.History.Clear();
					DocumentModel.ChangeInnerModified(true);
				}
				return canExecute;
			}
			finally {
				DocumentModel.EndUpdateFromUI();
			}
		}
		/// <summary>
		/// Activates the target sheet if it is not already active and then selects the moved chart
		/// there; a name not found in the sheet order is ignored.
		/// </summary>
		void SelectChart(string sheetName) {
			int targetIndex = DocumentModel.SheetOrderCollection.GetSheetIndexByName(sheetName);
			if (targetIndex >= 0) {
				if (targetIndex != DocumentModel.ActiveSheetIndex)
					DocumentModel.SetActiveSheetIndex(targetIndex, true);
				InternalSheetBase selectionSheet = DocumentModel.SheetOrderCollection[targetIndex];
				SelectChartCore(selectionSheet);
			}
		}
		/// <summary>
		/// Only a chartsheet with both its sheet and its content locked disables the command; a
		/// worksheet as the active sheet leaves the state untouched here.
		/// </summary>
		protected internal override void ApplyActiveSheetProtection(ICommandUIState state) {
			Chartsheet sheet = DocumentModel.ActiveChartsheet;
			if (sheet == null)
				return;
			ChartsheetProtectionOptions protection = sheet.Properties.Protection;
			if (protection.SheetLocked && protection.ContentLocked)
				state.Enabled = false;
		}
		/// <summary>
		/// Enabling requires the Charts capability and no active in-place editor. The command is
		/// also disabled, though not hidden, when nothing is selected as a chart.
		/// </summary>
		protected override void UpdateUIStateCore(ICommandUIState state) {
			ApplyCommandRestrictionOnEditableControl(state, InnerControl.DocumentModel.DocumentCapabilities.Charts, !InnerControl.IsInplaceEditorActive);
			ApplyActiveSheetProtection(state);
			InternalSheetBase sheet = DocumentModel.GetActiveSheetCore();
			Chart chart = sheet.Selection.SelectedChart;
			if (chart == null) {
				state.Enabled = false;
				return;
			}
			state.Visible = true;
			state.Checked = false;
		}
		/// <summary>
		/// Falls back to a plain state when no chart is selected, which makes ForceExecute return
		/// at once.
		/// </summary>
		public override ICommandUIState CreateDefaultCommandUIState() {
			IMoveChartInfo moveChartInfo = CreateDefaultMoveChartInfo();
			if (moveChartInfo == null)
				return new DefaultCommandUIState();
			else {
				DefaultValueBasedCommandUIState<IMoveChartInfo> state = new DefaultValueBasedCommandUIState<IMoveChartInfo>();
				state.Value = moveChartInfo;
				return state;
			}
		}
		/// <summary>
		/// Captures the chart, the active sheet's name and its current placement as the default
		/// move request.
		/// </summary>
		IMoveChartInfo CreateDefaultMoveChartInfo() {
			InternalSheetBase sheet = DocumentModel.GetActiveSheetCore();
			Chart chart = sheet.Selection.SelectedChart;
			if (chart == null)
				return null;
			string sheetName = sheet.Name;
			ChartPlaceType place = GetChartPlace(chart);
			IMoveChartInfo result = new MoveChartInfo(chart, sheetName, place);
			return result;
		}
		/// <summary>
		/// Picks the model command by placement and by source sheet type: NewSheet always builds a
		/// chartsheet command. Otherwise, a chart on a worksheet uses MoveChartExtCommand, and a
		/// chart leaving a chartsheet uses MoveChartFromChartsheetCommand with SetupChartBounds as
		/// the callback for its new size and position. The result is null when the target worksheet
		/// name is unknown.
		/// </summary>
		ErrorHandledWorksheetCommand CreateModelCommand(Chart chart, string sheetName, ChartPlaceType place) {
			if (place == ChartPlaceType.NewSheet) {
				return new MoveChartToNewChartsheetCommand(chart, sheetName, ErrorHandler);
			}
			else {
				Worksheet targetSheet = DocumentModel.Sheets[sheetName];
				if (targetSheet == null)
					return null;
				bool isChartsheetMoving = chart.DrawingObject.Sheet.SheetType == SheetType.ChartSheet;
				if (!isChartsheetMoving)
					return new MoveChartExtCommand(chart, targetSheet, ErrorHandler);
				else
					return new MoveChartFromChartsheetCommand(chart, targetSheet, ErrorHandler) { SetupChartDrawingObjectPropertiesAction = this.SetupChartBounds };
			}
		}
		/// <summary>
		/// Sizes the chart to 7200 × 4320 twips (5 × 3 inches) and centres it in the visible layout
		/// area converted to model units and divided by the zoom scale. The offsets are clamped at
		/// 0 when the view is smaller than the chart. Example: a view 8 inches wide gives x = (8 −
		/// 5) / 2 = 1.5 inches. The anchor becomes TwoCell.
		/// </summary>
		void SetupChartBounds(Chart chart, float scale) {
			Rectangle rect = ((ISpreadsheetControl)Control.InnerControl.Owner).LayoutViewBounds;
			float width = DocumentModel.ToDocumentLayoutUnitConverter.ToModelUnits(rect.Width) / scale;
			float height = DocumentModel.ToDocumentLayoutUnitConverter.ToModelUnits(rect.Height) / scale;
			float defaultWidth = DocumentModel.UnitConverter.TwipsToModelUnits(7200); 
			float defaultHeight = DocumentModel.UnitConverter.TwipsToModelUnits(4320); 
			float x = Math.Max(0, (width - defaultWidth) / 2);
			float y = Math.Max(0, (height - defaultHeight) / 2);
			chart.AnchorType = AnchorType.TwoCell;
			chart.CoordinateX = x;
			chart.CoordinateY = y;
			chart.Width = defaultWidth;
			chart.Height = defaultHeight;
		}
		/// <summary>
		/// A chart that lives on a chartsheet counts as placed in a new sheet; any other sheet type
		/// counts as an embedded object.
		/// </summary>
		static ChartPlaceType GetChartPlace(Chart chart) {
			if (chart.DrawingObject.Sheet.SheetType != SheetType.ChartSheet)
				return ChartPlaceType.ObjectIn;
			else
				return ChartPlaceType.NewSheet;
		}
		/// <summary>
		/// A chart already on a chartsheet keeps that sheet's name. Otherwise a fresh name is
		/// produced that is unique among chartsheets and then re-normalized against every sheet in
		/// the order, so it also avoids worksheet names. Without the naming service the result is
		/// an empty string.
		/// </summary>
		string GetNewChartsheetName(Chart chart) {
			InternalSheetBase chartSheet = chart.DrawingObject.Sheet;
			if (chartSheet.SheetType == SheetType.ChartSheet)
				return chartSheet.Name;
			IChartsheetNameCreationService chartsheetNameService = DocumentModel.GetService<IChartsheetNameCreationService>();
			if (chartsheetNameService == null)
				return String.Empty;
			string name = chartsheetNameService.GetNormalizedName(String.Empty, DocumentModel.Chartsheets.GetSheetNames(), false);
			// The second pass is needed because the first one only checked chartsheet names.
			name = chartsheetNameService.GetNormalizedName(name, DocumentModel.SheetOrderCollection.GetSheetNames(), false); 
			return name;
		}
		/// <summary>
		/// On a chartsheet the chart is addressed by index -1. On a worksheet the last drawing
		/// object is selected, which assumes the moved chart was appended at the end of the drawing
		/// collection.
		/// </summary>
		void SelectChartCore(InternalSheetBase sheet) {
			int drawingIndex = sheet.SheetType == SheetType.ChartSheet ? -1 : sheet.DrawingObjects.Count - 1;
			SheetViewSelectionBase selection = sheet.Selection;
			selection.ClearDrawingSelection();
			selection.SelectedDrawingIndexes.Add(drawingIndex);
		}
	}
	#endregion
	#region DataValidationOpenEditorCommand
	/// <summary>
	/// Opens the data validation in-place editor by activating the current hot zone, if the active
	/// view has one.
	/// </summary>
	public class DataValidationOpenEditorCommand : SpreadsheetMenuItemSimpleCommand {
		public DataValidationOpenEditorCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataValidationOpenEditor; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		protected internal override void ExecuteCore() {
			DocumentModel.BeginUpdateFromUI();
			try {
				DataValidationHotZone hotZone = InnerControl.ActiveView.DataValidationLayout.HotZone;
				if (hotZone != null)
					hotZone.Activate();
			}
			finally {
				DocumentModel.EndUpdateFromUI();
			}
		}
		/// <summary>
		/// Enabled only while the data validation in-place editor is not already active.
		/// </summary>
		protected override void UpdateUIStateCore(ICommandUIState state) {
			CheckExecutedAtUIThread();
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, !InnerControl.IsDataValidationInplaceEditorActive);
		}
	}
	#endregion
	/// <summary>
	/// Shows the document encryption form, prefilled with the password currently stored in the
	/// document properties, when forms are allowed.
	/// </summary>
	public class EncryptDocumentCommand : SpreadsheetCommand {
		public EncryptDocumentCommand(ISpreadsheetControl control)
			: base(control) {
		}
		[Description("")]
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FileEncrypt; } }
		public override OfficeStringId OfficeMenuCaptionStringId { get { return OfficeStringId.Menu_EncryptFileCommand; } }
		public override OfficeStringId OfficeDescriptionStringId { get { return OfficeStringId.Menu_EncryptFileDescriptionCommand; } }
		protected override bool UseOfficeTextsAndImage { get { return true; } }
		public override string ImageName { get { return "Encrypt"; } }
		public override void ForceExecute(ICommandUIState state) {
			CheckExecutedAtUIThread();
			NotifyBeginCommandExecution(state);
			try {
				if (InnerControl.AllowShowingForms)
					Control.ShowEncryptDocumentForm(CreateViewModel());
			}
			finally {
				NotifyEndCommandExecution(state);
			}
		}
		EncryptDocumentViewModel CreateViewModel() {
			EncryptDocumentViewModel viewModel = new EncryptDocumentViewModel(Control);
			viewModel.Password = DocumentModel.Properties.Encryption.Password;
			return viewModel;
		}
		/// <summary>
		/// Disabled while any in-place editor is active or a reference is being edited, and further
		/// restricted by the Encrypt behavior option.
		/// </summary>
		protected override void UpdateUIStateCore(ICommandUIState state) {
			CheckExecutedAtUIThread();
			bool enabled = !InnerControl.IsAnyInplaceEditorActive && !DocumentModel.ReferenceEditMode;
			ApplyCommandsRestriction(state, Options.InnerBehavior.Encrypt, enabled);
		}
	}
	#region RemoveTableColumnsCommand
	/// <summary>
	/// Removes table columns covering the selected sheet columns, translating sheet indexes into
	/// positions relative to the table's data range.
	/// </summary>
	public class RemoveTableColumnsCommand : InsertRemoveTableCellsCommandBase {
		public RemoveTableColumnsCommand(ISpreadsheetControl control)
			: base(control) {
		}
		protected override IInsertRemoveCellsCommandProcessor Processor { get { return new InsertRemoveSheetColumnsCommandProcessor(); } }
		protected override DocumentCapability CanProcess { get { return Options.InnerBehavior.Column.Delete; } }
		/// <summary>
		/// A missing protection object is treated as locked here, so the command is then disabled
		/// by the protection check.
		/// </summary>
		protected override bool OperationLocked { get { return Protection == null || Protection.DeleteColumnsLocked; } }
		protected override bool RowMode { get { return false; } }
		protected override bool RemoveMode { get { return true; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.RemoveTableColumns; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_RemoveTableColumns; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_RemoveTableColumnsDescription; } }
		public override string ImageName { get { return "RemoveTableColumns"; } }
		/// <summary>
		/// Bounds are removed from the highest index down so earlier removals do not shift later
		/// ones. Example: with the data range starting at sheet column 3, the bound {Index 5, Count
		/// 2} removes table columns 2 and 3.
		/// </summary>
		protected override void Modify(List<InsertRemoveIntervalCellsCommandBase.Bounds> bounds) {
			Table table = ActiveSheet.TryGetTable(ActiveSheet.Selection.ActiveCell);
			for (int i = bounds.Count - 1; i >= 0; i--) {
				InsertRemoveIntervalCellsCommandBase.Bounds tmp = bounds[i];
				table.RemoveColumns(tmp.Index - table.GetDataRange().LeftColumnIndex, tmp.Count, ErrorHandler);
			}
		}
		/// <summary>
		/// Left empty because Modify is overridden and never calls it.
		/// </summary>
		protected internal override void ModifyCore(int startIndex, int count) {
		}
	}
	#endregion
	#region RemoveTableRowsCommand
	/// <summary>
	/// Removes table rows covering the selected sheet rows; row indexes are made relative to the
	/// top row of the table's data range.
	/// </summary>
	public class RemoveTableRowsCommand : InsertRemoveTableCellsCommandBase {
		public RemoveTableRowsCommand(ISpreadsheetControl control)
			: base(control) {
		}
		protected override IInsertRemoveCellsCommandProcessor Processor { get { return new InsertRemoveSheetRowsCommandProcessor(); } }
		protected override DocumentCapability CanProcess { get { return Options.InnerBehavior.Row.Delete; } }
		protected override bool OperationLocked { get { return Protection == null || Protection.DeleteRowsLocked; } }
		protected override bool RowMode { get { return true; } }
		protected override bool RemoveMode { get { return true; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.RemoveTableRows; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_RemoveTableRows; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_RemoveTableRowsDescription; } }
		public override string ImageName { get { return "RemoveTableRows"; } }
		/// <summary>
		/// Processes bounds in descending order, as the column variant does, so indexes still to be
		/// removed keep their positions.
		/// </summary>
		protected override void Modify(List<InsertRemoveIntervalCellsCommandBase.Bounds> bounds) {
			Table table = ActiveSheet.TryGetTable(ActiveSheet.Selection.ActiveCell);
			for (int i = bounds.Count - 1; i >= 0; i--) {
				InsertRemoveIntervalCellsCommandBase.Bounds temp = bounds[i];
				table.RemoveRows(temp.Index - table.GetDataRange().TopRowIndex, temp.Count, ErrorHandler);
			}
		}
		protected internal override void ModifyCore(int startIndex, int count) {
		}
	}
	#endregion
	#region InsertTableColumnsCommandBase
	/// <summary>
	/// Shared settings for the commands that insert table columns: column processor, the column
	/// Insert capability and the InsertColumnsLocked protection flag.
	/// </summary>
	public abstract class InsertTableColumnsCommandBase : InsertRemoveTableCellsCommandBase {
		protected InsertTableColumnsCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		protected override IInsertRemoveCellsCommandProcessor Processor { get { return new InsertRemoveSheetColumnsCommandProcessor(); } }
		protected override DocumentCapability CanProcess { get { return Options.InnerBehavior.Column.Insert; } }
		protected override bool OperationLocked { get { return Protection == null || Protection.InsertColumnsLocked; } }
		protected override bool RowMode { get { return false; } }
		protected override bool RemoveMode { get { return false; } }
	}
	#endregion
	#region InsertTableColumnsToTheLeftCommand
	public class InsertTableColumnsToTheLeftCommand : InsertTableColumnsCommandBase {
		public InsertTableColumnsToTheLeftCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertTableColumnsToTheLeft; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertTableColumnsToTheLeft; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertTableColumnsToTheLeftDescription; } }
		public override string ImageName { get { return "InsertTableColumnsToTheLeft"; } }
		/// <summary>
		/// Converts the sheet column index into a table-relative one before inserting `count`
		/// columns there.
		/// </summary>
		protected internal override void ModifyCore(int startIndex, int count) {
			Table table = ActiveSheet.TryGetTable(ActiveSheet.Selection.ActiveCell);
			table.InsertColumns(startIndex - table.GetDataRange().LeftColumnIndex, count, ErrorHandler);
		}
	}
	#endregion
	#region InsertTableColumnToTheRightCommand
	/// <summary>
	/// Appends a single column at the table's right edge, whatever the selection bounds are.
	/// </summary>
	public class InsertTableColumnToTheRightCommand : InsertTableColumnsCommandBase {
		public InsertTableColumnToTheRightCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertTableColumnToTheRight; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertTableColumnToTheRight; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertTableColumnToTheRightDescription; } }
		public override string ImageName { get { return "InsertTableColumnToTheRight"; } }
		/// <summary>
		/// The bounds list is ignored; exactly one column is added per execution.
		/// </summary>
		protected override void Modify(List<InsertRemoveIntervalCellsCommandBase.Bounds> resultRange) {
			Table table = ActiveSheet.TryGetTable(ActiveSheet.Selection.ActiveCell);
			table.AddColumn(ErrorHandler);
		}
		protected internal override void ModifyCore(int startIndex, int count) {
		}
		/// <summary>
		/// Keeps the command visible only when the active cell is in the table's rightmost data
		/// column and the base logic already made it visible.
		/// </summary>
		protected override void UpdateUIStateCore(ICommandUIState state) {
			base.UpdateUIStateCore(state);
			if (state.Visible) {
				if (ActiveSheet == null) {
					state.Visible = false;
					state.Enabled = false;
					return;
				}
				Table table = ActiveSheet.TryGetTable(ActiveSheet.Selection.ActiveCell);
				if (table.GetDataRange().RightColumnIndex != ActiveSheet.Selection.ActiveCell.Column) {
					state.Visible = false;
					state.Enabled = false;
				}
			}
		}
	}
	#endregion
	#region InsertRemoveIntervalCellsCommandBase
	/// <summary>
	/// Base for commands that insert or remove whole rows or columns across a possibly multi-range
	/// selection. A processor maps each range onto one axis through its TopRowIndex/BottomRowIndex,
	/// so the same merging code serves rows and columns.
	/// </summary>
	public abstract class InsertRemoveIntervalCellsCommandBase : SpreadsheetMenuItemSimpleCommand {
		#region MenuVisibility
		/// <summary>
		/// Compared by equality, not as bit flags, so Any (-1) is handled as a separate case in
		/// UpdateUIStateCore.
		/// </summary>
		protected enum MenuVisibility {
			None = 0,
			Row = 1,
			Column = 2,
			Table = 4,
			Any = -1
		}
		#endregion
		#region Bounds
		protected class Bounds {
			public int Index { get; set; }
			public int Count { get; set; }
		}
		#endregion
		protected abstract IInsertRemoveCellsCommandProcessor Processor { get; }
		protected abstract DocumentCapability CanProcess { get; }
		protected abstract bool OperationLocked { get; }
		protected abstract bool ProcessOverlappedBounds { get; }
		protected abstract bool ValidSelection(); 
		protected internal abstract void ModifyCore(int startIndex, int count);
		/// <summary>
		/// Classifies the selection: a whole-row interval gives Row, a whole-column interval gives
		/// Column, and otherwise Table if the active cell lies in a table. None is returned when no
		/// worksheet is active or none of these match.
		/// </summary>
		static MenuVisibility ActiveCellMenuVisibility(DocumentModel documentModel) {
			Worksheet sheet = documentModel.ActiveSheet;
			if (sheet != null) {
				CellRangeBase selectionRange = sheet.Selection.AsRange();
				if (selectionRange.IsRowRangeInterval()) {
					return MenuVisibility.Row;
				}
				else if (selectionRange.IsColumnRangeInterval()) {
					return MenuVisibility.Column;
				}
				else {
					if (sheet.TryGetTable(sheet.Selection.ActiveCell) != null) {
						return MenuVisibility.Table;
					}
				}
			}
			return MenuVisibility.None;
		}
		public static bool VisibleForTable(DocumentModel documentModel) {
			return ActiveCellMenuVisibility(documentModel) == MenuVisibility.Table;
		}
		protected InsertRemoveIntervalCellsCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		protected virtual MenuVisibility VisibileFor { get { return MenuVisibility.Any; } }
		/// <summary>
		/// Steps run in this order: validate the selection, compute the merged bounds, then modify
		/// inside one update block. An error from validation stops the command only if the handler
		/// answers Abort. Overlapping bounds raise an extra error only for subclasses that do not
		/// process overlaps.
		/// </summary>
		protected internal override void ExecuteCore() {
			if (InnerControl.IsInplaceEditorActive)
				return;
			CellRangeBase range = ActiveSheet.Selection.AsRange();
			IModelErrorInfo error = ValidateSelection(range);
			if (error != null && ErrorHandler.HandleError(error) == ErrorHandlingResult.Abort)
				return;
			bool hasIntersections;
			List<Bounds> bounds = CalculateBounds(out hasIntersections);
			if (hasIntersections && (!ProcessOverlappedBounds && ErrorHandler.HandleError(new ModelErrorInfo(ModelErrorType.IntersectedRangesCanNotBeChanged)) == ErrorHandlingResult.Abort))
				return;
			DocumentModel.BeginUpdateFromUI();
			try {
				Modify(bounds);
			}
			finally {
				DocumentModel.EndUpdateFromUI();
			}
		}
		/// <summary>
		/// Iterates from the last bound, which has the highest index, to the first, so changes at
		/// high indexes never move the positions of bounds still pending.
		/// </summary>
		protected virtual void Modify(List<Bounds> bounds) {
			for (int i = bounds.Count - 1; i >= 0; i--) {
				Bounds temp = bounds[i];
				ModifyCore(temp.Index, temp.Count);
			}
		}
		/// <summary>
		/// Rejects a union selection that mixes range kinds or whose parts intersect; single ranges
		/// pass.
		/// </summary>
		protected virtual IModelErrorInfo ValidateSelection(CellRangeBase range) {
			if (range.RangeType == CellRangeType.UnionRange) {
				CellUnion union = (CellUnion)range;
				if (union.HasNonConsistentRanges())
					return new ModelErrorInfo(ModelErrorType.DiffRangeTypesCanNotBeChanged);
				if (union.HasIntersectedRanges())
					return new ModelErrorInfo(ModelErrorType.IntersectedRangesCanNotBeChanged);
			}
			return null;
		}
		/// <summary>
		/// Merges the sorted ranges into ascending, non-overlapping index/count bounds; it reads
		/// the last list element, so the selection must hold at least one range. Example with
		/// separate ranges 2–3 and 6–7: they are visited as 2–3 then 6–7, and because 3 &lt; 6 the
		/// result is {2,2},{6,2}. Example with overlapping ranges 2–5 and 4–6: these merge into
		/// {2,5}, and hasIntersections is reported.
		/// </summary>
		List<Bounds> CalculateBounds(out bool hasIntersections) {
			List<CellRange> ranges = GetSortedRanges(ActiveSheet.Selection.SelectedRanges);
			bool equals = true;
			hasIntersections = false;
			CellRange lastReal = ranges[ranges.Count - 1];
			Bounds resultRange = new Bounds() { Index = Processor.TopRowIndex(lastReal) };
			int resultRangeBottom = Processor.BottomRowIndex(lastReal);
			List<Bounds> result = new List<Bounds>();
			// Walks from the second-smallest top index upward, comparing each range's top with the
			// previous range's bottom.
			for (int i = ranges.Count - 2; i >= 0; i--) {
				CellRange current = ranges[i];
				int top = Processor.TopRowIndex(current);
				int bottom = Processor.BottomRowIndex(current);
				int bottomTemp = Processor.BottomRowIndex(lastReal);
				// Touching ranges such as 2–3 and 4–5 still form separate bounds, because only
				// bottom < top starts a new one.
				if (bottomTemp < top) {
					resultRange.Count = bottomTemp - resultRange.Index + 1;
					result.Add(resultRange);
					resultRange = new Bounds() { Index = top };
					equals = true;
				}
				else {
					int bottomBound = bottom > bottomTemp ? bottom : bottomTemp;
					if (bottomBound > resultRangeBottom)
						resultRangeBottom = bottomBound;
					hasIntersections = true;
					equals = false;
				}
				lastReal = current;
			}
			// After an overlap the merged count reaches the largest bottom seen; equals is true
			// when the final step started a new, non-overlapping bound.
			if (hasIntersections) {
				resultRange.Count = equals ? Processor.BottomRowIndex(lastReal) - resultRange.Index + 1 : resultRangeBottom - resultRange.Index + 1;
			}
			else {
				resultRange.Count = Processor.BottomRowIndex(lastReal) - resultRange.Index + 1;
			}
			result.Add(resultRange);
			return result;
		}
		List<CellRange> GetSortedRanges(IList<CellRange> ranges) {
			List<CellRange> result = new List<CellRange>();
			result.AddRange(ranges);
			result.Sort(CompareRanges);
			return result;
		}
		/// <summary>
		/// Sorts by descending top index, so the smallest top ends up last in the list and
		/// CalculateBounds starts from it.
		/// </summary>
		int CompareRanges(CellRange x, CellRange y) {
			int t1 = Processor.TopRowIndex(x);
			int t2 = Processor.TopRowIndex(y);
			if (t1 == t2)
				return 0;
			if (t1 < t2)
				return 1;
			else
				return -1;
		}
		/// <summary>
		/// Combines capability, in-place editor state and selection validity, then the protection
		/// lock. The result is then narrowed by menu visibility: a command tied to Row, Column or
		/// Table is both hidden and disabled when the selection is of another kind.
		/// </summary>
		protected override void UpdateUIStateCore(ICommandUIState state) {
			ApplyCommandRestrictionOnEditableControl(state, CanProcess, CheckOperationEnabled());
			ApplyActiveSheetProtection(state, !OperationLocked);
			bool isVisibileFor = VisibileFor == MenuVisibility.Any || VisibileFor == ActiveCellMenuVisibility(DocumentModel);
			state.Visible &= isVisibileFor;
			state.Enabled &= isVisibileFor;
		}
		bool CheckOperationEnabled() {
			if (InnerControl.IsInplaceEditorActive)
				return false;
			return ValidSelection();
		}
	}
	#endregion
	#region InsertRemoveSheetCellsCommandBase
	/// <summary>
	/// Sheet-level variant in which overlapping selections are merged silently and each selection
	/// must also pass the subclass's CanModify check.
	/// </summary>
	public abstract class InsertRemoveSheetCellsCommandBase : InsertRemoveIntervalCellsCommandBase {
		protected internal abstract IModelErrorInfo CanModify(CellRangeBase range, NotificationChecks checks);
		protected InsertRemoveSheetCellsCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		protected override bool ProcessOverlappedBounds {
			get { return true; }
		}
		/// <summary>
		/// CanModify runs with all notification checks, and only after the union checks have
		/// passed.
		/// </summary>
		protected override IModelErrorInfo ValidateSelection(CellRangeBase range) {
			IModelErrorInfo error = base.ValidateSelection(range);
			if (error == null)
				error = CanModify(range, NotificationChecks.All);
			return error;
		}
		/// <summary>
		/// Returns false when no worksheet is active or any selected range spans the processor's
		/// whole axis, for example every row of the sheet for a row processor.
		/// </summary>
		protected override bool ValidSelection() {
			if (ActiveSheet == null)
				return false;
			foreach (CellRange range in ActiveSheet.Selection.SelectedRanges) {
				if (Processor.TopRowIndex(range) == 0 && Processor.BottomRowIndex(range) == Processor.MaxRowCount(range.Worksheet as Worksheet) - 1)
					return false;
			}
			return true;
		}
	}
	#endregion
}
