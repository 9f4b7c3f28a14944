using DevExpress.XtraSpreadsheet.DocumentFormats.Sdm;
using DevExpress.Office.History;
#if !SL && !DXPORTABLE
using System.Drawing.Printing;
using System.Drawing;
#endif
using System;
using System.Collections.Generic;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export;
using DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import;
namespace DevExpress.XtraSpreadsheet.Model.History {
	#region SetZOrderHistoryItem
	public class SetZOrderHistoryItem : SpreadsheetHistoryItem {
		#region Fields
		readonly IDrawingObject drawingObject;
		readonly int newZOrder;
		readonly int oldZOrder;
		ZOrderRange zOrderRange;
		#endregion
		public SetZOrderHistoryItem(IDrawingObject drawingObject, int newZOrder, int oldZOrder)
			: base(drawingObject.Worksheet.Workbook) {
			this.drawingObject = drawingObject;
			this.newZOrder = newZOrder;
			this.oldZOrder = oldZOrder;
			this.zOrderRange = drawingObject.DrawingObject.ParentContainer.DrawingObjectsByZOrderCollections.PrepareZOrderRange(drawingObject, newZOrder);
		}
		#region Overrides Methods
		protected override void UndoCore() {
			drawingObject.DrawingObject.ParentContainer.DrawingObjectsByZOrderCollections.UndoZOrder(drawingObject, oldZOrder, newZOrder, zOrderRange);
			InvalidateParent();
		}
		protected override void RedoCore() {
			drawingObject.DrawingObject.ParentContainer.DrawingObjectsByZOrderCollections.SetZOrder(drawingObject, newZOrder);
			InvalidateParent();
		}
		void InvalidateParent() {
			GroupShape parentGroup = drawingObject.ParentGroup;
			if (parentGroup != null)
				parentGroup.OnInnerDrawingChanged();
		}		
		public override object GetTargetObject() {
			return drawingObject;
		}
		public override void Write(IHistoryWriter writer) {
			base.Write(writer);
			writer.Write(newZOrder);
			writer.Write(oldZOrder);
			writer.Write(zOrderRange);
		}
		public override void Read(IHistoryReader reader) {
			base.Read(reader);
			reader.ReadInt32();
			reader.ReadInt32();
			this.zOrderRange = reader.ReadZOrderRange();
		}
		#endregion
	}
	#endregion
	#region ZOrderNormalizeHistoryItem
	public class ZOrderNormalizeHistoryItem : SpreadsheetHistoryItem {
		#region Fields
		Worksheet sheet;
		readonly List<ZOrderRange> zOrderRanges;
		#endregion
		public ZOrderNormalizeHistoryItem(Worksheet worksheet)
			: base(worksheet.Workbook) {
			this.sheet = worksheet;
			this.zOrderRanges = worksheet.DrawingObjectsByZOrderCollections.PrepareZOrderRangesForNormalize();
		}
		#region Overrides Methods
		protected override void UndoCore() {
			sheet.DrawingObjectsByZOrderCollections.UndoNormalize(zOrderRanges);
		}
		protected override void RedoCore() {
			sheet.DrawingObjectsByZOrderCollections.Normalize();
		}
		public override object GetTargetObject() {
			return sheet;
		}
		public override void Write(IHistoryWriter writer) {
			base.Write(writer);
			writer.Write(zOrderRanges.Count);
			foreach (ZOrderRange zOrderRange in zOrderRanges)
				writer.Write(zOrderRange);
		}
		public override void Read(IHistoryReader reader) {
			base.Read(reader);
			int cout = reader.ReadInt32();
			zOrderRanges.Clear();
			for (int i = 0; i < cout; i++)
				zOrderRanges.Add(reader.ReadZOrderRange());
		}
		#endregion
	}
	#endregion
	#region InvalidateAnchorDataByColumnHistoryItem
	public class InvalidateAnchorDataByColumnHistoryItem : InvalidateAnchorDataBaseHistoryItem {
		public InvalidateAnchorDataByColumnHistoryItem(Worksheet worksheet, int startIndex, int endIndex)
			: base(worksheet, startIndex, endIndex) {
		}
		protected override AnchorDataInvalidatorBase CreateInvalidator(Worksheet worksheet, int startIndex, int endIndex) {
			return new AnchorDataInvalidatorByColumn(worksheet, startIndex, endIndex);
		}
	}
	#endregion
	#region InvalidateAnchorDataByRowHistoryItem
	public class InvalidateAnchorDataByRowHistoryItem : InvalidateAnchorDataBaseHistoryItem {
		public InvalidateAnchorDataByRowHistoryItem(Worksheet worksheet, int index)
			: base(worksheet, index, index) {
		}
		public InvalidateAnchorDataByRowHistoryItem(Worksheet worksheet, int startIndex, int endIndex)
			: base(worksheet, startIndex, endIndex) {
		}
		protected override AnchorDataInvalidatorBase CreateInvalidator(Worksheet worksheet, int startIndex, int endIndex) {
			return new AnchorDataInvalidatorByRow(worksheet, startIndex, endIndex);
		}
	}
	#endregion
	#region SetAnchorDataPropertyHistoryItem
	public abstract class SetAnchorDataPropertyHistoryItem : SpreadsheetHistoryItem {
		#region Properties
		#region OldValue
		protected float OldValue { get; set; }
		#endregion
		#region NewValue
		protected float NewValue { get; set; }
		#endregion
		#region AnchorData
		protected AnchorData AnchorData { get; set; }
		#endregion
		#region SetPropertyDelegate
		protected SetAnchorDataPropertyDelegate SetPropertyDelegate { get; set; }
		#endregion
		#endregion
		protected SetAnchorDataPropertyHistoryItem(AnchorData anchorData, float newValue, float oldValue, SetAnchorDataPropertyDelegate setPropertyDelegate)
			: base(anchorData.Sheet) {
			this.AnchorData = anchorData;
			NewValue = newValue;
			OldValue = oldValue;
			SetPropertyDelegate = setPropertyDelegate;
		}
		#region Overrides Methods
		protected override void UndoCore() {
			SetPropertyDelegate(OldValue);
		}
		protected override void RedoCore() {
			SetPropertyDelegate(NewValue);
		}
		public override object GetTargetObject() {
			return AnchorData;
		}
		public override void Write(IHistoryWriter writer) {
			base.Write(writer);
			writer.Write(NewValue);
			writer.Write(OldValue);
		}
		public override void Read(IHistoryReader reader) {
			base.Read(reader);
			NewValue = reader.ReadSingle();
			OldValue = reader.ReadSingle();
		}
		#endregion
		#region Nested Delegate
		protected delegate void SetAnchorDataPropertyDelegate(float newValue);
		#endregion
	}
	#endregion
	#region SetAnchorDataWidthHistoryItem
	public class SetAnchorDataWidthHistoryItem : SetAnchorDataPropertyHistoryItem {
		public SetAnchorDataWidthHistoryItem(AnchorData anchorData, float newWidth)
			: base(anchorData, newWidth, anchorData.Width, anchorData.SetIndependentWidthCore) {
		}
	}
	#endregion
	#region SetAnchorDataHeightHistoryItem
	public class SetAnchorDataHeightHistoryItem : SetAnchorDataPropertyHistoryItem {
		public SetAnchorDataHeightHistoryItem(AnchorData anchorData, float newHeight)
			: base(anchorData, newHeight, anchorData.Height, anchorData.SetIndependentHeightCore) {
		}
	}
	#endregion
	#region SetAnchorDataCoordinateXHistoryItem
	public class SetAnchorDataCoordinateXHistoryItem : SetAnchorDataPropertyHistoryItem {
		public SetAnchorDataCoordinateXHistoryItem(AnchorData anchorData, float newCoordinateX)
			: base(anchorData, newCoordinateX, anchorData.CoordinateX, anchorData.SetCoordinateXCore) {
		}
	}
	#endregion
	#region SetAnchorDataCoordinateYHistoryItem
	public class SetAnchorDataCoordinateYHistoryItem : SetAnchorDataPropertyHistoryItem {
		public SetAnchorDataCoordinateYHistoryItem(AnchorData anchorData, float newCoordinateY)
			: base(anchorData, newCoordinateY, anchorData.CoordinateY, anchorData.SetCoordinateYCore) {
		}
	}
	#endregion
	#region SetAnchorDataAnchorTypeHistoryItem
	public class SetAnchorDataAnchorTypeHistoryItem : SpreadsheetHistoryItem {
		#region Properties
		#region NewValue
		AnchorType NewValue { get; set; }
		#endregion
		#region OldValue
		AnchorType OldValue { get; set; }
		#endregion
		#region AnchorData
		AnchorData AnchorData { get; set; }
		#endregion
		#endregion
		public SetAnchorDataAnchorTypeHistoryItem(AnchorData anchorData, AnchorType newValue)
			: base(anchorData.Sheet) {
			NewValue = newValue;
			OldValue = anchorData.AnchorType;
			AnchorData = anchorData;
		}
		#region Overrides Methods
		protected override void UndoCore() {
			AnchorData.SetAnchorTypeCore(OldValue);
		}
		protected override void RedoCore() {
			AnchorData.SetAnchorTypeCore(NewValue);
		}
		public override object GetTargetObject() {
			return AnchorData;
		}
		public override void Write(IHistoryWriter writer) {
			base.Write(writer);
			writer.Write((byte)NewValue);
			writer.Write((byte)OldValue);
		}
		public override void Read(IHistoryReader reader) {
			base.Read(reader);
			NewValue = (AnchorType)reader.ReadByte();
			OldValue = (AnchorType)reader.ReadByte();
		}
		#endregion
	}
	#endregion
	#region SetAnchorDataResizingBehaviourHistoryItem
	public class SetAnchorDataResizingBehaviourHistoryItem : SpreadsheetHistoryItem {
		#region Properties
		#region NewValue
		AnchorType NewValue { get; set; }
		#endregion
		#region OldValue
		AnchorType OldValue { get; set; }
		#endregion
		#region AnchorData
		AnchorData AnchorData { get; set; }
		#endregion
		#endregion
		public SetAnchorDataResizingBehaviourHistoryItem(AnchorData anchorData, AnchorType newValue)
			: base(anchorData.Sheet) {
			NewValue = newValue;
			OldValue = anchorData.ResizingBehavior;
			AnchorData = anchorData;
		}
		#region Overrides Methods
		protected override void UndoCore() {
			AnchorData.SetResizingBehaviorCore(OldValue);
		}
		protected override void RedoCore() {
			AnchorData.SetResizingBehaviorCore(NewValue);
		}
		public override object GetTargetObject() {
			return AnchorData;
		}
		public override void Write(IHistoryWriter writer) {
			base.Write(writer);
			writer.Write((byte)NewValue);
			writer.Write((byte)OldValue);
		}
		public override void Read(IHistoryReader reader) {
			base.Read(reader);
			NewValue = (AnchorType)reader.ReadByte();
			OldValue = (AnchorType)reader.ReadByte();
		}
		#endregion
	}
	#endregion
	public class InvalidateAnchorDataPropertiesHistoryItem : SpreadsheetHistoryItem {
		#region Fields
		readonly AnchorData anchorData;
		readonly AnchorInvalidateType invalidateType;
		#endregion
		public InvalidateAnchorDataPropertiesHistoryItem(AnchorData anchorData, AnchorInvalidateType invalidateType)
			: base(anchorData.DocumentModel) {
			this.anchorData = anchorData;
			this.invalidateType = invalidateType;
		}
		#region Overrides Methods
		protected override void UndoCore() {
			Invalidate();
		}
		protected override void RedoCore() {
			Invalidate();
		}
		public override object GetTargetObject() {
			return anchorData;
		}
		public override void Write(IHistoryWriter writer) {
			base.Write(writer);
			writer.Write((byte)invalidateType);
		}
		#endregion
		void Invalidate() {
			if ((invalidateType & AnchorInvalidateType.FromColumn) != 0)
				anchorData.InvalidFromColumn = true;
			if ((invalidateType & AnchorInvalidateType.FromRow) != 0)
				anchorData.InvalidFromRow = true;
			if ((invalidateType & AnchorInvalidateType.ToColumn) != 0)
				anchorData.InvalidToColumn = true;
			if ((invalidateType & AnchorInvalidateType.ToRow) != 0)
				anchorData.InvalidToRow = true;
		}
	}
	#region ConnectionShapeHistoryItemBase
	public abstract class ConnectionShapeHistoryItemBase : SpreadsheetHistoryItem {
		#region Properties
		#region Container
		protected ConnectionShapeContainer Container { get; set; }
		#endregion
		#region OldConnection
		protected ISupportsConnections OldConnection { get; set; }
		#endregion
		#region NewConnection
		protected ISupportsConnections NewConnection { get; set; }
		#endregion
		#region NewConnectionSiteId
		protected int NewConnectionSiteId { get; set; }
		#endregion
		#region NewDrawingObjectId
		protected int NewDrawingObjectId { get; set; }
		#endregion
		#region OldConnectionSiteId
		protected int OldConnectionSiteId { get; set; }
		#endregion
		#region StartConnect
		protected abstract bool StartConnect { get; }
		#endregion
		#endregion
		protected ConnectionShapeHistoryItemBase(ConnectionShapeContainer container, int newDrawingObjectId, int newConnectionSiteId)
			: base(container.DocumentModel) {
			Guard.ArgumentNotNull(container, "ConnectionShapeContainer");
			Container = container;
			NewDrawingObjectId = newDrawingObjectId;
			NewConnectionSiteId = newConnectionSiteId;
		}
		#region Methods
		protected override void UndoCore() {
			if (NewConnection != null)
				NewConnection.UnregisterConnector(NewConnectionSiteId, Container);
			Container.SetConnectionSiteIdCore(OldConnectionSiteId, StartConnect);
			Container.SetConnectionCore(OldConnection, StartConnect);
			if (OldConnection != null)
				OldConnection.RegisterConnector(OldConnectionSiteId, Container);
		}
		protected override void RedoCore() {
			if (OldConnection != null)
				OldConnection.UnregisterConnector(OldConnectionSiteId, Container);
			Container.SetConnectionSiteIdCore(NewConnectionSiteId, StartConnect);
			Container.SetConnectionCore(NewConnection, StartConnect);
			if (NewConnection != null)
				NewConnection.RegisterConnector(NewConnectionSiteId, Container);
		}
		public override void Execute() {
			OldConnection = StartConnect ? Container.StartConnection : Container.EndConnection;
			OldConnectionSiteId = StartConnect ? Container.StartConnectionSiteId : Container.EndConnectionSiteId;
			if (OldConnection != null)
				OldConnection.UnregisterConnector(OldConnectionSiteId, Container);
			Container.ConnectCore(this.NewDrawingObjectId, this.NewConnectionSiteId, StartConnect);
			RegisterConnection();
			NewConnection = StartConnect ? Container.StartConnection : Container.EndConnection;
			NewConnectionSiteId = StartConnect ? Container.StartConnectionSiteId : Container.EndConnectionSiteId;
		}
		void RegisterConnection() {
			if (StartConnect)
				Container.RegisterStartConnection();
			else
				Container.RegisterEndConnection();
		}
		public override object GetTargetObject() {
			return Container;
		}
		public override void Register(IHistoryWriter writer, bool undone) {
			base.Register(writer, undone);
			writer.RegisterObject(OldConnection);
			writer.RegisterObject(NewConnection);
		}
		public override void WriteObjects(IHistoryWriter writer, bool undone) {
			base.WriteObjects(writer, undone);
			writer.WriteObject(OldConnection);
			writer.WriteObject(NewConnection);
		}
		public override void Write(IHistoryWriter writer) {
			base.Write(writer);
			writer.Write(NewDrawingObjectId);
			writer.Write(NewConnectionSiteId);
			writer.Write(OldConnectionSiteId);
			writer.Write(writer.GetObjectId(OldConnection));
			writer.Write(writer.GetObjectId(NewConnection));
		}
		public override void Read(IHistoryReader reader) {
			base.Read(reader);
			NewDrawingObjectId = reader.ReadInt32();
			NewConnectionSiteId = reader.ReadInt32();
			OldConnectionSiteId = reader.ReadInt32();
			this.OldConnection = reader.GetObject(reader.ReadInt32()) as ISupportsConnections;
			this.NewConnection = reader.GetObject(reader.ReadInt32()) as ISupportsConnections;
		}
		#endregion
	}
	#endregion
	#region ConnectionShapeConnectHistoryItem
	public abstract class ConnectionShapeConnectHistoryItem : ConnectionShapeHistoryItemBase {
		#region Ctor
		protected ConnectionShapeConnectHistoryItem(ConnectionShapeContainer container, int newDrawingObjectId, int newConnectionSiteId)
			: base(container, newDrawingObjectId, newConnectionSiteId) {
			Guard.ArgumentPositive(newDrawingObjectId, "newDrawingObjectId");
			Guard.ArgumentNonNegative(newConnectionSiteId, "newConnectionSiteId");
		}
		#endregion
		#region Methods
		public override void Execute() {
			base.Execute();
			Container.ProcessConnector();
		}
		#endregion
	}
	#endregion
	#region ConnectionShapeStartConnectHistoryItem
	public class ConnectionShapeStartConnectHistoryItem : ConnectionShapeConnectHistoryItem {
		#region Ctor
		public ConnectionShapeStartConnectHistoryItem(ConnectionShapeContainer container, int newDrawingObjectId, int newConnectionSiteId)
			: base(container, newDrawingObjectId, newConnectionSiteId) {
		}
		#endregion
		protected override bool StartConnect { get { return true; } }
	}
	#endregion
	#region ConnectionShapeEndConnectHistoryItem
	public class ConnectionShapeEndConnectHistoryItem : ConnectionShapeConnectHistoryItem {
		#region Ctor
		public ConnectionShapeEndConnectHistoryItem(ConnectionShapeContainer container, int newDrawingObjectId, int newConnectionSiteId)
			: base(container, newDrawingObjectId, newConnectionSiteId) {
		}
		#endregion
		protected override bool StartConnect { get { return false; } }
	}
	#endregion
	#region ConnectionShapeDisconnectHistoryItem
	public abstract class ConnectionShapeDisconnectHistoryItem : ConnectionShapeHistoryItemBase {
		#region Ctor
		protected ConnectionShapeDisconnectHistoryItem(ConnectionShapeContainer container)
			: base(container, 0, -1) {
		}
		#endregion
	}
	#endregion
	#region ConnectionShapeStartDisconnectHistoryItem
	public class ConnectionShapeStartDisconnectHistoryItem : ConnectionShapeDisconnectHistoryItem {
		#region Ctor
		public ConnectionShapeStartDisconnectHistoryItem(ConnectionShapeContainer container)
			: base(container) {
		}
		#endregion
		protected override bool StartConnect { get { return true; } }
	}
	#endregion
	#region ConnectionShapeEndDisconnectHistoryItem
	public class ConnectionShapeEndDisconnectHistoryItem : ConnectionShapeDisconnectHistoryItem {
		#region Ctor
		public ConnectionShapeEndDisconnectHistoryItem(ConnectionShapeContainer container)
			: base(container) {
		}
		#endregion
		protected override bool StartConnect { get { return false; } }
	}
	#endregion
	#region ConnectionShapeTypeHistoryItem
	public class ConnectionShapeTypeHistoryItem : SpreadsheetHistoryItem {
		#region Fields
		readonly ConnectionShapeProperties shapeProperties;
		readonly ShapePreset oldValue;
		readonly ShapePreset newValue;
		#endregion
		public ConnectionShapeTypeHistoryItem(ConnectionShapeProperties shapeProperties, ShapePreset newValue)
			: this(shapeProperties, shapeProperties.ShapeType, newValue) {
		}
		public ConnectionShapeTypeHistoryItem(ConnectionShapeProperties shapeProperties, ShapePreset oldValue, ShapePreset newValue)
			: base(shapeProperties.DocumentModelPart) {
			this.shapeProperties = shapeProperties;
			this.oldValue = oldValue;
			this.newValue = newValue;
		}
		protected override void UndoCore() {
			shapeProperties.SetShapeTypeCore(oldValue);
		}
		protected override void RedoCore() {
			shapeProperties.SetShapeTypeCore(newValue);
		}
		public override object GetTargetObject() {
			return shapeProperties;
		}
		public override void Write(IHistoryWriter writer) {
			base.Write(writer);
			writer.Write((byte)oldValue);
			writer.Write((byte)newValue);
		}
	}
	#endregion
	#region GroupShapesHistoryItem
	public class GroupShapesHistoryItem : SpreadsheetHistoryItem {
		#region Fields
		GroupShape groupShape;
		int[] drawingObjectsIndexes;
		int[] zOrders;
		int groupZOrder;
		#endregion
		public GroupShapesHistoryItem(Worksheet worksheet, int[] drawingObjectsIndexes)
			: base(worksheet) {
			this.drawingObjectsIndexes = drawingObjectsIndexes;
		}
		public GroupShape CreateGroupShape() {
			this.groupZOrder = 0;
			float minX = float.MaxValue;
			float minY = float.MaxValue;
			float maxX = float.MinValue;
			float maxY = float.MinValue;
			zOrders = new int[drawingObjectsIndexes.Length];
			for(int i = 0; i < drawingObjectsIndexes.Length; i++) {
				IDrawingObject drawingObject = Worksheet.DrawingObjects[drawingObjectsIndexes[i]];
				RectangleF drawingBounds = GetDrawingBounds(drawingObject);
				minX = Math.Min(minX, drawingBounds.Left);
				minY = Math.Min(minY, drawingBounds.Top);
				maxX = Math.Max(maxX, drawingBounds.Right);
				maxY = Math.Max(maxY, drawingBounds.Bottom);
				zOrders[i] = drawingObject.ZOrder;
				this.groupZOrder = Math.Max(this.groupZOrder, zOrders[i]);
			}
			float coordinateX = minX;
			float coordinateY = minY;
			float width = maxX - minX;
			float height = maxY - minY;
			groupShape = new GroupShape(Worksheet);
			AnchorData anchorData = groupShape.DrawingObject.GetAnchorData();
			anchorData.SetCoordinateXCore(coordinateX);
			anchorData.SetCoordinateYCore(coordinateY);
			anchorData.SetIndependentWidthCore(width);
			anchorData.SetIndependentHeightCore(height);
			int id = Worksheet.DrawingObjects.GetMaxDrawingId();
			groupShape.DrawingObject.Properties.Id = id + 1;
			groupShape.DrawingObject.Properties.Name = String.Format("{0} {1}", "Group", id);
			Transform2D childTransform2D = groupShape.GroupShapeProperties.ChildTransform2D;
			childTransform2D.SetOffsetXCore(coordinateX);
			childTransform2D.SetOffsetYCore(coordinateY);
			childTransform2D.SetCxCore(width);
			childTransform2D.SetCyCore(height);
			return groupShape;
		}
		#region Overrides Methods
		protected override void UndoCore() {
			IDrawingObjectsContainer parentContainer = this.groupShape.DrawingObject.ParentContainer;
			parentContainer.DrawingObjects.Remove(groupShape);
			for(int i = 0; i < groupShape.DrawingObjects.Count; i++) {
				IDrawingObject innerDrawingObject = groupShape.DrawingObjects[i];
				parentContainer.DrawingObjects.Insert(drawingObjectsIndexes[i],
					innerDrawingObject, zOrders[i]);
				groupShape.Container.ApplyToDrawingObject(innerDrawingObject.DrawingObject);
			}
			groupShape.DrawingObjects.Clear();
		}
		protected override void RedoCore() {
			int indexOffset = 0;
			foreach(int index in drawingObjectsIndexes) {
				int currentIndex = index - indexOffset++;
				IDrawingObject drawingObject = Worksheet.DrawingObjects[currentIndex];
				Worksheet.DrawingObjects.RemoveAt(currentIndex);
				groupShape.DrawingObjects.Add(drawingObject);
				groupShape.ApplyToDrawingObject(drawingObject.DrawingObject);
			}
			Worksheet.DrawingObjects.Add(groupShape);
			Worksheet.DrawingObjectsByZOrderCollections.SetZOrder(groupShape, groupZOrder);
		}
		public override void Register(IHistoryWriter writer, bool undone) {
			base.Register(writer, undone);
			writer.RegisterObject(groupShape);
		}
		public override void WriteObjects(IHistoryWriter writer, bool undone) {
			base.WriteObjects(writer, undone);
			if (undone)
				writer.WriteObject(groupShape);
		}
		public override void Write(IHistoryWriter writer) {
			base.Write(writer);
			writer.Write(drawingObjectsIndexes);
			writer.Write(zOrders);
			writer.Write(writer.GetObjectId(groupShape));
			writer.Write(groupZOrder);
		}
		public override void Read(IHistoryReader reader) {
			base.Read(reader);
			this.drawingObjectsIndexes = reader.ReadIntArray();
			this.zOrders = reader.ReadIntArray();
			this.groupShape = reader.GetObject(reader.ReadInt32()) as GroupShape;
			this.groupZOrder = reader.ReadInt32();
		}
		#endregion
		RectangleF GetDrawingBounds(IDrawingObject drawingObject) {
			RectangleF bounds = new RectangleF(drawingObject.CoordinateX, drawingObject.CoordinateY, drawingObject.Width, drawingObject.Height);
			if (AnchorData.NeedToSwap(drawingObject.GetRotationAngleInDegrees()))
				bounds = RectangleUtils.SwapWidthAndHeight(bounds);
			return bounds;
		}
	}
	#endregion
}
