/*
 * Changes the font name of the selected cells and reports the active cell's actual font name as
 * the current value. Both GetNewValue and the explicit Modify map a null name to an empty string,
 * so this command never assigns null to the accessor's font name.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Localization;
using DevExpress.Utils.Commands;
#region FormatFontNameCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatFontNameCommand
	public class FormatFontNameCommand : SpreadsheetChangeSelectedCellsFormattingCommand<string>, IFormatModifier<string> {
		public FormatFontNameCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatFontName; } }
		public override OfficeStringId OfficeMenuCaptionStringId { get { return OfficeStringId.MenuCmd_FormatFontName; } }
		public override OfficeStringId OfficeDescriptionStringId { get { return OfficeStringId.MenuCmd_FormatFontNameDescription; } }
		protected override bool UseOfficeTextsAndImage { get { return true; } }
		#endregion
		protected internal override string GetNewValue(IValueBasedCommandUIState<string> state) {
			// The base value is kept, except that null becomes String.Empty.
			string result = base.GetNewValue(state);
			if (result == null)
				result = String.Empty;
			return result;
		}
		/// <summary>
		/// The name is read from the cell's actual font through the IActualFormat cast.
		/// </summary>
		protected internal override string GetActiveCellValue(ICell cell) {
			return ((IActualFormat)cell).ActualFont.Name;
		}
		protected override IFormatModifier<string> CreateFormatPropertyModifier() {
			return this;
		}
		void IFormatModifier<string>.Modify(IFormatBaseBatchUpdateable accessor, string value) {
			// Modify guards against null on its own, independent of GetNewValue.
			if (value == null)
				value = String.Empty;
			accessor.Font.Name = value;
		}
	}
	#endregion
}
#endregion
