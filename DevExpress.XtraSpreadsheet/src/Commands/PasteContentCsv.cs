/*
 * Pastes clipboard text as comma-separated values: the command supplies its own menu caption and
 * description ids and hands the actual paste to a PasteCsvText model command on the active sheet.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region PasteContentCsv
	public class PasteContentCsv : PasteContentBase {
		public PasteContentCsv(ISpreadsheetControl control, IPasteSelectionParameters parameters)
			: base(control, parameters) {
		}
		#region Properties
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PasteCsvText; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PasteCsvTextDescription; } }
		#endregion
		protected internal override PasteContentWorksheetCommand CreateInnerCommandCore(IPasteSelectionParameters parameters) {
			// A new model command is built on each call from the current active sheet, the shared
			// error handler and the given paste parameters.
			return new PasteCsvText(DocumentModel.GetActiveSheetCore(), ErrorHandler, parameters);
		}
	}
	#endregion
}
