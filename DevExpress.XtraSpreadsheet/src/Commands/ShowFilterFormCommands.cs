/*
 * Commands that open spreadsheet auto-filter dialogs. ExecuteCore builds a view model from the
 * current filter state and passes it to the matching form on the control. ApplyChanges hands an
 * edited model to the inherited ApplyChangesCore, and Validate lets a subclass reject a model. The
 * simple-filter commands fill a value-list model from the sheet's AutoFilterStaticInfo, while the
 * top-10 command reads and writes the column's top/bottom settings. ShowSimpleFilterFormCommand
 * first checks that the active cell sits under a visible filter button and stores fresh static
 * info on the sheet before running the shared path.
 */
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using Utils = DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Commands {
	public abstract class ShowFilterFormCommandBase<TViewModel> : AutoFilterPopupMenuCommandBase {
		protected ShowFilterFormCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// The model is created first so the form opens already holding the current filter
		/// settings.
		/// </summary>
		protected internal override void ExecuteCore() {
			ShowForm(CreateViewModel());
		}
		protected abstract void ShowForm(TViewModel viewModel);
		protected internal abstract TViewModel CreateViewModel();
		/// <summary>
		/// Subclasses can override this to add work around the inherited ApplyChangesCore call.
		/// </summary>
		public virtual void ApplyChanges(TViewModel viewModel) {
			ApplyChangesCore(viewModel);
		}
		/// <summary>
		/// The base accepts every model; only subclasses that override this can reject one.
		/// </summary>
		public virtual bool Validate(TViewModel viewModel) {
			return true;
		}
	}
	public abstract class ShowSimpleFilterFormCommandBase : ShowFilterFormCommandBase<SimpleFilterViewModel> {
		protected ShowSimpleFilterFormCommandBase(ISpreadsheetControl control) : base(control) { }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterSimple; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterSimpleDescription; } }
		protected override void ShowForm(SimpleFilterViewModel viewModel) {
			Control.ShowSimpleFilterForm(viewModel);
		}
		protected internal override SimpleFilterViewModel CreateViewModel() {
			AutoFilterStaticInfo info = Info;
			SimpleFilterViewModel viewModel = new SimpleFilterViewModel(Control);
			viewModel.SetupViewModel(info.Filter, info.FilterColumn, info.DataRange, info.ColumnRange);
			return viewModel;
		}
		protected override void ModifyFilter(object viewModel, AutoFilterColumn filterColumn) {
			(viewModel as SimpleFilterViewModel).ModifyFilter(filterColumn);
		}
		/// <summary>
		/// A model passes only if at least one top-level value node is checked. An empty child list
		/// returns false.
		/// </summary>
		public override bool Validate(SimpleFilterViewModel viewModel) {
			foreach (FilterValueNode node in viewModel.Root.Children) {
				if (node.IsChecked) return true;
			}
			return false;
		}
	}
	public class FilterSimpleCommand : ShowSimpleFilterFormCommandBase {
		public FilterSimpleCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterSimple; } }
		protected override void UpdateUIStateCore(Utils.Commands.ICommandUIState state) {
			base.UpdateUIStateCore(state);
			if (ActiveSheet != null && state.Visible) {
				AutoFilterStaticInfo info = Info;
				// A data range of height 1 hides the command; Visible is only narrowed here, never
				// turned back on.
				state.Visible = info.DataRange.Height > 1;
				state.Checked = IsChecked(info);
			}
		}
		protected bool IsChecked(AutoFilterStaticInfo info) {
			// Date columns use the date-simple flag. Other columns are checked when the column
			// contains every criteria value.
			if (info.IsDateTimeFilter) return info.IsDateSimpleFilter;
			return info.ColumnContainsAllFilterCriteriaValues;
		}
	}
	public class ShowSimpleFilterFormCommand : ShowSimpleFilterFormCommandBase {
		public ShowSimpleFilterFormCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShowSimpleFilterForm; } }
		protected internal override void ExecuteCore() {
			CellPosition activeCell = ActiveSheet.Selection.ActiveCell;
			// If the active cell is not under a usable filter button, the command does nothing.
			if (IsActiveCellInsideFilter(activeCell)) {
				// This must run before base.ExecuteCore, because CreateViewModel reads Info to
				// build the model.
				CreateAutoFilterInfo(activeCell);
				base.ExecuteCore();
			}
		}
		private bool IsActiveCellInsideFilter(CellPosition activeCell) {
			SheetAutoFilter af = ActiveSheet.AutoFilter;
			CellRange range = af.Range;
			if (range != null && range.ContainsCell(activeCell.Column, activeCell.Row)) {
				// The index is relative to the range's left edge. For example, a range starting at
				// column 3 with the active cell in column 5 gives index 2.
				AutoFilterColumn afColumn = af.FilterColumns[activeCell.Column - range.LeftColumnIndex];
				return !afColumn.HiddenAutoFilterButton;
			}
			// The table fallback is reached only when the cell lies outside the sheet filter
			// range. A null table or hidden table buttons give false.
			Table table = ActiveSheet.TryGetTable(activeCell);
			if (table?.ShowAutoFilterButton == true) return true;
			return false;
		}
		private void CreateAutoFilterInfo(CellPosition activeCell) {
			ActiveSheet.AutoFilterStaticInfo = new AutoFilterStaticInfo(Control.InnerControl.DocumentModel, activeCell);
		}
	}
	public class FilterTop10Command : ShowFilterFormCommandBase<Top10FilterViewModel> {
		public FilterTop10Command(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterTop10; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterTop10; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterTop10Description; } }
		protected override void ShowForm(Top10FilterViewModel viewModel) {
			Control.ShowTop10FilterForm(viewModel);
		}
		protected internal override Top10FilterViewModel CreateViewModel() {
			Top10FilterViewModel viewModel = new Top10FilterViewModel(Control);
			// An existing top-10 filter loads its settings, and the int cast truncates, so 12.7
			// becomes 12. Otherwise the defaults are the top 10 items.
			if(FilterColumn.IsTop10Filter) {
				viewModel.IsTop = FilterColumn.FilterByTopOrder;
				viewModel.IsPercent = FilterColumn.Top10FilterType == Top10FilterType.Percent;
				viewModel.Value = (int)FilterColumn.TopOrBottomDoubleValue;
			} else {
				viewModel.IsTop = true;
				viewModel.IsPercent = false;
				viewModel.Value = 10;
			}
			return viewModel;
		}
		protected override void ModifyFilter(object obj, AutoFilterColumn filterColumn) {
			Top10FilterViewModel viewModel = obj as Top10FilterViewModel;
			filterColumn.TopOrBottomDoubleValue = viewModel.Value;
			// When IsPercent is false, the filter type is Number.
			filterColumn.Top10FilterType = viewModel.IsPercent ? Top10FilterType.Percent : Top10FilterType.Number;
			filterColumn.FilterByTopOrder = viewModel.IsTop;
		}
		protected override void UpdateUIStateCore(Utils.Commands.ICommandUIState state) {
			base.UpdateUIStateCore(state);
			// The command shows as checked when the column already holds a top-10 filter.
			if (ActiveSheet != null) state.Checked = FilterColumn.IsTop10Filter;
		}
	}
}
