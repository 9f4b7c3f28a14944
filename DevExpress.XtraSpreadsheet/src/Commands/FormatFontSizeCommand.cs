/*
 * Gives the plain font size command its own command id and Office caption and description ids, and
 * inherits everything else from the same base as the decrease command.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Office.Localization;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatFontSizeCommand
	/// <summary>
	/// Adds only the command id and texts. Value handling and size limits come from
	/// FormatFontSizeCommandBase.
	/// </summary>
	public class FormatFontSizeCommand : FormatFontSizeCommandBase {
		public FormatFontSizeCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatFontSize; } }
		public override OfficeStringId OfficeMenuCaptionStringId { get { return OfficeStringId.MenuCmd_FormatFontSize; } }
		public override OfficeStringId OfficeDescriptionStringId { get { return OfficeStringId.MenuCmd_FormatFontSizeDescription; } }
		/// <summary>
		/// True as in the other commands that use Office string ids, but unlike the decrease
		/// command this one sets no ImageName.
		/// </summary>
		protected override bool UseOfficeTextsAndImage { get { return true; } }
		#endregion
	}
	#endregion
}
