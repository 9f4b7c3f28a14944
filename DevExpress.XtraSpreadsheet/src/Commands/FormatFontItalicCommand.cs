/*
 * Toggles italic on the selected cells. The UI state is checked when the active cell's actual font
 * is italic. GetNewValue inverts that flag, so the same command switches italic off for an italic
 * active cell and on otherwise. The command is its own modifier and writes the result to the
 * accessor's font.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
using DevExpress.Office.Localization;
#region FormatFontItalicCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatFontItalicCommand
	public class FormatFontItalicCommand : SpreadsheetChangeSelectedCellsFormattingCommand<bool>, IFormatModifier<bool> {
		public FormatFontItalicCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatFontItalic; } }
		public override OfficeStringId OfficeMenuCaptionStringId { get { return OfficeStringId.MenuCmd_FormatFontItalic; } }
		public override OfficeStringId OfficeDescriptionStringId { get { return OfficeStringId.MenuCmd_FormatFontItalicDescription; } }
		protected override bool UseOfficeTextsAndImage { get { return true; } }
		public override string ImageName { get { return "Italic"; } }
		#endregion
		/// <summary>
		/// The checked flag mirrors the active cell's italic value and is the only input
		/// GetNewValue uses.
		/// </summary>
		protected internal override void UpdateUIState(ICommandUIState state, bool activeCellValue) {
			state.Checked = activeCellValue;
		}
		/// <summary>
		/// Example: the active cell is not italic, so Checked is false and the value applied is
		/// true.
		/// </summary>
		protected internal override bool GetNewValue(IValueBasedCommandUIState<bool> state) {
			return !state.Checked;
		}
		protected internal override bool GetActiveCellValue(ICell cell) {
			// Italic is read from the cell's actual font through the IActualFormat cast.
			return ((IActualFormat)cell).ActualFont.Italic;
		}
		protected override IFormatModifier<bool> CreateFormatPropertyModifier() {
			return this;
		}
		/// <summary>
		/// The explicit implementation receives the value computed by GetNewValue.
		/// </summary>
		void IFormatModifier<bool>.Modify(IFormatBaseBatchUpdateable accessor, bool value) {
			accessor.Font.Italic = value;
		}
	}
	#endregion
}
#endregion
