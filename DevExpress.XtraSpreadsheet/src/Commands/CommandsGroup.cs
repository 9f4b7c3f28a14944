/*
 * Commands for outline groups, outline settings and AutoFilter sorting. The collapse and expand
 * commands differ only in the capability option and the Collapse flag they pass to their shared
 * base. OutlineSettingsCommand builds a view model and opens the settings form. ApplyChanges then
 * writes the sheet's outline properties inside one UI update bracket. AutoFilterSortCommandBase
 * validates the filter's sort range before sorting. As it checks, it stores SortState and
 * SortRange in inherited properties. The concrete sort and filter commands supply only IDs,
 * captions, direction or filter type.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Layout;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region CollapseGroupCommand
	public class CollapseGroupCommand : CollapseExpandGroupCommandBase {
		public CollapseGroupCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl control, GroupItem group)
			: base(control, group) {
		}
		/// <summary>
		/// Collapse and expand each check their own capability option, so either can be disabled
		/// while the other stays available.
		/// </summary>
		protected override DocumentCapability BehaviourOption { get { return Options.InnerBehavior.Group.Collapse; } }
		protected override bool Collapse { get { return true; } }
	}
	#endregion
	#region ExpandGroupCommand
	public class ExpandGroupCommand : CollapseExpandGroupCommandBase {
		public ExpandGroupCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl control, GroupItem group)
			: base(control, group) {
		}
		protected override DocumentCapability BehaviourOption { get { return Options.InnerBehavior.Group.Expand; } }
		protected override bool Collapse { get { return false; } }
	}
	#endregion
	#region OutlineSettingsCommand
	public class OutlineSettingsCommand : SpreadsheetMenuItemSimpleCommand {
		public OutlineSettingsCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl control)
			: base(control) {
		}
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_OutlineDialogCommand; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_OutlineDialogCommandDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.OutlineSettingsCommand; } }
		/// <summary>
		/// The view model is built on every call, but the form opens only when the inner control
		/// allows showing forms; otherwise the command does nothing visible.
		/// </summary>
		protected internal override void ExecuteCore() {
			OutlineSettingsViewModel viewModel = new OutlineSettingsViewModel(Control, ActiveSheet);
			if (InnerControl.AllowShowingForms)
				Control.ShowOutlineSettingsForm(viewModel);
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// The edit-capability restriction is applied first, then protection of the active
			// sheet can further disable the command.
			ApplyCommandRestrictionOnEditableControl(state, Options.InnerBehavior.Group.ChangeSettings);
			ApplyActiveSheetProtection(state);
		}
		public virtual void ApplyChanges(bool applyStyles, bool showColumnSumsRight, bool showRowSumsBelow) {
			// The finally block makes EndUpdateFromUI run even if a property setter throws, so
			// every BeginUpdateFromUI is paired with an end.
			DocumentModel.BeginUpdateFromUI();
			try {
				// ApplyStyles is assigned unconditionally and does not touch either group cache.
				ActiveSheet.Properties.GroupAndOutlineProperties.ApplyStyles = applyStyles;
				// The row group cache is discarded only when the value actually changes, and
				// before the new value is set. Toggling ShowRowSumsBelow from true to false nulls
				// RowGroupCache, while passing the current value keeps the cache.
				if (ActiveSheet.Properties.GroupAndOutlineProperties.ShowRowSumsBelow != showRowSumsBelow) {
					ActiveSheet.RowGroupCache = null;
					ActiveSheet.Properties.GroupAndOutlineProperties.ShowRowSumsBelow = showRowSumsBelow;
				}
				// Same rule for columns: a changed ShowColumnSumsRight drops ColumnGroupCache
				// first.
				if (ActiveSheet.Properties.GroupAndOutlineProperties.ShowColumnSumsRight != showColumnSumsRight) {
					ActiveSheet.ColumnGroupCache = null;
					ActiveSheet.Properties.GroupAndOutlineProperties.ShowColumnSumsRight = showColumnSumsRight;
				}
			}
			finally {
				DocumentModel.EndUpdateFromUI();
			}
		}
	}
	#endregion
	#region AutoFilterSortCommandBase (abstract class)
	public abstract class AutoFilterSortCommandBase : DataSortCommandBase {
		protected abstract XtraSpreadsheetStringId GetMenuStringId();
		protected AutoFilterSortCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return GetMenuStringId(); } }
		/// <summary>
		/// Falls back to a fresh AutoFilterStaticInfo built from the active cell when the sheet has
		/// none. That fallback is not stored, so each access creates a new one.
		/// </summary>
		AutoFilterStaticInfo Info {
			get {
				AutoFilterStaticInfo info = ActiveSheet.AutoFilterStaticInfo;
				if (info == null)
					info = new AutoFilterStaticInfo(DocumentModel, ActiveCell);
				return info;
			}
		}
		protected override bool Validate() {
			ModelErrorType errorType = GetErrorType();
			// Any error other than None is passed to HandleError, whose result decides whether
			// validation passes.
			return errorType == ModelErrorType.None || HandleError(errorType);
		}
		/// <summary>
		/// Checks run in a fixed order and the first failure is returned. It assigns SortState and,
		/// once derived, SortRange, so these reflect the last call even when an error is returned.
		/// </summary>
		protected internal ModelErrorType GetErrorType() {
			SortState = Info.Filter.SortState;
			CellRange filterRange = Info.Filter.Range;
			// The data range below the header is checked against protection first, before the sort
			// range is derived from it; the header row itself is not sorted.
			if (ActiveSheet.IsProtected && !DocumentModel.CheckRangeAccess(Info.DataRange))
				return ModelErrorType.CellOrChartIsReadonly;
			// The first row of the filter range is taken alone; merged cells of differing height
			// there block the sort.
			CellRange topCellRange = filterRange.GetSubRowRange(0, 0);
			if (ActiveSheet.MergedCells.RangeContainsMergedCellRangesOfDifferentHeight(topCellRange))
				return ModelErrorType.UnableToSortMergedCells;
			// A null result means the header's merged cell is taller than the data range.
			SortRange = CalculateSortRange(topCellRange.TopLeft);
			if (SortRange == null)
				return ModelErrorType.UnableToSortSelection;
			if (ActiveSheet.IsProtected && !DocumentModel.CheckRangeAccess(SortRange))
				return ModelErrorType.CellOrChartIsReadonly;
			if (ActiveSheet.MergedCells.RangeContainsMergedCellRangesOfDifferentSize(SortRange))
				return ModelErrorType.UnableToSortMergedCells;
			if (ActiveSheet.ArrayFormulaRanges.CheckMultiCellArrayFormulasInRange(SortRange))
				return ModelErrorType.ErrorChangingPartOfAnArray;
			IModelErrorInfo info = ActiveSheet.BoundedRanges.CanSortRange(SortRange);
			if (info != null)
				return info.ErrorType;
			return ModelErrorType.None;
		}
		/// <summary>
		/// If the filter's top-left cell is merged, the sort range is moved down by the merge's
		/// height minus one. Example: data rows 2 to 10 and a merge of height 3 give newTopRow =
		/// min(2 + 3 - 1, 10) = 4, so rows 4 to 10. If the data range has height 2, the result is
		/// null.
		/// </summary>
		CellRange CalculateSortRange(CellPosition topLeft) {
			CellRange dataRange = Info.DataRange;
			CellRange mergedCell = ActiveSheet.MergedCells.FindMergedCell(topLeft.Column, topLeft.Row);
			if (mergedCell == null)
				return dataRange;
			int mergedRangeHeight = mergedCell.Height;
			if (dataRange.Height < mergedRangeHeight)
				return null;
			int newTopRow = Math.Min(dataRange.TopLeft.Row + mergedRangeHeight - 1, dataRange.BottomRight.Row);
			return new CellRange(ActiveSheet, new CellPosition(dataRange.TopLeft.Column, newTopRow), dataRange.BottomRight);
		}
		protected override CellRange GetSortColumnRange() {
			return Info.ColumnRange;
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// Enabled only when no in-place editor is active, a sheet exists and it is not
			// read-only.
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, !InnerControl.IsAnyInplaceEditorActive && ActiveSheet != null && !ActiveSheet.ReadOnly);
			// On a protected sheet the command stays enabled only if a protection object exists
			// and AutoFilters are not locked.
			ApplyActiveSheetProtection(state, Protection != null && !Protection.AutoFiltersLocked);
		}
		/// <summary>
		/// Checking the sheet's AutoFilterStaticInfo first returns the text caption without
		/// building a fallback Info. Date-time filters get the dates caption, and any other filter
		/// gets the numbers caption.
		/// </summary>
		protected XtraSpreadsheetStringId GetStringId(XtraSpreadsheetStringId textFilterId, XtraSpreadsheetStringId numberFilterId, XtraSpreadsheetStringId datesFilterId) {
			if (ActiveSheet.AutoFilterStaticInfo == null || Info.IsTextFilter)
				return textFilterId;
			if (Info.IsDateTimeFilter)
				return datesFilterId;
			return numberFilterId;
		}
	}
	#endregion
	#region AutoFilterSortDescendingCommand
	public class AutoFilterSortDescendingCommand : AutoFilterSortCommandBase {
		public AutoFilterSortDescendingCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterSortDescending; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_SortDescendingDescription; } }
		public override string ImageName { get { return "SortDesc"; } }
		protected override bool IsDescending { get { return true; } }
		/// <summary>
		/// Picks the descending caption variant that matches the filter's text, number or date
		/// kind.
		/// </summary>
		protected override XtraSpreadsheetStringId GetMenuStringId() {
			return GetStringId(XtraSpreadsheetStringId.MenuCmd_SortDescending, XtraSpreadsheetStringId.MenuCmd_SortDescendingNumbers, XtraSpreadsheetStringId.MenuCmd_SortDescendingDates);
		}
	}
	#endregion
	#region AutoFilterSortAscendingCommand
	public class AutoFilterSortAscendingCommand : AutoFilterSortCommandBase {
		public AutoFilterSortAscendingCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterSortAscending; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_SortAscendingDescription; } }
		public override string ImageName { get { return "SortAsc"; } }
		protected override bool IsDescending { get { return false; } }
		/// <summary>
		/// Picks the ascending caption variant that matches the filter's text, number or date kind.
		/// </summary>
		protected override XtraSpreadsheetStringId GetMenuStringId() {
			return GetStringId(XtraSpreadsheetStringId.MenuCmd_SortAscending, XtraSpreadsheetStringId.MenuCmd_SortAscendingNumbers, XtraSpreadsheetStringId.MenuCmd_SortAscendingDates);
		}
	}
	#endregion
	#region FilterAboveAverageCommand
	public class FilterAboveAverageCommand : FilterDynamicCommandBase {
		public FilterAboveAverageCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterAboveAverage; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterAboveAverage; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterAboveAverageDescription; } }
		/// <summary>
		/// The only behavior this class adds is the AboveAverage dynamic filter type handed to the
		/// base command.
		/// </summary>
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.AboveAverage; } }
	}
	#endregion
}
