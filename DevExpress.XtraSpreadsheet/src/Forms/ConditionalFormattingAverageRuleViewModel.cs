/*
 * Configures the shared conditional-formatting dialog for an above-average or below-average rule,
 * fixed by the constructor flag. Both the command id and the directly created command follow that
 * flag: true selects the above-average pair, and false selects the below-average pair.
 */
using DevExpress.XtraSpreadsheet.Commands;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class ConditionalFormattingAverageRuleViewModel : ConditionalFormattingViewModelBase {
		readonly bool aboveAverage;
		public ConditionalFormattingAverageRuleViewModel(ISpreadsheetControl control, bool aboveAverage) : base(control) {
			this.aboveAverage = aboveAverage;
		}
		protected override SpreadsheetCommandId GetCommandId() {
			if (this.aboveAverage)
				return SpreadsheetCommandId.ConditionalFormattingAboveAverageRuleCommand;
			else
				return SpreadsheetCommandId.ConditionalFormattingBelowAverageRuleCommand;
		}
		protected override IConditionalFormattingCommand CreateCommandCore() {
			if (this.aboveAverage)
				return new ConditionalFormattingAboveAverageRuleCommand(Control);
			else
				return new ConditionalFormattingBelowAverageRuleCommand(Control);
		}
	}
}
