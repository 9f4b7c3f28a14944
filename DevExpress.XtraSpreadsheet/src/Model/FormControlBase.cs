/*
 * Forms the common base for worksheet form controls, pairing a drawing object with a
 * FormControlProperties instance and ShapeProperties built from the drawing object's transform.
 * Lock and print flags are written to both the drawing object and the properties so the two agree.
 * Range insert and remove notifications go to the properties, which rewrite their formulas.
 * CopyFrom copies base state, properties, drawing object, shape and text settings in that order.
 */
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FormControlBase
	public abstract class FormControlBase : FloatingObjectBase<FloatingObjectCommonInfo>, ISupportsCopyFrom<FormControlBase> {
		readonly FormControlProperties properties;
		readonly ShapeProperties shapeProperties;
		/// <summary>
		/// Created lazily by TextProperties; null means the control has no text settings.
		/// </summary>
		TextProperties textProperties;
		public abstract FormControlType FormControlType { get; }
		#region Properties
		protected internal FormControlProperties Properties { get { return properties; } }
		#region CanRotate
		public override bool CanRotate { get { return false; } }
		#endregion
		#region DrawingType
		public override DrawingObjectType DrawingType { get { return DrawingObjectType.FormControl; } }
		#endregion
		#region ShapeProperties
		public ShapeProperties ShapeProperties { get { return shapeProperties; } }
		#endregion
		#region TextProperties
		/// <summary>
		/// Lets callers test for text settings without the getter below creating them.
		/// </summary>
		public bool HasTextProperties { get { return textProperties != null; } }
		public TextProperties TextProperties { get { return textProperties ?? (textProperties = new TextProperties(DocumentModel)); } }
		#endregion
		#region LocksWithSheet
		/// <summary>
		/// Writes both the drawing object flag and the Locked bit so the stored properties match
		/// the drawing; the getter reads only the drawing object.
		/// </summary>
		public override bool LocksWithSheet { get { return DrawingObject.LocksWithSheet; } set { DrawingObject.LocksWithSheet = value; Properties.Locked = value; } }
		#endregion
		#region LockAspectRatio
		public bool LockAspectRatio { get { return Properties.LockAspectRatio; } set { Properties.LockAspectRatio = value; } }
		#endregion
		#region PrintsWithSheet
		public override bool PrintsWithSheet { get { return DrawingObject.PrintsWithSheet; } set { DrawingObject.PrintsWithSheet = value; Properties.PrintObject = value; } }
		#endregion
		#region Macro
		public ParsedExpression Macro { get { return Properties.FormulaMacro; } set { Properties.FormulaMacro = value; } }
		#endregion
		#endregion
		protected FormControlBase(DrawingObject drawingObject, InternalSheetBase sheet, FormControlProperties properties)
			: base(drawingObject, sheet) {
			Guard.ArgumentNotNull(properties, "properties");
			this.properties = properties;
			this.shapeProperties = new ShapeProperties(DocumentModel, drawingObject.Transform2D);
		}
		protected FormControlBase(InternalSheetBase sheet, FormControlProperties properties)
			: this(new DrawingObject(sheet), sheet, properties) {
			// A new drawing object starts from its own defaults, so its lock and print flags are
			// seeded from the properties to match them.
			this.DrawingObject.LocksWithSheet = properties.Locked;
			this.DrawingObject.PrintsWithSheet = properties.PrintObject;
		}
		public override DocumentModelChangeActions GetBatchUpdateChangeActions() {
			return DocumentModelChangeActions.None;
		}
		protected override UniqueItemsCache<FloatingObjectCommonInfo> GetCache(IDocumentModel documentModel) {
			return DocumentModel.Cache.FloatingObjectCommonInfoCache;
		}
		public override void Visit(IDrawingObjectVisitor visitor) {
			visitor.Visit(this);
		}
		/// <summary>
		/// Closes an update left open on the drawing object; does nothing when none is pending.
		/// </summary>
		public override void CheckUpdateLocked() {
			if (this.DrawingObject.IsUpdateLocked)
				this.DrawingObject.EndUpdate();
		}
		public override void OnRangeInserting(InsertRangeNotificationContext context) {
			Properties.OnRangeInserting(context);
		}
		public override void OnRangeRemoving(RemoveRangeNotificationContext context) {
			Properties.OnRangeRemoving(context);
		}
		#region ISupportsCopyFrom<FormControlBase> Members
		public void CopyFrom(FormControlBase source) {
			base.CopyFrom(source);
			Properties.CopyFrom(source.Properties);
			this.DrawingObject.CopyFrom(source.DrawingObject);
			this.shapeProperties.CopyFrom(source.shapeProperties);
			// When the source has no text settings the target drops its own instead of keeping
			// stale ones; otherwise the getter creates them if needed before copying.
			if (!source.HasTextProperties) {
				this.textProperties = null;
				return;
			}
			this.TextProperties.CopyFrom(source.TextProperties);
		}
		#endregion
	}
	#endregion
}
