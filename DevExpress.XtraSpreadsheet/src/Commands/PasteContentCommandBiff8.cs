/*
 * Paste command whose inner worksheet command is a PasteBiff8Content built against the active
 * sheet. Its caption and description come from the BIFF8 paste strings, and the constructor's
 * parameters are handed to the base.
 */
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Commands {
	public class PasteContentCommandBiff8 : PasteContentBase {
		public PasteContentCommandBiff8(ISpreadsheetControl control, IPasteSelectionParameters parameters)
			: base(control, parameters) {
		}
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PasteBiff8Content; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PasteBiff8ContentDescription; } }
		/// <summary>
		/// Builds a new inner command on every call, bound to whichever sheet is active at that
		/// moment and using the command's ErrorHandler.
		/// </summary>
		protected internal override DevExpress.XtraSpreadsheet.Model.PasteContentWorksheetCommand CreateInnerCommandCore(IPasteSelectionParameters parameters) {
			return new PasteBiff8Content(DocumentModel.GetActiveSheetCore(), ErrorHandler, parameters);
		}
	}
}
