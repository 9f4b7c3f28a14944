/*
 * Mail-merge command that sets the range named FOOTERRANGE through the shared SetRangeCommand
 * logic. Unlike the detail-range command, it returns true for NeedDetailRange and false for
 * AllowIntersectDetailRange.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region SetFooterRangeCommand
	public class SetFooterRangeCommand : SetRangeCommand {
		public SetFooterRangeCommand(ISpreadsheetControl control)
			: base(control) {
		}
		protected override bool NeedDetailRange { get { return true; } }
		/// <summary>
		/// Of the two range commands shown, only this one overrides AllowIntersectDetailRange.
		/// </summary>
		protected override bool AllowIntersectDetailRange { get { return false; } }
		protected override string RangeName { get { return "FOOTERRANGE"; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergeSetFooterRange; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeSetFooterRangeCommandDescription; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeSetFooterRangeCommand; } }
		public override string ImageName { get { return "SetFooterRange"; } }
	}
	#endregion
}
