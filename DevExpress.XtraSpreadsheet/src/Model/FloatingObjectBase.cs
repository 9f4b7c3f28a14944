/*
 * Base for a worksheet floating object that wraps a DrawingObject and forwards its size, position,
 * anchor, lock and rotation properties to it. On top of that it adds undoable z-order changes,
 * cached shape geometry and connector support. The constructor makes a ConnectionSitesController
 * the drawing object's parent and subscribes to its move and transform events; Dispose removes
 * those subscriptions. Moves are first limited through CalculateAllowedOffset, and the move event
 * then passes the offsets on to connectors through the controller. Connection-site points and
 * angles come from geometry computed for the current width and height, adjusted for rotation and
 * flips.
 */
#region Using Directives
using System;
using System.Drawing;
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.History;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Utils;
#endregion


namespace DevExpress.XtraSpreadsheet.Model {
	/// <summary>
	/// Derived classes supply the drawing type, whether rotation is allowed, visitor dispatch,
	/// range insert and remove handling and the update-lock check.
	/// </summary>
	public abstract class FloatingObjectBase<T> : SpreadsheetUndoableIndexBasedObject<T>, ISpreadsheetChildObject, IDrawingObject, IDisposable, ISupportsNoChangeAspect, IBatchUpdateable, IConnectionSiteProvider, ISupportsConnections, ISupportsCopyFrom<ISupportsConnections>, ISupportsAllowedOffsetCalculation, IDrawingRemovedNotifier
		where T : ICloneable<T>, ISupportsCopyFrom<T>, ISupportsSizeOf
	{
		readonly DrawingObject drawingObject;
		float cachedWidth;
		float cachedHeight;
		/// <summary>
		/// Geometry computed for cachedWidth by cachedHeight; null means GetCalculatedGeometry must
		/// rebuild it on its next call.
		/// </summary>
		ModelShapeCustomGeometry cachedGeometry;
		readonly ConnectionSitesController connectionSitesController;
		/// <summary>
		/// Set from outside through SetIndexInCollection and read back as IndexInCollection;
		/// nothing here derives it.
		/// </summary>
		int id;

		#region Properties
		public abstract DrawingObjectType DrawingType { get; }
		public abstract bool CanRotate { get; }
		#endregion

		#region Visit
		public abstract void Visit(IDrawingObjectVisitor visitor);
		#endregion
		#region OnRange
		public abstract void OnRangeInserting(InsertRangeNotificationContext context);
		public abstract void OnRangeRemoving(RemoveRangeNotificationContext context);
		#endregion
		#region CheckUpdateLocked
		public abstract void CheckUpdateLocked();
		#endregion

		protected FloatingObjectBase(DrawingObject drawingObject, IDocumentModelPartWithApplyChanges part) : base(part) {
			Guard.ArgumentNotNull(drawingObject, "DrawingObject");
			this.drawingObject = drawingObject;
			this.connectionSitesController = new ConnectionSitesController(this);
			// Both parent links point at the controller rather than at this object, so the drawing
			// object reaches its owner through the controller.
			this.drawingObject.FloatingContainerParent = this.connectionSitesController;
			this.drawingObject.Parent = this.connectionSitesController;
			// Kept paired with UnsubscribeDrawingObjectEvents, which DisposeCore calls.
			SubscribeDrawingObjectEvents();
		}

		#region Properties

		public int ZOrder {
			get { return DrawingObject.ParentContainer.GetZOrder(this); }
			set {
				// Setting the current value records no history.
				if (ZOrder == value)
					return;
				DocumentModel.BeginUpdate();
				DocumentHistory history = DocumentModel.History;
				// The item holds the new and the old order so it can be undone; it is added to
				// history before it executes, and both happen inside one BeginUpdate/EndUpdate
				// batch.
				History.SetZOrderHistoryItem item = new History.SetZOrderHistoryItem(this, value, ZOrder);
				history.Add(item);
				item.Execute();
				DocumentModel.EndUpdate();
			}
		}
		public IFloatingContainer Container { get { return DrawingObject.Container; } }
		public DrawingObject DrawingObject { get { return drawingObject; } }
		public Worksheet Worksheet { get { return DrawingObject.Worksheet; } }
		public int IndexInCollection { get { return id; } }

		public float Height {
			get { return DrawingObject.Height; }
			set { DrawingObject.Height = value; }
		}
		public float Width {
			get { return DrawingObject.Width; }
			set { DrawingObject.Width = value; }
		}
		public float CoordinateX {
			get { return DrawingObject.CoordinateX; }
			set { DrawingObject.CoordinateX = value; }
		}
		public float CoordinateY {
			get { return DrawingObject.CoordinateY; }
			set { DrawingObject.CoordinateY = value; }
		}
		public virtual bool LocksWithSheet {
			get { return DrawingObject.LocksWithSheet; }
			set { DrawingObject.LocksWithSheet = value; }
		}

		public virtual bool PrintsWithSheet {
			get { return DrawingObject.PrintsWithSheet; }
			set { DrawingObject.PrintsWithSheet = value; }
		}
		public AnchorType AnchorType {
			get { return DrawingObject.AnchorType; }
			set { DrawingObject.AnchorType = value; }
		}
		public AnchorType ResizingBehavior {
			get { return DrawingObject.ResizingBehavior; }
			set { DrawingObject.ResizingBehavior = value; }
		}

		public AnchorPoint From {
			get { return DrawingObject.From; }
			set { DrawingObject.From = value; }
		}
		public AnchorPoint To {
			get { return DrawingObject.To; }
			set { DrawingObject.To = value; }
		}
		public IGraphicFrameInfo GraphicFrameInfo { get { return DrawingObject.GraphicFrameInfo; } }

		public bool NoChangeAspect {
			get { return DrawingObject.Locks.NoChangeAspect; }
			set { DrawingObject.Locks.NoChangeAspect = value; }
		}
		public GroupShape ParentGroup { get { return DrawingObject.ParentGroup; } }
		#endregion
		#region GetCalculatedGeometry
		public ModelShapeCustomGeometry GetCalculatedGeometry(float width, float height) {
			// Any size change drops the cache, and the first call rebuilds because cachedGeometry
			// starts null. For example, two calls with 100 by 50 compute once, and a following
			// call with 120 by 50 computes again.
			if (width != cachedWidth || height != cachedHeight)
				ClearCachedGeometry();
			if (cachedGeometry == null) {
				ModelShapeCustomGeometry geometry = GetFloatingObjectGeometry();
				ModelShapeGuideList presetAdjustList = GetPresetAdjustList();
				// The calculator works in EMU, so the model-unit size is converted first, while
				// the cache key stays in model units.
				double modelWidthInEmu = DocumentModel.UnitConverter.ModelUnitsToEmuD(width);
				double modelHeightInEmu = DocumentModel.UnitConverter.ModelUnitsToEmuD(height);
				this.cachedGeometry = GeometryCalculator.Calculate(geometry, modelWidthInEmu, modelHeightInEmu, presetAdjustList);
				this.cachedWidth = width;
				this.cachedHeight = height;
			}
			return cachedGeometry;
		}
		#endregion
		/// <summary>
		/// Makes the next GetCalculatedGeometry call recompute even when the size has not changed.
		/// </summary>
		protected void ClearCachedGeometry() {
			cachedGeometry = null;
		}

		/// <summary>
		/// The default shape is a plain rectangle; overrides return their own geometry.
		/// </summary>
		protected virtual ModelShapeCustomGeometry GetFloatingObjectGeometry() {
			return ShapesPresetGeometry.GetCustomGeometryByPreset(ShapePreset.Rect);			
		}
		protected virtual ModelShapeGuideList GetPresetAdjustList() {
			// No adjust values by default, so the preset is calculated without any.
			return null;
		}
		public void SetIndexInCollection(int value) {
			id = value;
		}
		/// <summary>
		/// Offsets are passed in Y, X order throughout; by default the connection sites controller
		/// decides how far the object may move.
		/// </summary>
		protected virtual MoveFloatingObjectResult CalculateAllowedOffset(float offsetY, float offsetX) {
			return connectionSitesController.CalculateAllowedOffset(offsetY, offsetX);
		}
		public void MoveOnDrag(float angleInDegrees, float offsetY, float offsetX) {
			// The drawing object receives the allowed offset, not the requested one.
			MoveFloatingObjectResult result = CalculateAllowedOffset(offsetY, offsetX);
			DrawingObject.MoveOnDrag(angleInDegrees, (float)result.RealOffsetY, (float)result.RealOffsetX);
		}
		public void Move(float offsetY, float offsetX) {
			MoveFloatingObjectResult result = CalculateAllowedOffset(offsetY, offsetX);
			DrawingObject.Move((float)result.RealOffsetY, (float)result.RealOffsetX);
		}
		#region Size
		public void SetIndependentWidth(float width) {
			DrawingObject.SetIndependentWidth(width);
		}
		public void SetIndependentHeight(float height) {
			DrawingObject.SetIndependentHeight(height);
		}
		public void EnlargeWidth(float scale) {
			DrawingObject.EnlargeWidth(scale);
		}
		public void EnlargeHeight(float scale) {
			DrawingObject.EnlargeHeight(scale);
		}
		public void ReduceWidth(float scale) {
			DrawingObject.ReduceWidth(scale);
		}
		public void ReduceHeight(float scale) {
			DrawingObject.ReduceHeight(scale);
		}
		#endregion
		public virtual void Activate() {
		}
		public virtual void Deactivate() {
		}
		public virtual AnchorPointPair GetActualAnchorPoints() {
			return new AnchorPointPair(From, To);
		}
		/// <summary>
		/// Only the remainder modulo 21600000 of the step is added, so a step of 21600005 adds 5;
		/// the sum goes to SetRotation as it is.
		/// </summary>
		public virtual void Rotate(int angle) {
			if (!CanRotate)
				return;
			int angleNormalized = angle % 21600000;
			SetRotation(DrawingObject.Transform2D.Rotation + angleNormalized);
		}
		/// <summary>
		/// Does nothing when CanRotate is false, just as Rotate does.
		/// </summary>
		public void SetRotation(int newValue) {
			if (!CanRotate)
				return;
			Container.SetRotation(DrawingObject, newValue);
		}
		public int GetRotationAngleInModelUnits() {
			return DrawingObject.Transform2D.Rotation;
		}
		public virtual float GetRotationAngleInDegrees() {
			return DrawingObject.Transform2D.GetRotationAngleInDegrees();
		}
		public void CheckRotationAndSwapBox() {
			DrawingObject.CheckRotationAndSwapBox();
		}
		#region Dispose
		public virtual void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// A call with disposing false does nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing)
				DisposeCore();
		}
		protected virtual void DisposeCore() {
			UnsubscribeDrawingObjectEvents();
		}
		#endregion

