/*
 * Spreadsheet filter commands: most classes only bind a command id, caption and description string
 * ids, and a filter kind (a DynamicFilterType, a GenericFilterOperator, or an inherited
 * between-filter) onto a base class that does the filtering. AutoFilterPopupMenuCommandBase holds
 * the shared apply flow for auto-filter popup commands. It finds the auto-filter info, cached on
 * the active sheet or built from the active cell, and may grow a sheet filter's range to cover the
 * data. It then clears the target column, lets a subclass fill it from a view model, and
 * re-applies the filter, all within one document update.
 */
using System;
using System.ComponentModel;
using DevExpress.Utils.Commands;
using DevExpress.Office.Commands;
using DevExpress.Office.Services;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Office.Utils;
using DevExpress.Office.Export;
using DevExpress.Office.History;
using DevExpress.Office.Internal;
using DevExpress.XtraSpreadsheet.Import;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.Export;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Commands;
using AutoFilterColumn = DevExpress.Spreadsheet.AutoFilterColumn;
using SheetAutoFilter = DevExpress.XtraSpreadsheet.Model.SheetAutoFilter;
namespace DevExpress.XtraSpreadsheet.Commands {
	/// <summary>
	/// Like every date command below, this class overrides only the command id, the caption and
	/// description string ids, and FilterType; it adds no filtering logic of its own, so that comes
	/// from FilterDynamicCommandBase.
	/// </summary>
	public class FilterDateYesterdayCommand : FilterDynamicCommandBase {
		public FilterDateYesterdayCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterYesterday; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterYesterday; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterYesterdayDescription; } }
		/// <summary>
		/// The relative criterion this command hands to the base class; it is the only member that
		/// sets the filtering behaviour apart from the sibling commands.
		/// </summary>
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.Yesterday; } }
	}
	public class FilterDateTodayCommand : FilterDynamicCommandBase {
		public FilterDateTodayCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterToday; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterToday; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterTodayDescription; } }
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.Today; } }
	}
	public class FilterDateTomorrowCommand : FilterDynamicCommandBase {
		public FilterDateTomorrowCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterTomorrow; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterTomorrow; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterTomorrowDescription; } }
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.Tomorrow; } }
	}
	public class FilterDateLastWeekCommand : FilterDynamicCommandBase {
		public FilterDateLastWeekCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterLastWeek; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterLastWeek; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterLastWeekDescription; } }
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.LastWeek; } }
	}
	public class FilterDateThisWeekCommand : FilterDynamicCommandBase {
		public FilterDateThisWeekCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterThisWeek; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterThisWeek; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterThisWeekDescription; } }
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.ThisWeek; } }
	}
	public class FilterDateNextWeekCommand : FilterDynamicCommandBase {
		public FilterDateNextWeekCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterNextWeek; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterNextWeek; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterNextWeekDescription; } }
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.NextWeek; } }
	}
	public class FilterDateLastMonthCommand : FilterDynamicCommandBase {
		public FilterDateLastMonthCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterLastMonth; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterLastMonth; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterLastMonthDescription; } }
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.LastMonth; } }
	}
	public class FilterDateThisMonthCommand : FilterDynamicCommandBase {
		public FilterDateThisMonthCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterThisMonth; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterThisMonth; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterThisMonthDescription; } }
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.ThisMonth; } }
	}
	public class FilterDateNextMonthCommand : FilterDynamicCommandBase {
		public FilterDateNextMonthCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterNextMonth; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterNextMonth; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterNextMonthDescription; } }
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.NextMonth; } }
	}
	public class FilterDateLastQuarterCommand : FilterDynamicCommandBase {
		public FilterDateLastQuarterCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterLastQuarter; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterLastQuarter; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterLastQuarterDescription; } }
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.LastQuarter; } }
	}
	public class FilterDateThisQuarterCommand : FilterDynamicCommandBase {
		public FilterDateThisQuarterCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterThisQuarter; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterThisQuarter; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterThisQuarterDescription; } }
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.ThisQuarter; } }
	}
	public class FilterDateNextQuarterCommand : FilterDynamicCommandBase {
		public FilterDateNextQuarterCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterNextQuarter; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterNextQuarter; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterNextQuarterDescription; } }
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.NextQuarter; } }
	}
	public class FilterDateLastYearCommand : FilterDynamicCommandBase {
		public FilterDateLastYearCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterLastYear; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterLastYear; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterLastYearDescription; } }
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.LastYear; } }
	}
	public class FilterDateThisYearCommand : FilterDynamicCommandBase {
		public FilterDateThisYearCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterThisYear; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterThisYear; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterThisYearDescription; } }
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.ThisYear; } }
	}
	public class FilterDateNextYearCommand : FilterDynamicCommandBase {
		public FilterDateNextYearCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterNextYear; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterNextYear; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterNextYearDescription; } }
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.NextYear; } }
	}
	/// <summary>
	/// Year-to-date follows the same pattern as the fixed-period commands above; only the
	/// DynamicFilterType value differs.
	/// </summary>
	public class FilterDateYearToDateCommand : FilterDynamicCommandBase {
		public FilterDateYearToDateCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterYearToDate; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterYearToDate; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterYearToDateDescription; } }
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.YearToDate; } }
	}
}
namespace DevExpress.XtraSpreadsheet.Commands {
	#region FilterBeginsWith
	/// <summary>
	/// Text filter that goes through the custom filter form base and fixes the operator to
	/// BeginsWith, so the form opens with that comparison chosen.
	/// </summary>
	public class FilterBeginsWithCommand : ShowCustomFilterFormCommandBase {
		public FilterBeginsWithCommand(ISpreadsheetControl control) : base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterBeginsWith; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterBeginsWith; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterBeginsWithDescription; } }
		protected override GenericFilterOperator FilterOperator { get { return GenericFilterOperator.BeginsWith; } }
		/// <summary>
		/// Because the operator already means "begins with", trailing asterisks are removed from
		/// the base value. For example "abc*" becomes "abc", and "abc**" also becomes "abc" because
		/// TrimEnd strips every trailing '*'. Asterisks earlier in the text, as in "a*bc", are
		/// kept.
		/// </summary>
		protected override string GetFilterValue(int index) {
			return base.GetFilterValue(index).TrimEnd('*');
		}
	}
	#endregion
	#region FilterBelowAverage
	/// <summary>
	/// Uses the same dynamic-filter mechanism as the date commands, but with a below-average
	/// criterion rather than a date period.
	/// </summary>
	public class FilterBelowAverageCommand : FilterDynamicCommandBase {
		public FilterBelowAverageCommand(ISpreadsheetControl control) : base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterBelowAverage; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterBelowAverage; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterBelowAverageDescription; } }
		protected override DynamicFilterType FilterType { get { return DynamicFilterType.BelowAverage; } }
	}
	#endregion
	#region FilterDateBetween
	/// <summary>
	/// Reuses FilterBetweenCommand unchanged and only replaces the id and the caption and
	/// description strings, so date ranges are filtered by the same between logic.
	/// </summary>
	public class FilterDateBetweenCommand : FilterBetweenCommand {
		public FilterDateBetweenCommand(ISpreadsheetControl control) : base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterDateBetween; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterDateBetween; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterDateBetweenDescription; } }
	}
	#endregion
	/// <summary>
	/// Base for auto-filter popup commands: subclasses override ModifyFilter to write their
	/// criteria, then call ApplyChangesCore to commit them.
	/// </summary>
	public abstract class AutoFilterPopupMenuCommandBase : SpreadsheetMenuItemSimpleCommand {
		protected AutoFilterPopupMenuCommandBase(ISpreadsheetControl control) : base(control) { }
		/// <summary>
		/// Prefers the info cached on the active sheet. When the sheet has none, it builds a new
		/// AutoFilterStaticInfo from the document model and the active cell on every read, so
		/// separate reads can return different instances.
		/// </summary>
		protected AutoFilterStaticInfo Info {
			get {
				AutoFilterStaticInfo info = ActiveSheet.AutoFilterStaticInfo;
				if (info == null)
					info = new AutoFilterStaticInfo(Control.InnerControl.DocumentModel, ActiveSheet.Selection.ActiveCell);
				return info;
			}
		}
		/// <summary>
		/// Evaluates Info again on each access, so when the sheet has no cached info each read
		/// builds a fresh info object.
		/// </summary>
		protected AutoFilterColumn FilterColumn { get { return Info.FilterColumn; } }
		/// <summary>
		/// Commits a filter change: aligns the filter range, clears the column, lets the subclass
		/// write criteria from viewModel, re-applies the filter, and requests the redraw, layout
		/// and event updates.
		/// </summary>
		protected void ApplyChangesCore(object viewModel) {
			// BeginUpdate is paired with EndUpdate in the finally block, so the update batch is
			// closed even if any step below throws.
			DocumentModel.BeginUpdate();
			try {
				// Info is read once so the filter, column and data range used below come from the
				// same instance, even when the getter would build a new one on each call.
				AutoFilterStaticInfo info = Info;
				AutoFilterBase filter = info.Filter;
				AutoFilterColumn filterColumn = info.FilterColumn;
				// The range is adjusted before the criteria change, so the re-apply below runs
				// over the expanded rows.
				ModifyFilterRange(filter, info.DataRange);
				// Clearing first means the column holds only the criteria that ModifyFilter
				// writes, with none left over from the previous filter.
				filterColumn.Clear();
				ModifyFilter(viewModel, filterColumn);
				// Must run after ModifyFilter so that row visibility is recalculated against the
				// new criteria.
				filter.ReApplyFilter();
				// Besides the redraw, the flags reset the selection and full layout, raise
				// content-changed and modified-changed, and reset cached content and transaction
				// versions.
				DocumentModel.ApplyChanges(
					DocumentModelChangeActions.Redraw |
					DocumentModelChangeActions.RaiseContentChanged |
					DocumentModelChangeActions.ResetSelectionLayout |
					DocumentModelChangeActions.ResetAllLayout |
					DocumentModelChangeActions.RaiseModifiedChanged |
					DocumentModelChangeActions.ResetCachedContentVersions |
					DocumentModelChangeActions.ResetCachedTransactionVersions);
			}
			finally {
				DocumentModel.EndUpdate();
			}
		}
		/// <summary>
		/// Grows a sheet-level auto-filter down to the data's bottom-right corner. Any other
		/// AutoFilterBase, or a sheet filter with AllowExpand false, is left unchanged.
		/// </summary>
		void ModifyFilterRange(AutoFilterBase filter, CellRange dataRange) {
			SheetAutoFilter sheetFilter = filter as SheetAutoFilter;
			if (sheetFilter == null || !sheetFilter.AllowExpand)
				return;
			CellRange filterRange = sheetFilter.Range;
			// The range is kept if it already matches the data range, or if it is exactly one row
			// taller (a header row above the data). For example, filter A1:C5 (height 5) with data
			// A2:C5 (height 4) stays, because 5 = 4 + 1. With data A2:C10 (height 9) it does not
			// stay, because 5 ≠ 10.
			if (filterRange.EqualsPosition(dataRange) || filterRange.Height == dataRange.Height + 1)
				return;
			// Keeps the worksheet and top-left cell of the current range and takes the data's
			// bottom-right. In the example above, A1:C5 with data A2:C10 becomes A1:C10.
			sheetFilter.Range = new CellRange(filterRange.Worksheet, filterRange.TopLeft, dataRange.BottomRight);
		}
		/// <summary>
		/// Hook for subclasses to write criteria into the column that ApplyChangesCore has just
		/// cleared. The default writes nothing, so the column is left with no criteria.
		/// </summary>
		protected virtual void ModifyFilter(object viewModel, AutoFilterColumn filterColumn) {
		}
		/// <summary>
		/// Enables the command only when it can edit the filter, and applies the sheet protection
		/// rule for auto-filters.
		/// </summary>
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// The editable flag is false while an in-place editor is active, when there is no
			// active sheet, or when the sheet is read-only. ActiveSheet == null is tested before
			// ReadOnly, so the short-circuit avoids reading ReadOnly on a null sheet.
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, !(InnerControl.IsAnyInplaceEditorActive || ActiveSheet == null || ActiveSheet.ReadOnly));
			// Passes true only when a Protection object exists and auto-filters are not locked by
			// it; a null Protection yields false.
			ApplyActiveSheetProtection(state, Protection != null && !Protection.AutoFiltersLocked);
		}
	}
}
