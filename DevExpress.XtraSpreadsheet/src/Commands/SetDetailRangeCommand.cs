/*
 * Mail-merge command that sets the range named DETAILRANGE. The shared SetRangeCommand base does
 * the work, and this class supplies only the range name, command id, caption and description
 * strings and image.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region SetDetailRangeCommand
	public class SetDetailRangeCommand : SetRangeCommand {
		public SetDetailRangeCommand(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// Returns false, while the footer command returns true.
		/// </summary>
		protected override bool NeedDetailRange { get { return false; } }
		protected override string RangeName { get { return "DETAILRANGE"; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergeSetDetailRange; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeSetDetailRangeCommandDescription; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeSetDetailRangeCommand; } }
		public override string ImageName { get { return "SetDetailRange"; } }
	}
	#endregion
}
