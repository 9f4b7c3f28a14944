using System.Drawing;
using DevExpress.Office.Layout;
using DevExpress.SyvoRia.Layout;
using DevExpress.SyvoRia.Layout.Engine;
using DevExpress.SyvoRia.Model;

namespace DevExpress.SyvoRia.TileLayout.View {
	/// <summary>
	/// A chart sheet has a single pane, no groups and no headers; that one empty pane stands for
	/// the whole view.
	/// </summary>
	public class ChartsheetLayout : ChartsheetLayoutBase, ISheetLayout {
		readonly Pane paneForHotZonesCaching = new Pane(Rectangle.Empty, null, LayoutPosition.Empty, LayoutPosition.Empty, PanePosition.All);
		public ChartsheetLayout(DevExpress.SyvoRia.Model.Chartsheet chartsheet)
			: base(chartsheet) {
		}
		#region ISheetLayout

		InternalSheetBase ISheetLayout.Sheet { get { return Chartsheet; } }

		GroupItemsPage ISheetLayout.Groups { get { return null; } }

		HeaderPage ISheetLayout.Headers { get { return null; } }

		IScrollInfo ISheetLayout.ScrollInfo { get { return Chartsheet.Selection.ScrollInfo; } }

		/// <summary>
		/// The point is ignored: every point maps to the one pane.
		/// </summary>
		Pane ISheetLayout.GetPane(Point point) {
			return paneForHotZonesCaching;
		}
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
