/*
 * Base for chart title commands that lets them act on every chart and never hides them; subclasses
 * supply the actual change.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	#region ChartModifyChartTitleCommandBase
	public abstract class ChartModifyChartTitleCommandBase : ModifyChartCommandBase {
		protected ChartModifyChartTitleCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		protected override bool CanModifyChart(Model.Chart chart) {
			return true;
		}
		protected override bool ShouldHideCommand(Model.Chart chart) {
			return false;
		}
	}
	#endregion
}
