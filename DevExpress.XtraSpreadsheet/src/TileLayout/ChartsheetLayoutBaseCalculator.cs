/*
 * Generic base for calculators bound to one chartsheet layout, exposing that layout and its
 * chartsheet.
 */
namespace DevExpress.XtraSpreadsheet.TileLayout {
	using DevExpress.XtraSpreadsheet.Model;
	public abstract class ChartsheetLayoutBaseCalculator<T> where T : ChartsheetLayoutBase {
		protected ChartsheetLayoutBaseCalculator(T layout) {
			this.Layout = layout;
		}
		protected T Layout { get; }
		protected Chartsheet Chartsheet { get { return this.Layout.Chartsheet; } }
	}
}
