/*
 * Models a plain text box floating on a sheet: a drawing object plus optional text settings
 * created on first use. It holds no formulas, so range insert and remove notifications do nothing,
 * and CopyFrom copies base state, the drawing object and then the text settings.
 */
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.Office.Internal;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	public class SimpleTextBox : FloatingObjectBase<FloatingObjectCommonInfo>, IDrawingMLTextShape, ISupportsCopyFrom<SimpleTextBox> {
		TextProperties textProperties;
		public SimpleTextBox(DrawingObject drawingObject)
			: base(drawingObject, drawingObject.Sheet) {
		}
		protected override UniqueItemsCache<FloatingObjectCommonInfo> GetCache(IDocumentModel documentModel) {
			return DocumentModel.Cache.FloatingObjectCommonInfoCache;
		}
		/// <summary>
		/// Batch updates on this shape report no document change actions.
		/// </summary>
		public override DocumentModelChangeActions GetBatchUpdateChangeActions() {
			return DocumentModelChangeActions.None;
		}
		#region DrawingType
		public override DrawingObjectType DrawingType { get { return DrawingObjectType.SimpleTextBox; } }
		#endregion
		#region CanRotate
		public override bool CanRotate { get { return false; } }
		#endregion
		public override void Visit(IDrawingObjectVisitor visitor) {
			visitor.Visit(this);
		}
		public override void OnRangeInserting(InsertRangeNotificationContext context) {
		}
		public override void OnRangeRemoving(RemoveRangeNotificationContext context) {
		}
		public override void CheckUpdateLocked() {
			if (this.DrawingObject.IsUpdateLocked)
				this.DrawingObject.EndUpdate();
		}
		public void CopyFrom(SimpleTextBox source) {
			Guard.ArgumentNotNull(source, "SimpleTextBox");
			base.CopyFrom(source);
			this.DrawingObject.CopyFrom(source.DrawingObject);
			// A source without text settings clears this box's, so no stale text settings survive
			// the copy.
			if (!source.HasTextProperties) {
				this.textProperties = null;
				return;
			}
			this.TextProperties.CopyFrom(source.TextProperties);
		}
		#region IDrawingMLTextShape Members
		public bool HasTextProperties { get { return textProperties != null; } }
		public TextProperties TextProperties { get { return textProperties ?? (textProperties = new TextProperties(DocumentModel)); } }
		public bool UseShapeTextRectangle { get { return false; } }
		/// <summary>
		/// Returns the drawing object's own transform rather than a copy, so callers that change it
		/// move the text box.
		/// </summary>
		public Transform2D Transform2D { get { return DrawingObject.Transform2D; } }
		#endregion
	}
}
