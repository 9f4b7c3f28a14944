using DevExpress.SyvoRia;
using DevExpress.SyvoRia.Commands;
using DevExpress.SyvoRia.Commands.Internal;
using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Model;
using DevExpress.SyvoRia.Model.History;
namespace DevExpress.SyvoRia.Commands {
	/// <summary>
	/// Paste command for content copied in the legacy Excel binary format. The base class runs the
	/// paste, and this class supplies the worksheet command.
	/// </summary>
	public class PasteContentCommandBiff8 : PasteContentBase {
		public PasteContentCommandBiff8(ISpreadsheetControl control, IPasteSelectionParameters parameters)
			: base(control, parameters) {
		}
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_PasteBiff8Content; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_PasteBiff8ContentDescription; } }
		/// <summary>
		/// Creates the worksheet command for the sheet that is active now, reporting errors through
		/// this command's ErrorHandler.
		/// </summary>
		protected internal override DevExpress.SyvoRia.Model.PasteContentWorksheetCommand CreateInnerCommandCore(IPasteSelectionParameters parameters) {
			return new PasteBiff8Content(DocumentModel.GetActiveSheetCore(), ErrorHandler, parameters);
		}
	}
}
