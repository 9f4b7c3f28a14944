/*
 * Declares a view model for a highlight-cells rule, with an editable value, caption texts and a
 * style chosen from a list. It gets INotifyPropertyChanged both directly and through
 * IReferenceEditViewModel.
 */
using System.Collections.Generic;
using System.ComponentModel;
namespace DevExpress.XtraSpreadsheet.Forms {
	#region IConditionalFormattingHighlightCellsRuleViewModel
	public interface IConditionalFormattingHighlightCellsRuleViewModel : IReferenceEditViewModel, INotifyPropertyChanged {
		string Value { get; set; }
		string FormText { get; set; }
		string LabelHeaderText { get; set; }
		ConditionalFormattingStyle Style { get; set; }
		List<ConditionalFormattingStyle> Styles { get; }
	}
	#endregion
}
