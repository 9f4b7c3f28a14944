/*
 * Mail-merge mode command whose mode value is the formula string literal "Worksheets". Executing
 * it stores that literal in the workbook name MAILMERGEMODE, and its menu item is checked when
 * that name evaluates to Worksheets. Its caption and id refer to one-document mode, and its image
 * is MultipleSheets.
 */
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Data.Utils;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class MailMergeOneDocumentModeCommand : MailMergeModeCommand {
		public MailMergeOneDocumentModeCommand(ISpreadsheetControl control) : base(control) { }

		/// <summary>
		/// The quotes are part of the value, so it matches the base's re-quoted comparison.
		/// </summary>
		protected override string ModeValue { get { return "\"Worksheets\""; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergeOneDocumentMode; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeOneDocumentModeCommandDescription; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeOneDocumentModeCommand; } }
		public override string ImageName { get { return "MultipleSheets"; } }
	}
}
