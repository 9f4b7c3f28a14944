using DevExpress.SyvoRia.Localization;

namespace DevExpress.SyvoRia.Commands {
	/// <summary>
	/// Orientation item for horizontal mode. Apart from captions and the image, it differs only by
	/// returning true from Horizontal.
	/// </summary>
	public class MailMergeHorizontalModeCommand : MailMergeOrientationModeCommand {
		public MailMergeHorizontalModeCommand(ISpreadsheetControl control) : base(control) { }

		/// <summary>
		/// The value read by MailMergeOrientationModeCommand.
		/// </summary>
		protected override bool Horizontal { get {return true; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergeHorizontalMode; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_MailMergeHorizontalModeCommandDescription; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_MailMergeHorizontalModeCommand; } }
		public override string ImageName { get { return "HorizontalMode"; } }
	}
}