		public void Delete() {
			// Removal goes through the parent container, which is handed this wrapper rather than
			// the drawing object.
			this.DrawingObject.ParentContainer.DeleteFloatingObject(this);
		}
		#region Drawing Events handlers

		void SubscribeDrawingObjectEvents() {
			this.DrawingObject.DrawingObjectMoved += OnDrawingObjectMoved;
			this.DrawingObject.Transform2D.PropertyChanged += OnDrawingObjectChanged;
		}
		void UnsubscribeDrawingObjectEvents() {
			this.DrawingObject.DrawingObjectMoved -= OnDrawingObjectMoved;
			this.DrawingObject.Transform2D.PropertyChanged -= OnDrawingObjectChanged;
		}
		protected virtual void OnDrawingObjectMoved(object sender, DrawingObjectMovedEventArgs e) {
			// Connectors attached to this object follow it by the offsets that the drawing object
			// reports.
			ForceMoveConnectors(e.RealOffsetY, e.RealOffsetX);
		}
		#endregion

		#region ISpreadsheetChildObject Members
		/// <summary>
		/// Only grouped objects report a parent; otherwise this is null.
		/// </summary>
		object ISpreadsheetChildObject.Parent { get { return this.ParentGroup; } }
		#endregion

		PointF IConnectionSiteProvider.CalculateConnectionSite(int connectionSiteId) {
			return CalculateConnectionSite(connectionSiteId);
		}
		int IConnectionSiteProvider.CalculateConnectionSiteAngle(int connectionSiteId) {
			return CalculateConnectionSiteAngle(connectionSiteId);
		}
		protected PointF CalculateConnectionSite(int connectionSiteId) {
			ModelShapeCustomGeometry geometry = GetCalculatedGeometry(Width, Height);
			// A site id past the end gives PointF.Empty instead of throwing.
			if (connectionSiteId >= geometry.ConnectionSites.Count)
				return PointF.Empty;
			ModelShapeConnection connection = geometry.ConnectionSites[connectionSiteId];
			Transform2D transform = drawingObject.GetActualTransform2D();
			bool flipH = transform.FlipH;
			bool flipV = transform.FlipV;
			// Each flip mirrors the direction of rotation: with 30 degrees, one flip gives 330,
			// and flipping both ways gives 360 - 330 = 30 again.
			float rotation = transform.GetRotationAngleInDegrees() % 360.0f;
			if (flipH)
				rotation = 360.0f - rotation;
			if (flipV)
				rotation = 360.0f - rotation;
			rotation %= 360;
			double x = connection.X.ValueEMU;
			double y = connection.Y.ValueEMU;
			double widthInEmu = DocumentModel.UnitConverter.ModelUnitsToEmuD(Width);
			double heightInEmu = DocumentModel.UnitConverter.ModelUnitsToEmuD(Height);
			double midWidthInEmu = widthInEmu / 2.0;
			double midHeightInEmu = heightInEmu / 2.0;
			// Site coordinates are EMU offsets within the shape box, so the rotation turns them
			// about the centre of the box.
			if (rotation != 0) {
				PointD convertedPoint = AnchorData.RotatePoint(new PointD(x, y), midWidthInEmu, midHeightInEmu, rotation);
				x = convertedPoint.X;
				y = convertedPoint.Y;
			}
			// Mirrors about the centre: with a width of 200 and x of 50, deltaHorizontal is 50 and
			// x becomes 150.
			if (flipH) {
				double deltaHorizontal = midWidthInEmu - x;
				x = midWidthInEmu + deltaHorizontal;
			}
			if (flipV) {
				double deltaVertical = midHeightInEmu - y;
				y = midHeightInEmu + deltaVertical;
			}
			float xInModel = DocumentModel.UnitConverter.EmuToModelUnitsD(x);
			float yInModel = DocumentModel.UnitConverter.EmuToModelUnitsD(y);
			// Adding the object's coordinates turns the point from the box into a worksheet
			// position in model units.
			PointF result = new PointF(DrawingObject.CoordinateX + xInModel, drawingObject.CoordinateY + yInModel);
			return result;
		}
		protected internal int CalculateConnectionSiteAngle(int connectionSiteId) {
			ModelShapeCustomGeometry geometry = GetCalculatedGeometry(Width, Height);
			if (connectionSiteId >= geometry.ConnectionSites.Count)
				return 0;
			ModelShapeConnection connection = geometry.ConnectionSites[connectionSiteId];
			int angle = (int)DrawingValueConverter.FromPositiveFixedAngle(connection.Angle.Value);
			Transform2D transform = drawingObject.GetActualTransform2D();
			// Flips change the site's own direction before the object's rotation is added.
			angle = CheckAndMakeFlip(angle, transform.FlipH, transform.FlipV);
			int rotation = (int)Math.Round((transform.GetRotationAngleInDegrees() % 360.0f));
			// Adding 45 and then using integer division snaps the angle to the nearest multiple of
			// 90. A site angle of 80 with rotation 30 gives 155, then 1, then 90. A site angle of
			// 315 with rotation 10 gives 370, then 4, then 360, and finally 0.
			int resVal = angle + rotation + 45;
			resVal = resVal / 90;
			resVal *= 90;
			resVal %= 360;
			return resVal;
		}
		int CheckAndMakeFlip(int angle, bool flipH, bool flipV) {
			int resultAngle = angle;
			if (flipH)
				resultAngle = ConnectionShapeRoutingHelper.FlipH(resultAngle);
			if (flipV)
				resultAngle = ConnectionShapeRoutingHelper.FlipV(resultAngle);
			return resultAngle;
		}
		/// <summary>
		/// Connections are identified by the drawing's property id, not by IndexInCollection.
		/// </summary>
		int ISupportsConnections.Id { get { return DrawingObject.Properties.Id; } }
		PointF ISupportsConnections.GetConnectionSitePoint(int connectionSiteId) {
			// Interface callers are answered by the controller, which was constructed with this
			// object.
			return connectionSitesController.GetConnectionSitePoint(connectionSiteId);
		}
		void ISupportsCopyFrom<ISupportsConnections>.CopyFrom(ISupportsConnections value) {
		}
		MoveFloatingObjectResult ISupportsAllowedOffsetCalculation.CalculateAllowedOffset(float offsetY, float offsetX) {
			return CalculateAllowedOffset(offsetY, offsetX);
		}

