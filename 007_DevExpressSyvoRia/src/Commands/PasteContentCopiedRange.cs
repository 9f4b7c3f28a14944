namespace DevExpress.SyvoRia.Commands {
	#region PasteContentCopiedRange
	public class PasteContentCopiedRange : PasteContentBase {
		public PasteContentCopiedRange(ISpreadsheetControl control, IPasteSelectionParameters parameters)
			: base(control, parameters) {
		}
		protected internal override DevExpress.SyvoRia.Model.PasteContentWorksheetCommand CreateInnerCommandCore(IPasteSelectionParameters parameters) {
			// The inner model command takes the control's ShowUnprotectRangeForm setting, so
			// pasting into protected cells follows the control's choice.
			DevExpress.SyvoRia.Model.PasteCopiedRange result = new DevExpress.SyvoRia.Model.PasteCopiedRange(DocumentModel.GetActiveSheetCore(), ErrorHandler, parameters);
			result.ShowUnprotectRangeForm = InnerControl.ShowUnprotectRangeForm;
			return result;
		}
	}
	#endregion
}
