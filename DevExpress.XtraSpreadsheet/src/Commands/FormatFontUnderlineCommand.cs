/*
 * Toggles underlining on the selected cells as a checkable command, built the same way as the
 * strikethrough command: it acts as its own format modifier. The stored underline type is not a
 * bool, so the command maps between the two in both directions. When reading, any underline type
 * counts as underlined. When writing, true becomes Single and false becomes None. For example, an
 * active cell with a non-single underline shows the button checked, and pressing it writes None
 * rather than switching the cell to a single underline.
 */
using System;

using System.Windows.Forms;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Office.History;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Office.Localization;
using DevExpress.Export.Xl;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatFontUnderlineCommand
	public class FormatFontUnderlineCommand : SpreadsheetChangeSelectedCellsFormattingCommand<bool>, IFormatModifier<bool> {
		public FormatFontUnderlineCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatFontUnderline; } }
		public override OfficeStringId OfficeMenuCaptionStringId { get { return OfficeStringId.Format_FontUnderlineCaption; } }
		public override OfficeStringId OfficeDescriptionStringId { get { return OfficeStringId.Format_FontUnderlineDescription; } }
		protected override bool UseOfficeTextsAndImage { get { return true; } }
		public override string ImageName { get { return "Underline"; } }
		#endregion
		#region UpdateUIState
		protected internal override void UpdateUIState(ICommandUIState state, bool activeCellValue) {
			state.Checked = activeCellValue;
		}
		#endregion
		#region GetNewValue
		protected internal override bool GetNewValue(IValueBasedCommandUIState<bool> state) {
			return !state.Checked;
		}
		#endregion
		#region GetActiveCellValue
		protected internal override bool GetActiveCellValue(ICell cell) {
			// Every underline type other than None maps to true, so the check state cannot tell a
			// single underline from other kinds.
			return cell.ActualFont.Underline != XlUnderlineType.None;
		}
		#endregion
		protected override IFormatModifier<bool> CreateFormatPropertyModifier() {
			return this;
		}
		#region IFormatModifier<bool> Members
		void IFormatModifier<bool>.Modify(IFormatBaseBatchUpdateable accessor, bool value) {
			// Only Single or None is ever written, so turning underlining on replaces any other
			// underline type the selected cells had with Single.
			accessor.Font.Underline = value ? XlUnderlineType.Single : XlUnderlineType.None;
		}
		#endregion
	}
 
  #endregion
}
