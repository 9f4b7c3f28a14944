/*
 * Print variant of a view pane that changes only how border bounds take padding.
 */
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.TileLayout.View;
using System.Drawing;
using System.Drawing.Design;

namespace DevExpress.XtraSpreadsheet.TileLayout.Print {
	using PaneP = DevExpress.XtraSpreadsheet.TileLayout.View.Pane;
	#region Pane
	public class Pane : PaneP {
		public Pane(Rectangle bounds, CellRange range, LayoutPosition topLeft, LayoutPosition bottomRight, PanePosition position)
			: base(bounds, range, topLeft, bottomRight, position) {
		}
		/// <summary>
		/// A pane starting past the page origin on an axis is shifted by the padding; a pane at the
		/// origin is widened instead. Example: X = 0, width 100, padding 2 gives width 102; X = 50
		/// gives X = 52, width 100.
		/// </summary>
		public override Rectangle GetBorderBounds(int padding) {
			Rectangle bounds = Bounds;
			if (bounds.X > 0) {
				bounds.X += padding;
			}
			else {
				bounds.Width += padding;
			}
			if (bounds.Y > 0) {
				bounds.Y += padding;
			}
			else {
				bounds.Height += padding;
			}

			return bounds;
		}
	}
	#endregion
}
