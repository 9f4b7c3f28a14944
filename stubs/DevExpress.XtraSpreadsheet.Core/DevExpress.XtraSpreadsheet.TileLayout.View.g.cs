// Stand-in for namespace DevExpress.XtraSpreadsheet.TileLayout.View (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.TileLayout.View {
	public partial interface ISheetLayout {
		void Dispose();
		DevExpress.XtraSpreadsheet.TileLayout.View.Pane GetPane(System.Drawing.Point p0);
		int IndexOf(DevExpress.XtraSpreadsheet.TileLayout.View.Pane p0);
		DevExpress.XtraSpreadsheet.Layout.GroupItemsPage Groups { get; }
		DevExpress.XtraSpreadsheet.Layout.HeaderPage Headers { get; }
		DevExpress.XtraSpreadsheet.Layout.Engine.IScrollInfo ScrollInfo { get; }
		DevExpress.XtraSpreadsheet.Model.InternalSheetBase Sheet { get; }
	}
	public enum PanePosition {
		All,
		TopLeft,
		TopRight,
		Left,
		BottomLeft,
		Top,
		BottomRight,
		Right,
		Bottom,
	}
}
