/*
 * Supplies the two bounds of a between rule to the shared conditional-formatting dialog. It
 * exposes them unparsed through ICFUnvalidatedCellValues as a first and a second value. Both
 * bounds start as empty strings rather than null, and raise change notifications only when the
 * text differs.
 */
using DevExpress.XtraSpreadsheet.Commands;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class ConditionalFormattingBetweenRuleViewModel : ConditionalFormattingViewModelBase, ICFUnvalidatedCellValues {
		string lowValue = string.Empty;
		string highValue = string.Empty;
		public ConditionalFormattingBetweenRuleViewModel(ISpreadsheetControl control) : base(control) {
		}
		public string LowValue {
			get {
				return lowValue;
			}
			set {
				if (LowValue == value)
					return;
				lowValue = value;
				OnPropertyChanged("LowValue");
			}
		}
		public string HighValue {
			get {
				return highValue;
			}
			set {
				if (HighValue == value)
					return;
				highValue = value;
				OnPropertyChanged("HighValue");
			}
		}
		/// <summary>
		/// Always true here, since a between rule needs both bounds.
		/// </summary>
		bool ICFUnvalidatedCellValues.HasSecond { get { return true; } }
		string ICFUnvalidatedCellValues.First { get { return LowValue; } }
		string ICFUnvalidatedCellValues.Second { get { return HighValue; } }
		protected override SpreadsheetCommandId GetCommandId() {
			return SpreadsheetCommandId.ConditionalFormattingBetweenRuleCommand;
		}
		protected override IConditionalFormattingCommand CreateCommandCore() {
			return new ConditionalFormattingBetweenRuleCommand(Control);
		}
	}
}
