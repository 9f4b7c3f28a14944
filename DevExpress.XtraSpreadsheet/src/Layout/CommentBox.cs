/*
 * Holds the layout box for a worksheet comment: its normal bounds, a default location used while
 * it is hovered, and the end point of its indicator line. Its text, visibility and reference are
 * read through to the model comment and its shape. Hovering moves the box to the default location
 * and lets it draw even when the shape is hidden. As an IShiftable box, it makes shifted copies by
 * cloning itself and offsetting all three geometric values.
 */
namespace DevExpress.XtraSpreadsheet.Layout {
	using System.Drawing;
	using DevExpress.Utils;
	#region CommentBox
	public class CommentBox : TileLayout.IShiftableBox {
		readonly Model.Comment comment;
		Rectangle bounds;
		Point defaultLocation;
		Point endLinePoint;
		public CommentBox(Model.Comment comment, Rectangle bounds, Point defaultLocation, Point endLinePoint) {
			// The comment is required because many properties dereference it directly.
			Guard.ArgumentNotNull(comment, "comment");
			this.comment = comment;
			this.bounds = bounds;
			this.defaultLocation = defaultLocation;
			this.endLinePoint = endLinePoint;
		}
		#region Properties
		/// <summary>
		/// While hovered, the box keeps its size but its top-left corner moves to defaultLocation.
		/// </summary>
		public Rectangle Bounds { get { return IsHovered ? GetHoveredBounds() : bounds; } }
		public Color FillColor { get { return GetFillColor(); } }
		public Model.CommentRunCollection TextRuns { get { return comment.Runs; } }
		public bool IsHidden { get { return comment.Shape.IsHidden; } }
		public bool LockAspectRatio { get { return comment.Shape.LockAspectRatio; } }
		public Model.CellPosition Reference { get { return comment.Reference; } }
		internal Model.Worksheet Worksheet { get { return comment.Worksheet; } }
		internal bool IsHovered { get; set; }
		internal Model.Comment Comment { get { return comment; } }
		internal Point EndLinePoint { get { return endLinePoint; } }
		internal Point DefaultLocation { get { return defaultLocation;  } }
		#endregion
		public bool CanDraw() {
			return !IsHidden || IsHovered;
		}
		/// <summary>
		/// The start point is the top-left corner of the current Bounds, so it follows the hover
		/// move while the end point stays fixed.
		/// </summary>
		public Point GetIndicatorLineStartPoint() {
			return new Point(Bounds.Left, Bounds.Top);
		}
		public Point GetIndicatorLineEndPoint() {
			return endLinePoint;
		}
		public string GetNormalizedPlainText() {
			return comment.GetNormalizedLineBreaksPlainText();
		}
		public int GetCommentIndex() {
			return comment.Worksheet.Comments.IndexOf(this.comment);
		}
		/// <summary>
		/// Only an explicit Filled value of false gives a transparent fill; when Filled is unset or
		/// true, the shape's fill color is used.
		/// </summary>
		Color GetFillColor() {
			Model.VmlShape shape = this.comment.Shape;
			if (shape.Filled.HasValue) {
				if (!shape.Filled.Value)
					return DXColor.Transparent;
			}
			return shape.FillColor;
		}
		Rectangle GetHoveredBounds() {
			return new Rectangle(defaultLocation, bounds.Size);
		}
		#region IShiftableBox
		TileLayout.IShiftableBox TileLayout.IShiftableBox.CreateShifted(int offsetX, int offsetY) {
			// MemberwiseClone copies the Rectangle and Point struct fields, so offsetting them
			// changes only the new box; the model comment is shared.
			CommentBox newBox = (CommentBox)MemberwiseClone();
			newBox.bounds.Offset(offsetX, offsetY);
			newBox.defaultLocation.Offset(offsetX, offsetY);
			newBox.endLinePoint.Offset(offsetX, offsetY);			
			return newBox;
		}
		#endregion
	}
	#endregion
}
