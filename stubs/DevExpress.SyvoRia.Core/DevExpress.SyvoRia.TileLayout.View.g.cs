// Stand-in for namespace DevExpress.SyvoRia.TileLayout.View (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.TileLayout.View {
	public partial interface ISheetLayout {
		void Dispose();
		DevExpress.SyvoRia.TileLayout.View.Pane GetPane(System.Drawing.Point p0);
		int IndexOf(DevExpress.SyvoRia.TileLayout.View.Pane p0);
		DevExpress.SyvoRia.Layout.GroupItemsPage Groups { get; }
		DevExpress.SyvoRia.Layout.HeaderPage Headers { get; }
		DevExpress.SyvoRia.Layout.Engine.IScrollInfo ScrollInfo { get; }
		DevExpress.SyvoRia.Model.InternalSheetBase Sheet { get; }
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
