/*
 * Makes the vertical member of the mail merge orientation commands by supplying a fixed
 * orientation flag plus the identity, localized caption, description and image name that the menu
 * shows for it.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region MailMergeVerticalModeCommand
	/// <summary>
	/// Picks vertical layout by returning false from Horizontal. Everything else about switching
	/// orientation comes from MailMergeOrientationModeCommand.
	/// </summary>
	public class MailMergeVerticalModeCommand : MailMergeOrientationModeCommand {
		public MailMergeVerticalModeCommand(ISpreadsheetControl control)
			: base(control) {
		}
		protected override bool Horizontal { get { return false; } }
		/// <summary>
		/// Id, both string ids and ImageName are constants, so every instance presents the same
		/// menu entry.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergeVerticalMode; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeVerticalModeCommandDescription; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeVerticalModeCommand; } }
		public override string ImageName { get { return "VerticalMode"; } }
	}
	#endregion
}
