using DevExpress.SyvoRia.Commands.Internal;
using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Model;
using DevExpress.Data.Utils;

namespace DevExpress.SyvoRia.Commands {
	/// <summary>
	/// Writes "Worksheets" into MAILMERGEMODE, which corresponds to the several-sheets output.
	/// </summary>
	public class MailMergeOneDocumentModeCommand : MailMergeModeCommand {
		public MailMergeOneDocumentModeCommand(ISpreadsheetControl control) : base(control) { }

		/// <summary>
		/// Keep the quotes. The checked state compares the stored text re-wrapped in quotes against
		/// this exact string.
		/// </summary>
		protected override string ModeValue { get { return "\"Worksheets\""; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergeOneDocumentMode; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_MailMergeOneDocumentModeCommandDescription; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_MailMergeOneDocumentModeCommand; } }
		public override string ImageName { get { return "MultipleSheets"; } }
	}
}
