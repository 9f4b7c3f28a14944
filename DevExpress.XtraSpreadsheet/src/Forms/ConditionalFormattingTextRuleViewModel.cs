/*
 * Backs the text-contains rule dialog: one text value raises a change notification only when it
 * changes, and it is exposed unvalidated through ICFUnvalidatedTextValue. The command id and
 * command are always text-contains.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	using DevExpress.XtraSpreadsheet.Commands;
	public class ConditionalFormattingTextRuleViewModel : ConditionalFormattingViewModelBase, IConditionalFormattingHighlightCellsRuleViewModel, ICFUnvalidatedTextValue {
		string text = string.Empty;
		public ConditionalFormattingTextRuleViewModel(ISpreadsheetControl control)
			: base(control) {
		}
		public string Value {
			get { return text; }
			set {
				if (Value == value)
					return;
				text = value;
				OnPropertyChanged("Value");
			}
		}
		/// <summary>
		/// Same string as Value, exposed for unvalidated text handling.
		/// </summary>
		string ICFUnvalidatedTextValue.Value { get { return Value; } }
		protected override SpreadsheetCommandId GetCommandId() {
			return SpreadsheetCommandId.ConditionalFormattingTextContainsRuleCommand;
		}
		protected override IConditionalFormattingCommand CreateCommandCore() {
			return new ConditionalFormattingTextContainsRuleCommand(Control);
		}
	}
}
