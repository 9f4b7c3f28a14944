/*
 * Mail-merge mode command whose mode value is the formula string literal "Documents", quotes
 * included. Executing it stores that literal in the workbook name MAILMERGEMODE. The menu item is
 * checked when that name evaluates to the text Documents.
 */
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Data.Utils;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class MailMergeDocumentsModeCommand : MailMergeModeCommand {
		public MailMergeDocumentsModeCommand(ISpreadsheetControl control) : base(control) { }

		/// <summary>
		/// The escaped quotes are needed because the base compares this value with the evaluated
		/// text re-wrapped in quotes.
		/// </summary>
		protected override string ModeValue { get { return "\"Documents\""; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergeDocumentsMode; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeDocumentsModeCommandDescription; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeDocumentsModeCommand; } }
		public override string ImageName { get { return "MultipleDocuments"; } }
	}
}
