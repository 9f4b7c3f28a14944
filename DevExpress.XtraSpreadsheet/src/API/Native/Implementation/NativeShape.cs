/*
 * Wraps a model shape for the API. The geometry, text, fill and outline wrappers are created on
 * first access from the model shape's properties and then cached. Rotation is converted between
 * degrees and model units, and the validity flag is passed on to every child wrapper that has been
 * created.
 */
using DevExpress.Spreadsheet;
using DevExpress.Spreadsheet.Drawings;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	internal class NativeShape : NativeDrawingObject {
		readonly ModelShape modelShape;
		NativeShapeFill nativeFill;
		NativeShapeOutline nativeOutline;
		NativeShapeGeometry nativeShapeGeometry;
		NativeShapeText nativeShapeText;
		public NativeShape(ModelShape modelShape, NativeWorksheet worksheet)
			: base(modelShape.DrawingObject, worksheet) {
			this.modelShape = modelShape;
		}
		public ModelShape ModelShape { get { return modelShape; } }
		public override ShapeType ShapeType {
			get {
				CheckValid();
				return ShapeType.Shape;
			}
		}
		public override ShapeGeometry ShapeGeometry {
			get {
				CheckValid();
				// Created on first access and reused afterwards, so repeated reads return the same
				// wrapper.
				return nativeShapeGeometry ?? (nativeShapeGeometry = new NativeShapeGeometry(modelShape.ShapeProperties, NativeWorkbook));
			}
		}
		public override ShapeText ShapeText {
			get {
				CheckValid();
				return nativeShapeText ?? (nativeShapeText = new NativeShapeText(modelShape.TextProperties, this));
			}
		}
		public override ShapeFill Fill {
			get {
				CheckValid();
				return nativeFill ?? (nativeFill = new NativeShapeFill(modelShape.ShapeProperties, NativeWorkbook));
			}
		}
		public override ShapeOutline Outline {
			get {
				CheckValid();
				return nativeOutline ?? (nativeOutline = new NativeShapeOutline(modelShape.ShapeProperties.Outline, NativeWorkbook));
			}
		}
		public override int Rotation {
			get {
				CheckValid();
				// The stored rotation is in model units and is converted to degrees; the setter
				// converts back and replaces the rotation, while IncrementRotation adds to it.
				return UnitConverter.ModelUnitsToDegree(ModelShape.ShapeProperties.Transform2D.Rotation);
			}
			set {
				CheckValid();
				ModelShape.SetRotation(UnitConverter.DegreeToModelUnits(value));
			}
		}
		public override void IncrementRotation(int degrees) {
			CheckValid();
			ModelShape.Rotate(UnitConverter.DegreeToModelUnits(degrees));
		}
		public override int ZOrderPosition {
			get {
				CheckValid();
				return ModelShape.ZOrder;
			}
			set {
				CheckValid();
				ModelShape.ZOrder = value;
			}
		}
		protected internal override IDrawingObject ModelDrawing { get { return modelShape; } }
		/// <summary>
		/// Only children created so far are updated; a child created later starts from its own
		/// constructor state.
		/// </summary>
		protected override void SetIsValid(bool value) {
			base.SetIsValid(value);
			if (nativeFill != null)
				nativeFill.IsValid = value;
			if (nativeOutline != null)
				nativeOutline.IsValid = value;
			if (nativeShapeGeometry != null)
				nativeShapeGeometry.IsValid = value;
			if (nativeShapeText != null)
				nativeShapeText.IsValid = value;
		}
	}
}
