/*
 * Defines the spreadsheet commands for mail-merge template ranges. The group footer, group header
 * and header range commands each supply a range name, a command id, caption and description string
 * ids, an image name and flags; the base classes they derive from act on these. The show-ranges
 * command is separate: it flips the document model's ShowMailMergeRanges flag inside a UI update
 * bracket, then redraws and refreshes the UI, and its checked state mirrors that flag.
 */
#region Using Directives

using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region SetGroupFooterCommand
	/// <summary>
	/// Differs from SetGroupHeaderCommand only in its name, ids and image, in returning false from
	/// UseHeaderCommand, and in testing the group's Footer instead of its Header.
	/// </summary>
	public class SetGroupFooterCommand : SetGroupRangeCommand {
		public SetGroupFooterCommand(ISpreadsheetControl control)
			: base(control) {
		}
		protected override bool NeedDetailRange { get { return true; } }
		/// <summary>
		/// GroupIndex is appended so each group gets its own name; a GroupIndex of 2 gives
		/// "GROUPFOOTER2".
		/// </summary>
		protected override string RangeName { get { return "GROUPFOOTER" + GroupIndex; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergeSetGroupFooter; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeSetGroupFooterCommandDescription; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeSetGroupFooterCommand; } }
		public override string ImageName { get { return "GroupFooter"; } }
		protected override bool UseHeaderCommand { get { return false; } }
		/// <summary>
		/// A null Footer means the group has no footer range yet.
		/// </summary>
		protected override bool GroupHasRange(GroupInfo groupInfo) {
			return groupInfo.Footer != null;
		}
	}
	#endregion
	#region SetGroupHeaderCommand
	public class SetGroupHeaderCommand : SetGroupRangeCommand {
		public SetGroupHeaderCommand(ISpreadsheetControl control)
			: base(control) {
		}
		protected override bool NeedDetailRange { get { return true; } }
		protected override string RangeName { get { return "GROUPHEADER" + GroupIndex; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergeSetGroupHeader; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeSetGroupHeaderCommandDescription; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeSetGroupHeaderCommand; } }
		public override string ImageName { get { return "GroupHeader"; } }
		/// <summary>
		/// Returns true here, where the footer command returns false.
		/// </summary>
		protected override bool UseHeaderCommand { get { return true; } }
		protected override bool GroupHasRange(GroupInfo groupInfo) {
			return groupInfo.Header != null;
		}
	}
	#endregion
	#region SetHeaderRange
	/// <summary>
	/// Unlike the group commands, the range name is fixed and has no group index.
	/// </summary>
	public class SetHeaderRangeCommand : SetRangeCommand {
		public SetHeaderRangeCommand(ISpreadsheetControl control)
			: base(control) {
		}
		protected override bool NeedDetailRange { get { return true; } }
		/// <summary>
		/// Returns false, so the header range is not allowed to intersect the detail range.
		/// </summary>
		protected override bool AllowIntersectDetailRange {
			get {
				return false;
			}
		}
		protected override string RangeName { get { return "HEADERRANGE"; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergeSetHeaderRange; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeSetHeaderRangeCommandDescription; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeSetHeaderRangeCommand; } }
		public override string ImageName { get { return "SetHeaderRange"; } }
	}
	#endregion
	#region ShowRanges
	public class ShowRangesCommand : SpreadsheetMenuItemSimpleCommand {
		public ShowRangesCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergeShowRanges; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeShowRangesCommandDescription; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeShowRangesCommand; } }
		public override string ImageName { get { return "ShowRanges"; } }
		protected internal override void ExecuteCore() {
			DocumentModel.BeginUpdateFromUI();
			// The finally block makes EndUpdateFromUI run even if the toggle, redraw or UI refresh
			// throws, so the update bracket is always closed.
			try {
				DocumentModel.ShowMailMergeRanges = !DocumentModel.ShowMailMergeRanges;
				Control.InnerControl.Owner.Redraw();
				// Refreshing the UI makes UpdateUIStateCore read the new flag, so the command's
				// checked state follows the toggle.
				Control.InnerControl.RaiseUpdateUI();
			}
			finally {
				DocumentModel.EndUpdateFromUI();
			}
		}
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			// The command shows as checked while mail-merge ranges are displayed.
			state.Checked = DocumentModel.ShowMailMergeRanges;
		}
	}
	#endregion
}
