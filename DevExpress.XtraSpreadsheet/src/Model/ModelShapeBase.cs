/*
 * Abstract base for spreadsheet shapes, built by subclasses that must call SetShapeProperties in
 * their constructors before anything reads the geometry. IsPublished and Macro are held in a
 * ModelShapeInfo from the document's cache and changed only through SetPropertyValue, and a setter
 * does nothing when the value is unchanged. Edits to ShapeProperties raise PropertyChanged, which
 * can clear cached geometry, and Invalidate drops the cached image and requests a redraw, either
 * queued or immediate. CopyFrom fills an already built shape from another one, the path
 * DrawingObjectsCopier takes after creating a new shape on the target sheet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Office.Model;
using DevExpress.Office.Drawing;
using System.Diagnostics;
using DevExpress.Utils;
using DevExpress.Office.Utils;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Model.DrawingObjects;

namespace DevExpress.XtraSpreadsheet.Model {
	/// <summary>
	/// Base for spreadsheet shapes: settings go through the ModelShapeInfo cache, geometry comes
	/// from ShapeProperties, and drawn images and bounds are cached lazily.
	/// </summary>
	public abstract class ModelShapeBase : FloatingObjectBase<ModelShapeInfo>, IDrawingObject, IDisposable, ISupportsNoChangeAspect, IBatchUpdateable, ISupportsCopyFrom<ModelShapeBase>, IOfficeShape, ISupportsInvalidate {
		#region Static Fields
		/// <summary>
		/// Built once per type; maps each preset shape to the default display name used by
		/// GetDefaultName.
		/// </summary>
		static readonly Dictionary<ShapePreset, string> predefinedShapeNamesTable = GetPredefinedShapeNamesTable();
		#endregion
		/// <summary>
		/// Not readonly because SetShapeProperties assigns it after construction; it stays null
		/// until a subclass does so.
		/// </summary>
		ShapeProperties shapeProperties;
		/// <summary>
		/// Created once in the constructor; CopyFrom copies values into this instance rather than
		/// replacing it.
		/// </summary>
		readonly ShapeStyle shapeStyle;
		/// <summary>
		/// Stays null until GetActualAnchorPoints first runs, which is why GetCachedSize can return
		/// Size.Empty.
		/// </summary>
		ShapeCachedBoundsHelper cachedBoundsHelper;
		/// <summary>
		/// Created by whichever of GetCachedImage or GetRenderBounds runs first, and then shared by
		/// both; ClearCachedImage allows it to still be null.
		/// </summary>
		ShapeCachedImageHelper cachedImageHelper;
		#region NameToIDx
		/// <summary>
		/// Dictionary.Add throws on a duplicate key, so each preset may appear only once; because
		/// this runs from a static field initializer, a duplicate would make the whole type fail to
		/// initialize. Names need not match preset names: HomePlate maps to "Pentagon", while
		/// Pentagon maps to "Regular Pentagon".
		/// </summary>
		static Dictionary<ShapePreset, string> GetPredefinedShapeNamesTable() {
			Dictionary<ShapePreset, String> table = new Dictionary<ShapePreset, String>();
			table.Add(ShapePreset.Line, "Straight Connector");
			table.Add(ShapePreset.ArrowLine, "Straight Arrow Connector");
			table.Add(ShapePreset.Elbow, "Elbow Connector");
			table.Add(ShapePreset.CurvedLine, "Curved Connector");
			table.Add(ShapePreset.Rectangle, "Rectangle");
			table.Add(ShapePreset.RoundedRectangle, "Rounded Rectangle");
			table.Add(ShapePreset.Snip1Rectangle, "Snip Single Corner Rectangle");
			table.Add(ShapePreset.Snip2SameRectangle, "Snip Same Side Corner Rectangle");
			table.Add(ShapePreset.Snip2DiagonalRectangle, "Snip Diagonal Corner Rectangle");
			table.Add(ShapePreset.SnipRoundRectangle, "Snip and Round Single Corner Rectangle");
			table.Add(ShapePreset.Round1Rectangle, "Round Single Corner Rectangle");
			table.Add(ShapePreset.Round2SameRectangle, "Round Same Side Corner Rectangle");
			table.Add(ShapePreset.Round2DiagonalRectangle, "Round Diagonal Corner Rectangle");
			table.Add(ShapePreset.Ellipse, "Oval");
			table.Add(ShapePreset.Triangle, "Isosceles Triangle");
			table.Add(ShapePreset.RightTriangle, "Right Triangle");
			table.Add(ShapePreset.Parallelogram, "Parallelogram");
			table.Add(ShapePreset.Trapezoid, "Trapezoid");
			table.Add(ShapePreset.Diamond, "Diamond");
			table.Add(ShapePreset.Pentagon, "Regular Pentagon");
			table.Add(ShapePreset.Hexagon, "Hexagon");
			table.Add(ShapePreset.Heptagon, "Heptagon");
			table.Add(ShapePreset.Octagon, "Octagon");
			table.Add(ShapePreset.Decagon, "Decagon");
			table.Add(ShapePreset.Dodecagon, "Dodecagon");
			table.Add(ShapePreset.Pie, "Pie");
			table.Add(ShapePreset.Chord, "Chord");
			table.Add(ShapePreset.Teardrop, "Teardrop");
			table.Add(ShapePreset.Frame, "Frame");
			table.Add(ShapePreset.HalfFrame, "Half Frame");
			table.Add(ShapePreset.L, "L-Shape");
			table.Add(ShapePreset.DiagonalStripe, "Diagonal Stripe");
			table.Add(ShapePreset.Cross, "Cross");
			table.Add(ShapePreset.Plaque, "Plaque");
			table.Add(ShapePreset.Can, "Can");
			table.Add(ShapePreset.Cube, "Cube");
			table.Add(ShapePreset.Bevel, "Bevel");
			table.Add(ShapePreset.Donut, "Donut");
			// The escaped quotes put literal double-quote characters into the stored display name.
			table.Add(ShapePreset.NoSmoking, "\"No\" Symbol");
			table.Add(ShapePreset.BlockArc, "Block Arc");
			table.Add(ShapePreset.SmileyFace, "Smiley Face");
			table.Add(ShapePreset.Heart, "Heart");
			table.Add(ShapePreset.LightningBolt, "Lightning Bolt");
			table.Add(ShapePreset.Sun, "Sun");
			table.Add(ShapePreset.Moon, "Moon");
			table.Add(ShapePreset.BracketPair, "Double Bracket");
			table.Add(ShapePreset.BracePair, "Double Brace");
			table.Add(ShapePreset.LeftBracket, "Left Bracket");
			table.Add(ShapePreset.RightBracket, "Right Bracket");
			table.Add(ShapePreset.LeftBrace, "Left Brace");
			table.Add(ShapePreset.RightBrace, "Right Brace");
			table.Add(ShapePreset.RightArrow, "Right Arrow");
			table.Add(ShapePreset.LeftArrow, "Left Arrow");
			table.Add(ShapePreset.UpArrow, "Up Arrow");
			table.Add(ShapePreset.DownArrow, "Down Arrow");
			table.Add(ShapePreset.LeftRightArrow, "Left-Right Arrow");
			table.Add(ShapePreset.UpDownArrow, "Up-Down Arrow");
			table.Add(ShapePreset.QuadArrow, "Quad Arrow");
			table.Add(ShapePreset.LeftRightUpArrow, "Left-Right-Up Arrow");
			table.Add(ShapePreset.BentArrow, "Bent Arrow");
			table.Add(ShapePreset.UTurnArrow, "U-Turn Arrow");
			table.Add(ShapePreset.LeftUpArrow, "Left-Up Arrow");
			table.Add(ShapePreset.BentUpArrow, "Bent-Up Arrow");
			table.Add(ShapePreset.CurvedRightArrow, "Curved Right Arrow");
			table.Add(ShapePreset.CurvedLeftArrow, "Curved Left Arrow");
			table.Add(ShapePreset.CurvedUpArrow, "Curved Up Arrow");
			table.Add(ShapePreset.CurvedDownArrow, "Curved Down Arrow");
			table.Add(ShapePreset.StripedRightArrow, "Striped Right Arrow");
			table.Add(ShapePreset.NotchedRightArrow, "Notched Right Arrow");
			table.Add(ShapePreset.HomePlate, "Pentagon");
			table.Add(ShapePreset.Chevron, "Chevron");
			table.Add(ShapePreset.RightArrowCallout, "Right Arrow Callout");
			table.Add(ShapePreset.DownArrowCallout, "Down Arrow Callout");
			table.Add(ShapePreset.LeftArrowCallout, "Left Arrow Callout");
			table.Add(ShapePreset.UpArrowCallout, "Up Arrow Callout");
			table.Add(ShapePreset.LeftRightArrowCallout, "Left-Right Arrow Callout");
			table.Add(ShapePreset.QuadArrowCallout, "Quad Arrow Callout");
			table.Add(ShapePreset.CircularArrow, "Circular Arrow");
			table.Add(ShapePreset.MathPlus, "Plus");
			table.Add(ShapePreset.MathMinus, "Minus");
			table.Add(ShapePreset.MathMultiply, "Multiply");
			table.Add(ShapePreset.MathDivide, "Division");
			table.Add(ShapePreset.MathEqual, "Equal");
			table.Add(ShapePreset.MathNotEqual, "Not Equal");
			table.Add(ShapePreset.Process, "Flowchart: Process");
			table.Add(ShapePreset.AlternateProcess, "Flowchart: Alternate Process");
			table.Add(ShapePreset.Decision, "Flowchart: Decision");
			table.Add(ShapePreset.FlowChartData, "Flowchart: Data");
			table.Add(ShapePreset.PredefinedProcess, "Flowchart: Predefined Process");
			table.Add(ShapePreset.InternalStorage, "Flowchart: Internal Storage");
			table.Add(ShapePreset.Document, "Flowchart: Document");
			table.Add(ShapePreset.MultiDocument, "Flowchart: Multidocument");
			table.Add(ShapePreset.Terminator, "Flowchart: Terminator");
			table.Add(ShapePreset.Preparation, "Flowchart: Preparation");
			table.Add(ShapePreset.ManualInput, "Flowchart: Manual Input");
			table.Add(ShapePreset.ManualOperation, "Flowchart: Manual Operation");
			table.Add(ShapePreset.Connector, "Flowchart: Connector");
			table.Add(ShapePreset.OffpageConnector, "Flowchart: Off-page Connector");
			table.Add(ShapePreset.Card, "Flowchart: Card");
			table.Add(ShapePreset.PunchedTape, "Flowchart: Punched Tape");
			table.Add(ShapePreset.SummingJunction, "Flowchart: Summing Junction");
			table.Add(ShapePreset.Or, "Flowchart: Or");
			table.Add(ShapePreset.Collate, "Flowchart: Collate");
			table.Add(ShapePreset.Sort, "Flowchart: Sort");
			table.Add(ShapePreset.Extract, "Flowchart: Extract");
			table.Add(ShapePreset.Merge, "Flowchart: Merge");
			table.Add(ShapePreset.StoredData, "Flowchart: Stored Data");
			table.Add(ShapePreset.SequentialAccessStorage, "Flowchart: Sequential Access Storage");
			table.Add(ShapePreset.Magnetic, "Flowchart: Magnetic Disk");
			table.Add(ShapePreset.DirectAccessStorage, "Flowchart: Direct Access Storage");
			table.Add(ShapePreset.Display, "Flowchart: Display");
			table.Add(ShapePreset.Explosion1, "Explosion 1");
			table.Add(ShapePreset.Explosion2, "Explosion 2");
			table.Add(ShapePreset.Star4, "4-Point Star");
			table.Add(ShapePreset.Star5, "5-Point Star");
			table.Add(ShapePreset.Star6, "6-Point Star");
			table.Add(ShapePreset.Star7, "7-Point Star");
			table.Add(ShapePreset.Star8, "8-Point Star");
			table.Add(ShapePreset.Star10, "10-Point Star");
			table.Add(ShapePreset.Star12, "12-Point Star");
			table.Add(ShapePreset.Star16, "16-Point Star");
			table.Add(ShapePreset.Star24, "24-Point Star");
			table.Add(ShapePreset.Star32, "32-Point Star");
			table.Add(ShapePreset.UpRibbon, "Up Ribbon");
			table.Add(ShapePreset.DownRibbon, "Down Ribbon");
			table.Add(ShapePreset.CurvedUpRibbon, "Curved Up Ribbon");
			table.Add(ShapePreset.CurvedDownRibbon, "Curved Down Ribbon");
			table.Add(ShapePreset.VerticalScroll, "Vertical Scroll");
			table.Add(ShapePreset.HorizontalScroll, "Horizontal Scroll");
			table.Add(ShapePreset.Wave, "Wave");
			table.Add(ShapePreset.DoubleWave, "Double Wave");
			table.Add(ShapePreset.SquareCallout, "Rectangular Callout");
			table.Add(ShapePreset.RoundedRectangularCallout, "Rounded Rectangular Callout");
			table.Add(ShapePreset.OvalCallout, "Oval Callout");
			table.Add(ShapePreset.CloudCallout, "Cloud Callout");
			table.Add(ShapePreset.Callout1, "Line Callout 1");
			table.Add(ShapePreset.Callout2, "Line Callout 2");
			table.Add(ShapePreset.Callout3, "Line Callout 3");
			table.Add(ShapePreset.CalloutAccent1, "Line Callout 1 (Accent Bar)");
			table.Add(ShapePreset.CalloutAccent2, "Line Callout 2 (Accent Bar)");
			table.Add(ShapePreset.CalloutAccent3, "Line Callout 3 (Accent Bar)");
			table.Add(ShapePreset.CalloutNoBorder1, "Line Callout 1 (No Border)");
			table.Add(ShapePreset.CalloutNoBorder2, "Line Callout 2 (No Border)");
			table.Add(ShapePreset.CalloutNoBorder3, "Line Callout 3 (No Border)");
			table.Add(ShapePreset.CalloutBorderAndAccent1, "Line Callout 1 (Border and Accent Bar)");
			table.Add(ShapePreset.CalloutBorderAndAccent2, "Line Callout 2 (Border and Accent Bar)");
			table.Add(ShapePreset.CalloutBorderAndAccent3, "Line Callout 3 (Border and Accent Bar)");
			return table;
		}
		#endregion
		/// <summary>
		/// Convenience constructor that binds a new DrawingObject directly to the sheet, without a
		/// floating container.
		/// </summary>
		protected ModelShapeBase(InternalSheetBase sheet)
			: this(new DrawingObject(sheet)) {
		}
		/// <summary>
		/// shapeProperties is not set here; subclasses must call SetShapeProperties before anything
		/// reads ShapeProperties, including CopyFrom and GetDefaultName.
		/// </summary>
		protected ModelShapeBase(DrawingObject drawingObject)
			: base(drawingObject, drawingObject.Sheet) {
			// DocumentModel can be read here because the base constructor has already run with
			// drawingObject.Sheet.
			this.shapeStyle = new ShapeStyle(DocumentModel);
		}
		/// <summary>
		/// Each subclass reports its own type and routes visitors to the matching Visit overload,
		/// which is how DrawingObjectsCopier picks the right way to clone it.
		/// </summary>
		public abstract override DrawingObjectType DrawingType { get; }
		public abstract override void Visit(IDrawingObjectVisitor visitor);
		/// <summary>
		/// Setters skip equal values so no cache update or history entry is made for a no-op
		/// change.
		/// </summary>
		public bool IsPublished { get { return Info.IsPublished; } set { if (IsPublished == value) return; SetPropertyValue(SetIsPublishedCore, value); } }
		/// <summary>
		/// String == compares by value, so assigning the same text again records no change.
		/// </summary>
		public string Macro { get { return Info.Macro; } set { if (Macro == value) return; SetPropertyValue(SetMacroCore, value); } }
		public ShapeProperties ShapeProperties { get { return shapeProperties; } }
		public ShapeStyle ShapeStyle  { get { return shapeStyle; } }
		/// <summary>
		/// Abstract so each shape kind states whether it carries text properties.
		/// </summary>
		public abstract bool HasTextProperties { get; }
		#region IRect
		/// <summary>
		/// Every shape derived from this class can rotate unless a subclass overrides this.
		/// </summary>
		public override bool CanRotate { get { return true; } }
		#endregion
		/// <summary>
		/// Changing these settings returns no change actions because they do not affect layout or
		/// rendering.
		/// </summary>
		DocumentModelChangeActions SetIsPublishedCore(ModelShapeInfo info, bool value) {
			info.IsPublished = value;
			return DocumentModelChangeActions.None;
		}
		DocumentModelChangeActions SetMacroCore(ModelShapeInfo info, string value) {
			info.Macro = value;
			return DocumentModelChangeActions.None;
		}
		/// <summary>
		/// Always returns None, whatever was changed while the batch was open.
		/// </summary>
		public override DocumentModelChangeActions GetBatchUpdateChangeActions() {
			return DocumentModelChangeActions.None;
		}
		/// <summary>
		/// Shape settings are looked up in the document's ModelShapeInfoCache, whose default item
		/// has empty Macro and TextLink and LocksText set to true.
		/// </summary>
		protected override UniqueItemsCache<ModelShapeInfo> GetCache(IDocumentModel documentModel) {
			return DocumentModel.Cache.ModelShapeInfoCache;
		}
		/// <summary>
		/// Subscribes to the new properties' change events so geometry caches are cleared on shape
		/// edits; the old instance's handler is not removed here.
		/// </summary>
		protected void SetShapeProperties(ShapeProperties shapeProperties) {
			this.shapeProperties = shapeProperties;
			// The properties get this shape as their parent before the change handler is attached.
			this.shapeProperties.Parent = this;
			this.shapeProperties.PropertyChanged += new EventHandler<OfficePropertyChangedEventArgs>(OnShapePropertiesChanged);
		}
		private void OnShapePropertiesChanged(object sender, OfficePropertyChangedEventArgs e) {
			// Only changes accepted by ShouldClearCachedGeometry drop the cached geometry; other
			// property changes leave it in place.
			if (ShouldClearCachedGeometry(e))
				ClearCachedGeometry();
		}
		/// <summary>
		/// Shapes ignore row and column insertion and removal notifications.
		/// </summary>
		public override void OnRangeInserting(InsertRangeNotificationContext context) { }
		public override void OnRangeRemoving(RemoveRangeNotificationContext context) { }
		/// <summary>
		/// Ends a pending batch update on the drawing object if one is open.
		/// </summary>
		public override void CheckUpdateLocked() {
			// Only the drawing object's own update lock is checked here, not this shape's
			// IsUpdateLocked.
			if (DrawingObject.IsUpdateLocked)
				DrawingObject.EndUpdate();
		}
		/// <summary>
		/// Exposed to office drawing code through the explicit IOfficeShape.Locks below.
		/// </summary>
		protected abstract DevExpress.Office.Drawing.IDrawingLocks DrawingLocks { get; }
		/// <summary>
		/// Custom geometry is named "Freeform" and presets missing from the table fall back to
		/// "Shape"; e.g. ShapePreset.Ellipse gives "Oval".
		/// </summary>
		public string GetDefaultName() {
			// Reading ShapeProperties here fails if SetShapeProperties has not run yet.
			ShapePreset type = ShapeProperties.ShapeType;
			if (type == ShapePreset.Custom)
				return "Freeform";
			// For example, a preset that has no table entry gives "Shape", while
			// ShapePreset.HomePlate is found and gives "Pentagon".
			if (!predefinedShapeNamesTable.ContainsKey(type))
				return "Shape";
			return GetDefaultNameCore(type);
		}
		/// <summary>
		/// Overrides receive only presets known to be in the table.
		/// </summary>
		protected virtual string GetDefaultNameCore(ShapePreset type) {
			// The indexer would throw KeyNotFoundException for a missing key; GetDefaultName
			// filters such presets out first.
			return predefinedShapeNamesTable[type];
		}
		/// <summary>
		/// Order: base info first, then anchor, style and shape properties; shapeProperties must
		/// already exist on this instance.
		/// </summary>
		public void CopyFrom(ModelShapeBase value) {
			// The order matters: anchor, style and shape properties are copied after the base
			// state, and shapeProperties must already be set or the last step fails.
			base.CopyFrom(value);
			// Anchor data is copied into this shape's existing drawing object, so the target keeps
			// the instance it was constructed with.
			this.DrawingObject.CopyFrom(value.DrawingObject);
			this.shapeStyle.CopyFrom(value.ShapeStyle);
			this.shapeProperties.CopyFrom(value.ShapeProperties);
		}
		IDrawingLocks IOfficeShape.Locks { get { return DrawingLocks; } }
		/// <summary>
		/// The base class takes geometry and preset adjustments from ShapeProperties, so a change
		/// of ShapeType is picked up on the next call.
		/// </summary>
		protected override ModelShapeCustomGeometry GetFloatingObjectGeometry() {
			return ShapeProperties.GetShapeGeometry();
		}
		protected override ModelShapeGuideList GetPresetAdjustList() {
			return ShapeProperties.PresetAdjustList;
		}
		/// <summary>
		/// Geometry is computed at the shape's current Width and Height.
		/// </summary>
		ModelShapeCustomGeometry IOfficeShape.GetCalculatedGeometry() {
			return GetCalculatedGeometry(Width, Height);
		}
		#region IDisposable
		protected override void DisposeCore() {
			// Base resources are released first, then the drawn image; the bounds helper is left
			// as is.
			base.DisposeCore();
			ClearCachedImage();
		}
		void ClearCachedImage() {
			if (cachedImageHelper != null)
				cachedImageHelper.ClearCachedImage();
		}
		#endregion
		#region ICalculateConnectionPoints
		/// <summary>
		/// The bounds helper is created on first use and then reused.
		/// </summary>
		public override AnchorPointPair GetActualAnchorPoints() {
			// The helper is built on the first call and reused afterwards, so later calls return
			// its cached state.
			if (cachedBoundsHelper == null)
				cachedBoundsHelper = new ShapeCachedBoundsHelper(this);
			return cachedBoundsHelper.GetActualAnchorPoints();
		}
		/// <summary>
		/// Returns Size.Empty until anchor points have been computed once.
		/// </summary>
		protected internal Size GetCachedSize() {
			if (cachedBoundsHelper != null)
				return cachedBoundsHelper.GetCachedInitialSize();
			else
				return Size.Empty;
		}
		#endregion
		#region IShapeLocks, IOfficeShape
		/// <summary>
		/// The requested bounds go to the shared image helper, which decides whether its stored
		/// image can be reused.
		/// </summary>
		public OfficeImage GetCachedImage(Rectangle bounds) {
			if (cachedImageHelper == null)
				cachedImageHelper = new ShapeCachedImageHelper(this);
			return cachedImageHelper.GetCachedImage(bounds);
		}
		public RectangleF GetRenderBounds() {
			// Uses the same lazily created helper as GetCachedImage, so either call creates it.
			if (cachedImageHelper == null)
				cachedImageHelper = new ShapeCachedImageHelper(this);
			return cachedImageHelper.GetRenderBounds();		
		}
		/// <summary>
		/// Redraw is suppressed while this shape is in a batch update.
		/// </summary>
		void ISupportsInvalidate.Invalidate() {
			if (!IsUpdateLocked)
				Redraw();
		}
		/// <summary>
		/// The cached image is dropped first so the redraw renders current state; while the
		/// document is update-locked the redraw is queued through ApplyChanges, otherwise applied
		/// immediately.
		/// </summary>
		private void Redraw() {
			ClearCachedImage();
			if (DocumentModel.IsUpdateLocked)
				DocumentModel.ApplyChanges(DocumentModelChangeActions.Redraw);
			else
				DocumentModel.InnerApplyChanges(DocumentModelChangeActions.Redraw);
		}
		#endregion
	}
}