		int ISupportsConnections.GetConnectionSiteAngle(int connectionSiteId) {
			return connectionSitesController.GetConnectionSiteAngle(connectionSiteId);
		}
		void ISupportsConnections.RegisterConnector(int connectionSiteId, IConnector connector) {
			connectionSitesController.RegisterConnector(connectionSiteId, connector);
		}
		void ISupportsConnections.UnregisterConnector(int connectionSiteId, IConnector connector) {
			connectionSitesController.UnregisterConnector(connectionSiteId, connector);
		}
		void ISupportsConnections.ForceMoveConnectors(float offsetY, float offsetX) {
			ForceMoveConnectors(offsetY, offsetX);
		}
		protected virtual void ForceMoveConnectors(float offsetY, float offsetX) {
			connectionSitesController.ForceMoveConnectors(offsetY, offsetX);
		}
		RectangleL ISupportsConnections.GetBounds() {
			// Bounds are long values in EMU, unlike the float model units of the properties.
			long left = DocumentModel.UnitConverter.ModelUnitsToEmuF(CoordinateX);
			long top = DocumentModel.UnitConverter.ModelUnitsToEmuF(CoordinateY);
			long width = DocumentModel.UnitConverter.ModelUnitsToEmuF(Width);
			long height = DocumentModel.UnitConverter.ModelUnitsToEmuF(Height);
			return new RectangleL(left, top, width, height);
		}
		void IDrawingRemovedNotifier.OnDrawingRemoved() {
			// When the drawing is removed, disconnects using this drawing's own id.
			ForceDisconnect(DrawingObject.Properties.Id);
		}
		protected virtual void ForceDisconnect(int drawingId) {
			connectionSitesController.ForceDisconnect(drawingId);
		}
		void ISupportsConnections.InvalidateConnectors() {
			connectionSitesController.Invalidate();
		}
		void ISupportsConnections.ForceDisconnect(int drawingId) {
			ForceDisconnect(drawingId);
		}
		void OnDrawingObjectChanged(object sender, OfficePropertyChangedEventArgs e) {
			// A transform change on a grouped drawing is reported to its group; ungrouped objects
			// ignore it.
			if (ParentGroup != null)
				ParentGroup.OnInnerDrawingChanged();
		}
		/// <summary>
		/// True only when the changed key is the shape type or the preset adjust list.
		/// </summary>
		protected static bool ShouldClearCachedGeometry(OfficePropertyChangedEventArgs e) {
			return e.PropertyKey == ShapeProperties.ShapeTypePropertyKey || e.PropertyKey == ShapeProperties.PresetAdjustListPropertyKey;
		}
	}
}
