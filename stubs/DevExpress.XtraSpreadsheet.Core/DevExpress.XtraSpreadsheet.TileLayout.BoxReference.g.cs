// Stand-in for the part of DevExpress.XtraSpreadsheet.TileLayout.BoxReference<T> that the vendored slice lacks (engine code that was not shipped):
// the member TileLayout.GetVisibleBoxes calls, written from that caller.
namespace DevExpress.XtraSpreadsheet.TileLayout {
	public abstract partial class BoxReference<T> {
		// The box is kept in the coordinates of its host tile; the copy is moved to the tile being enumerated.
		public T CreateShiftedBox(int tileOffsetX, int tileOffsetY) {
			return (T)box.CreateShifted(tileOffsetX - hostTileOffsetX, tileOffsetY - hostTileOffsetY);
		}
	}
}
