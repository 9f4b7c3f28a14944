/*
 * Toggles text wrapping on the selected cells. The button shows as checked when the active cell's
 * actual alignment wraps, and a click requests the opposite value. The command is its own format
 * modifier and writes that value into each formatting accessor it is handed. Cells with justify or
 * distributed alignment keep wrapping on whatever value is requested.
 */
using DevExpress.Office;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatWrapTextCommand
	public class FormatWrapTextCommand : SpreadsheetChangeSelectedCellsFormattingCommand<bool>, IFormatModifier<bool> {
		public FormatWrapTextCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatWrapText; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatWrapText; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatWrapTextDescription; } }
		public override string ImageName { get { return "FormatWrapText"; } }
		protected internal override void UpdateUIState(ICommandUIState state, bool activeCellValue) {
			state.Checked = activeCellValue;
		}
		protected internal override bool GetNewValue(IValueBasedCommandUIState<bool> state) {
			// The checked state comes from the active cell, so a wrapped active cell makes the new
			// value false for the whole selection.
			return !state.Checked;
		}
		protected internal override bool GetActiveCellValue(ICell cell) {
			return cell.ActualAlignment.WrapText;
		}
		protected override IFormatModifier<bool> CreateFormatPropertyModifier() {
			return this;
		}
		#region IFormatModifier<bool> Members
		void IFormatModifier<bool>.Modify(IFormatBaseBatchUpdateable accessor, bool value) {
			// Justify or distributed alignment in either direction forces WrapText to true, so
			// clearing wrap has no effect on such cells.
			if (IsJustifyOrDistributedAlignment(accessor)) {
				accessor.Alignment.WrapText = true;
				return;
			}
			accessor.Alignment.WrapText = value;
		}
		#endregion
		bool IsJustifyOrDistributedAlignment(IFormatBaseBatchUpdateable accessor) {
			return accessor.Alignment.Horizontal == DevExpress.Export.Xl.XlHorizontalAlignment.Justify ||
				accessor.Alignment.Horizontal == DevExpress.Export.Xl.XlHorizontalAlignment.Distributed ||
				accessor.Alignment.Vertical == DevExpress.Export.Xl.XlVerticalAlignment.Distributed ||
				accessor.Alignment.Vertical == DevExpress.Export.Xl.XlVerticalAlignment.Justify;
		}
	}
	#endregion
}
