/*
 * Paste command for drawing objects from the clipboard. It supplies the menu caption and
 * description ids and creates the PasteClipboardDrawing worksheet command that does the work. That
 * inner command gets the active sheet, the command's ErrorHandler and the Parameters property.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.Office.History;
using DevExpress.Office.Internal;
using DevExpress.Office;
using DevExpress.Office.Services;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Commands.Internal;
namespace DevExpress.XtraSpreadsheet.Commands {
	public class PasteClipboardDrawingCommand : PasteContentBase {
		public PasteClipboardDrawingCommand(ISpreadsheetControl control, IPasteSelectionParameters parameters)
			: base(control, parameters) {
		}
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PasteMSODrawingObject; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PasteMSODrawingObjectDescription; } }
		protected internal override PasteContentWorksheetCommand CreateInnerCommandCore(IPasteSelectionParameters parameters) {
			return new PasteClipboardDrawing(DocumentModel.GetActiveSheetCore(), ErrorHandler, Parameters);
		}
	}
}
