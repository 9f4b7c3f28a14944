/*
 * Exposes a shape's text-body settings through the API by mapping each property onto the model
 * TextProperties' BodyProperties. Margins and column spacing are converted between workbook units
 * and model units through the owning shape's NativeWorkbook. Several API enums translate into
 * model booleans or wrapping types. Length counts run characters across paragraphs plus one per
 * paragraph break, and Characters builds NativeShapeTextRange objects from a start and an end
 * position.
 */
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.DrawingML;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	class NativeShapeText : NativeObjectBase, ShapeText {
		readonly DocumentModel modelWorkbook;
		readonly NativeShape nativeShape;
		public NativeShapeText(TextProperties modelShapeText, NativeShape shape) {
			this.ModelShapeText = modelShapeText;
			this.nativeShape = shape;
			// The document model is kept so that the Normal autofit mode can build its model
			// object.
			modelWorkbook = modelShapeText.DocumentModel;
		}
		internal TextProperties ModelShapeText { get; }
		internal NativeWorkbook NativeWorkbook { get { return nativeShape.NativeWorkbook; } }
		#region ShapeText 
		public ShapeTextAutoSizeType AutoSize {
			get {
				CheckValid();
				return ModelShapeText.BodyProperties.AutoFit.Type;
			}
			set {
				CheckValid();
				switch (value) {
					case ShapeTextAutoSizeType.None:
						ModelShapeText.BodyProperties.AutoFit = DrawingTextAutoFit.None;
						break;
					case ShapeTextAutoSizeType.Normal:
						// Normal creates a new DrawingTextNormalAutoFit on each set, while the
						// other modes assign shared static values from DrawingTextAutoFit.
						ModelShapeText.BodyProperties.AutoFit = new DrawingTextNormalAutoFit(modelWorkbook);
						break;
					case ShapeTextAutoSizeType.Shape:
						ModelShapeText.BodyProperties.AutoFit = DrawingTextAutoFit.Shape;
						break;
					case ShapeTextAutoSizeType.Automatic:
						ModelShapeText.BodyProperties.AutoFit = DrawingTextAutoFit.Automatic;
						break;
					default:
						// Any value outside the four listed modes is rejected before the model is
						// touched.
						throw new System.ArgumentOutOfRangeException("value", value, null);
				}
			}
		}
		public int ColumnsCount {
			get {
				CheckValid();
				return ModelShapeText.BodyProperties.NumberOfColumns;
			}
			set {
				CheckValid();
				ModelShapeText.BodyProperties.NumberOfColumns = value;
			}
		}
		public float ColumnSpacing {
			get {
				CheckValid(); 
				return this.NativeWorkbook.ModelUnitsToUnitsF(ModelShapeText.BodyProperties.SpaceBetweenColumns);
			}
			set {
				// API units go through the workbook's UnitsToModelUnitsF, so the stored spacing
				// follows the workbook's current unit setting.
				CheckValid(); this.ModelShapeText.BodyProperties.SpaceBetweenColumns = this.NativeWorkbook.UnitsToModelUnitsF(value);
			}
		}
		public Shape Shape {
			get {
				CheckValid();
				return nativeShape;
			}
		}
		public ShapeTextHorizontalAnchorType HorizontalAnchor {
			get {
				CheckValid();
				// The model keeps only a center flag, so the horizontal anchor can only read as
				// Center or None.
				return this.ModelShapeText.BodyProperties.AnchorCenter ? ShapeTextHorizontalAnchorType.Center : ShapeTextHorizontalAnchorType.None;
			}
			set {
				CheckValid();
				switch (value) {
					case ShapeTextHorizontalAnchorType.None:
						ModelShapeText.BodyProperties.AnchorCenter = false;
						break;
					case ShapeTextHorizontalAnchorType.Center:
						ModelShapeText.BodyProperties.AnchorCenter = true;
						break;
					default:
						throw new System.ArgumentOutOfRangeException("value", value, null);
				}
			}
		}
		public ShapeTextHorizontalOverflowType HorizontalOverflow {
			get {
				CheckValid();
				return ModelShapeText.BodyProperties.HorizontalOverflow;
			}
			set {
				CheckValid(); ModelShapeText.BodyProperties.HorizontalOverflow = value;
			}
		}

		public float MarginBottom {
			get {
				CheckValid();
				return this.NativeWorkbook.ModelUnitsToUnitsF(ModelShapeText.BodyProperties.Inset.Bottom);
			}
			set {
				CheckValid();
				ModelShapeText.BodyProperties.Inset.Bottom = this.NativeWorkbook.UnitsToModelUnitsF(value);
			}
		}
		public float MarginLeft {
			get {
				CheckValid();
				return this.NativeWorkbook.ModelUnitsToUnitsF(ModelShapeText.BodyProperties.Inset.Left);
			}
			set {
				CheckValid(); 
				ModelShapeText.BodyProperties.Inset.Left = this.NativeWorkbook.UnitsToModelUnitsF(value);
			}
		}
		public float MarginTop {
			get {
				CheckValid(); 
				return this.NativeWorkbook.ModelUnitsToUnitsF(ModelShapeText.BodyProperties.Inset.Top);
			}
			set {
				CheckValid();
				ModelShapeText.BodyProperties.Inset.Top = this.NativeWorkbook.UnitsToModelUnitsF(value);
			}
		}
		public float MarginRight {
			get {
				CheckValid();
				return this.NativeWorkbook.ModelUnitsToUnitsF(ModelShapeText.BodyProperties.Inset.Right);
			}
			set {
				CheckValid(); 
				this.ModelShapeText.BodyProperties.Inset.Right = this.NativeWorkbook.UnitsToModelUnitsF(value);
			}
		}
		public ShapeTextOrientationType Orientation {
			get {
				CheckValid(); 
				return ModelShapeText.BodyProperties.VerticalText;
			}
			set {
				CheckValid(); 
				ModelShapeText.BodyProperties.VerticalText = value;
			}
		}
		public bool RotateWithShape {
			get {
				CheckValid(); 
				// RotateWithShape is the inverse of the model's UprightText. True means the text
				// is not held upright and turns with the shape.
				return !ModelShapeText.BodyProperties.UprightText;
			}
			set {
				CheckValid(); 
				ModelShapeText.BodyProperties.UprightText = !value;
			}
		}
		public bool HasText {
			get {
				CheckValid();
				// Counts paragraphs, not characters, so a paragraph whose runs are all empty still
				// reports true.
				return ModelShapeText.Paragraphs.Count > 0;
			}
		}
		public ShapeTextVerticalAnchorType VerticalAnchor {
			get {
				CheckValid(); 
				return ModelShapeText.BodyProperties.Anchor;
			}
			set {
				CheckValid(); ModelShapeText.BodyProperties.Anchor = value;
			}
		}
		public ShapeTextVerticalOverflowType VerticalOverflow {
			get {
				CheckValid(); return ModelShapeText.BodyProperties.VerticalOverflow;
			}
			set {
				CheckValid(); ModelShapeText.BodyProperties.VerticalOverflow = value;
			}
		}
		public ShapeTextWarpFormat TextWarpFormat {
			get {
				CheckValid(); return ModelShapeText.BodyProperties.PresetTextWarp;
			}
			set {
				CheckValid(); ModelShapeText.BodyProperties.PresetTextWarp = value;
			}
		}
		public bool WordWrap {
			get {
				CheckValid();
				// Only Square wrapping reads as true; any other wrapping type reads as false, and
				// setting false stores None.
				return ModelShapeText.BodyProperties.TextWrapping == DrawingTextWrappingType.Square;
			}
			set {
				CheckValid();
				ModelShapeText.BodyProperties.TextWrapping = value ? DrawingTextWrappingType.Square : DrawingTextWrappingType.None;
			}
		}
		public int Length {
			get {
				CheckValid();
				if(ModelShapeText.Paragraphs.Count == 0)
					return 0;
				int result = 0;
				for(int i = 0; i < ModelShapeText.Paragraphs.Count; i++) {
					DrawingTextParagraph paragraph = ModelShapeText.Paragraphs[i];
					// Every paragraph except the last adds one for its break. For example,
					// paragraphs "ab" and "cde" give 2 + 1 + 3 = 6.
					if(i != ModelShapeText.Paragraphs.Count - 1) result ++;
					foreach(var run in paragraph.Runs)
						result += run.Text.Length;
				}
				return result;
			}
		}
		public ShapeTextRange Characters() {
			return Characters(0);
		}

		public ShapeTextRange Characters(int start) {
			// The count is Length minus start. A start past Length makes that count negative, and
			// the Guard check on count then fails.
			return Characters(start, Length - start);
		}
		public ShapeTextRange Characters(int start, int count) {
			Guard.ArgumentNonNegative(start, "Start");
			Guard.ArgumentNonNegative(count, "Count");
			CheckValid();
			// The range is given an end position, not a count. For example, start 2 with count 3
			// yields end 5. Neither bound is compared with Length here.
			return new NativeShapeTextRange(this, start, (start + count));
		}
		#endregion
	}
}
