using DevExpress.Spreadsheet;
using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Model;
namespace DevExpress.SyvoRia.Commands {
	#region PasteContentCsv
	/// <summary>
	/// Pastes clipboard CSV text into the active sheet.
	/// </summary>
	public class PasteContentCsv : PasteContentBase {
		public PasteContentCsv(ISpreadsheetControl control, IPasteSelectionParameters parameters)
			: base(control, parameters) {
		}
		#region Properties
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_PasteCsvText; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_PasteCsvTextDescription; } }
		#endregion
		/// <summary>
		/// A new inner command is built on each call and always targets the active sheet.
		/// </summary>
		protected internal override PasteContentWorksheetCommand CreateInnerCommandCore(IPasteSelectionParameters parameters) {
			return new PasteCsvText(DocumentModel.GetActiveSheetCore(), ErrorHandler, parameters);
		}
	}
	#endregion
}
