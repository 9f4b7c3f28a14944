/*
 * Orientation command for the horizontal menu item. It reports Horizontal as true to
 * MailMergeOrientationModeCommand and supplies the item's id, caption, description and image.
 */
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class MailMergeHorizontalModeCommand : MailMergeOrientationModeCommand {
		public MailMergeHorizontalModeCommand(ISpreadsheetControl control) : base(control) { }

		protected override bool Horizontal { get {return true; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergeHorizontalMode; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeHorizontalModeCommandDescription; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeHorizontalModeCommand; } }
		public override string ImageName { get { return "HorizontalMode"; } }
	}
}
