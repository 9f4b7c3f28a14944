/*
 * Wraps a model connection shape as an API drawing object. Every member first calls CheckValid and
 * then reads or writes the wrapped ConnectionShape, converting rotation between degrees and model
 * units. The outline and connector-format helpers are created on first access and cached.
 * SetIsValid passes the validity flag to whichever helpers exist, so handles taken earlier stop
 * working along with the connector.
 */
using DevExpress.Spreadsheet;
using DevExpress.Spreadsheet.Drawings;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	class NativeConnector : NativeDrawingObject {
		readonly ConnectionShape modelConnector;
		NativeShapeOutline nativeOutline;
		NativeConnectorFormat nativeConnectorFormat;
		public NativeConnector(ConnectionShape modelConnector, NativeWorksheet worksheet) : base(modelConnector.DrawingObject, worksheet) {
			this.modelConnector = modelConnector;
		}
		public ConnectionShape ModelConnector { get { return modelConnector; } }
		public override ShapeType ShapeType {
			get {
				CheckValid();
				return ShapeType.Connector;
			}
		}
		public override ShapeGeometry ShapeGeometry {
			get {
				CheckValid();
				// A connector exposes no geometry through this wrapper. Fill below also returns
				// null after the validity check.
				return null;
			}
		}
		public override ConnectorFormat ConnectorFormat {
			get {
				CheckValid();
				// Built once over the model connector and reused on later reads, so callers share
				// one instance whose validity SetIsValid keeps in step.
				return nativeConnectorFormat ?? (nativeConnectorFormat = new NativeConnectorFormat(ModelConnector));
			}
		}
		public override ShapeFill Fill {
			get {
				CheckValid();
				return null;
			}
		}
		public override ShapeOutline Outline {
			get {
				CheckValid();
				return nativeOutline ?? (nativeOutline = new NativeShapeOutline(modelConnector.ShapeProperties.Outline, this.NativeWorkbook));
			}
		}
		public override int Rotation {
			get {
				CheckValid();
				// The model stores rotation in model units; UnitConverter turns it into whole
				// degrees for the API, and the setter converts back.
				return UnitConverter.ModelUnitsToDegree(ModelConnector.ShapeProperties.Transform2D.Rotation);
			}
			set {
				CheckValid();
				ModelConnector.SetRotation(UnitConverter.DegreeToModelUnits(value));
			}
		}
		public override void IncrementRotation(int degrees) {
			CheckValid();
			ModelConnector.Rotate(UnitConverter.DegreeToModelUnits(degrees));
		}
		public override int ZOrderPosition {
			get {
				CheckValid();
				return ModelConnector.ZOrder;
			}
			set {
				CheckValid();
				ModelConnector.ZOrder = value;
			}
		}
		protected internal override IDrawingObject ModelDrawing {
			get {
				return modelConnector;
			}
		}
		protected override void SetIsValid(bool value) {
			base.SetIsValid(value);
			if(nativeOutline != null)
				nativeOutline.IsValid = value;
			if(nativeConnectorFormat != null)
				nativeConnectorFormat.IsValid = value;
		}
	}
}
