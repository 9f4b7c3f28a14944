using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Localization;
namespace DevExpress.SyvoRia.Commands {
	#region SetFooterRangeCommand
	/// <summary>
	/// Marks the footer area under the defined name FOOTERRANGE. Unlike the detail command, it
	/// needs a detail range and must not intersect it.
	/// </summary>
	public class SetFooterRangeCommand : SetRangeCommand {
		public SetFooterRangeCommand(ISpreadsheetControl control)
			: base(control) {
		}
		protected override bool NeedDetailRange { get { return true; } }
		protected override bool AllowIntersectDetailRange { get { return false; } }
		protected override string RangeName { get { return "FOOTERRANGE"; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergeSetFooterRange; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_MailMergeSetFooterRangeCommandDescription; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_MailMergeSetFooterRangeCommand; } }
		public override string ImageName { get { return "SetFooterRange"; } }
	}
	#endregion
}
