/*
 * Keeps a second transform beside the group shape's own so that the two can be swapped.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using DevExpress.Office.Drawing;
	using DevExpress.Office.Model;
	using DevExpress.Office.Utils;
	public class LockedCanvas : GroupShape {
		Transform2D graphicFrameTransform;
		public LockedCanvas(InternalSheetBase sheet) : base(sheet) {
			this.graphicFrameTransform = new Transform2D(DocumentModel);
		}
		public LockedCanvas(DrawingObject drawingObject) : base(drawingObject) {
			this.graphicFrameTransform = new Transform2D(DocumentModel);
		}
		#region CanRotate
		public override bool CanRotate { get { return false; } }
		#endregion
		#region DrawingType
		public override DrawingObjectType DrawingType { get { return DrawingObjectType.LockedCanvas; } }
		#endregion
		protected internal void KeepGraphicFrameTransform() {
			// Stores a copy, so later moves of the drawing object do not alter the saved
			// transform.
			graphicFrameTransform = this.DrawingObject.Transform2D.Clone();
		}
		protected internal void ReplaceGraphicFrameTransform() {
			// Swaps the live and saved transforms through a temporary copy; calling it twice
			// restores the original live transform.
			Transform2D clone = DrawingObject.Transform2D.Clone();
			DrawingObject.Transform2D.CopyFrom(graphicFrameTransform);
			graphicFrameTransform.CopyFrom(clone);
		}
	}
}
