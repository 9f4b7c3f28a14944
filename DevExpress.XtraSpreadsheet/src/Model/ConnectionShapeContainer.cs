/*
 * Wraps a sheet's floating container for a connector shape, forwarding anchor, size and position
 * calls to it while tracking which drawing objects and connection sites the two ends attach to.
 * Ends are stored as ids and site indexes in a four-slot array, and the Register methods resolve
 * them to live ISupportsConnections objects found in the outermost drawing collection above any
 * group nesting. Public connect and disconnect calls go through undoable history items, while the
 * Core methods change state directly. Most container calls first run Validate, which recomputes
 * end points from attached sites and either sets flips and anchors for straight presets or hands
 * the points to the routing helper. Moving, rotating or setting anchors by hand disconnects both
 * ends.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model.History;
using System.Collections.Generic;
using System;


namespace DevExpress.XtraSpreadsheet.Model {
	public class ConnectionShapeContainer : IFloatingContainer, IConnector, ICloneable<IConnector>, ICloneable<ConnectionShapeContainer>, ISupportsCopyFrom<ConnectionShapeContainer>, ISupportsCopyFrom<IFloatingContainer>, ISupportsSwapHeightAndWidth {
		/// <summary>
		/// Slots of siteProperties: drawing id and site index for the start end, then the same pair
		/// for the end. An id of 0 and a site of -1 mark an unattached end.
		/// </summary>
		const int idxStartId = 0;
		const int idxStartSite = 1;
		const int idxEndId = 2;
		const int idxEndSite = 3;
		#region Fields
		IFloatingContainer innerContainer;
		readonly DrawingObject innerDrawingObject;
		ISupportsConnections startConnection;
		ISupportsConnections endConnection;
		readonly int[] siteProperties;
		/// <summary>
		/// Found once in the constructor. The Register methods look connected objects up here, so a
		/// connector inside a group can reach shapes outside that group.
		/// </summary>
		DrawingObjectsCollection rootDrawingObjectsCollection;
		readonly ConnectionShapeProperties shapeProperties;
		#endregion
		public ConnectionShapeContainer(IFloatingContainer innerContainer, DrawingObject innerDrawingObject, ConnectionShapeProperties shapeProperties) {
			Guard.ArgumentNotNull(innerContainer, "IFloatingContainer");
			Guard.ArgumentNotNull(shapeProperties, "ShapeProperties");
			Guard.ArgumentNotNull(innerDrawingObject, "DrawingObject");
			this.innerContainer = innerContainer;
			this.innerDrawingObject = innerDrawingObject;
			this.shapeProperties = shapeProperties;
			// Sites start at -1, so StartConnected and EndConnected stay false until a connect
			// stores a site; ids start at 0.
			siteProperties = new int[4];
			siteProperties[idxStartSite] = -1;
			siteProperties[idxEndSite] = -1;
			LookupRootDrawingObjectsCollection();
		}
		/// <summary>
		/// Climbs ParentGroup links to the top-level group. For example, a connector in group B,
		/// which sits in group A, ends with A's ParentContainer. With no group, the connector's own
		/// ParentContainer is used.
		/// </summary>
		void LookupRootDrawingObjectsCollection() {
			GroupShape parent = innerDrawingObject.ParentGroup;
			IDrawingObjectsContainer container = innerDrawingObject.ParentContainer;
			while (parent != null) {
				container = parent.DrawingObject.ParentContainer;
				parent = parent.DrawingObject.ParentGroup;
			}
			rootDrawingObjectsCollection = container.DrawingObjects;
		}
		InternalSheetBase Sheet { get { return innerDrawingObject.Sheet; } }
		#region DocumentModel must be internal property (invisible for CodedUI)
		/// <summary>
		/// Starts false and is cleared by Invalidate. Validate recomputes geometry on the next
		/// container call only when an end is attached.
		/// </summary>
		bool IsValid { get; set; }
		protected internal DocumentModel DocumentModel { get { return (DocumentModel)Sheet.Workbook; } }
		#endregion
		#region StartModification
		public bool StartConnected {
			// Requires both a site of 0 or more and a resolved object, so a stored id that was
			// never registered leaves the end unconnected.
			get { return StartConnectionSiteId > -1 && StartConnection != null; }
		}
		public ISupportsConnections StartConnection { get { return startConnection; } }
		public int StartConnectionId {
			// Yields 0 for an unconnected end, the same id that DisconnectCore stores.
			get { return StartConnected && StartConnection != null ? StartConnection.Id : 0; }
		}
		public int StartConnectionSiteId { get { return siteProperties[idxStartSite]; } }
		#endregion
		#region EndModification
		public bool EndConnected {
			get { return EndConnectionSiteId > -1 && EndConnection != null; }
		}
		public ISupportsConnections EndConnection { get { return endConnection; } }
		public int EndConnectionId {
			get { return EndConnected && EndConnection != null ? EndConnection.Id : 0; }
		}
		public int EndConnectionSiteId { get { return siteProperties[idxEndSite]; } }
		#endregion
		#region DocumentModel must be internal property (invisible for CodedUI)
		protected internal IFloatingContainer InnerContainer { get { return innerContainer; } set { innerContainer = value; } }
		#endregion
		/// <summary>
		/// BeginUpdate and EndUpdate stay paired through finally, even on the early return. The
		/// history item is added first, and its Execute applies the change.
		/// </summary>
		public void StartConnect(int drawingObjectId, int connectionSiteId) {
			DocumentModel.BeginUpdate();
			try {
				// StartConnectionId is 0 unless the end is resolved, so a stored but unregistered
				// id never matches and the item is still recorded.
				if (StartConnectionId == drawingObjectId && StartConnectionSiteId == connectionSiteId)
					return;
				ConnectionShapeStartConnectHistoryItem item = new ConnectionShapeStartConnectHistoryItem(this, drawingObjectId, connectionSiteId);
				DocumentModel.History.Add(item);
				item.Execute();
			} finally {
				DocumentModel.EndUpdate();
			}
		}
		/// <summary>
		/// Writes the id and site without history and without resolving the object;
		/// RegisterStartConnection must follow before StartConnected can become true.
		/// </summary>
		protected internal void StartConnectCore(int drawingObjectId, int connectionSiteId) {
			ConnectCore(drawingObjectId, connectionSiteId, true);
		}
		/// <summary>
		/// Returns early when the start is not attached, which lets callers disconnect
		/// unconditionally. Otherwise it runs one history item inside its own transaction.
		/// </summary>
		public void StartDisconnect() {
			if (!StartConnected)
				return;
			using (new HistoryTransaction(DocumentModel.History)) {
				ConnectionShapeStartDisconnectHistoryItem item = new ConnectionShapeStartDisconnectHistoryItem(this);
				DocumentModel.History.Add(item);
				item.Execute();
			}
		}
		/// <summary>
		/// Changes only the site index and leaves the stored drawing id untouched.
		/// </summary>
		protected internal void SetConnectionSiteIdCore(int connectionSiteId, bool startConnected) {
			if (startConnected)
				siteProperties[idxStartSite] = connectionSiteId;
			else
				siteProperties[idxEndSite] = connectionSiteId;
		}
		protected internal void ConnectCore(int drawingObjectId, int connectionSiteId, bool startConnect) {
			if (startConnect) {
				siteProperties[idxStartId] = drawingObjectId;
				siteProperties[idxStartSite] = connectionSiteId;
			}
			else {
				siteProperties[idxEndId] = drawingObjectId;
				siteProperties[idxEndSite] = connectionSiteId;
			}
		}
		/// <summary>
		/// Restores the unattached markers, id 0 and site -1. The resolved object field is not
		/// cleared here.
		/// </summary>
		void DisconnectCore(bool startDisconnect) {
			if (startDisconnect) {
				siteProperties[idxStartId] = 0;
				siteProperties[idxStartSite] = -1;
			}
			else {
				siteProperties[idxEndId] = 0;
				siteProperties[idxEndSite] = -1;
			}
		}
		public void EndConnect(int drawingObjectId, int connectionSiteId) {
			DocumentModel.BeginUpdate();
			try {
				if (EndConnectionId == drawingObjectId && EndConnectionSiteId == connectionSiteId)
					return;
				ConnectionShapeEndConnectHistoryItem item = new ConnectionShapeEndConnectHistoryItem(this, drawingObjectId, connectionSiteId);
				DocumentModel.History.Add(item);
				item.Execute();
			} finally {
				DocumentModel.EndUpdate();
			}
		}
		protected internal void EndConnectCore(int drawingObjectId, int connectionSiteId) {
			ConnectCore(drawingObjectId, connectionSiteId, false);
		}
		public void EndDisconnect() {
			if (!EndConnected)
				return;
			using (new HistoryTransaction(DocumentModel.History)) {
				ConnectionShapeEndDisconnectHistoryItem item = new ConnectionShapeEndDisconnectHistoryItem(this);
				DocumentModel.History.Add(item);
				item.Execute();
			}
		}
		/// <summary>
		/// An id of 0 or less means nothing is stored, so the resolved object is cleared. Otherwise
		/// the id is looked up in the root collection. If it is missing or does not support
		/// connections, the stored id and site are reset. On success, the target records this
		/// connector under the stored site index.
		/// </summary>
		public void RegisterStartConnection() {
			if (siteProperties[idxStartId] <= 0) {
				startConnection = null;
				return;
			}
			else 
				startConnection = rootDrawingObjectsCollection.GetDrawingObjectById(siteProperties[idxStartId]) as ISupportsConnections;
			
			if (startConnection == null) {
				DisconnectCore(true);
				return;
			}
			startConnection.RegisterConnector(StartConnectionSiteId, this);
		}
		/// <summary>
		/// Mirror of RegisterStartConnection for the end slots.
		/// </summary>
		public void RegisterEndConnection() {
			if (siteProperties[idxEndId] <= 0) {
				endConnection = null;
				return;
			}
			else
				endConnection = rootDrawingObjectsCollection.GetDrawingObjectById(siteProperties[idxEndId]) as ISupportsConnections;

			if (endConnection == null) {
				DisconnectCore(false);
				return;
			}
			endConnection.RegisterConnector(EndConnectionSiteId, this);
		}
		/// <summary>
		/// Sets the resolved object only; stored ids are not changed and the target is not told
		/// about this connector.
		/// </summary>
		protected internal void SetConnectionCore(ISupportsConnections value, bool startConnect) {
			if (startConnect)
				startConnection = value;
			else
				endConnection = value;
		}
		#region ICloneable<ConnectionContainer> implementation
		/// <summary>
		/// The clone shares the inner container, drawing object and shape properties, and copies
		/// only the ids and sites. Resolved objects are not copied, so the clone reads as
		/// unconnected until its Register methods run.
		/// </summary>
		public ConnectionShapeContainer Clone() {
			ConnectionShapeContainer result = new ConnectionShapeContainer(this.innerContainer, this.innerDrawingObject, shapeProperties);
			Array.Copy(siteProperties, result.siteProperties, siteProperties.Length);
			return result;
		}
		#endregion
		#region ISupportsCopyFrom<ConnectionShapeContainer> Members
		/// <summary>
		/// Copies inner container state only when that container supports copying, then the ids and
		/// sites. Resolved objects and IsValid keep their current values.
		/// </summary>
		public void CopyFrom(ConnectionShapeContainer value) {
			Guard.ArgumentNotNull(value, "ConnectionShapeContainer");
			ISupportsCopyFrom<IFloatingContainer> innerValue = this.innerContainer as ISupportsCopyFrom<IFloatingContainer>;
			if (innerValue != null)
				innerValue.CopyFrom(value.innerContainer);
			Array.Copy(value.siteProperties, siteProperties, value.siteProperties.Length);
		}
		#endregion
		#region ISupportsCopyFrom<CoreIFloatingContainer> Members
		/// <summary>
		/// A container that is not a ConnectionShapeContainer is ignored without error.
		/// </summary>
		public void CopyFrom(IFloatingContainer value) {
			ConnectionShapeContainer connectionContainer = value as ConnectionShapeContainer;
			if (connectionContainer != null)
				CopyFrom(connectionContainer);
		}
		#endregion
		#region IFloatingContainer Members
		public ISupportsNoChangeAspect Locks {
			get { return innerContainer.Locks; }
			set { innerContainer.Locks = value; }
		}
		/// <summary>
		/// Validate runs before each read, so the returned values reflect any pending recompute for
		/// attached ends.
		/// </summary>
		public AnchorType GetAnchorType(DrawingObject drawingObject) {
			Validate();
			return innerContainer.GetAnchorType(drawingObject);
		}
		public void SetAnchorType(DrawingObject drawingObject, AnchorType value) {
			Validate();
			innerContainer.SetAnchorType(drawingObject, value);
		}
		public AnchorType GetResizingBehavior(DrawingObject drawingObject) {
			Validate();
			return innerContainer.GetResizingBehavior(drawingObject);
		}
		public void SetResizingBehavior(DrawingObject drawingObject, AnchorType value) {
			Validate();
			innerContainer.SetResizingBehavior(drawingObject, value);
		}
		public AnchorData GetAnchorData(DrawingObject drawingObject) {
			Validate();
			return innerContainer.GetAnchorData(drawingObject);
		}
		/// <summary>
		/// Both disconnects share one history transaction with the move, so a single undo restores
		/// the connections and the old position together. Each disconnect is a no-op for an end
		/// that is not attached.
		/// </summary>
		public void MoveOnDrag(DrawingObject drawingObject, float angleInDegrees, float offsetY, float offsetX) {
			Validate();
			using (new HistoryTransaction(DocumentModel.History)) {
				if (StartConnected || EndConnected) {
					StartDisconnect();
					EndDisconnect();
				}
				innerContainer.MoveOnDrag(drawingObject, angleInDegrees, offsetY, offsetX);
			}
		}
		/// <summary>
		/// With both ends attached, the geometry follows the targets, so the range change only
		/// marks this container invalid for the next Validate. With one end or none attached, the
		/// inner container shifts the anchor as usual.
		/// </summary>
		public void OnRangeRemoving(RemoveRangeNotificationContext context) {
			if (StartConnected && EndConnected) {
				Invalidate();
				return;
			}
			innerContainer.OnRangeRemoving(context);
		}
		public void OnRangeInserting(InsertRangeNotificationContext context) {
			if (StartConnected && EndConnected) {
				Invalidate();
				return;
			}
			innerContainer.OnRangeInserting(context);
		}
		public AnchorType GetResizingAnchorType() {
			Validate();
			return innerContainer.GetResizingAnchorType();
		}
		public AnchorPoint GetFrom(DrawingObject drawingObject) {
			Validate();
			return innerContainer.GetFrom(drawingObject);
		}
		/// <summary>
		/// Setting an anchor point by hand detaches both ends. This method opens no transaction, so
		/// each disconnect records its own.
		/// </summary>
		public void SetFrom(DrawingObject drawingObject, AnchorPoint value) {
			Validate();
			StartDisconnect();
			EndDisconnect();
			innerContainer.SetFrom(drawingObject, value);
		}
		public AnchorPoint GetTo(DrawingObject drawingObject) {
			Validate();
			return innerContainer.GetTo(drawingObject);
		}
		public void SetTo(DrawingObject drawingObject, AnchorPoint value) {
			Validate();
			StartDisconnect();
			EndDisconnect();
			innerContainer.SetTo(drawingObject, value);
		}
		public float GetHeight(DrawingObject drawingObject) {
			Validate();
			return innerContainer.GetHeight(drawingObject);
		}
		/// <summary>
		/// Plain size setters keep connections; only the independent size setters below disconnect.
		/// </summary>
		public void SetHeight(DrawingObject drawingObject, float value) {
			Validate();
			innerContainer.SetHeight(drawingObject, value);
		}
		public float GetWidth(DrawingObject drawingObject) {
			Validate();
			return innerContainer.GetWidth(drawingObject);
		}
		public void SetWidth(DrawingObject drawingObject, float value) {
			Validate();
			innerContainer.SetWidth(drawingObject, value);
		}
		public float GetCoordinateX(DrawingObject drawingObject) {
			Validate();
			return innerContainer.GetCoordinateX(drawingObject);
		}
		public void SetCoordinateX(DrawingObject drawingObject, float value) {
			Validate();
			innerContainer.SetCoordinateX(drawingObject, value);
		}
		public float GetCoordinateY(DrawingObject drawingObject) {
			Validate();
			return innerContainer.GetCoordinateY(drawingObject);
		}
		public void SetCoordinateY(DrawingObject drawingObject, float value) {
			Validate();
			innerContainer.SetCoordinateY(drawingObject, value);
		}
		public void SetIndependentWidth(DrawingObject drawingObject, float value) {
			Validate();
			StartDisconnect();
			EndDisconnect();
			innerContainer.SetIndependentWidth(drawingObject, value);
		}
		public void SetIndependentHeight(DrawingObject drawingObject, float value) {
			Validate();
			StartDisconnect();
			EndDisconnect();
			innerContainer.SetIndependentHeight(drawingObject, value);
		}
		public void Move(DrawingObject drawingObject, float offsetY, float offsetX) {
			Validate();
			using (new HistoryTransaction(DocumentModel.History)) {
				if (StartConnected || EndConnected) {
					StartDisconnect();
					EndDisconnect();
				}
				innerContainer.Move(drawingObject, offsetY, offsetX);
			}
		}
		public void EnlargeWidth(DrawingObject drawingObject, float scale, bool noChangeAspect) {
			Validate();
			innerContainer.EnlargeWidth(drawingObject, scale, noChangeAspect);
		}
		public void EnlargeHeight(DrawingObject drawingObject, float scale, bool noChangeAspect) {
			Validate();
			innerContainer.EnlargeHeight(drawingObject, scale, noChangeAspect);
		}
		public void ReduceWidth(DrawingObject drawingObject, float scale, bool noChangeAspect) {
			Validate();
			innerContainer.ReduceWidth(drawingObject, scale, noChangeAspect);
		}
		public void ReduceHeight(DrawingObject drawingObject, float scale, bool noChangeAspect) {
			Validate();
			innerContainer.ReduceHeight(drawingObject, scale, noChangeAspect);
		}
		/// <summary>
		/// Skips Validate, and does nothing when the inner container cannot swap.
		/// </summary>
		public void SwapHeightAndWidth(DrawingObject drawingObject) {
			ISupportsSwapHeightAndWidth innerValue = innerContainer as ISupportsSwapHeightAndWidth;
			if (innerValue != null)
				innerValue.SwapHeightAndWidth(drawingObject);
		}
		/// <summary>
		/// Sets the rotation on the transform without history, so validation can recompute geometry
		/// without adding undo entries.
		/// </summary>
		protected internal void SetRotationWithoutHistory(int newRotation) {
			shapeProperties.Transform2D.SetRotationCore(newRotation);
		}
		/// <summary>
		/// An unchanged rotation returns before any disconnect. Otherwise both ends detach and the
		/// rotation is set within one transaction.
		/// </summary>
		public void SetRotation(DrawingObject drawingObject, int newRotation) {
			Validate();
			int oldRot = drawingObject.Transform2D.Rotation;
			if (oldRot == newRotation)
				return;
			using (new HistoryTransaction(DocumentModel.History)) {
				StartDisconnect();
				EndDisconnect();
				drawingObject.Transform2D.Rotation = newRotation;
			}
		}
		#region Line properties
		/// <summary>
		/// Both flip setters use the Core transform setters, so flips changed during validation add
		/// no history.
		/// </summary>
		protected internal bool FlipH { 
			get { 
				return shapeProperties.Transform2D.FlipH;
			} 
			set { 
				shapeProperties.Transform2D.SetFlipHCore(value);
			} 
		}
		protected internal bool FlipV {
			get {
				return shapeProperties.Transform2D.FlipV;
			}
			set {
				shapeProperties.Transform2D.SetFlipVCore(value);
			}
		}
		/// <summary>
		/// ValidateCore uses this preset to choose between straight handling and routing.
		/// </summary>
		public DevExpress.Office.Drawing.ShapePreset ConnectorType {
			get {
				return this.shapeProperties.ShapeType;
			}
			set {
				this.shapeProperties.SetShapeTypeCore(value);
			}
		}
		#endregion
		#region Not implemented floating container methods
		/// <summary>
		/// Left empty, so anchor normalization and checks do nothing for connectors.
		/// </summary>
		void IFloatingContainer.NormalizeAnchorPoints(DrawingObject drawingObject) {
		}
		void IFloatingContainer.CheckAnchorPoints(DrawingObject drawingObject) {
		}
		#endregion
		#endregion
		public void ApplyToDrawingObject(DrawingObject drawingObject) {
			 drawingObject.ApplyContainer(this);
		}
		/// <summary>
		/// Recomputes immediately whenever an end is attached, whatever the value of IsValid.
		/// </summary>
		protected internal void ProcessConnector() {
			if (!StartConnected && !EndConnected)
				return;
			ValidateCore();
		}
		/// <summary>
		/// A straight connector carries its direction only in flips, with rotation reset to 0. For
		/// example, start (100,50) and end (20,80) give FlipH true and FlipV false.
		/// </summary>
		void ProcessStraightConnector(PointF start, PointF end) {
			SetRotationWithoutHistory(0);
			if (start.Y > end.Y)
				FlipV = true;
			else if(StartConnected || EndConnected)
				FlipV = false;
			if (start.X > end.X)
				FlipH = true;
			else if(StartConnected || EndConnected)
				FlipH = false;
		}
		/// <summary>
		/// The routing helper works on integer EMU points, so both model-unit points are converted
		/// first.
		/// </summary>
		void RouteConnector(PointF start, PointF end) {
			long startX = this.DocumentModel.UnitConverter.ModelUnitsToEmuF(start.X);
			long startY = this.DocumentModel.UnitConverter.ModelUnitsToEmuF(start.Y);
			long endX = this.DocumentModel.UnitConverter.ModelUnitsToEmuF(end.X);
			long endY = this.DocumentModel.UnitConverter.ModelUnitsToEmuF(end.Y);
			ConnectionShapeRoutingHelper.Route(this, new PointL(startX, startY), new PointL(endX, endY));
		}
		/// <summary>
		/// Finds a loose end from the current anchor. Flips are remapped by rotation: at 90
		/// degrees, horizontal comes from !FlipV and vertical from FlipH; at 180 both invert; at
		/// 270, horizontal comes from FlipV and vertical from !FlipH. Unflipped, the start is the
		/// top-left corner and the end is left plus width, top plus height. Otherwise, each flipped
		/// axis swaps the from and to cell. For example, FlipH alone puts the start at to.Col and
		/// from.Row, the top-right corner.
		/// </summary>
		PointF CalculateConnectionPointFromInnerContainer(bool start) {
			bool flipHorizontally, flipVertically;
			int rot = (int)Math.Round(innerDrawingObject.Transform2D.GetRotationAngleInDegrees());
			// Width and height are swapped first whenever AnchorData.NeedToSwap reports this
			// angle.
			if (AnchorData.NeedToSwap(rot)) {
				SwapHeightAndWidth(innerDrawingObject);
			}
			switch (rot) {
				case 90:
					flipHorizontally = !FlipV;
					flipVertically = FlipH;
					break;
				case 180:
					flipHorizontally = !FlipH;
					flipVertically = !FlipV;
					break;
				case 270:
					flipHorizontally = FlipV;
					flipVertically = !FlipH;
					break;
				default:
					flipHorizontally = FlipH;
					flipVertically = FlipV;
					break;
			}
			if (!flipHorizontally && !flipVertically) {
				float left = innerContainer.GetCoordinateX(innerDrawingObject);
				float top = innerContainer.GetCoordinateY(innerDrawingObject);
				if (start)
					return new PointF(left, top);
				float width = innerContainer.GetWidth(innerDrawingObject);
				float height = innerContainer.GetHeight(innerDrawingObject);
				return new PointF(left + width, top + height);
			}
			AnchorPoint from = innerContainer.GetFrom(innerDrawingObject);
			AnchorPoint to = innerContainer.GetTo(innerDrawingObject);

			int cell1Col = flipHorizontally ? to.Col : from.Col;
			float cell1Offset = flipHorizontally ? to.ColOffset : from.ColOffset;
			int cell1Row = flipVertically ? to.Row : from.Row;
			float cell1RowOffset = flipVertically ? to.RowOffset : from.RowOffset;
			int cell2Col = flipHorizontally ? from.Col : to.Col;
			float cell2Offset = flipHorizontally ? from.ColOffset : to.ColOffset;
			int cell2Row = flipVertically ? from.Row : to.Row;
			float cell2RowOffset = flipVertically ? from.RowOffset : to.RowOffset;

			IAccumulatedOffset accumulatedOffset = Sheet.AccumulatedOffset;
			// Column and row become sheet coordinates through the sheet's accumulated widths and
			// heights, plus the in-cell offset.
			float px = start ? accumulatedOffset.CellKeyToWidth(0, cell1Col) + cell1Offset : accumulatedOffset.CellKeyToWidth(0, cell2Col) + cell2Offset;
			float py = start ? accumulatedOffset.CellKeyToHeight(0, cell1Row) + cell1RowOffset : accumulatedOffset.CellKeyToHeight(0, cell2Row) + cell2RowOffset;
			return new PointF(px, py);
		}
		public bool HasTwoConnections { get { return StartConnected && EndConnected; } }
		/// <summary>
		/// Positive offsets pass unchanged. A negative offset is limited to minus the left bound,
		/// taken from the rotated dragging box or, at angle 0, from the plain X. For example, left
		/// 30 and offset -50 give max(-50, -30) = -30.
		/// </summary>
		public float GetAllowedOffsetX(float offsetX) {
			if (offsetX > 0)
				return offsetX;
			float angle = innerDrawingObject.Transform2D.GetRotationAngleInDegrees();
			float boundX;
			if (angle != 0)
				boundX = GetDraggingBox(angle).X;
			else
				boundX = GetCoordinateX(innerDrawingObject);
			return Math.Max(offsetX, -boundX);
		}
		public float GetAllowedOffsetY(float offsetY) {
			if (offsetY > 0)
				return offsetY;
			float angle = innerDrawingObject.Transform2D.GetRotationAngleInDegrees();
			float boundY;
			if (angle != 0)
				boundY = GetDraggingBox(angle).Y;
			else
				boundY = GetCoordinateY(innerDrawingObject);
			return Math.Max(offsetY, -boundY);
		}
		/// <summary>
		/// Reads through GetAnchorData, so Validate runs first.
		/// </summary>
		RectangleF GetDraggingBox(float angle) {
			AnchorData container = GetAnchorData(innerDrawingObject);
			RectangleF result = container.GetDraggingBox(angle);
			return result;
		}
		public void Invalidate() {
			IsValid = false;
		}
		/// <summary>
		/// Moves through the inner container directly, skipping Validate and the disconnects that
		/// this class's MoveOnDrag performs.
		/// </summary>
		public void ForceMove(float offsetY, float offsetX) {
			innerContainer.MoveOnDrag(innerDrawingObject, innerDrawingObject.Transform2D.GetRotationAngleInDegrees(), offsetY, offsetX);
		}
		/// <summary>
		/// Detaches whichever ends point at the given drawing, or both ends if both do.
		/// </summary>
		public void ForceDisconnect(int drawingId) {
			if (StartConnectionId == drawingId) {
				StartDisconnect();
			}
			if (EndConnectionId == drawingId) {
				EndDisconnect();
			}
		}
		/// <summary>
		/// Unattached containers are simply marked valid; attached ones recompute through
		/// ValidateCore, which sets IsValid itself.
		/// </summary>
		void Validate() {
			if (IsValid)
				return;
			if (StartConnected || EndConnected) {
				ValidateCore();
				return;
			}
			IsValid = true;
		}
		void ValidateCore() {
			PointF start, end;
			// Attached ends use the target's connection-site point, and loose ends come from the
			// current anchor, so a one-ended connector keeps its free end in place.
			start = StartConnected ? StartConnection.GetConnectionSitePoint(this.StartConnectionSiteId) : CalculateConnectionPointFromInnerContainer(true);
			end = EndConnected ? EndConnection.GetConnectionSitePoint(this.EndConnectionSiteId) : CalculateConnectionPointFromInnerContainer(false);
			if (ConnectionShapeRoutingHelper.LinePresets.Contains(ConnectorType)) {
				ProcessStraightConnector(start, end);
				ValidateAnchor(start.X, start.Y, end.X, end.Y);
			}
			else
				RouteConnector(start, end);
			// After the geometry changes, width and height are swapped whenever the connector's
			// own rotation calls for it.
			if (AnchorData.NeedToSwap(this.shapeProperties.Transform2D.GetRotationAngleInDegrees()))
				SwapHeightAndWidth(innerDrawingObject);
			IsValid = true;
		}
		/// <summary>
		/// Sets the anchor to the bounding box of the two points, with the row coordinate passed
		/// before the column. For example, (100,50) and (20,80) give from (20,50) and to (100,80).
		/// The cached coordinates and size are then refreshed. Nothing happens unless the inner
		/// container is AnchorData.
		/// </summary>
		internal void ValidateAnchor(float startX, float startY, float endX, float endY) {
			AnchorData container = innerContainer as AnchorData;
			if (container != null) {
				container.SetStartingPosition(AnchorData.CalculateAnchorPoint(Sheet, new AnchorPoint(), Math.Min(startY, endY), Math.Min(startX, endX)));
				container.SetEndingPosition(AnchorData.CalculateAnchorPoint(Sheet, new AnchorPoint(), Math.Max(startY, endY), Math.Max(startX, endX)));
				container.ValidateCoordinateX();
				container.ValidateCoordinateY();
				container.ValidateWidth();
				container.ValidateHeight();
			}
		}
		#region ICloneable<IConnector> Members
		IConnector ICloneable<IConnector>.Clone() {
			return Clone();
		}
		#endregion
		public void SetAdjustValues(List<int> adjustValues) {
			this.shapeProperties.SetupConnectionShapeAdjustList(adjustValues);
		}
	}
	/// <summary>
	/// On Invalidate, marks the connectors of every direct child that supports connections as
	/// invalid; notifications are ignored.
	/// </summary>
	internal class GroupShapeConnectionSitesController : ISupportsInvalidate, ISupportsFloatingContainerNotifications {
		#region Fields
		readonly IDrawingObjectsContainer drawingObjectsContainer;
		#endregion
		public GroupShapeConnectionSitesController(IDrawingObjectsContainer drawingObjectsContainer) {
			Guard.ArgumentNotNull(drawingObjectsContainer, "drawingObjectsContainer");
			this.drawingObjectsContainer = drawingObjectsContainer;
		}
		public void Invalidate() {
			foreach (IDrawingObject obj in drawingObjectsContainer.DrawingObjects) {
				ISupportsConnections connObj = obj as ISupportsConnections;
				if (connObj != null)
					connObj.InvalidateConnectors();
			}
		}
		public void Notify(FloatingContainerNotificationActions actions) {
		}
	}
	/// <summary>
	/// Maps each key to a site value. Clone and CopyFrom clone every value rather than share it,
	/// and CopyFrom clears the existing entries first.
	/// </summary>
	internal class ConnectionSiteTable : Dictionary<int, ConnectionSiteValue>, ICloneable<ConnectionSiteTable>, ISupportsCopyFrom<ConnectionSiteTable> {
		#region ICloneable<ConnectionSiteTable> Members
		public ConnectionSiteTable Clone() {
			ConnectionSiteTable result = new ConnectionSiteTable();
			result.CopyFrom(this);
			return result;
		}
		#endregion
		#region ISupportsCopyFrom<ConnectionSiteTable> Members
		public void CopyFrom(ConnectionSiteTable value) {
			Clear();
			foreach (KeyValuePair<int, ConnectionSiteValue> item in value)
				Add(item.Key, item.Value.Clone());
		}
		#endregion
	}
}
