using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Model;
using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Forms;
using DevExpress.Office.History;
using DevExpress.Office.Internal;
using DevExpress.Office;
using DevExpress.Office.Services;
using DevExpress.Office.Utils;
using DevExpress.SyvoRia.Commands.Internal;
namespace DevExpress.SyvoRia.Commands {
	/// <summary>
	/// Pastes a drawing object from the clipboard into the active sheet.
	/// </summary>
	public class PasteClipboardDrawingCommand : PasteContentBase {
		public PasteClipboardDrawingCommand(ISpreadsheetControl control, IPasteSelectionParameters parameters)
			: base(control, parameters) {
		}
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_PasteMSODrawingObject; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_PasteMSODrawingObjectDescription; } }
		protected internal override PasteContentWorksheetCommand CreateInnerCommandCore(IPasteSelectionParameters parameters) {
			// The inner command uses the stored Parameters, not the parameters argument.
			return new PasteClipboardDrawing(DocumentModel.GetActiveSheetCore(), ErrorHandler, Parameters);
		}
	}
}
