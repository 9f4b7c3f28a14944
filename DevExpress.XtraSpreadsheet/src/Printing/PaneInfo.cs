/*
 * Pairs a print pane with its clip brick so callers can turn bounds into pane-local coordinates
 * and add bricks inside that clip.
 */
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet.TileLayout.Print;

namespace DevExpress.XtraSpreadsheet.Printing {
	public class PaneInfo {
		readonly Pane pane;
		readonly PanelBrick paneClipBrick;
		public PaneInfo(Pane pane, PanelBrick paneClipBrick) {
			this.pane = pane;
			this.paneClipBrick = paneClipBrick;
		}
		public Pane Pane { get { return pane; } }
		public PanelBrick PaneClipBrick { get { return paneClipBrick; } }
		public Rectangle EliminateCurrentPaneLocation(Rectangle bounds) {
			Point actualLocation = pane.Bounds.Location;
			// Subtracts the pane's location; a pane at (100,40) turns bounds at (130,60) into
			// (30,20).
			bounds.Offset(-actualLocation.X, -actualLocation.Y);
			return bounds;
		}
		public void AddClipBrickToPane(PanelBrick brick) {
			paneClipBrick.Bricks.Add(brick);
		}
	}
}
