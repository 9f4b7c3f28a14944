/*
 * Carries a series index and a per-view series count, with no logic.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	#region ChartModifyContext
	public class ChartModifyContext {
		public int SeriesIndex { get; set; }
		public int NumberOfSeriesPerView { get; set; }
	}
	#endregion
}
