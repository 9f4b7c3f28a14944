/*
 * Models a connector line on a sheet. Initialize wraps the drawing object's locks, installs
 * connector-specific shape properties with the Line preset, and replaces the drawing object's
 * floating container with a ConnectionShapeContainer built around the container the shape reported
 * just before that assignment. Every connection property and every connect, disconnect or register
 * call is forwarded to that container, so it holds all endpoint state.
 */
using System;
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	#region ConnectionShape
	public class ConnectionShape : ModelShapeBase, ICloneable<ConnectionShape>, ISupportsCopyFrom<ConnectionShape> {
		#region Fields
		ConnectionShapeLocks locks;
		#endregion
		public ConnectionShape(InternalSheetBase sheet) : base(sheet) {
			Initialize(sheet);
		}
		public ConnectionShape(DrawingObject drawingObject) : base(drawingObject) {
			Initialize(drawingObject.Sheet);
		}
		/// <summary>
		/// Shared by both constructors. SetShapeProperties must run before the container is built,
		/// because the container constructor guards its shapeProperties argument against null.
		/// </summary>
		protected void Initialize(InternalSheetBase sheet) {
			this.locks = new ConnectionShapeLocks(DrawingObject.Locks);
			this.SetShapeProperties(new ConnectionShapeProperties(this.DocumentModel, this.DrawingObject.Transform2D));
			this.DrawingObject.Container = new ConnectionShapeContainer(Container, this.DrawingObject, ShapeProperties);
			// New connectors start as a straight line; the container's ConnectorType can change
			// the preset later.
			this.ShapeProperties.SetShapeTypeCore(ShapePreset.Line);
			this.DrawingObject.FloatingContainerParent = null;
			this.DrawingObject.Parent = null;
			this.DrawingObject.Transform2D.Parent = null;
		}
		#region Properties
		public new ConnectionShapeProperties ShapeProperties {
			get { return (ConnectionShapeProperties)base.ShapeProperties; }
		}
		/// <summary>
		/// The cast throws InvalidCastException if the drawing object's container is ever replaced
		/// by one that is not a ConnectionShapeContainer.
		/// </summary>
		protected ConnectionShapeContainer InnerContainer { get { return (ConnectionShapeContainer)Container; } }
		public bool StartConnected { get { return InnerContainer.StartConnected; } }
		public bool EndConnected { get { return InnerContainer.EndConnected; } }
		public int StartConnectionId { get { return InnerContainer.StartConnectionId; } }
		public int StartConnectionIdx { get { return InnerContainer.StartConnectionSiteId; } }
		public int EndConnectionId { get { return InnerContainer.EndConnectionId; } }
		public int EndConnectionIdx { get { return InnerContainer.EndConnectionSiteId; } }
		#endregion
		#region Implementation
		/// <summary>
		/// The Core variants store the id and site directly with no history entry, while
		/// StartConnect and EndConnect record an undoable history item.
		/// </summary>
		public void StartConnectCore(int drawingObjectId, int connectionSiteId) {
			InnerContainer.StartConnectCore(drawingObjectId, connectionSiteId);
		}
		public void StartConnect(int drawingObjectId, int connectionSiteId) {
			InnerContainer.StartConnect(drawingObjectId, connectionSiteId);
		}
		public void StartDisconnect() {
			InnerContainer.StartDisconnect();
		}
		public void EndConnect(int drawingObjectId, int connectionSiteId) {
			InnerContainer.EndConnect(drawingObjectId, connectionSiteId);
		}
		public void EndConnectCore(int drawingObjectId, int connectionSiteId) {
			InnerContainer.EndConnectCore(drawingObjectId, connectionSiteId);
		}
		public void EndDisconnect() {
			InnerContainer.EndDisconnect();
		}
		/// <summary>
		/// Turns the stored drawing id into the live connected object and registers this connector
		/// with it; an id that cannot be resolved resets that end to disconnected.
		/// </summary>
		public void RegisterStartConnection() {
			InnerContainer.RegisterStartConnection();
		}
		public void RegisterEndConnection() {
			InnerContainer.RegisterEndConnection();
		}
		#endregion
		#region Locks properties
		public ConnectionShapeLocks Locks { get { return locks; } }
		protected override IDrawingLocks DrawingLocks { get { return Locks; } }
		#endregion
		#region IDrawing implementation
		public override DrawingObjectType DrawingType { get { return DrawingObjectType.ConnectionShape; } }
		public override void Visit(IDrawingObjectVisitor visitor) {
			visitor.Visit(this);
		}
		#endregion
		#region ICloneable<ConnectionShape> Members
		public ConnectionShape Clone() {
			// The clone gets its own DrawingObject on the same sheet.
			ConnectionShape result = new ConnectionShape(DrawingObject.Sheet);
			result.CopyFrom(this);
			return result;
		}
		#endregion
		#region ISupportsCopyFrom<ConnectionShape> Members
		/// <summary>
		/// Adds only a null check to the base copy.
		/// </summary>
		public void CopyFrom(ConnectionShape value) {
			Guard.ArgumentNotNull(value, "ConnectionShape");
			base.CopyFrom(value);
		}
		#endregion
		#region Has...
		/// <summary>
		/// Connectors carry no text body.
		/// </summary>
		public override bool HasTextProperties { get { return false; } }
		#endregion
	}
	#endregion
}
