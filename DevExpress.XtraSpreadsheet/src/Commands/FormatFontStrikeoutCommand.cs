/*
 * Toggles strikethrough on the font of the selected cells as a checkable command. The base
 * formatting command reads the active cell through GetActiveCellValue and shows that value through
 * UpdateUIState. On execution it takes the new value from GetNewValue and writes it through the
 * IFormatModifier<bool> that CreateFormatPropertyModifier returns. That modifier is this command,
 * so reading, toggling and writing the flag all stay in one class.
 */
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

namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatFontStrikeoutCommand
	public class FormatFontStrikeoutCommand : SpreadsheetChangeSelectedCellsFormattingCommand<bool>, IFormatModifier<bool> {
		public FormatFontStrikeoutCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatFontStrikeout; } }
		public override OfficeStringId OfficeMenuCaptionStringId { get { return OfficeStringId.Format_FontStrikeoutCaption; } }
		public override OfficeStringId OfficeDescriptionStringId { get { return OfficeStringId.Format_FontStrikeoutDescription; } }
		protected override bool UseOfficeTextsAndImage { get { return true; } }
		public override string ImageName { get { return "Strikeout"; } }
		#endregion
		#region UpdateUIState
		/// <summary>
		/// The check mark mirrors only the active cell, so the button shows pressed whenever that
		/// cell's font is struck through, whatever the other selected cells hold.
		/// </summary>
		protected internal override void UpdateUIState(ICommandUIState state, bool activeCellValue) {
			state.Checked = activeCellValue;
		}
		#endregion
		#region GetNewValue
		/// <summary>
		/// The new value is the inverse of the shown state: a checked button (active cell struck
		/// through) yields false, and an unchecked one yields true.
		/// </summary>
		protected internal override bool GetNewValue(IValueBasedCommandUIState<bool> state) {
			return !state.Checked;
		}
		#endregion
		#region GetActiveCellValue
		/// <summary>
		/// The value is read from the cell's ActualFont, not from a format being edited, so it
		/// reflects the font the cell currently exposes.
		/// </summary>
		protected internal override bool GetActiveCellValue(ICell cell) {
			return cell.ActualFont.StrikeThrough;
		}
		#endregion
		protected override IFormatModifier<bool> CreateFormatPropertyModifier() {
			return this;
		}
		#region IFormatModifier<bool> Members
		/// <summary>
		/// Only the StrikeThrough flag of the accessor's font is written; other font properties in
		/// the batch update are left as they are.
		/// </summary>
		void IFormatModifier<bool>.Modify(IFormatBaseBatchUpdateable accessor, bool value) {
			accessor.Font.StrikeThrough = value;
		}
		#endregion
	}
 
  #endregion
}
