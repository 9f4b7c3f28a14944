/*
 * Stores a comment or drawing box along with the X and Y offset of its host tile. The two
 * subclasses only fix T, to CommentBox or IDrawingBox, and pass their arguments straight to the
 * base constructor.
 */
using DevExpress.XtraSpreadsheet.Layout;
namespace DevExpress.XtraSpreadsheet.TileLayout {
	/// <summary>
	/// Holds a box together with the offset of the tile that holds it.
	/// </summary>
	public abstract partial class BoxReference<T> where T : IShiftableBox {
		T box;
		int hostTileOffsetX;
		int hostTileOffsetY;
		/// <summary>
		/// The tile offsets are kept as given, with no range check.
		/// </summary>
		protected BoxReference(T box, int tileOffsetX, int tileOffsetY) {
			this.box = box;
			this.hostTileOffsetX = tileOffsetX;
			this.hostTileOffsetY = tileOffsetY;
		}
		/// <summary>
		/// Returns the box exactly as it was passed to the constructor.
		/// </summary>
		public T GetBox() {
			return this.box;
		}
	}
	public class CommentBoxReference : BoxReference<CommentBox> {
		public CommentBoxReference(CommentBox box, int tileOffsetX, int tileOffsetY) : base(box, tileOffsetX, tileOffsetY) { }
	}
	public class DrawingBoxReference : BoxReference<IDrawingBox> {
		public DrawingBoxReference(IDrawingBox box, int tileOffsetX, int tileOffsetY) : base(box, tileOffsetX, tileOffsetY) { }
	}
}
