/*
 * Base layout for a chartsheet that holds the chartsheet and one drawing box;
 * GetVisibleDrawingBoxes yields that box for any pane, even when DrawingBox was never set and is
 * null.
 */
namespace DevExpress.XtraSpreadsheet.TileLayout {
	using System.Collections.Generic;
	using DevExpress.XtraSpreadsheet.Layout;
	using DevExpress.XtraSpreadsheet.Model;
	public abstract class ChartsheetLayoutBase {
		protected ChartsheetLayoutBase(Chartsheet chartsheet) {
			this.Chartsheet = chartsheet;
		}
		public Chartsheet Chartsheet { get; }
		public IDrawingBox DrawingBox { get; set; }
		public IEnumerable<IDrawingBox> GetVisibleDrawingBoxes(IPane pane) {
			yield return this.DrawingBox;
		}
	}
}
