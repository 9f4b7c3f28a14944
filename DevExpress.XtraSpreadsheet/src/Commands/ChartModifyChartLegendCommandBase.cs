/*
 * Shows a chart's legend at a placement that each subclass fixes through Overlay and Position. The
 * command applies to any chart and is never hidden.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	#region ChartModifyChartLegendCommandBase
	public abstract class ChartModifyChartLegendCommandBase : ModifyChartCommandBase {
		protected ChartModifyChartLegendCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		protected override bool CanModifyChart(Model.Chart chart) {
			return true;
		}
		protected override bool ShouldHideCommand(Model.Chart chart) {
			return false;
		}
		protected internal override bool IsChecked(Model.Chart chart) {
			Model.Legend legend = chart.Legend;
			// Checked only when the legend is visible and both settings match, so a hidden legend
			// at this placement reads as unchecked.
			return legend.Visible && legend.Overlay == Overlay && legend.Position == Position;
		}
		protected override void ModifyChart(Model.Chart chart) {
			Model.Legend legend = chart.Legend;
			legend.Overlay = Overlay;
			legend.Position = Position;
			legend.Visible = true;
		}
		protected abstract bool Overlay { get; }
		protected abstract Model.LegendPosition Position { get; }
	}
	#endregion
}
