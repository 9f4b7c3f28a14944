/*
 * Toggles bold on the selected cells. The UI state is checked when the active cell's actual font
 * is bold. GetNewValue inverts that checked flag, so one run turns bold off when the active cell
 * is bold and turns it on otherwise. The command is its own modifier and writes the value to the
 * accessor's font.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
using DevExpress.Office.Localization;
#region FormatFontBoldCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatFontBoldCommand
	public class FormatFontBoldCommand : SpreadsheetChangeSelectedCellsFormattingCommand<bool>, IFormatModifier<bool> {
		public FormatFontBoldCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatFontBold; } }
		public override OfficeStringId OfficeMenuCaptionStringId { get { return OfficeStringId.MenuCmd_FormatFontBold; } }
		public override OfficeStringId OfficeDescriptionStringId { get { return OfficeStringId.MenuCmd_FormatFontBoldDescription; } }
		protected override bool UseOfficeTextsAndImage { get { return true; } }
		public override string ImageName { get { return "Bold"; } }
		#endregion
		/// <summary>
		/// The checked flag mirrors the active cell's bold value, and GetNewValue later reads it
		/// back.
		/// </summary>
		protected internal override void UpdateUIState(ICommandUIState state, bool activeCellValue) {
			state.Checked = activeCellValue;
		}
		/// <summary>
		/// Example: the active cell is bold, so Checked is true and the value applied is false.
		/// </summary>
		protected internal override bool GetNewValue(IValueBasedCommandUIState<bool> state) {
			return !state.Checked;
		}
		/// <summary>
		/// Bold is read from the cell's actual font through the IActualFormat cast.
		/// </summary>
		protected internal override bool GetActiveCellValue(ICell cell) {
			return ((IActualFormat)cell).ActualFont.Bold;
		}
		protected override IFormatModifier<bool> CreateFormatPropertyModifier() {
			return this;
		}
		/// <summary>
		/// The explicit implementation receives the value that GetNewValue computed.
		/// </summary>
		void IFormatModifier<bool>.Modify(IFormatBaseBatchUpdateable accessor, bool value) {
			accessor.Font.Bold = value;
		}
	}
	#endregion
}
#endregion
