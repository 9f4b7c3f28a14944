/*
 * Exposes a connector's format through the API: its kind (straight, elbow or curved), the shapes
 * its two ends attach to, and its arrowheads. The kind is derived from the model's preset
 * geometry, and changing it swaps that preset inside one document-model update. ConnectCore
 * validates the target shape and site index, then calls the model's StartConnect or EndConnect
 * through a delegate. Arrowheads come from a cached NativeArrowSettings whose validity follows
 * this object's.
 */
using System;
using DevExpress.Office.Drawing;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	class NativeConnectorFormat : NativeObjectBase, ConnectorFormat {
		readonly ConnectionShape modelConnector;
		NativeArrowSettings nativeArrowSettings;
		public NativeConnectorFormat(ConnectionShape modelConnector) {
			this.modelConnector = modelConnector;
		}
		protected internal ConnectionShape ModelConnector { get { return modelConnector; } }
		#region ConnectorFormat 
		/// <summary>
		/// Only the BentConnector2–5 and CurvedConnector2–5 presets map to Elbow and Curved; every
		/// other preset, StraightConnector1 included, reads as Straight.
		/// </summary>
		public ConnectorType ConnectorType {
			get {
				CheckValid();
				switch(ModelConnector.ShapeProperties.ShapeType) {
					case ShapePreset.BentConnector2:
					case ShapePreset.BentConnector3:
					case ShapePreset.BentConnector4:
					case ShapePreset.BentConnector5:
						return ConnectorType.Elbow;
					case ShapePreset.CurvedConnector2:
					case ShapePreset.CurvedConnector3:
					case ShapePreset.CurvedConnector4:
					case ShapePreset.CurvedConnector5:
						return ConnectorType.Curved;
					default:
						return ConnectorType.Straight;
				}
			}
			set {
				CheckValid();
				// Reading the current kind first makes setting the same kind a no-op, so no update
				// batch is opened.
				ConnectorType initialType = ConnectorType;
				if(value == initialType)
					return;
				// BeginUpdate/EndUpdate groups the preset change and the adjust-list clear into
				// one update. The finally block makes EndUpdate run even if an assignment throws.
				modelConnector.DocumentModel.BeginUpdate();
				try {
					ShapePreset shapeType = ModelConnector.ShapeProperties.ShapeType;
					// From straight, Elbow becomes BentConnector2 and Curved becomes
					// CurvedConnector2.
					if(initialType == ConnectorType.Straight) {
						if(value == ConnectorType.Elbow)
							shapeType = ShapePreset.BentConnector2;
						else if(value == ConnectorType.Curved)
							shapeType = ShapePreset.CurvedConnector2;
					}
					else if(initialType == ConnectorType.Elbow && value == ConnectorType.Curved) {
						// Elbow to curved keeps the numeric suffix, so BentConnector4 becomes
						// CurvedConnector4. BentConnector2, or any other preset, falls back to
						// CurvedConnector2.
						if(shapeType == ShapePreset.BentConnector3)
							shapeType = ShapePreset.CurvedConnector3;
						else if(shapeType == ShapePreset.BentConnector4)
							shapeType = ShapePreset.CurvedConnector4;
						else if(shapeType == ShapePreset.BentConnector5)
							shapeType = ShapePreset.CurvedConnector5;
						else
							shapeType = ShapePreset.CurvedConnector2;
					}
					else if(initialType == ConnectorType.Curved && value == ConnectorType.Elbow) {
						// The mirror of the elbow-to-curved mapping. For example, CurvedConnector3
						// becomes BentConnector3, and anything else becomes BentConnector2.
						if(shapeType == ShapePreset.CurvedConnector3)
							shapeType = ShapePreset.BentConnector3;
						else if(shapeType == ShapePreset.CurvedConnector4)
							shapeType = ShapePreset.BentConnector4;
						else if(shapeType == ShapePreset.CurvedConnector5)
							shapeType = ShapePreset.BentConnector5;
						else
							shapeType = ShapePreset.BentConnector2;
					}
					else
						shapeType = ShapePreset.StraightConnector1;
					// When the new kind is Straight, the chain above ends in its last else and
					// yields StraightConnector1.
					ModelConnector.ShapeProperties.ShapeType = shapeType;
					// Only a change to Straight clears the preset adjustment values. Elbow and
					// curved swaps keep theirs.
					if(value == ConnectorType.Straight) {
						ModelConnector.ShapeProperties.PresetAdjustList.Clear();
					}
				}
				finally {
					modelConnector.DocumentModel.EndUpdate();
				}
			}
		}
		public void ConnectStartPoint(Shape connectedShape, int connectionSite) {
			ConnectCore(connectedShape, connectionSite, (shapeId, connectionSiteIndex) => {
				ModelConnector.StartConnect(shapeId, connectionSiteIndex);
			});
		}
		public void ConnectEndPoint(Shape connectedShape, int connectionSite) {
			ConnectCore(connectedShape, connectionSite, (shapeId, connectionSiteIndex) => {
				ModelConnector.EndConnect(shapeId, connectionSiteIndex);
			});
		}
		/// <summary>
		/// Shared by both endpoints. A null target, or a connector, group or chart target, returns
		/// silently without changing anything. A shape from another worksheet, or a site index
		/// outside [0, ConnectionSiteCount), throws ArgumentException. For example, a shape with 4
		/// sites accepts 0 to 3, and 4 throws.
		/// </summary>
		void ConnectCore(Shape connectedShape, int connectionSite, Action<int, int> setModelConnctorPoint) {
			CheckValid();
			if(connectedShape == null)
				return;
			if(connectedShape.ShapeType == ShapeType.Connector || connectedShape.ShapeType == ShapeType.Group || connectedShape.ShapeType == ShapeType.Chart)
				return;
			// The cast requires the API shape to be a NativeDrawingObject, so that its model
			// drawing's worksheet can be compared with the connector's.
			NativeDrawingObject nativeShape = (NativeDrawingObject)connectedShape;
			if(nativeShape.ModelDrawingObject.Worksheet != ModelConnector.Worksheet)
				throw new ArgumentException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_ErrorUseShapeFromAnotherWorksheet));
			int count = connectedShape.ShapeGeometry.ConnectionSiteCount;
			if(connectionSite < 0 || connectionSite >= count)
				throw new ArgumentException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_ErrorConnectionSiteOutOfRange));
			// The delegate receives the target's Id and the checked site index, and decides
			// whether the start or the end point is attached.
			setModelConnctorPoint(connectedShape.Id, connectionSite);
		}
		public void DisconnectStartPoint() {
			CheckValid();
			ModelConnector.StartDisconnect();
		}
		public void DisconnectEndPoint() {
			CheckValid();
			ModelConnector.EndDisconnect();
		}
		/// <summary>
		/// The connection state and connected shape ids are read straight from the model on each
		/// call; nothing is cached here.
		/// </summary>
		public bool StartPointConnected { get { CheckValid(); return ModelConnector.StartConnected; } }
		public bool EndPointConnected { get { CheckValid(); return ModelConnector.EndConnected; } }
		public int StartConnectedShapeId { get { CheckValid(); return ModelConnector.StartConnectionId; } }
		public int EndConnectedShapeId { get { CheckValid(); return ModelConnector.EndConnectionId; } }
		public ArrowSettings Arrows {
			get {
				CheckValid();
				// Built on ShapeProperties, not on the outline itself, so each arrow property
				// looks up the current Outline at access time.
				return nativeArrowSettings ?? (nativeArrowSettings = new NativeArrowSettings(ModelConnector.ShapeProperties));
			}
		}
		#endregion
		protected override void SetIsValid(bool value) {
			base.SetIsValid(value);
			if(nativeArrowSettings != null)
				nativeArrowSettings.IsValid = value;
		}
	}
	/// <summary>
	/// Maps the API's start arrowhead onto the model outline's head values and the end arrowhead
	/// onto its tail values. Each accessor checks validity, and the parent NativeConnectorFormat
	/// sets that validity.
	/// </summary>
	class NativeArrowSettings : NativeObjectBase, ArrowSettings {
		readonly ShapeProperties shapeProperties;
		public NativeArrowSettings(ShapeProperties shapeProperties) {
			this.shapeProperties = shapeProperties;
		}
		protected internal Outline ModelOutline { get { return shapeProperties.Outline; } }
		#region ArrowSettings
		public ArrowheadType StartArrowheadType {
			get {
				CheckValid();
				return ModelOutline.HeadType;
			}
			set {
				CheckValid();
				ModelOutline.HeadType = value;
			}
		}
		public ArrowheadSize StartArrowheadLength {
			get {
				CheckValid();
				return ModelOutline.HeadLength;
			}
			set {
				CheckValid();
				ModelOutline.HeadLength = value;
			}
		}
		public ArrowheadSize StartArrowheadWidth {
			get {
				CheckValid();
				return ModelOutline.HeadWidth;
			}
			set {
				CheckValid();
				ModelOutline.HeadWidth = value;
			}
		}
		public ArrowheadType EndArrowheadType {
			get {
				CheckValid();
				return ModelOutline.TailType;
			}
			set {
				CheckValid();
				ModelOutline.TailType = value;
			}
		}
		public ArrowheadSize EndArrowheadLength {
			get {
				CheckValid();
				return ModelOutline.TailLength;
			}
			set {
				CheckValid();
				ModelOutline.TailLength = value;
			}
		}
		public ArrowheadSize EndArrowheadWidth {
			get {
				CheckValid();
				return ModelOutline.TailWidth;
			}
			set {
				CheckValid();
				ModelOutline.TailWidth = value;
			}
		}
		#endregion
	}
}
