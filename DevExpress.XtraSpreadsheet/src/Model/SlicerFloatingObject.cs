/*
 * Models a slicer placed on a worksheet as a floating drawing object. It cannot be rotated, keeps
 * its common properties in the document's shared floating-object cache, and ignores row and column
 * insertions and removals.
 */
using DevExpress.Office;
using DevExpress.Office.Export;
using DevExpress.Office.History;
using DevExpress.Office.Layout;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Export;
using DevExpress.XtraSpreadsheet.Import;

namespace DevExpress.XtraSpreadsheet.Model {
	public class SlicerFloatingObject : FloatingObjectBase<FloatingObjectCommonInfo>, ISupportsCopyFrom<SlicerFloatingObject> {
		/// <summary>
		/// Takes the worksheet from the drawing object before linking the slicer.
		/// </summary>
		public SlicerFloatingObject(DrawingObject drawingObject, Slicer slicer)
			: this(drawingObject, drawingObject.Worksheet) {
			Slicer = slicer;
		}
		public SlicerFloatingObject(DrawingObject drawingObject, Worksheet worksheet)
			: base(drawingObject, worksheet) {
		}

		protected override UniqueItemsCache<FloatingObjectCommonInfo> GetCache(IDocumentModel documentModel) {
			return DocumentModel.Cache.FloatingObjectCommonInfoCache;
		}

		/// <summary>
		/// Batch updates on this object report no document change actions.
		/// </summary>
		public override DocumentModelChangeActions GetBatchUpdateChangeActions() {
			return DocumentModelChangeActions.None;
		}

		public Slicer Slicer { get; internal set; }

		public override DrawingObjectType DrawingType { get { return DrawingObjectType.Slicer; } }

		public override bool CanRotate { get { return false; } }

		public override void Visit(IDrawingObjectVisitor visitor) {
			visitor.Visit(this);
		}

		public override void OnRangeInserting(InsertRangeNotificationContext context) {
		}

		public override void OnRangeRemoving(RemoveRangeNotificationContext context) {
		}

		/// <summary>
		/// Ends the drawing object's update if it is locked.
		/// </summary>
		public override void CheckUpdateLocked() {
			if (DrawingObject.IsUpdateLocked)
				DrawingObject.EndUpdate();
		}

		#region ISupportsCopyFrom<SlicerFloatingObject> Members
		/// <summary>
		/// Throws on a null source, then copies the base properties and the drawing object. The
		/// Slicer reference is not part of the copy.
		/// </summary>
		public void CopyFrom(SlicerFloatingObject source) {
			Guard.ArgumentNotNull(source, "SlicerFloatingObject");
			base.CopyFrom(source);
			DrawingObject.CopyFrom(source.DrawingObject);
		}
		#endregion
	}
}
