/*
 * Presents a chartsheet through ISheetLayout, where there are no grouping or header pages (both
 * return null) and scroll info comes from the chartsheet selection. A single fixed Pane, with
 * empty bounds, null range and all position flags, is returned for every point and is the only
 * pane IndexOf recognises.
 */
using System.Drawing;
using DevExpress.Office.Layout;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Layout.Engine;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.TileLayout.View {
	public class ChartsheetLayout : ChartsheetLayoutBase, ISheetLayout {
		readonly Pane paneForHotZonesCaching = new Pane(Rectangle.Empty, null, LayoutPosition.Empty, LayoutPosition.Empty, PanePosition.All);
		public ChartsheetLayout(DevExpress.XtraSpreadsheet.Model.Chartsheet chartsheet)
			: base(chartsheet) {
		}
		#region ISheetLayout

		InternalSheetBase ISheetLayout.Sheet { get { return Chartsheet; } }

		GroupItemsPage ISheetLayout.Groups { get { return null; } }

		HeaderPage ISheetLayout.Headers { get { return null; } }

		IScrollInfo ISheetLayout.ScrollInfo { get { return Chartsheet.Selection.ScrollInfo; } }

		Pane ISheetLayout.GetPane(Point point) {
			return paneForHotZonesCaching;
		}
		/// <summary>
		/// Compared by reference: 0 for the fixed pane, -1 for any other.
		/// </summary>
		int ISheetLayout.IndexOf(Pane pane) {
			if (pane != paneForHotZonesCaching)
				return -1;
			return 0;
		}
		void ISheetLayout.Dispose() {
		}
		#endregion
	}
}
