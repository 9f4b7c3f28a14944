/*
 * Builds the model-level command that pastes a previously copied range into the active sheet,
 * through the base paste command's CreateInnerCommandCore hook.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	#region PasteContentCopiedRange
	public class PasteContentCopiedRange : PasteContentBase {
		public PasteContentCopiedRange(ISpreadsheetControl control, IPasteSelectionParameters parameters)
			: base(control, parameters) {
		}
		protected internal override DevExpress.XtraSpreadsheet.Model.PasteContentWorksheetCommand CreateInnerCommandCore(IPasteSelectionParameters parameters) {
			DevExpress.XtraSpreadsheet.Model.PasteCopiedRange result = new DevExpress.XtraSpreadsheet.Model.PasteCopiedRange(DocumentModel.GetActiveSheetCore(), ErrorHandler, parameters);
			// Carries the control's ShowUnprotectRangeForm setting over to the model command
			// before it is returned.
			result.ShowUnprotectRangeForm = InnerControl.ShowUnprotectRangeForm;
			return result;
		}
	}
	#endregion
}
