/*
 * Extends the base format clearing so the range also loses its conditional formatting, auto filter
 * and ignored-error marks, applied after the base step.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public class ClearFormatsCommand : ClearRangeFormatCommand {
		public ClearFormatsCommand(CellRangeBase range, IErrorHandler errorHandler)
			: base(range, errorHandler) {
		}
		protected internal override void ExecuteCore() {
			base.ExecuteCore();
			Worksheet.ClearConditionalFormattingsFromRangeCore(Range, null);
			Worksheet.ClearAutoFilter(Range);
			Worksheet.IgnoredErrors.Clear(Range);
		}
	}
}
